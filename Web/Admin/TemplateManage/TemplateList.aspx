<%@ Page Language="C#" CodeFile="TemplateList.aspx.cs" Inherits="Admin_TemplateManage_TemplateList" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>模版管理</title>
    <script type="text/javascript" src="/js/common.js"></script>
</head>
<body>
<form id="form1" runat="server">
    <a href="addTemplate.aspx">添加模版</a> <a href="TemplateStoreroom.aspx">模版库</a>
    <asp:Menu ID="menu" runat="server" Orientation="Horizontal" OnMenuItemClick="menu_MenuItemClick" />
    <asp:DataList ID="dlTemp" runat="server" RepeatColumns="3" OnItemCommand="dlTemp_ItemCommand" OnItemDataBound="dlTemp_ItemDataBound">
        <ItemTemplate>
            <asp:HiddenField ID="hfTemplateCN" runat="server" Value='<%# Eval("TemplateCN") %>' />
            <asp:HiddenField ID="hfTemplateEN" runat="server" Value='<%# Eval("TemplateEN") %>' />
            <asp:HiddenField ID="hfTemplateFN" runat="server" Value='<%# Eval("TemplateFN") %>' />
            <table id="tbT" runat="server">
                <tr><td><a href='<%# Eval("Preview") %>' target="_blank"><img src='<%# Eval("Image") %>' alt='<%# Eval("TemplateName") %>' width="150" /></a></td></tr>
                <tr><td><%# Eval("TemplateName") %> (<%# Eval("Address") %>)</td></tr>
                <tr><td><%# Eval("Explain") %></td></tr>
                <tr><td>
                    <asp:Button ID="btnUse" runat="server" Text="使用" CommandName="Use" CommandArgument='<%# Eval("ID") %>' />
                    <asp:Button ID="btnEdit" runat="server" Text="修改" CommandName="Edit" CommandArgument='<%# Eval("ID") %>' />
                    <asp:ImageButton ID="btnDelete" runat="server" AlternateText="删除" CommandName="Delete" CommandArgument='<%# Eval("ID") %>' />
                </td></tr>
            </table>
        </ItemTemplate>
    </asp:DataList>
    <asp:Label ID="lblListInfo" runat="server" />
    <asp:LinkButton ID="lbFirst" runat="server" Text="首页" OnClick="lb_Click" />
    <asp:LinkButton ID="lbForward" runat="server" Text="上一页" OnClick="lb_Click" />
    <asp:LinkButton ID="lbNext" runat="server" Text="下一页" OnClick="lb_Click" />
    <asp:LinkButton ID="lbLast" runat="server" Text="尾页" OnClick="lb_Click" />
    <asp:TextBox ID="txtToPageNo" runat="server" Columns="3" onKeypress="return JHshNumberText(event.which)" />
    <asp:Button ID="btnGo" runat="server" Text="转到" OnClick="btnGo_Click" />
    <asp:DropDownList ID="ddlPageSize" runat="server" AutoPostBack="True" OnSelectedIndexChanged="ddlPageSize_SelectedIndexChanged">
        <asp:ListItem Value="10" /><asp:ListItem Value="20" /><asp:ListItem Value="50" />
    </asp:DropDownList>
</form>
</body>
</html>
