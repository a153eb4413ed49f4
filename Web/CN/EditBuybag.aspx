<%@ Page Language="C#" Src="EditBuybag.aspx.cs" Inherits="CN_EditBuybag" %>
