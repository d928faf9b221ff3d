<%@ Page language="c#" Codebehind="cashsave.aspx.cs" AutoEventWireup="false" Inherits="eshop.cashsave" %>
<html>
<head><title>填写订单</title></head>
<body>
<form id="Form1" method="post" runat="server">
订单号 <asp:Label id="sub_number" runat="server"></asp:Label><br>
收货人 <asp:TextBox id="sub_to" runat="server"></asp:TextBox><br>
地址 <asp:TextBox id="sub_adds" runat="server"></asp:TextBox><br>
邮编 <asp:TextBox id="sub_post" runat="server"></asp:TextBox><br>
电话 <asp:TextBox id="sub_tel" runat="server"></asp:TextBox><br>
电子邮箱 <asp:TextBox id="sub_mail" runat="server"></asp:TextBox><br>
付款方式 <select name="qian">
<option value="货到付款">货到付款</option>
<option value="在线支付(实时到帐)">在线支付(实时到帐)</option>
<option value="银行转帐">银行转帐</option>
<option value="邮政汇款">邮政汇款</option>
</select><br>
备注 <asp:TextBox id="other" runat="server" TextMode="MultiLine"></asp:TextBox><br>
<asp:ImageButton id="mybutton1" runat="server" AlternateText="提交订单"></asp:ImageButton>
</form>
</body>
</html>
