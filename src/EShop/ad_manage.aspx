<%@ Page language="c#" AutoEventWireup="false" %>
<html>
<head><title>后台管理</title></head>
<frameset cols="180,*">
	<frame name="left" src="ad_left.aspx">
	<frame name="main" src="ad_subp.aspx">
</frameset>
</html>
