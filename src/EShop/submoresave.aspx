<%@ Page language="c#" Codebehind="submoresave.cs" AutoEventWireup="false" Inherits="eshop.submoresave" %>
<html>
<head><title>我的订单</title></head>
<body>
<a href="subpass.aspx">我的订单</a>
</body>
</html>
