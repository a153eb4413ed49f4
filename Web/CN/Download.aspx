<%@ Page Language="C#" Src="Download.aspx.cs" Inherits="CN_Download" %>
