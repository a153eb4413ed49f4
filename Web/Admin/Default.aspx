<%@ Page Language="C#" %>
<% Response.Redirect("main.htm"); %>
