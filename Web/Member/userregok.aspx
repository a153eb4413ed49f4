<%@ Page Language="C#" CodeFile="userregok.aspx.cs" Inherits="Member_userregok" %>
<!DOCTYPE html>
<html>
<head runat="server">
<meta charset="utf-8" />
<title>注册成功</title>
<script type="text/javascript" src="/js/common.js"></script>
</head>
<body>
<form id="form1" runat="server">
<p>会员注册成功</p>
用户名<asp:Label ID="lblUserName" runat="server"></asp:Label><br />
姓名<asp:Label ID="lblRealName" runat="server"></asp:Label><br />
性别<asp:Label ID="lblSex" runat="server"></asp:Label><br />
国家<asp:Label ID="lblNation" runat="server"></asp:Label><br />
省份<asp:Label ID="lblProvince" runat="server"></asp:Label><br />
城市<asp:Label ID="lblCity" runat="server"></asp:Label><br />
地址<asp:Label ID="lblAddress" runat="server"></asp:Label><br />
邮编<asp:Label ID="lblCode" runat="server"></asp:Label><br />
电话<asp:Label ID="lblPhone" runat="server"></asp:Label><br />
传真<asp:Label ID="lblFax" runat="server"></asp:Label><br />
Email<asp:Label ID="lblEmail" runat="server"></asp:Label><br />
<a href="userlist.aspx">会员列表</a>
</form>
</body>
</html>
