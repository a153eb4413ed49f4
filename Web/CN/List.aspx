<%@ Page Language="C#" CodeFile="List.aspx.cs" Inherits="CN_List" %>
