<%@ Page language="c#" Codebehind="ad_login.aspx.cs" AutoEventWireup="false" Inherits="eshop.ad_login" %>
<html>
<head><title>后台管理登录</title></head>
<body>
<form id="Form1" method="post" runat="server">
<asp:Literal id="ErrMsg" runat="server" Visible="False"></asp:Literal>
管理员 <asp:TextBox id="Username" runat="server"></asp:TextBox><br>
密码 <asp:TextBox id="Password" runat="server" TextMode="Password"></asp:TextBox><br>
验证码 <asp:TextBox id="VerifyCode" runat="server" Columns="4"></asp:TextBox> <img src="code.aspx"><br>
<asp:Button id="myButton2" runat="server" Text="登录"></asp:Button>
<asp:Button id="myButton1" runat="server" Text="清空"></asp:Button>
</form>
</body>
</html>
