<%@ Page Language="C#" CodeFile="ansLeavaWord.aspx.cs" Inherits="Admin_PageType_ansLeavaWord" %>
<!DOCTYPE html>
<html>
<head runat="server">
<meta charset="utf-8" />
<title>回复留言</title>
<script type="text/javascript" src="/js/common.js"></script>
<script type="text/javascript" src="/js/pell/dist/pell.min.js"></script>
<link rel="stylesheet" type="text/css" href="/js/pell/dist/pell.min.css" />
</head>
<body>
<form id="form1" runat="server">
标题<asp:TextBox ID="txtTitle" runat="server" Columns="40"></asp:TextBox><br />
留言人<asp:TextBox ID="txtAuthor" runat="server" Columns="40"></asp:TextBox><br />
时间<asp:TextBox ID="txtTime" runat="server" Columns="40"></asp:TextBox><br />
留言内容<br /><asp:TextBox ID="txtContent" runat="server" TextMode="MultiLine" Columns="60" Rows="5"></asp:TextBox><br />
回复<br /><textarea id="content1" runat="server" cols="80" rows="12"></textarea>
<script type="text/javascript">LoadWebEdit('content1');</script><br />
<asp:Button ID="Button1" runat="server" Text="回复" OnClick="Button1_Click" />
</form>
</body>
</html>
