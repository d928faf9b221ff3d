<%@ Page language="c#" Codebehind="ad_contentsave.aspx.cs" AutoEventWireup="false" Inherits="eshop.ad_contentsave" %>
<html>
<head><title>添加信息</title></head>
<body>
</body>
</html>
