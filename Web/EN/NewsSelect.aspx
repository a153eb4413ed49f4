<%@ Page Language="C#" CodeFile="NewsSelect.aspx.cs" Inherits="CN_NewsSelect" %>
