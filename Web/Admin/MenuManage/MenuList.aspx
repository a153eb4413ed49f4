<%@ Page Language="C#" CodeFile="MenuList.aspx.cs" Inherits="Admin_MenuManage_MenuList" %>
<!DOCTYPE html>
<html>
<head runat="server">
<meta charset="utf-8" />
<title>栏目管理</title>
<script type="text/javascript" src="/js/common.js"></script>
</head>
<body>
<form id="form1" runat="server">
<p><a href="SysMenu.aspx">添加栏目</a></p>
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" OnRowDataBound="GridView1_RowDataBound" OnRowCommand="GridView1_RowCommand">
<Columns>
<asp:TemplateField HeaderText="序号"></asp:TemplateField>
<asp:TemplateField HeaderText="栏目名称"><ItemTemplate><asp:Label ID="lblCode" runat="server" Text='<%# Eval("Code") %>'></asp:Label><a href='editSysMenu.aspx?ID=<%# Eval("ID") %>'><%# Eval("MenuTitle") %></a></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="PageTypeTitle" HeaderText="栏目类型" />
<asp:TemplateField HeaderText="排序"><ItemTemplate><asp:LinkButton ID="upLB" runat="server" Enabled="false" CommandName="up" CommandArgument='<%# Eval("Code") %>'>上移</asp:LinkButton>
<asp:LinkButton ID="downLB" runat="server" Enabled="false" CommandName="down" CommandArgument='<%# Eval("Code") %>'>下移</asp:LinkButton></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="操作"><ItemTemplate><a href='editSysMenu.aspx?ID=<%# Eval("ID") %>'>修改</a>
<asp:LinkButton ID="delLB" runat="server" CommandName="del" CommandArgument='<%# Eval("ID") %>'>删除</asp:LinkButton></ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
</form>
</body>
</html>
