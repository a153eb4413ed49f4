<%@ Page Language="C#" CodeFile="Buy.aspx.cs" Inherits="CN_Buy" %>
