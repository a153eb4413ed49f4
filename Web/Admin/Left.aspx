<%@ Page Language="C#" CodeFile="Left.aspx.cs" Inherits="Admin_Left" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Left</title>
    <script type="text/javascript" src="/js/common.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <table>
            <tr><td><asp:TreeView ID="adminMenu" runat="server" ExpandDepth="1" /></td></tr>
            <tr id="trHid3" runat="server"><td><asp:TreeView ID="sysMenu" runat="server" ExpandDepth="1" /></td></tr>
        </table>
    </form>
</body>
</html>
