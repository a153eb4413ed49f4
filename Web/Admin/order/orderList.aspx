<%@ Page Language="C#" CodeFile="orderList.aspx.cs" Inherits="Admin_order_orderList" %>
<!DOCTYPE html>
<html>
<head runat="server">
<meta charset="utf-8" />
<title>订单列表</title>
<script type="text/javascript" src="/js/common.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:GridView ID="gvList" runat="server" AutoGenerateColumns="false" OnRowDataBound="gvList_RowDataBound" OnRowCommand="gvList_RowCommand">
<Columns>
<asp:TemplateField HeaderText="序号"></asp:TemplateField>
<asp:TemplateField HeaderText="订单号"><ItemTemplate><a href='orderDetailList.aspx?orderID=<%# Eval("ID") %>'><%# Eval("OrderID") %></a></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="RealName" HeaderText="姓名" />
<asp:BoundField DataField="AllPrice" HeaderText="总价" />
<asp:BoundField DataField="orderTime" HeaderText="时间" />
<asp:TemplateField HeaderText="状态"><ItemTemplate><asp:LinkButton ID="appLB" runat="server" CommandName="app" Text='<%# Eval("Appearance") %>' CommandArgument='<%# Eval("ID")+"#"+Eval("Appearance") %>'></asp:LinkButton></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="操作"><ItemTemplate><asp:LinkButton ID="delLB" runat="server" CommandName="del" CommandArgument='<%# Eval("ID")+"#"+Eval("Appearance") %>'>删除</asp:LinkButton></ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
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
