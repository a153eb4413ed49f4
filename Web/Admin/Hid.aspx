<%@ Page Language="C#" CodeFile="Hid.aspx.cs" Inherits="Admin_Hid" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>Hid</title>
</head>
<body>
    <a href="#" title="显示/隐藏菜单" onclick="var f=parent.document.getElementById('fsBody');f.cols=f.cols.indexOf('0,')==0?'180,10,*':'0,10,*';return false;">&#8596;</a>
</body>
</html>
