<%@ Page Language="C#" CodeFile="orderDetailList.aspx.cs" Inherits="Admin_order_orderDetailList" %>
<!DOCTYPE html>
<html>
<head runat="server">
<meta charset="utf-8" />
<title>订单明细</title>
<script type="text/javascript" src="/js/common.js"></script>
</head>
<body>
<form id="form1" runat="server">
订单号<asp:Label ID="lblorderID" runat="server"></asp:Label><br />
姓名<asp:Label ID="lblRealName" runat="server"></asp:Label><br />
地址<asp:Label ID="lblAddress" runat="server"></asp:Label><br />
电话<asp:Label ID="lblTel" runat="server"></asp:Label><br />
Email<asp:Label ID="lblEmail" runat="server"></asp:Label><br />
时间<asp:Label ID="lblorderTime" runat="server"></asp:Label><br />
总价<asp:Label ID="lblallprice" runat="server"></asp:Label><br />
<asp:GridView ID="gvList" runat="server" AutoGenerateColumns="false" OnRowDataBound="gvList_RowDataBound" OnRowCommand="gvList_RowCommand">
<Columns>
<asp:TemplateField HeaderText="序号"></asp:TemplateField>
<asp:BoundField DataField="ProductName" HeaderText="产品" />
<asp:BoundField DataField="Price" HeaderText="单价" />
<asp:BoundField DataField="Num" HeaderText="数量" />
<asp:TemplateField HeaderText="操作"><ItemTemplate><asp:LinkButton ID="delLB" runat="server" CommandName="del" CommandArgument='<%# Eval("ID") %>'>删除</asp:LinkButton></ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<a href="orderList.aspx">订单列表</a>
</form>
</body>
</html>
