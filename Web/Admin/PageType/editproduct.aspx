<%@ Page Language="C#" Src="editproduct.aspx.cs" Inherits="Admin_PageType_editproduct" %>
<!DOCTYPE html>
<html>
<head runat="server">
<meta charset="utf-8" />
<title>产品</title>
<script type="text/javascript" src="/js/common.js"></script>
<script type="text/javascript" src="/js/pell/dist/pell.min.js"></script>
<link rel="stylesheet" type="text/css" href="/js/pell/dist/pell.min.css" />
</head>
<body>
<form id="form1" runat="server">
<table><tr><asp:Panel ID="linkPn" runat="server"></asp:Panel></tr></table>
名称<asp:TextBox ID="txtTitle" runat="server" Columns="40"></asp:TextBox><asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtTitle" ErrorMessage="请输入标题"></asp:RequiredFieldValidator><br />
型号<asp:TextBox ID="txtPartNumber" runat="server" Columns="40"></asp:TextBox><br />
单位<asp:TextBox ID="txtunit" runat="server" Columns="40"></asp:TextBox><br />
单价<asp:TextBox ID="txtPrice" runat="server" Columns="10"></asp:TextBox><asp:RegularExpressionValidator ID="RegularExpressionValidator5" runat="server" ControlToValidate="txtPrice" ValidationExpression="\d+(\.\d+)?" ErrorMessage="请输入数字"></asp:RegularExpressionValidator><br />
数量<asp:TextBox ID="txtQuanlity" runat="server" Columns="10"></asp:TextBox><asp:RegularExpressionValidator ID="RegularExpressionValidator4" runat="server" ControlToValidate="txtQuanlity" ValidationExpression="\d+" ErrorMessage="请输入整数"></asp:RegularExpressionValidator><br />
小图<asp:TextBox ID="txtsPicUrl" runat="server" Columns="50"></asp:TextBox>
<input type="button" value="选择" onclick="window.open('/UploadFile/select.aspx?FormName=form1&amp;id=txtsPicUrl&amp;View=1&amp;objView=sPic','select','width=640,height=480,scrollbars=yes')" />
<img id="sPic" alt="" /><br />
大图<asp:TextBox ID="txtPicUrl" runat="server" Columns="50"></asp:TextBox>
<input type="button" value="选择" onclick="window.open('/UploadFile/select.aspx?FormName=form1&amp;id=txtPicUrl&amp;View=1&amp;objView=bPic','select','width=640,height=480,scrollbars=yes')" />
<img id="bPic" alt="" /><br />
简介<br /><asp:TextBox ID="txtDescription" runat="server" TextMode="MultiLine" Columns="60" Rows="4"></asp:TextBox><br />
<asp:CheckBoxList ID="CheckBoxList1" runat="server" RepeatDirection="Horizontal">
<asp:ListItem Value="IsTop">置顶</asp:ListItem><asp:ListItem Value="IsGood">推荐</asp:ListItem><asp:ListItem Value="IsHidden">隐藏</asp:ListItem>
</asp:CheckBoxList>
网上购买<asp:RadioButtonList ID="RadioButtonList1" runat="server" RepeatDirection="Horizontal">
<asp:ListItem Value="False">否</asp:ListItem><asp:ListItem Value="True">是</asp:ListItem>
</asp:RadioButtonList>
参数<br /><textarea id="content1" runat="server" cols="80" rows="12"></textarea>
<script type="text/javascript">LoadWebEdit('content1');</script><br />
<asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" />
</form>
</body>
</html>
