<%@ Page Language="C#" CodeFile="pop.aspx.cs" Inherits="CN_pop" %>
<html>
<body>
<asp:PlaceHolder ID="phAD" runat="server" />
</body>
</html>
