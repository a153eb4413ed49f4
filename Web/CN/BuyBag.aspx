<%@ Page Language="C#" Src="BuyBag.aspx.cs" Inherits="CN_BuyBag" %>
