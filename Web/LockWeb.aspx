<%@ Page Language="C#" CodeFile="LockWeb.aspx.cs" Inherits="LockWeb" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>系统已锁定</title>
</head>
<body>
    <form id="form1" runat="server">
        <div id="divShowLogo" runat="server">
            系统已锁定。<a href="#" onclick="document.getElementById('divShowLogo').style.display='none';document.getElementById('divShowLogin').style.display='';return false;">解锁</a>
        </div>
        <div id="divShowLogin" runat="server">
            用户名：<asp:TextBox ID="txtUserID" runat="server" ReadOnly="true" /><br />
            密　码：<asp:TextBox ID="txtPassWord" runat="server" TextMode="Password" /><br />
            <asp:Label ID="lblErrMSG" runat="server" />
            <asp:Button ID="btnSubmit" runat="server" Text="解锁" OnClick="btnSubmit_Click" />
        </div>
    </form>
</body>
</html>
