<%@ Page Language="C#" CodeFile="eidtMemberC.aspx.cs" Inherits="CN_eidtMemberC" %>
