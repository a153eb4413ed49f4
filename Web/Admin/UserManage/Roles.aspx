<%@ Page Language="C#" CodeFile="Roles.aspx.cs" Inherits="Admin_UserManage_Roles" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>添加角色</title>
    <script type="text/javascript" src="/js/common.js"></script>
</head>
<body>
<form id="form1" runat="server">
    角色名称: <asp:TextBox ID="txtRoleTitle" runat="server" />
    <h4>功能权限</h4><asp:Table ID="Table1" runat="server" />
    <h4>中文菜单权限</h4><asp:Table ID="Table2" runat="server" />
    <h4>英文菜单权限</h4><asp:Table ID="Table3" runat="server" />
    <h4>繁体菜单权限</h4><asp:Table ID="Table4" runat="server" />
    <asp:TextBox ID="txtHid" runat="server" />
    <asp:Button ID="Button1" runat="server" Text="添加" OnClick="Button1_Click" />
</form>
</body>
</html>
