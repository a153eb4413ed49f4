<%@ Page Language="C#" CodeFile="leaveWordList.aspx.cs" Inherits="Admin_PageType_leaveWordList" %>
<!DOCTYPE html>
<html>
<head runat="server">
<meta charset="utf-8" />
<title>留言列表</title>
<script type="text/javascript" src="/js/common.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:GridView ID="gvList" runat="server" AutoGenerateColumns="false" OnRowDataBound="gvList_RowDataBound">
<Columns>
<asp:TemplateField><HeaderTemplate><asp:CheckBox ID="chkAll" runat="server" /></HeaderTemplate>
<ItemTemplate><asp:CheckBox ID="chkSelect" runat="server" /><asp:HiddenField ID="hfID" runat="server" Value='<%# Eval("ID") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="序号"></asp:TemplateField>
<asp:TemplateField HeaderText="标题"><ItemTemplate><a href='ansLeavaWord.aspx?ID=<%# Eval("ID") %>&amp;cateID=<%# Eval("cateID") %>'><%# Eval("Title") %></a></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="UserName" HeaderText="留言人" />
<asp:BoundField DataField="AddDate" HeaderText="时间" />
<asp:BoundField DataField="Reply" HeaderText="回复" />
</Columns>
</asp:GridView>
<asp:Button ID="btnDelete" runat="server" Text="删除所选" OnClick="btnDelete_Click" />
<div>
<asp:LinkButton ID="lbFirst" runat="server" OnClick="lb_Click">首页</asp:LinkButton>
<asp:LinkButton ID="lbForward" runat="server" OnClick="lb_Click">上一页</asp:LinkButton>
<asp:LinkButton ID="lbNext" runat="server" OnClick="lb_Click">下一页</asp:LinkButton>
<asp:LinkButton ID="lbLast" runat="server" OnClick="lb_Click">尾页</asp:LinkButton>
<asp:TextBox ID="txtToPageNo" runat="server" Columns="3"></asp:TextBox>
<asp:Button ID="btnGo" runat="server" Text="转到" OnClick="btnGo_Click" />
每页<asp:DropDownList ID="ddlPageSize" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlPageSize_SelectedIndexChanged">
<asp:ListItem>10</asp:ListItem><asp:ListItem>20</asp:ListItem><asp:ListItem>50</asp:ListItem>
</asp:DropDownList>条
<asp:Label ID="lblListInfo" runat="server"></asp:Label>
</div>
</form>
</body>
</html>
