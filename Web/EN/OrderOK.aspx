<%@ Page Language="C#" CodeFile="OrderOK.aspx.cs" Inherits="CN_OrderOK" %>
