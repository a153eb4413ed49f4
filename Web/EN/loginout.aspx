<%@ Page Language="C#" CodeFile="loginout.aspx.cs" Inherits="CN_loginout" %>
