<%@ Page Language="C#" Src="eidtMemberC.aspx.cs" Inherits="CN_eidtMemberC" %>
