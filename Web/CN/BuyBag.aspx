<%@ Page Language="C#" CodeFile="BuyBag.aspx.cs" Inherits="CN_BuyBag" %>
