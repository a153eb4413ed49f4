<%@ Page Language="C#" Src="editLinkList.aspx.cs" Inherits="Admin_PageType_editLinkList" %>
<!DOCTYPE html>
<html>
<head runat="server">
<meta charset="utf-8" />
<title>友情链接</title>
<script type="text/javascript" src="/js/common.js"></script>
</head>
<body>
<form id="form1" runat="server">
<table><tr><asp:Panel ID="linkPn" runat="server"></asp:Panel></tr></table>
名称<asp:TextBox ID="txtTitle" runat="server" Columns="40"></asp:TextBox><asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtTitle" ErrorMessage="请输入标题"></asp:RequiredFieldValidator><br />
网址<asp:TextBox ID="txtUrl" runat="server" Columns="50"></asp:TextBox><br />
图片<asp:TextBox ID="txtPicURL" runat="server" Columns="50"></asp:TextBox>
<input type="button" value="选择" onclick="window.open('/UploadFile/select.aspx?FormName=form1&amp;id=txtPicURL&amp;View=1&amp;objView=pic','select','width=640,height=480,scrollbars=yes')" />
<img id="pic" alt="" /><br />
<asp:CheckBoxList ID="CheckBoxList1" runat="server" RepeatDirection="Horizontal">
<asp:ListItem Value="IsTop">置顶</asp:ListItem><asp:ListItem Value="IsGood">推荐</asp:ListItem><asp:ListItem Value="IsHidden">隐藏</asp:ListItem>
</asp:CheckBoxList>
<asp:RadioButtonList ID="RadioButtonList1" runat="server" RepeatDirection="Horizontal">
<asp:ListItem Value="0" Selected="True">文字链接</asp:ListItem><asp:ListItem Value="1">图片链接</asp:ListItem>
</asp:RadioButtonList>
<asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" />
</form>
</body>
</html>
