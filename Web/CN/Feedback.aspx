<%@ Page Language="C#" Src="Feedback.aspx.cs" Inherits="CN_Feedback" %>
