<%@ Page language="c#" Codebehind="modifysave.aspx.cs" AutoEventWireup="false" Inherits="eshop.modifysave" %>
<html>
<head><title>修改资料</title><meta http-equiv="refresh" content="3;url=index.aspx"></head>
<body>
<form id="Form1" method="post" runat="server">
<asp:Label id="err" runat="server"></asp:Label>
</form>
</body>
</html>
