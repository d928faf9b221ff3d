<%@ Page language="c#" Codebehind="ad_modify.aspx.cs" AutoEventWireup="false" Inherits="eshop.ad_modify" %>
<html>
<head><title>修改会员</title></head>
<body>
<form id="Form1" method="post" runat="server">
会员名 <asp:Label id="username" runat="server"></asp:Label><br>
邮件 <asp:TextBox id="usermail" runat="server"></asp:TextBox><br>
电话 <asp:TextBox id="usertel" runat="server"></asp:TextBox><br>
邮编 <asp:TextBox id="user_postcode" runat="server"></asp:TextBox><br>
地址 <asp:TextBox id="user_adds" runat="server"></asp:TextBox><br>
真实姓名 <asp:TextBox id="user_namec" runat="server"></asp:TextBox><br>
余额 <asp:TextBox id="savemoney" runat="server"></asp:TextBox><br>
<asp:Button id="mybutton" runat="server" Text="保存"></asp:Button>
</form>
</body>
</html>
