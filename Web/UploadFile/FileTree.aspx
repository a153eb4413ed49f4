<%@ Page Language="C#" CodeFile="FileTree.aspx.cs" Inherits="UploadFile_FileTree" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>目录</title>
</head>
<body>
<form id="form1" runat="server">
    <asp:TreeView ID="FileTree" runat="server" OnSelectedNodeChanged="FileTree_SelectedNodeChanged" />
</form>
</body>
</html>
