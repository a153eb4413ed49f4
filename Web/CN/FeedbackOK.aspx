<%@ Page Language="C#" CodeFile="FeedbackOK.aspx.cs" Inherits="CN_FeedbackOK" %>
