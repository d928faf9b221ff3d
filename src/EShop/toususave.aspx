<%@ Page language="c#" Codebehind="toususave.aspx.cs" AutoEventWireup="false" Inherits="eshop.toususave" %>
<html>
<head><title>订单投诉</title></head>
<body>
<asp:Label id="err" runat="server"></asp:Label>
</body>
</html>
