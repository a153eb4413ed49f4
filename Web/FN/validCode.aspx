<%@ Page Language="C#" CodeFile="validCode.aspx.cs" Inherits="CN_validCode" %>
