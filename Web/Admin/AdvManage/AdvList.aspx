<%@ Page Language="C#" Src="AdvList.aspx.cs" Inherits="Admin_AdvManage_AdvList" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>广告管理</title>
    <script type="text/javascript" src="/js/common.js"></script>
</head>
<body>
<form id="form1" runat="server">
    <a href="addAdv.aspx">添加广告</a>
    <asp:GridView ID="gvList" runat="server" AutoGenerateColumns="False" OnRowDataBound="gvList_RowDataBound" OnRowCommand="gvList_RowCommand">
        <Columns>
            <asp:TemplateField>
                <HeaderTemplate><asp:CheckBox ID="chkAll" runat="server" /></HeaderTemplate>
                <ItemTemplate><asp:CheckBox ID="chkSelect" runat="server" /><asp:HiddenField ID="hfID" runat="server" Value='<%# Eval("ID") %>' /></ItemTemplate>
            </asp:TemplateField>
            <asp:BoundField HeaderText="序号" />
            <asp:TemplateField HeaderText="标题">
                <ItemTemplate><asp:HyperLink ID="HL" runat="server" NavigateUrl='<%# "EditAdv.aspx?ID=" + Eval("ID") %>' Text='<%# Eval("Title") %>' /></ItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="图片">
                <ItemTemplate><asp:Image ID="imgPic" runat="server" ImageUrl='<%# Eval("AdvPic") %>' /></ItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="状态">
                <ItemTemplate>
                    <asp:HiddenField ID="hfIsHidden" runat="server" Value='<%# Eval("IsHidden") %>' />
                    <asp:LinkButton ID="btnIsHidden" runat="server" CommandName="IsHidden" CommandArgument='<%# Eval("ID") + "#" + Eval("IsHidden") %>' />
                </ItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="顶部">
                <ItemTemplate>
                    <asp:HiddenField ID="hfIsTop" runat="server" Value='<%# Eval("IsTop") %>' />
                    <asp:LinkButton ID="btnIsTop" runat="server" CommandName="IsTop" CommandArgument='<%# Eval("ID") + "#" + Eval("IsTop") %>' />
                </ItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="左侧">
                <ItemTemplate>
                    <asp:HiddenField ID="hfIsLeft" runat="server" Value='<%# Eval("IsLeft") %>' />
                    <asp:LinkButton ID="btnIsLeft" runat="server" CommandName="IsLeft" CommandArgument='<%# Eval("ID") + "#" + Eval("IsLeft") %>' />
                </ItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="右侧">
                <ItemTemplate>
                    <asp:HiddenField ID="hfIsRight" runat="server" Value='<%# Eval("IsRight") %>' />
                    <asp:LinkButton ID="btnIsRight" runat="server" CommandName="IsRight" CommandArgument='<%# Eval("ID") + "#" + Eval("IsRight") %>' />
                </ItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="漂浮">
                <ItemTemplate>
                    <asp:HiddenField ID="hfIsFloat" runat="server" Value='<%# Eval("IsFloat") %>' />
                    <asp:LinkButton ID="btnIsFloat" runat="server" CommandName="IsFloat" CommandArgument='<%# Eval("ID") + "#" + Eval("IsFloat") %>' />
                </ItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="弹出">
                <ItemTemplate>
                    <asp:HiddenField ID="hfIsPop" runat="server" Value='<%# Eval("IsPop") %>' />
                    <asp:LinkButton ID="btnIsPop" runat="server" CommandName="IsPop" CommandArgument='<%# Eval("ID") + "#" + Eval("IsPop") %>' />
                </ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
    <asp:Button ID="btnDelete" runat="server" Text="删除所选" OnClick="btnDelete_Click" />
    <asp:Label ID="lblListInfo" runat="server" />
    <asp:LinkButton ID="lbFirst" runat="server" Text="首页" OnClick="lb_Click" />
    <asp:LinkButton ID="lbForward" runat="server" Text="上一页" OnClick="lb_Click" />
    <asp:LinkButton ID="lbNext" runat="server" Text="下一页" OnClick="lb_Click" />
    <asp:LinkButton ID="lbLast" runat="server" Text="尾页" OnClick="lb_Click" />
    <asp:TextBox ID="txtToPageNo" runat="server" Columns="3" />
    <asp:Button ID="btnGo" runat="server" Text="转到" OnClick="btnGo_Click" />
    <asp:DropDownList ID="ddlPageSize" runat="server" AutoPostBack="True" OnSelectedIndexChanged="ddlPageSize_SelectedIndexChanged">
        <asp:ListItem Value="10" /><asp:ListItem Value="20" /><asp:ListItem Value="50" />
    </asp:DropDownList>
</form>
</body>
</html>
