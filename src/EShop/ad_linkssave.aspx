<%@ Page language="c#" Codebehind="ad_linkssave.aspx.cs" AutoEventWireup="false" Inherits="eshop.ad_linkssave" %>
<html>
<head><title>添加友情链接</title></head>
<body>
</body>
</html>
