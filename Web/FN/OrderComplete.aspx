<%@ Page Language="C#" CodeFile="OrderComplete.aspx.cs" Inherits="CN_OrderComplete" %>
