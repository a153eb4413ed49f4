<%@ Page Language="C#" Src="Homelist.aspx.cs" Inherits="Admin_HomeManage_Homelist" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
<meta charset="utf-8" />
<title>首页内容</title>
<script type="text/javascript" src="/js/common.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:GridView ID="gvList" runat="server" AutoGenerateColumns="false" OnRowDataBound="gvList_RowDataBound">
<Columns>
<asp:TemplateField HeaderText="序号"></asp:TemplateField>
<asp:TemplateField HeaderText="标题"><ItemTemplate><a href='EditHome.aspx?ID=<%# Eval("ID") %>'><%# Eval("Title") %></a></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="操作"><ItemTemplate><a href='EditHome.aspx?ID=<%# Eval("ID") %>'>修改</a></ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
</form>
</body>
</html>
