<%@ Page language="c#" Codebehind="tousu.aspx.cs" AutoEventWireup="false" Inherits="eshop.tousu" %>
<html>
<head><title>订单投诉</title></head>
<body>
<asp:Label id="err" runat="server"></asp:Label>
<form method="post" action="toususave.aspx">
用户名 <input type="text" name="user_name"><br>
订单号 <input type="text" name="sub_number"><br>
<input type="submit" value="投诉">
</form>
</body>
</html>
