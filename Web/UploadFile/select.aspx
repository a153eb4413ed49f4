<%@ Page Language="C#" CodeFile="select.aspx.cs" Inherits="UploadFile_select" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>选择文件</title>
    <script type="text/javascript" src="/js/common.js"></script>
</head>
<body>
<form id="form1" runat="server">
    <asp:DropDownList ID="DropDownList1" runat="server" AutoPostBack="True" OnSelectedIndexChanged="DropDownList1_SelectedIndexChanged" />
    <asp:FileUpload ID="FileUpload1" runat="server" />
    <asp:Button ID="Button1" runat="server" Text="上传" OnClick="Button1_Click" />
    <asp:DataList ID="DataList1" runat="server" RepeatColumns="5" OnItemDataBound="DataList1_ItemDataBound">
        <ItemTemplate>
            <asp:Label ID="lblHid" runat="server" Text='<%# Eval("FullName") %>' Visible="False" />
            <%# Eval("show") %><br />
            <asp:LinkButton ID="LinkButton1" runat="server" Text='<%# Eval("Name") %>' />
        </ItemTemplate>
    </asp:DataList>
</form>
</body>
</html>
