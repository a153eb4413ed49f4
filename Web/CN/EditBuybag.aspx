<%@ Page Language="C#" CodeFile="EditBuybag.aspx.cs" Inherits="CN_EditBuybag" %>
