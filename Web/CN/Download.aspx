<%@ Page Language="C#" CodeFile="Download.aspx.cs" Inherits="CN_Download" %>
