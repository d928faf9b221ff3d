<%@ Page language="c#" AutoEventWireup="false" %>
<% if(Session["admin_name"]==null) Response.Redirect("ad_login.aspx"); %>
<html>
<head><title>广告</title></head>
<body>
<form method="post" action="ad_adsave.aspx">
首页中部广告 图片 <input name="banner"> 链接 <input name="url"><br>
大类顶部广告 图片 <input name="banner1"> 链接 <input name="url1"><br>
小类顶部广告 图片 <input name="banner2"> 链接 <input name="url2"><br>
<input type="submit" value="保存">
</form>
</body>
</html>
