<%@ Page Language="C#" Src="EditHome.aspx.cs" Inherits="Admin_HomeManage_EditHome" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
<meta charset="utf-8" />
<title>修改首页内容</title>
<script type="text/javascript" src="/js/common.js"></script>
<script type="text/javascript" src="/js/pell/dist/pell.min.js"></script>
<link rel="stylesheet" type="text/css" href="/js/pell/dist/pell.min.css" />
</head>
<body>
<form id="form1" runat="server">
标题<asp:TextBox ID="txtTitle" runat="server" Columns="40"></asp:TextBox><br />
内容<br /><textarea id="content1" runat="server" cols="80" rows="12"></textarea>
<script type="text/javascript">LoadWebEdit('content1');</script><br />
<asp:Button ID="btnSubmit" runat="server" Text="保存" OnClick="btnSubmit_Click" />
<a href="Homelist.aspx">返回</a>
</form>
</body>
</html>
