<%@ Page Language="C#" CodeFile="LoadDownFile.aspx.cs" Inherits="CN_LoadDownFile" %>
