<%@ Page Language="C#" Src="selectProduct.aspx.cs" Inherits="CN_selectProduct" %>
