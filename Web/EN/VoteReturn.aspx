<%@ Page Language="C#" CodeFile="VoteReturn.aspx.cs" Inherits="CN_VoteReturn" %>
