<%@ Page language="c#" Codebehind="cashsave2.aspx.cs" AutoEventWireup="false" Inherits="eshop.cashsave2" %>
<html>
<head><title>订单已提交</title></head>
<body>
<h3>订单已提交</h3>
订单号 <asp:Label id="sub_number" runat="server"></asp:Label><br>
会员 <%= username %><br>
下单时间 <%= sub_date %><br>
收货人 <asp:Label id="sub_to" runat="server"></asp:Label><br>
地址 <asp:Label id="sub_adds" runat="server"></asp:Label><br>
邮编 <asp:Label id="sub_post" runat="server"></asp:Label><br>
电话 <asp:Label id="sub_tel" runat="server"></asp:Label><br>
电子邮箱 <asp:Label id="sub_mail" runat="server"></asp:Label><br>
付款方式 <asp:Label id="qian" runat="server"></asp:Label><br>
备注 <asp:Label id="other" runat="server"></asp:Label><br>
<a href="subpass.aspx">我的订单</a> <a href="index.aspx">继续购物</a>
</body>
</html>
