<%@ Page language="c#" Codebehind="login.aspx.cs" AutoEventWireup="false" Inherits="eshop.login" %>
<html>
<head><title>会员登录</title></head>
<body>
<% if(founderr){ %>用户名、密码或验证码错误，请<a href="index.aspx">返回</a>重新登录<% } %>
</body>
</html>
