<%@ Page Language="C#" CodeFile="ListInfo.aspx.cs" Inherits="CN_ListInfo" %>
