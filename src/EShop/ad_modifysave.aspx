<%@ Page language="c#" Codebehind="ad_modifysave.aspx.cs" AutoEventWireup="false" Inherits="eshop.ad_modifysave" %>
<html>
<head><title>修改会员</title></head>
<body>
<a href="ad_user.aspx">返回</a>
</body>
</html>
