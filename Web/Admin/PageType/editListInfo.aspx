<%@ Page Language="C#" CodeFile="editListInfo.aspx.cs" Inherits="Admin_PageType_editListInfo" %>
<!DOCTYPE html>
<html>
<head runat="server">
<meta charset="utf-8" />
<title>修改新闻</title>
<script type="text/javascript" src="/js/common.js"></script>
<script type="text/javascript" src="/js/pell/dist/pell.min.js"></script>
<link rel="stylesheet" type="text/css" href="/js/pell/dist/pell.min.css" />
</head>
<body>
<form id="form1" runat="server">
标题<asp:TextBox ID="txtTitle" runat="server" Columns="40"></asp:TextBox><br />
关键字<asp:TextBox ID="txtKeyWord" runat="server" Columns="40"></asp:TextBox><br />
作者<asp:TextBox ID="txtAuthor" runat="server" Columns="40"></asp:TextBox><br />
来源<asp:TextBox ID="txtSource" runat="server" Columns="40"></asp:TextBox><br />
标题图片<asp:TextBox ID="txtPicURL" runat="server" Columns="50"></asp:TextBox>
<input type="button" value="选择" onclick="window.open('/UploadFile/select.aspx?FormName=form1&amp;id=txtPicURL&amp;View=1&amp;objView=pic','select','width=640,height=480,scrollbars=yes')" />
<img id="pic" alt="" /><br />
<asp:CheckBox ID="cbIsTop" runat="server" Text="置顶" /> <asp:CheckBox ID="cbIsGood" runat="server" Text="推荐" />
<asp:CheckBox ID="cbIsHidden" runat="server" Text="隐藏" /> <asp:CheckBox ID="cbIsPic" runat="server" Text="图片新闻" /><br />
内容<br /><textarea id="content1" runat="server" cols="80" rows="12"></textarea>
<script type="text/javascript">LoadWebEdit('content1');</script><br />
<asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" />
</form>
</body>
</html>
