<%@ Page language="c#" Codebehind="parentPage.cs" AutoEventWireup="false" Inherits="CommonFunction.parentPage" %>
<html>
<head><title>父页面</title></head>
<body>
<form id="parentPage" method="post" runat="server">
<asp:Label id="Label1" runat="server">值：</asp:Label>
<asp:TextBox id="txtValue" runat="server"></asp:TextBox>
<asp:Button id="btnOpen" runat="server" Text="打开"></asp:Button>
</form>
</body>
</html>
