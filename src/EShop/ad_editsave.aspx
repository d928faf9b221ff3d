<%@ Page language="c#" Codebehind="ad_editsave.aspx.cs" AutoEventWireup="false" Inherits="eshop.ad_editsave" %>
<html>
<head><title>修改信息</title></head>
<body>
</body>
</html>
