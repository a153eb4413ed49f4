<%@ Page Language="C#" CodeFile="Join.aspx.cs" Inherits="CN_Join" %>
