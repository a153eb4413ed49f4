<%@ Page Language="C#" CodeFile="VoteOK.aspx.cs" Inherits="CN_VoteOK" %>
