<%@ Page language="c#" AutoEventWireup="false" %>
<% if(Session["admin_name"]==null) Response.Redirect("ad_login.aspx"); %>
<html>
<head><title>后台管理</title></head>
<frameset cols="180,*">
	<frame name="left" src="ad_left.aspx">
	<frame name="main" src="ad_subp.aspx">
</frameset>
</html>
