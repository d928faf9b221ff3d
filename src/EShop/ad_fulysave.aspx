<%@ Page language="c#" Codebehind="ad_fulysave.aspx.cs" AutoEventWireup="false" Inherits="eshop.ad_fulysave" %>
<html>
<head><title>回复评论</title></head>
<body>
</body>
</html>
