<%@ Page Language="C#" CodeFile="AdminLog.aspx.cs" Inherits="Admin_AdminLog_AdminLog" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>登录日志</title>
    <script type="text/javascript" src="/js/common.js"></script>
    <script type="text/javascript">
        function btnDelete_onclick() { return confirm('确定要删除全部登录日志吗?'); }
    </script>
</head>
<body>
<form id="form1" runat="server">
    <asp:GridView ID="gvAdminLogin" runat="server" AutoGenerateColumns="False" OnRowDataBound="gvAdminLogin_RowDataBound">
        <Columns>
            <asp:BoundField HeaderText="序号" />
            <asp:BoundField DataField="LoginTime" HeaderText="登录时间" />
            <asp:BoundField DataField="UserID" HeaderText="用户名" />
            <asp:BoundField DataField="username" HeaderText="姓名" />
            <asp:BoundField DataField="IP" HeaderText="IP" />
            <asp:TemplateField HeaderText="成功">
                <ItemTemplate><asp:Label ID="lblValid" runat="server" /></ItemTemplate>
            </asp:TemplateField>
            <asp:BoundField DataField="Reason" HeaderText="说明" />
        </Columns>
    </asp:GridView>
    <asp:Button ID="btnDelete" runat="server" Text="全部删除" OnClick="btnDelete_Click" />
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
