<%@ Page Language="C#" Inherits="Admin_eootv_eootv" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>eootv</title>
</head>
<body>
<form id="form1" runat="server">
    <asp:RadioButtonList ID="RBHidden" runat="server" RepeatDirection="Horizontal">
        <asp:ListItem Value="1" Text="隐藏" /><asp:ListItem Value="0" Text="显示" />
    </asp:RadioButtonList>
    <asp:RadioButtonList ID="RBstyle" runat="server" RepeatDirection="Horizontal">
        <asp:ListItem Value="1" Text="使用代码一" Selected="True" /><asp:ListItem Value="0" Text="使用代码二" />
    </asp:RadioButtonList>
    代码一 (icode):<br /><asp:TextBox ID="txticode" runat="server" TextMode="MultiLine" Rows="6" Columns="60" /><br />
    代码二 (fcode):<br /><asp:TextBox ID="txtfcode" runat="server" TextMode="MultiLine" Rows="6" Columns="60" /><br />
    <asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" />
</form>
</body>
</html>
