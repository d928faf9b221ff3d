<%@ Page language="c#" Codebehind="childPage.cs" AutoEventWireup="false" Inherits="CommonFunction.childPage" %>
<html>
<head><title>子页面</title></head>
<body id="MyBody" runat="server">
<form id="childPage" method="post" runat="server">
<asp:Label id="Label1" runat="server">新值：</asp:Label>
<asp:TextBox id="txtNewValue" runat="server"></asp:TextBox>
<asp:Button id="btnSubmit" runat="server" Text="确定"></asp:Button>
</form>
</body>
</html>
