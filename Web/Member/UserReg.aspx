<%@ Page Language="C#" CodeFile="UserReg.aspx.cs" Inherits="Member_UserReg" %>
<!DOCTYPE html>
<html>
<head runat="server">
<meta charset="utf-8" />
<title>会员注册</title>
<script type="text/javascript" src="/js/common.js"></script>
</head>
<body>
<form id="form1" runat="server">
用户名<asp:TextBox ID="txtUserName" runat="server" Columns="40"></asp:TextBox><br />
密码<asp:TextBox ID="txtPass" runat="server" Columns="40" TextMode="Password"></asp:TextBox><br />
姓名<asp:TextBox ID="txtRealName" runat="server" Columns="40"></asp:TextBox><br />
性别<asp:DropDownList ID="ddlSex" runat="server">
<asp:ListItem Value="0">保密</asp:ListItem><asp:ListItem Value="1">男性</asp:ListItem><asp:ListItem Value="2">女性</asp:ListItem>
</asp:DropDownList><br />
国家<asp:TextBox ID="txtNation" runat="server" Columns="40"></asp:TextBox><br />
省份<asp:TextBox ID="txtProvince" runat="server" Columns="40"></asp:TextBox><br />
城市<asp:TextBox ID="txtCity" runat="server" Columns="40"></asp:TextBox><br />
地址<asp:TextBox ID="txtAddress" runat="server" Columns="40"></asp:TextBox><br />
邮编<asp:TextBox ID="txtCode" runat="server" Columns="40"></asp:TextBox><br />
电话<asp:TextBox ID="txtPhone" runat="server" Columns="40"></asp:TextBox><br />
传真<asp:TextBox ID="txtFax" runat="server" Columns="40"></asp:TextBox><br />
Email<asp:TextBox ID="txtEmail" runat="server" Columns="40"></asp:TextBox><br />
<asp:Label ID="lblError" runat="server" ForeColor="Red"></asp:Label><br />
<asp:Button ID="btnSubmit" runat="server" Text="保存" OnClick="btnSubmit_Click" />
<a href="userlist.aspx">会员列表</a>
</form>
</body>
</html>
