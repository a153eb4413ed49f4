<%@ Page Language="C#" CodeFile="AdminOpt.aspx.cs" Inherits="Admin_AdminLog_AdminOpt" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>操作日志</title>
    <script type="text/javascript" src="/js/common.js"></script>
</head>
<body>
<form id="form1" runat="server">
    <asp:GridView ID="gvAdminOpt" runat="server" AutoGenerateColumns="False" OnRowDataBound="gvAdminOpt_RowDataBound">
        <Columns>
            <asp:TemplateField>
                <HeaderTemplate><asp:CheckBox ID="cb" runat="server" /></HeaderTemplate>
                <ItemTemplate><asp:CheckBox ID="ID" runat="server" /><asp:Label ID="lblHid" runat="server" Text='<%# Eval("ID") %>' Visible="False" /></ItemTemplate>
            </asp:TemplateField>
            <asp:BoundField HeaderText="序号" />
            <asp:BoundField DataField="OptTime" HeaderText="时间" />
            <asp:BoundField DataField="OptDes" HeaderText="操作" />
            <asp:BoundField DataField="username" HeaderText="姓名" />
            <asp:BoundField DataField="userid" HeaderText="用户名" />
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
