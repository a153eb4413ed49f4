<%@ Page Language="C#" CodeFile="editSysMenu.aspx.cs" Inherits="Admin_MenuManage_editSysMenu" %>
<!DOCTYPE html>
<html>
<head runat="server">
<meta charset="utf-8" />
<title>修改栏目</title>
<script type="text/javascript" src="/js/common.js"></script>
</head>
<body>
<form id="form1" runat="server">
<p><a href="MenuList.aspx">栏目列表</a></p>
栏目名称<asp:TextBox ID="txtMenuTitle" runat="server" Columns="40"></asp:TextBox><br />
上级栏目<asp:DropDownList ID="ddlfType" runat="server" DataTextField="MenuTitle" DataValueField="Code"></asp:DropDownList><br />
栏目类型<asp:Table ID="Table1" runat="server"></asp:Table>
菜单位置<asp:RadioButtonList ID="RBLMenuType" runat="server" RepeatDirection="Horizontal" DataTextField="MenuTypeTitle" DataValueField="ID"></asp:RadioButtonList>
打开方式<asp:DropDownList ID="ddlOpenType" runat="server">
<asp:ListItem Value="_self">本窗口</asp:ListItem><asp:ListItem Value="_blank">新窗口</asp:ListItem><asp:ListItem Value="_parent">父窗口</asp:ListItem><asp:ListItem Value="_top">顶层窗口</asp:ListItem>
</asp:DropDownList><br />
<asp:CheckBox ID="CBIsHidden" runat="server" Text="显示" /> <asp:CheckBox ID="CBIsShowHome" runat="server" Text="首页显示" />
<asp:CheckBox ID="CBIsEncrypt" runat="server" Text="会员可见" /><br />
说明<asp:TextBox ID="txtDescription" runat="server" Columns="60" TextMode="MultiLine" Rows="3"></asp:TextBox><br />
<asp:TextBox ID="txtOutURLHid" runat="server"></asp:TextBox><asp:TextBox ID="txtPageTypeHid" runat="server"></asp:TextBox><asp:TextBox ID="txtMenuTypeHid" runat="server"></asp:TextBox><asp:TextBox ID="txtInURLHid" runat="server"></asp:TextBox><asp:TextBox ID="optionHid" runat="server"></asp:TextBox>
<asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" />
<script type="text/javascript">GetPageType();GetMenuType();</script>
</form>
</body>
</html>
