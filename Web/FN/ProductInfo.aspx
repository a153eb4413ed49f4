<%@ Page Language="C#" CodeFile="ProductInfo.aspx.cs" Inherits="CN_ProductInfo" %>
