<%@ Page Language="C#" CodeFile="editPassC.aspx.cs" Inherits="CN_editPassC" %>
