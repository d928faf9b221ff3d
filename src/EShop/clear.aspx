<%@ Page language="c#" Codebehind="clear.aspx.cs" AutoEventWireup="false" Inherits="eshop.clear" %>
<html>
<head><title>清空购物车</title></head>
<body>
<a href="index.aspx">继续购物</a>
</body>
</html>
