<%@ Page Language="C#" CodeFile="about.aspx.cs" Inherits="Admin_about" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>About</title>
</head>
<body>
    <p>欢迎使用网站后台管理系统。</p>
</body>
</html>
