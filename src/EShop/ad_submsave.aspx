<%@ Page language="c#" Codebehind="ad_submsave.aspx.cs" AutoEventWireup="false" Inherits="eshop.ad_submsave" %>
<html>
<head><title>处理订单</title></head>
<body>
<a href="ad_subp.aspx">返回</a>
</body>
</html>
