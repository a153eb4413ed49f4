<%@ Page Language="C#" Src="OrderList.aspx.cs" Inherits="CN_OrderList" %>
