<%@ Page Language="C#" Src="delBag.aspx.cs" Inherits="CN_delBag" %>
