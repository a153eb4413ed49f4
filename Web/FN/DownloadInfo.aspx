<%@ Page Language="C#" CodeFile="DownloadInfo.aspx.cs" Inherits="CN_DownloadInfo" %>
