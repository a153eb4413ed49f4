<%@ Page Language="C#" Inherits="Admin_TemplateManage_TemplateStoreroom" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>模版库</title>
</head>
<body>
<form id="form1" runat="server">
    <a href="TemplateList.aspx?TypeId=0">模版管理</a>
    <asp:Xml ID="Xml1" runat="server" />
</form>
</body>
</html>
