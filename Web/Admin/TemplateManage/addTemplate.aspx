<%@ Page Language="C#" CodeFile="addTemplate.aspx.cs" Inherits="Admin_TemplateManage_addTemplate" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>添加模版</title>
    <script type="text/javascript" src="/js/common.js"></script>
</head>
<body>
<form id="form1" runat="server">
    <table>
        <tr><td>模版名称：</td><td><asp:TextBox ID="txtTemplateName" runat="server" /></td></tr>
        <tr><td>模版目录：</td><td>Template/<asp:TextBox ID="txtAddress" runat="server" /><br /><img id="imgTemplate" src="" alt="" width="150" /></td></tr>
        <tr><td>模版分类：</td><td><asp:CheckBoxList ID="chkType" runat="server" RepeatDirection="Horizontal" /></td></tr>
        <tr><td>说明：</td><td><asp:TextBox ID="txtExplain" runat="server" TextMode="MultiLine" /></td></tr>
        <tr><td></td><td><asp:Button ID="btnSubmit" runat="server" Text="提交" OnClick="btnSubmit_Click" /> <a href="TemplateList.aspx?TypeId=0">返回</a></td></tr>
    </table>
</form>
</body>
</html>
