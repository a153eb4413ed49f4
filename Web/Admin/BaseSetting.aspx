<%@ Page Language="C#" CodeFile="BaseSetting.aspx.cs" Inherits="Admin_BaseSetting" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>网站基本信息</title>
    <script type="text/javascript" src="/js/common.js"></script>
</head>
<body>
<form id="form1" runat="server">
    <table>
        <tr><td></td><td>中文</td><td>English</td><td>繁体</td></tr>
        <tr><td>公司名称</td><td><asp:TextBox ID="txtCompanyNameCN" runat="server" /></td><td><asp:TextBox ID="txtCompanyName" runat="server" /></td><td><asp:TextBox ID="txtCompanyNameFN" runat="server" /></td></tr>
        <tr><td>公司简称</td><td><asp:TextBox ID="txtCompanyShortNameCN" runat="server" /></td><td><asp:TextBox ID="txtCompanyShortName" runat="server" /></td><td><asp:TextBox ID="txtCompanyShortNameFN" runat="server" /></td></tr>
        <tr><td>公司地址</td><td><asp:TextBox ID="txtCompanyAddressCN" runat="server" /></td><td><asp:TextBox ID="txtCompanyAddress" runat="server" /></td><td><asp:TextBox ID="txtCompanyAddressFN" runat="server" /></td></tr>
        <tr><td>电话</td><td colspan="3"><asp:TextBox ID="txtCompanyTel" runat="server" /></td></tr>
        <tr><td>传真</td><td colspan="3"><asp:TextBox ID="txtCompanyFax" runat="server" /></td></tr>
        <tr><td>电子邮件</td><td colspan="3"><asp:TextBox ID="txtCompanyEmail" runat="server" /></td></tr>
        <tr><td>网址</td><td colspan="3"><asp:TextBox ID="txtCompanyHomepage" runat="server" /></td></tr>
        <tr><td>版权信息</td><td><asp:TextBox ID="txtCopyrightInfoCN" runat="server" /></td><td><asp:TextBox ID="txtCopyrightInfo" runat="server" /></td><td><asp:TextBox ID="txtCopyrightInfoFN" runat="server" /></td></tr>
        <tr><td>页面关键字</td><td><asp:TextBox ID="txtPageKeyWordsCN" runat="server" /></td><td><asp:TextBox ID="txtPageKeyWords" runat="server" /></td><td><asp:TextBox ID="txtPageKeyWordsFN" runat="server" /></td></tr>
        <tr><td>页面描述</td><td><asp:TextBox ID="txtPageDescriptionCN" runat="server" /></td><td><asp:TextBox ID="txtPageDescription" runat="server" /></td><td><asp:TextBox ID="txtPageDescriptionFN" runat="server" /></td></tr>
        <tr><td>公司标志</td><td colspan="3"><asp:TextBox ID="txtsPicUrl" runat="server" />
            <a href="#" onclick="window.open('../UploadFile/select.aspx?FormName=form1&amp;id=txtsPicUrl&amp;View=1&amp;objView=imgLogo','select','width=600,height=450');return false;">选择</a>
            <img id="imgLogo" src="" alt="" /></td></tr>
        <tr><td>横幅</td><td colspan="3"><asp:TextBox ID="txtPicUrl" runat="server" />
            <a href="#" onclick="window.open('../UploadFile/select.aspx?FormName=form1&amp;id=txtPicUrl&amp;View=1&amp;objView=imgBanner','select','width=600,height=450');return false;">选择</a>
            <img id="imgBanner" src="" alt="" /></td></tr>
        <tr><td>默认语言</td><td colspan="3"><asp:RadioButtonList ID="RBLDefaultLanguage" runat="server" RepeatDirection="Horizontal">
            <asp:ListItem Value="0" Text="中文" /><asp:ListItem Value="1" Text="English" /><asp:ListItem Value="25" Text="繁体" />
        </asp:RadioButtonList></td></tr>
        <tr><td>显示语言</td><td colspan="3"><asp:CheckBoxList ID="CBLshow" runat="server" RepeatDirection="Horizontal">
            <asp:ListItem Value="0" Text="中文" /><asp:ListItem Value="1" Text="English" /><asp:ListItem Value="25" Text="繁体" />
        </asp:CheckBoxList></td></tr>
        <tr><td>会员</td><td colspan="3"><asp:RadioButtonList ID="RBMember" runat="server" RepeatDirection="Horizontal">
            <asp:ListItem Value="0" Text="关闭" /><asp:ListItem Value="1" Text="开启" />
        </asp:RadioButtonList></td></tr>
        <tr><td>Power By</td><td colspan="3"><asp:RadioButtonList ID="RBPowerBy" runat="server" RepeatDirection="Horizontal">
            <asp:ListItem Value="1" Text="显示" /><asp:ListItem Value="0" Text="不显示" />
        </asp:RadioButtonList></td></tr>
    </table>
    <asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" />
</form>
</body>
</html>
