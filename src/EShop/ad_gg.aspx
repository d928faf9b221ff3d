<%@ Page language="c#" Codebehind="ad_gg.aspx.cs" AutoEventWireup="false" Inherits="eshop.ad_gg" %>
<html>
<head><title>发布公告</title></head>
<body>
<form id="Form1" method="post" runat="server">
标题 <asp:TextBox id="title" runat="server"></asp:TextBox><br>
内容 <textarea name="msg" rows="10" cols="60"></textarea><br>
<asp:Button id="mybutton" runat="server" Text="发布"></asp:Button>
</form>
</body>
</html>
