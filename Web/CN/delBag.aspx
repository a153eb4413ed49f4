<%@ Page Language="C#" CodeFile="delBag.aspx.cs" Inherits="CN_delBag" %>
