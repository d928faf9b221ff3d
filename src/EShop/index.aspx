<%@ Page language="c#" AutoEventWireup="false" %>
<%@ Register TagPrefix="uc1" TagName="center" Src="center.ascx" %>
<%@ Register TagPrefix="uc1" TagName="insort" Src="insort.ascx" %>
<%@ Register TagPrefix="uc1" TagName="insearch" Src="insearch.ascx" %>
<%@ Register TagPrefix="uc1" TagName="innews" Src="innews.ascx" %>
<html>
<head><title>网上书店</title></head>
<body>
<form name="login" method="post" action="login.aspx">
用户名 <input type="text" name="user_name">
密码 <input type="password" name="user_pass">
验证码 <input type="text" name="yz" size="4"> <img src="code.aspx">
<input type="submit" value="登录"> <a href="reg.aspx">注册</a>
</form>
<a href="modify.aspx">修改资料</a> <a href="cashs.aspx">收银台</a> <a href="subpass.aspx">我的订单</a> <a href="submitsub.aspx">已处理订单</a> <a href="tousu.aspx">投诉</a> <a href="allinfo.aspx">网站信息</a>
<uc1:insearch id="insearch1" runat="server"></uc1:insearch>
<uc1:insort id="insort1" runat="server"></uc1:insort>
<uc1:center id="center1" runat="server"></uc1:center>
<uc1:innews id="innews1" runat="server"></uc1:innews>
</body>
</html>
