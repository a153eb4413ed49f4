<%@ Page Language="C#" Src="FeedbackOK.aspx.cs" Inherits="CN_FeedbackOK" %>
