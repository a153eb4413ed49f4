<%@ Page Language="C#" CodeFile="Login.aspx.cs" Inherits="AdminLogin" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>后台管理登录</title>
</head>
<body>
    <form id="form1" runat="server">
        <table>
            <tr><td>用户名：</td><td><asp:TextBox ID="txtUserID" runat="server" /></td></tr>
            <tr><td>密　码：</td><td><asp:TextBox ID="txtPassWord" runat="server" TextMode="Password" /></td></tr>
            <tr><td></td><td><asp:ImageButton ID="ImageButton1" runat="server" ImageUrl="Admin/images/LoginForm_09.gif" AlternateText="登录" OnClick="BT_Click" /></td></tr>
        </table>
    </form>
</body>
</html>
