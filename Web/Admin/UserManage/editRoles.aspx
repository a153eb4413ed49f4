<%@ Page Language="C#" CodeFile="editRoles.aspx.cs" Inherits="Admin_UserManage_editRoles" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>修改角色</title>
    <script type="text/javascript" src="/js/common.js"></script>
</head>
<body>
<form id="form1" runat="server">
    角色名称: <asp:TextBox ID="txtRoleTitle" runat="server" /><br />
    锁定: <asp:RadioButton ID="RB2" runat="server" GroupName="IsLock" Text="是" />
    <asp:RadioButton ID="RB1" runat="server" GroupName="IsLock" Text="否" />
    <h4>功能权限</h4><asp:Table ID="Table1" runat="server" />
    <h4>中文菜单权限</h4><asp:Table ID="Table2" runat="server" />
    <h4>英文菜单权限</h4><asp:Table ID="Table3" runat="server" />
    <h4>繁体菜单权限</h4><asp:Table ID="Table4" runat="server" />
    <asp:TextBox ID="txtHid" runat="server" />
    <asp:CheckBox ID="CheckBoxUp" runat="server" Text="同时更新该角色下所有用户的权限" />
    <asp:Button ID="Button1" runat="server" Text="修改" OnClick="Button1_Click" />
</form>
</body>
</html>
