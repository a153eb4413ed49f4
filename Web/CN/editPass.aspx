<%@ Page Language="C#" CodeFile="editPass.aspx.cs" Inherits="CN_editPass" %>
