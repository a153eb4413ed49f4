<%@ Page Language="C#" Src="eidtMember.aspx.cs" Inherits="CN_eidtMember" %>
