<%@ Page Language="C#" CodeFile="selectProduct.aspx.cs" Inherits="CN_selectProduct" %>
