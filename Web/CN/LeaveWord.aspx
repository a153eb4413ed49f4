<%@ Page Language="C#" CodeFile="LeaveWord.aspx.cs" Inherits="CN_LeaveWord" %>
