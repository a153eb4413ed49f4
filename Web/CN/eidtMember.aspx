<%@ Page Language="C#" CodeFile="eidtMember.aspx.cs" Inherits="CN_eidtMember" %>
