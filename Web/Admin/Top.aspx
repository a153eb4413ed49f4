<%@ Page Language="C#" CodeFile="Top.aspx.cs" Inherits="Admin_Top" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Top</title>
    <script type="text/javascript" src="/js/common.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%">
            <tr>
                <td><asp:Menu ID="MenuPower" runat="server" Orientation="Horizontal" /></td>
                <td>
                    <table>
                        <tr>
                            <td>空间：</td>
                            <td><img id="space_use_pic_0" runat="server" alt="" /></td>
                            <td id="space_use_td_0" runat="server"></td>
                            <td id="space_use_td_1" runat="server"></td>
                            <td><img id="space_use_pic_1" runat="server" alt="" /></td>
                            <td><asp:Label ID="lblUseSpacePec" runat="server" /></td>
                        </tr>
                    </table>
                </td>
                <td>
                    <a href="javascript:void(window.open('UserManage/editPassWord.aspx','editPassWord','width=400,height=240'));">修改密码</a>
                    <a href="javascript:void(window.open('../LockWeb.aspx','LockWeb','width=400,height=240'));">锁定</a>
                    <asp:ImageButton ID="imgbt" runat="server" ImageUrl="images/Button_logout.jpg" AlternateText="退出" OnClick="imgbt_Click" />
                </td>
            </tr>
        </table>
    </form>
</body>
</html>
