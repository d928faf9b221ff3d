<%@ Page language="c#" Codebehind="ad_typesave.aspx.cs" AutoEventWireup="false" Inherits="eshop.ad_typesave" %>
<html>
<head><title>添加信息类别</title></head>
<body>
</body>
</html>
