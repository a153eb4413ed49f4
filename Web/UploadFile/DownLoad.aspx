<%@ Page Language="C#" CodeFile="DowmLoad.aspx.cs" Inherits="UploadFile_DowmLoad" %>
