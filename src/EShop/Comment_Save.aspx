<%@ Page language="c#" Codebehind="Comment_Save.aspx.cs" AutoEventWireup="false" Inherits="eshop.Comment_Save" %>
<html>
<head><title>商品留言</title></head>
<body>
<asp:Label id="err" runat="server"></asp:Label>
</body>
</html>
