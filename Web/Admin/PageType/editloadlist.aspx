<%@ Page Language="C#" CodeFile="editloadlist.aspx.cs" Inherits="Admin_PageType_editloadlist" %>
<!DOCTYPE html>
<html>
<head runat="server">
<meta charset="utf-8" />
<title>下载</title>
<script type="text/javascript" src="/js/common.js"></script>
<script type="text/javascript" src="/js/pell/dist/pell.min.js"></script>
<link rel="stylesheet" type="text/css" href="/js/pell/dist/pell.min.css" />
</head>
<body>
<form id="form1" runat="server">
<table><tr><asp:Panel ID="linkPn" runat="server"></asp:Panel></tr></table>
名称<asp:TextBox ID="txtTitle" runat="server" Columns="40"></asp:TextBox><br />
下载地址<asp:TextBox ID="txtloadUrl" runat="server" Columns="50"></asp:TextBox><input type="button" value="选择" onclick="window.open('/UploadFile/select.aspx?FormName=form1&amp;id=txtloadUrl&amp;View=0&amp;objView=','select','width=640,height=480,scrollbars=yes')" /><br />
图片<asp:TextBox ID="txtpicUrl" runat="server" Columns="50"></asp:TextBox>
<input type="button" value="选择" onclick="window.open('/UploadFile/select.aspx?FormName=form1&amp;id=txtpicUrl&amp;View=1&amp;objView=pic','select','width=640,height=480,scrollbars=yes')" />
<img id="pic" alt="" /><br />
版本<asp:TextBox ID="txtviesion" runat="server" Columns="40"></asp:TextBox><br />
运行环境<asp:TextBox ID="txtos" runat="server" Columns="40"></asp:TextBox><br />
文件大小<asp:TextBox ID="txtfilesize" runat="server" Columns="40"></asp:TextBox><br />
评分<asp:DropDownList ID="ddlscore" runat="server">
<asp:ListItem>1</asp:ListItem><asp:ListItem>2</asp:ListItem><asp:ListItem>3</asp:ListItem><asp:ListItem>4</asp:ListItem><asp:ListItem>5</asp:ListItem>
</asp:DropDownList><br />
简介<br /><asp:TextBox ID="txtDescription" runat="server" TextMode="MultiLine" Columns="60" Rows="4"></asp:TextBox><br />
<asp:CheckBoxList ID="CheckBoxList1" runat="server" RepeatDirection="Horizontal">
<asp:ListItem Value="IsTop">置顶</asp:ListItem><asp:ListItem Value="IsGood">推荐</asp:ListItem><asp:ListItem Value="IsHidden">隐藏</asp:ListItem>
</asp:CheckBoxList>
参数<br /><textarea id="content1" runat="server" cols="80" rows="12"></textarea>
<script type="text/javascript">LoadWebEdit('content1');</script><br />
<asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" />
</form>
</body>
</html>
