<%@ Page Language="C#" Src="order.aspx.cs" Inherits="CN_order" %>
