<%@ Page language="c#" AutoEventWireup="false" %>
<% Session["lockexe"]="0"; %>
<html>
<head><title>用户注册</title></head>
<body>
<%= new eshop.Sys().GetSysReg()["reg"] %>
<form method="post" action="regsave.aspx">
用户名 <input type="text" name="user_name"><br>
密码 <input type="password" name="user_pass"><br>
电子邮件 <input type="text" name="user_mail"><br>
真实姓名 <input type="text" name="user_namec"><br>
地址 <input type="text" name="user_adds"><br>
邮编 <input type="text" name="user_postcode"><br>
电话 <input type="text" name="user_tel"><br>
<input type="submit" value="注册">
</form>
</body>
</html>
