<%@ Page Language="C#" CodeFile="Feedback.aspx.cs" Inherits="CN_Feedback" %>
