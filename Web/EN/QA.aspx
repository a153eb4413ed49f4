<%@ Page Language="C#" CodeFile="QA.aspx.cs" Inherits="CN_QA" %>
