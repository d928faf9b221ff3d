<%@ Page language="c#" Codebehind="regsave.aspx.cs" AutoEventWireup="false" Inherits="eshop.regsave" %>
<html>
<head><title>用户注册</title></head>
<body>
<form id="Form1" method="post" runat="server">
<asp:Label id="err" runat="server"></asp:Label><br>
用户名 <asp:Label id="vuser_name" runat="server"></asp:Label><br>
电子邮件 <asp:Label id="vuser_mail" runat="server"></asp:Label><br>
地址 <asp:Label id="vuser_adds" runat="server"></asp:Label><br>
电话 <asp:Label id="vuser_tel" runat="server"></asp:Label><br>
邮编 <asp:Label id="vuser_postcode" runat="server"></asp:Label><br>
<a href="index.aspx">返回首页</a>
</form>
</body>
</html>
