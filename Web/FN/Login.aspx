<%@ Page Language="C#" CodeFile="Login.aspx.cs" Inherits="CN_Login" %>
