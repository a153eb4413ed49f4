<%@ Page Language="C#" CodeFile="ICP.aspx.cs" Inherits="Admin_ICP" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>ICP备案</title>
</head>
<body>
<form id="form1" runat="server">
    ICP备案号: <asp:TextBox ID="txtICP" runat="server" />
    <asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" /><br />
    <img src="Images/ICP.Gif" alt="ICP" />
</form>
</body>
</html>
