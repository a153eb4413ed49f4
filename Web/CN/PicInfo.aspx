<%@ Page Language="C#" CodeFile="PicInfo.aspx.cs" Inherits="CN_PicInfo" %>
