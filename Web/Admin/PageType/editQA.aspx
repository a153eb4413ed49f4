<%@ Page Language="C#" CodeFile="editQA.aspx.cs" Inherits="Admin_PageType_editQA" %>
<!DOCTYPE html>
<html>
<head runat="server">
<meta charset="utf-8" />
<title>修改问题</title>
<script type="text/javascript" src="/js/common.js"></script>
<script type="text/javascript" src="/js/pell/dist/pell.min.js"></script>
<link rel="stylesheet" type="text/css" href="/js/pell/dist/pell.min.css" />
</head>
<body>
<form id="form1" runat="server">
问题<br /><textarea id="content1" runat="server" cols="80" rows="12"></textarea>
<script type="text/javascript">LoadWebEdit('content1');</script><br />
解答<br /><textarea id="content2" runat="server" cols="80" rows="12"></textarea>
<script type="text/javascript">LoadWebEdit('content2');</script><br />
<asp:CheckBox ID="cbIsTop" runat="server" Text="置顶" /> <asp:CheckBox ID="cbIsHidden" runat="server" Text="隐藏" /><br />
<asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" />
</form>
</body>
</html>
