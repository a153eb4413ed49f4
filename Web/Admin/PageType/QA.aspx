<%@ Page Language="C#" Src="QA.aspx.cs" Inherits="Admin_PageType_QA" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
<meta charset="utf-8" />
<title>问题解答</title>
<script type="text/javascript" src="/js/common.js"></script>
</head>
<body>
<form id="form1" runat="server">
<p><a href="AddQA.aspx?cateID=<%= ViewState["cateID"] %>">添加问题</a></p>
<asp:GridView ID="gvList" runat="server" AutoGenerateColumns="false" OnRowDataBound="gvList_RowDataBound" OnRowCommand="gvList_RowCommand">
<Columns>
<asp:TemplateField><HeaderTemplate><asp:CheckBox ID="chkAll" runat="server" /></HeaderTemplate>
<ItemTemplate><asp:CheckBox ID="chkSelect" runat="server" /><asp:HiddenField ID="hfID" runat="server" Value='<%# Eval("ID") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="序号"></asp:TemplateField>
<asp:TemplateField HeaderText="问题"><ItemTemplate><a href='editQA.aspx?ID=<%# Eval("ID") %>&amp;cateID=<%# Eval("cateID") %>'><%# Eval("Question") %></a></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="orderID" HeaderText="排序号" />
<asp:TemplateField HeaderText="置顶"><ItemTemplate><asp:HiddenField ID="hfIsTop" runat="server" Value='<%# Eval("IsTop") %>' /><asp:HiddenField ID="hfIsHidden" runat="server" Value='<%# Eval("IsHidden") %>' /><asp:LinkButton ID="btnTop" runat="server" CommandName="IsTop" CommandArgument='<%# Eval("ID")+"#"+Eval("IsTop") %>'></asp:LinkButton></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="显示"><ItemTemplate><asp:LinkButton ID="btnHidden" runat="server" CommandName="IsHidden" CommandArgument='<%# Eval("ID")+"#"+Eval("IsHidden") %>'></asp:LinkButton></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="排序"><ItemTemplate><asp:LinkButton ID="btnUp" runat="server" CommandName="up" CommandArgument='<%# Eval("ID")+"#"+Eval("orderID")+"#"+Eval("IsTop") %>'>上移</asp:LinkButton>
<asp:LinkButton ID="btnDown" runat="server" CommandName="down" CommandArgument='<%# Eval("ID")+"#"+Eval("orderID")+"#"+Eval("IsTop") %>'>下移</asp:LinkButton></ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<asp:Button ID="btnDelete" runat="server" Text="删除所选" OnClick="btnDelete_Click" />
<div>
<asp:LinkButton ID="lbFirst" runat="server" OnClick="lb_Click">首页</asp:LinkButton>
<asp:LinkButton ID="lbForward" runat="server" OnClick="lb_Click">上一页</asp:LinkButton>
<asp:LinkButton ID="lbNext" runat="server" OnClick="lb_Click">下一页</asp:LinkButton>
<asp:LinkButton ID="lbLast" runat="server" OnClick="lb_Click">尾页</asp:LinkButton>
<asp:TextBox ID="txtToPageNo" runat="server" Columns="3"></asp:TextBox>
<asp:Button ID="btnGo" runat="server" Text="转到" OnClick="btnGo_Click" />
每页<asp:DropDownList ID="ddlPageSize" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlPageSize_SelectedIndexChanged">
<asp:ListItem>10</asp:ListItem><asp:ListItem>20</asp:ListItem><asp:ListItem>50</asp:ListItem>
</asp:DropDownList>条
<asp:Label ID="lblListInfo" runat="server"></asp:Label>
</div>
</form>
</body>
</html>
