<%@ Page Language="C#" Inherits="Admin_TemplateManage_DownTemplate" %>
