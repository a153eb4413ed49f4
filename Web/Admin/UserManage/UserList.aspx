<%@ Page Language="C#" CodeFile="UserList.aspx.cs" Inherits="Admin_UserManage_UserList" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>用户管理</title>
    <script type="text/javascript" src="/js/common.js"></script>
</head>
<body>
<form id="form1" runat="server">
    <a href="AddUser.aspx">添加用户</a>
    <asp:GridView ID="gvUserList" runat="server" AutoGenerateColumns="False" OnRowDataBound="gvUserList_RowDataBound" OnRowCommand="gvUserList_RowCommand">
        <Columns>
            <asp:BoundField HeaderText="序号" />
            <asp:BoundField DataField="UserID" HeaderText="用户名" />
            <asp:BoundField DataField="UserName" HeaderText="姓名" />
            <asp:BoundField DataField="RoleTitle" HeaderText="角色" />
            <asp:TemplateField HeaderText="锁定">
                <ItemTemplate><asp:Label ID="lblisLock" runat="server" Text='<%# Eval("IsLock") %>' /></ItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="操作">
                <ItemTemplate>
                    <asp:HyperLink ID="HL" runat="server" NavigateUrl='<%# "editUser.aspx?ID=" + Eval("ID") %>' Text="修改" />
                    <asp:HyperLink ID="HL2" runat="server" NavigateUrl='<%# "editPower.aspx?ID=" + Eval("ID") %>' Text="权限" />
                    <asp:LinkButton ID="LBdel" runat="server" CommandName="del" CommandArgument='<%# Eval("ID") %>' Text="删除" />
                </ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
</form>
</body>
</html>
