<%@ Page Language="C#" CodeFile="UserOrderList.aspx.cs" Inherits="CN_UserOrderList" %>
