<%@ Page Language="C#" CodeFile="editPassWord.aspx.cs" Inherits="Admin_UserManage_editPassWord" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>修改密码</title>
    <script type="text/javascript" src="/js/common.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        原密码：<asp:TextBox ID="txtOldPas" runat="server" TextMode="Password" /><br />
        新密码：<asp:TextBox ID="txtNewPas" runat="server" TextMode="Password" /><br />
        确　认：<input type="password" id="txtRePas" /><br />
        <asp:Button ID="Button1" runat="server" Text="修改" OnClick="Button1_Click" />
    </form>
</body>
</html>
