<%@ Page Language="C#" CodeFile="FileManage.aspx.cs" Inherits="UploadFile_FileManage" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>文件管理</title>
    <script type="text/javascript" src="/js/common.js"></script>
</head>
<body>
<form id="form1" runat="server">
    <asp:GridView ID="gvFile" runat="server" AutoGenerateColumns="False" OnRowCommand="gvFile_RowCommand" OnRowDataBound="gvFile_RowDataBound">
        <Columns>
            <asp:ImageField DataImageUrlField="img" />
            <asp:TemplateField HeaderText="名称">
                <ItemTemplate><asp:HyperLink ID="hlName" runat="server" NavigateUrl='<%# Eval("Link") %>' Target='<%# Eval("target") %>'><asp:Label ID="Name" runat="server" Text='<%# Eval("Name") %>' /></asp:HyperLink></ItemTemplate>
            </asp:TemplateField>
            <asp:BoundField DataField="Size" HeaderText="大小(KB)" />
            <asp:BoundField DataField="Type" HeaderText="类型" />
            <asp:BoundField DataField="DateTime" HeaderText="日期" />
            <asp:TemplateField HeaderText="预览">
                <ItemTemplate><asp:Literal ID="ltView" runat="server" /></ItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="操作">
                <ItemTemplate><asp:LinkButton ID="delBtn" runat="server" Text="删除" CommandName="del" CommandArgument='<%# Eval("FullName") %>' /></ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
</form>
</body>
</html>
