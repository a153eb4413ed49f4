<%@ Page Language="C#" CodeFile="Default.aspx.cs" Inherits="CN_Default" %>
