<%@ Page Language="C#" CodeFile="userlist.aspx.cs" Inherits="Member_userlist" %>
<!DOCTYPE html>
<html>
<head runat="server">
<meta charset="utf-8" />
<title>会员列表</title>
<script type="text/javascript" src="/js/common.js"></script>
</head>
<body>
<form id="form1" runat="server">
<p><a href="UserReg.aspx">添加会员</a></p>
<asp:GridView ID="gvList" runat="server" AutoGenerateColumns="false" OnRowDataBound="gvList_RowDataBound" OnRowCommand="gvList_RowCommand">
<Columns>
<asp:TemplateField><HeaderTemplate><asp:CheckBox ID="chkAll" runat="server" /></HeaderTemplate>
<ItemTemplate><asp:CheckBox ID="chkSelect" runat="server" /><asp:HiddenField ID="hfID" runat="server" Value='<%# Eval("ID") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="序号"></asp:TemplateField>
<asp:TemplateField HeaderText="用户名"><ItemTemplate><a href='userinfo.aspx?ID=<%# Eval("ID") %>'><%# Eval("UserName") %></a></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="RealName" HeaderText="姓名" />
<asp:BoundField DataField="Email" HeaderText="Email" />
<asp:TemplateField HeaderText="状态"><ItemTemplate><asp:HiddenField ID="hfIsAppearance" runat="server" Value='<%# Eval("Appearance") %>' /><asp:LinkButton ID="btnAppearance" runat="server" CommandArgument='<%# Eval("ID")+"#"+Eval("Appearance") %>'></asp:LinkButton></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="操作"><ItemTemplate><a href='editUser.aspx?id=<%# Eval("ID") %>'>修改</a></ItemTemplate></asp:TemplateField>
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
