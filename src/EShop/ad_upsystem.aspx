<%@ Page language="c#" Codebehind="ad_upsystem.aspx.cs" AutoEventWireup="false" Inherits="eshop.ad_upsystem" %>
<html>
<head><title>网站设置</title></head>
<body>
<form id="Form1" method="post" runat="server">
公司名称 <asp:TextBox id="name" runat="server"></asp:TextBox><br>
电话 <asp:TextBox id="tel" runat="server"></asp:TextBox><br>
传真 <asp:TextBox id="fax" runat="server"></asp:TextBox><br>
邮箱 <asp:TextBox id="mail" runat="server"></asp:TextBox><br>
OICQ <asp:TextBox id="oicq" runat="server"></asp:TextBox><br>
网站名称 <asp:TextBox id="sitename" runat="server"></asp:TextBox><br>
网址 <asp:TextBox id="web" runat="server"></asp:TextBox><br>
标志 <asp:TextBox id="logo" runat="server"></asp:TextBox><br>
域名地址 <asp:TextBox id="ymaddr" runat="server"></asp:TextBox><br>
域名名称 <asp:TextBox id="ymname" runat="server"></asp:TextBox><br>
代码 <asp:TextBox id="code" runat="server"></asp:TextBox><br>
<asp:Button id="mybutton" runat="server" Text="保存"></asp:Button>
</form>
</body>
</html>
