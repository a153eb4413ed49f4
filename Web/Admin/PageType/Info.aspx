<%@ Page Language="C#" CodeFile="Info.aspx.cs" Inherits="Admin_PageType_Info" %>
<!DOCTYPE html>
<html>
<head runat="server">
<meta charset="utf-8" />
<title>单页图文</title>
<script type="text/javascript" src="/js/common.js"></script>
<script type="text/javascript" src="/js/pell/dist/pell.min.js"></script>
<link rel="stylesheet" type="text/css" href="/js/pell/dist/pell.min.css" />
</head>
<body>
<form id="form1" runat="server">
内容<br /><textarea id="content1" runat="server" cols="80" rows="12"></textarea>
<script type="text/javascript">LoadWebEdit('content1');</script><br />
<asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" />
</form>
</body>
</html>
