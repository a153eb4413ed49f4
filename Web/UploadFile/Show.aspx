<%@ Page Language="C#" CodeFile="Show.aspx.cs" Inherits="UploadFile_Show" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>图片和Flash</title>
</head>
<body>
<form id="form1" runat="server">
    <asp:DataList ID="DataList1" runat="server" RepeatColumns="5">
        <ItemTemplate><%# Eval("show") %><br /><%# Eval("Name") %></ItemTemplate>
    </asp:DataList>
</form>
</body>
</html>
