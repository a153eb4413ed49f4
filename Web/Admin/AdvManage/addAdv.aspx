<%@ Page Language="C#" Src="addAdv.aspx.cs" Inherits="Admin_AdvManage_addAdv" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>添加广告</title>
    <script type="text/javascript" src="/js/common.js"></script>
</head>
<body>
<form id="form1" runat="server">
    标题: <asp:TextBox ID="txtTitle" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtTitle" ErrorMessage="请填写标题" /><br />
    图片: <asp:TextBox ID="txtPic" runat="server" />
    <a href="#" onclick="window.open('../../UploadFile/select.aspx?FormName=form1&amp;id=txtPic&amp;View=1&amp;objView=pic','select','width=600,height=450');return false;">选择</a>
    <img id="pic" src="" alt="" /><br />
    链接: <asp:TextBox ID="txtUrl" runat="server" /><br />
    <asp:CheckBox ID="chkIsHidden" runat="server" Text="隐藏" />
    <asp:CheckBox ID="chkIsTop" runat="server" Text="顶部" />
    <asp:CheckBox ID="chkIsLeft" runat="server" Text="左侧" />
    <asp:CheckBox ID="chkIsRight" runat="server" Text="右侧" />
    <asp:CheckBox ID="chkIsFloat" runat="server" Text="漂浮" />
    <asp:CheckBox ID="chkIsPop" runat="server" Text="弹出" /><br />
    <asp:Button ID="Button1" runat="server" Text="添加" OnClick="Button1_Click" />
</form>
</body>
</html>
