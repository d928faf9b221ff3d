<%@ Page language="c#" Codebehind="addly.aspx.cs" AutoEventWireup="false" Inherits="eshop.addly" %>
<html>
<head><title>商品留言</title></head>
<body>
<form id="Form1" method="post" runat="server">
电子邮件 <input type="text" name="MailX"><br>
留言 <textarea name="CommentX"></textarea><br>
<asp:Button id="addlybutton" runat="server" Text="提交"></asp:Button>
</form>
</body>
</html>
