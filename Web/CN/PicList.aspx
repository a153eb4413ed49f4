<%@ Page Language="C#" CodeFile="PicList.aspx.cs" Inherits="CN_PicList" %>
