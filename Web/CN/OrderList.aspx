<%@ Page Language="C#" CodeFile="OrderList.aspx.cs" Inherits="CN_OrderList" %>
