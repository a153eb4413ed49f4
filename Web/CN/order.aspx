<%@ Page Language="C#" CodeFile="order.aspx.cs" Inherits="CN_order" %>
