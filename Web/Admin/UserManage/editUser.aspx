<%@ Page Language="C#" CodeFile="editUser.aspx.cs" Inherits="Admin_UserManage_editUser" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>修改用户</title>
</head>
<body>
<form id="form1" runat="server">
    用户名: <asp:TextBox ID="txtUserID" runat="server" /><br />
    姓名: <asp:TextBox ID="txtUserName" runat="server" /><br />
    密码: <asp:TextBox ID="txtPassWord" runat="server" TextMode="Password" /> (不修改请留空)<br />
    角色: <asp:DropDownList ID="ddlRole" runat="server" DataTextField="RoleTitle" DataValueField="ID" /><br />
    锁定: <asp:RadioButton ID="RadioButton1" runat="server" GroupName="IsLock" Text="是" />
    <asp:RadioButton ID="RadioButton2" runat="server" GroupName="IsLock" Text="否" /><br />
    <asp:Button ID="Button1" runat="server" Text="修改" OnClick="Button1_Click" />
</form>
</body>
</html>
