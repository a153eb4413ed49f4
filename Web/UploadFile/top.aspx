<%@ Page Language="C#" CodeFile="top.aspx.cs" Inherits="UploadFile_top" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>资源管理器</title>
</head>
<body>
<form id="form1" runat="server">
    当前目录：<asp:TextBox ID="txtPath" runat="server" ReadOnly="True" />
    新目录：<asp:TextBox ID="txtDirName" runat="server" />
    <asp:Button ID="Button1" runat="server" Text="建立目录" OnClick="Button_Click" />
    <br />
    <asp:FileUpload ID="FileUpload1" runat="server" />
    <asp:RadioButton ID="RadioButton1" runat="server" GroupName="rename" Text="重命名" />
    <asp:RadioButton ID="RadioButton2" runat="server" GroupName="rename" Text="原名" Checked="True" />
    <asp:Button ID="Button2" runat="server" Text="上传" OnClick="Button_Click" />
</form>
</body>
</html>
