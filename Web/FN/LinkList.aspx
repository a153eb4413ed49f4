<%@ Page Language="C#" CodeFile="LinkList.aspx.cs" Inherits="CN_LinkList" %>
