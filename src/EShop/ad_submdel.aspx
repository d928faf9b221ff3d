<%@ Page language="c#" Codebehind="ad_submdel.aspx.cs" AutoEventWireup="false" Inherits="eshop.ad_submdel" %>
<html>
<head><title>删除订单</title></head>
<body>
<a href="ad_submit.aspx">返回</a>
</body>
</html>
