<%@ Page Language="C#" CodeFile="Info.aspx.cs" Inherits="CN_Info" %>
