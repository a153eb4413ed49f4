<%@ Page Language="C#" CodeFile="QQOnlineList.aspx.cs" Inherits="Admin_QQOnline_QQOnlineList" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>QQ在线</title>
</head>
<body>
<form id="form1" runat="server">
    <a href="QQ.aspx">添加QQ</a>
    <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" OnRowDataBound="GridView1_RowDataBound" OnRowCommand="GridView1_RowCommand">
        <Columns>
            <asp:BoundField HeaderText="序号" />
            <asp:BoundField DataField="QQ" HeaderText="QQ" />
            <asp:BoundField DataField="WebName" HeaderText="名称" />
            <asp:BoundField DataField="Message" HeaderText="说明" />
            <asp:TemplateField HeaderText="状态">
                <ItemTemplate>
                    <asp:HiddenField ID="hfIsHidden" runat="server" Value='<%# Eval("IsHidden") %>' />
                    <asp:LinkButton ID="btnIsHidden" runat="server" CommandName="IsHidden" CommandArgument='<%# Eval("IsHidden") + "#" + Eval("ID") %>' />
                </ItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="操作">
                <ItemTemplate>
                    <asp:HyperLink ID="HL" runat="server" NavigateUrl='<%# "EditQQ.aspx?ID=" + Eval("ID") %>' Text="修改" />
                    <asp:LinkButton ID="btnDelete" runat="server" CommandName="Del" CommandArgument='<%# Eval("ID") %>' Text="删除" />
                </ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
</form>
</body>
</html>
