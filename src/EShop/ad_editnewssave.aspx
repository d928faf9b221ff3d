<%@ Page language="c#" Codebehind="ad_editnewssave.aspx.cs" AutoEventWireup="false" Inherits="eshop.ad_editnewssave" %>
<html>
<head><title>修改新闻</title></head>
<body>
</body>
</html>
