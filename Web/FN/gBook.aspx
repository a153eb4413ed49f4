<%@ Page Language="C#" CodeFile="gBook.aspx.cs" Inherits="CN_gBook" %>
