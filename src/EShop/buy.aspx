<%@ Page language="c#" AutoEventWireup="false" %>
<html>
<head><title>购物车</title></head>
<body>
商品已放入购物车。<br>
<a href="index.aspx">继续购物</a> <a href="cashs.aspx">去收银台</a>
</body>
</html>
