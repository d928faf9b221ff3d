<%@ Page language="c#" Codebehind="ad_left.aspx.cs" AutoEventWireup="false" Inherits="eshop.ad_left" %>
<html>
<head><title>管理菜单</title></head>
<body>
<b>商品</b><br>
<a href="ad_addhw.aspx" target="main">添加商品</a><br>
<a href="hwdelall.aspx" target="main">商品列表</a><br>
<a href="ad_addsort.aspx" target="main">商品类别</a><br>
<b>订单</b><br>
<a href="ad_subp.aspx" target="main">新订单</a><br>
<a href="ad_submit.aspx" target="main">已处理订单</a><br>
<a href="ad_subr.aspx" target="main">投诉</a><br>
<b>会员</b><br>
<a href="ad_user.aspx" target="main">会员列表</a><br>
<a href="ad_searchuser.aspx?searchuser=" target="main">查找会员</a><br>
<b>网站信息</b><br>
<a href="ad_type.aspx" target="main">信息类别</a><br>
<a href="ad_content.aspx" target="main">添加信息</a><br>
<asp:DataList id="DataList1" runat="server">
	<ItemTemplate><a href='ad_booktype.aspx?id=<%# DataBinder.Eval(Container.DataItem,"id") %>' target="main"><%# DataBinder.Eval(Container.DataItem,"typename") %></a></ItemTemplate>
</asp:DataList>
<b>内容</b><br>
<a href="ad_addnews.aspx" target="main">添加新闻</a><br>
<a href="ad_delnews.aspx" target="main">新闻列表</a><br>
<a href="ad_mly.aspx" target="main">商品评论</a><br>
<a href="ad_guestm.aspx" target="main">留言板</a><br>
<a href="ad_gg.aspx" target="main">发布公告</a><br>
<a href="ad_links.aspx" target="main">友情链接</a><br>
<a href="ad_ad.aspx" target="main">广告</a><br>
<b>系统</b><br>
<a href="ad_upsystem.aspx" target="main">网站设置</a><br>
<a href="ad_xieyi.aspx" target="main">会员协议</a><br>
<a href="ad_admin.aspx" target="main">管理员</a><br>
</body>
</html>
