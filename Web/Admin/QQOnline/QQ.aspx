<%@ Page Language="C#" CodeFile="QQ.aspx.cs" Inherits="Admin_QQOnline_QQ" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>添加QQ在线</title>
</head>
<body>
<form id="form1" runat="server">
    QQ号码: <asp:TextBox ID="txtQQ" runat="server" /><br />
    名称: <asp:TextBox ID="txtWebName" runat="server" /><br />
    说明: <asp:TextBox ID="txtMessage" runat="server" /><br />
    <asp:CheckBox ID="chkIsHidden" runat="server" Text="隐藏" /><br />
    图标:
    <input type="radio" runat="server" id="rad1" name="Pic" checked="true" />1
    <input type="radio" runat="server" id="rad2" name="Pic" />2
    <input type="radio" runat="server" id="rad3" name="Pic" />3
    <input type="radio" runat="server" id="rad4" name="Pic" />4
    <input type="radio" runat="server" id="rad5" name="Pic" />5
    <input type="radio" runat="server" id="rad6" name="Pic" />6
    <input type="radio" runat="server" id="rad7" name="Pic" />7
    <input type="radio" runat="server" id="rad8" name="Pic" />8
    <input type="radio" runat="server" id="rad9" name="Pic" />9
    <input type="radio" runat="server" id="rad10" name="Pic" />10
    <input type="radio" runat="server" id="rad11" name="Pic" />11
    <input type="radio" runat="server" id="rad12" name="Pic" />12
    <input type="radio" runat="server" id="rad13" name="Pic" />13
    <br />
    <asp:Button ID="Button1" runat="server" Text="添加" OnClick="Button1_Click" />
</form>
</body>
</html>
