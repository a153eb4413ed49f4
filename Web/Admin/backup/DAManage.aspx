<%@ Page Language="C#" Src="DAManage.aspx.cs" Inherits="Admin_backup_DAManage" %>
<!DOCTYPE html>
<html>
<head>
    <title>数据库备份</title>
</head>
<body>
<form id="form1" runat="server">
    备份文件名: <asp:TextBox ID="txtBackPath" runat="server" ReadOnly="True" />
    <asp:Button ID="Button1" runat="server" Text="备份数据库" OnClick="Button_Click" />
</form>
</body>
</html>
