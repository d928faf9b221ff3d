<%@ Page language="c#" Codebehind="ad_xieyi.aspx.cs" AutoEventWireup="false" Inherits="eshop.ad_xieyi" %>
<html>
<head><title>会员协议</title></head>
<body>
<form id="Form1" method="post" runat="server">
<asp:TextBox id="reg" runat="server" TextMode="MultiLine" Rows="20" Columns="80"></asp:TextBox><br>
<asp:Button id="mybutton" runat="server" Text="保存"></asp:Button>
</form>
</body>
</html>
