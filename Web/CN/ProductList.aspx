<%@ Page Language="C#" CodeFile="ProductList.aspx.cs" Inherits="CN_ProductList" %>
