<%@ Page language="c#" Codebehind="Panel.aspx.cs" AutoEventWireup="false" Inherits="eshop.mypanel" %>
<html>
<head><title>Panel</title></head>
<body>
<form id="Form1" method="post" runat="server">
<asp:Panel id="myimg" runat="server"><asp:Image id="img1" runat="server"></asp:Image></asp:Panel>
</form>
</body>
</html>
