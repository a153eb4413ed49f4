<%@ Page Language="C#" Src="register.aspx.cs" Inherits="CN_register" %>
