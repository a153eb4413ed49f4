<%@ Page Language="C#" CodeFile="Default.aspx.cs" Inherits="UploadFile_Default" %>
