<%@ Page Language="C#" CodeFile="AddUser.aspx.cs" Inherits="Admin_UserManage_AddUser" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>添加用户</title>
</head>
<body>
<form id="form1" runat="server">
    用户名: <asp:TextBox ID="txtUserID" runat="server" /><br />
    姓名: <asp:TextBox ID="txtUserName" runat="server" /><br />
    密码: <asp:TextBox ID="txtPassWord" runat="server" TextMode="Password" /><br />
    角色: <asp:DropDownList ID="ddlRole" runat="server" DataTextField="RoleTitle" DataValueField="ID" /><br />
    <asp:Button ID="Button1" runat="server" Text="添加" OnClick="Button1_Click" />
</form>
</body>
</html>
