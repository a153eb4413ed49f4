<%@ Page Language="C#" CodeFile="Member.aspx.cs" Inherits="CN_Member" %>
