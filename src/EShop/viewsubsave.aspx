<%@ Page language="c#" Codebehind="viewsubsave.aspx.cs" AutoEventWireup="false" Inherits="eshop.viewsubsave" %>
<html>
<head><title>我的订单</title></head>
<body>
<a href="subpass.aspx">我的订单</a>
</body>
</html>
