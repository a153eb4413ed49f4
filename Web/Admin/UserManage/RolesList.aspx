<%@ Page Language="C#" CodeFile="RolesList.aspx.cs" Inherits="Admin_UserManage_RolesList" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>角色管理</title>
</head>
<body>
<form id="form1" runat="server">
    <a href="Roles.aspx">添加角色</a>
    <asp:GridView ID="gvRoleList" runat="server" AutoGenerateColumns="False" OnRowDataBound="gvRoleList_RowDataBound" OnRowCommand="gvRoleList_RowCommand">
        <Columns>
            <asp:BoundField HeaderText="序号" />
            <asp:BoundField DataField="RoleTitle" HeaderText="角色名称" />
            <asp:TemplateField HeaderText="操作">
                <ItemTemplate>
                    <asp:HyperLink ID="HL" runat="server" NavigateUrl='<%# "editRoles.aspx?ID=" + Eval("ID") %>' Text="修改" />
                    <asp:LinkButton ID="delLB" runat="server" CommandName="del" CommandArgument='<%# Eval("ID") %>' Text="删除" />
                </ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
</form>
</body>
</html>
