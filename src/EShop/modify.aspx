<%@ Page language="c#" Codebehind="modify.aspx.cs" AutoEventWireup="false" Inherits="eshop.modify" %>
<html>
<head><title>修改资料</title></head>
<body>
<asp:Label id="notuser" runat="server"></asp:Label>
<form method="post" action="modifysave.aspx">
用户名 <asp:Label id="username" runat="server"></asp:Label><br>
密码 <input type="password" name="user_pass"><br>
电子邮件 <input type="text" name="user_mail"><br>
真实姓名 <input type="text" name="user_namec"><br>
地址 <input type="text" name="user_adds"><br>
邮编 <input type="text" name="user_postcode"><br>
电话 <input type="text" name="user_tel"><br>
<input type="submit" value="修改">
</form>
</body>
</html>
