<%@ Page Language="C#" CodeFile="register.aspx.cs" Inherits="CN_register" %>
