<%@ Page language="c#" Codebehind="views.cs" AutoEventWireup="false" Inherits="eshop.views" %>
<html>
<head><title>商品详情</title>
<script type="text/javascript">
function openScript(url,width,height){window.open(url,"","width="+width+",height="+height);}
</script>
</head>
<body>
<form id="Form1" method="post" runat="server">
<asp:Repeater id="hws" runat="server">
	<ItemTemplate>
		<img src='<%# DataBinder.Eval(Container.DataItem,"hw_pic") %>'><br>
		<b><%# DataBinder.Eval(Container.DataItem,"hw_name") %></b><br>
		市场价 ￥<%# DataBinder.Eval(Container.DataItem,"hw_cash") %> 会员价 ￥<%# DataBinder.Eval(Container.DataItem,"daili") %> 积分 <%# DataBinder.Eval(Container.DataItem,"isbn") %><br>
		出版社 <%# DataBinder.Eval(Container.DataItem,"chubsh") %> 编号 <%# DataBinder.Eval(Container.DataItem,"hw_sn") %> 出版日期 <%# DataBinder.Eval(Container.DataItem,"hw_date") %><br>
		开本 <%# DataBinder.Eval(Container.DataItem,"kaiben") %> 页数 <%# DataBinder.Eval(Container.DataItem,"yeshu") %> 装帧 <%# DataBinder.Eval(Container.DataItem,"zhuang") %><br>
		<%# DataBinder.Eval(Container.DataItem,"hw_content") %><br>
		<a href='basket.aspx?hw_id=<%# DataBinder.Eval(Container.DataItem,"hw_id") %>'>放入购物车</a>
	</ItemTemplate>
</asp:Repeater>
<asp:Image id="tuijian" runat="server"></asp:Image><br>
<asp:Label id="hw_content2" runat="server"></asp:Label><br>
<asp:HyperLink id="addly" runat="server">我要留言</asp:HyperLink>
<h3>留言</h3>
<asp:Label id="nocomment" runat="server"></asp:Label>
<asp:Repeater id="com" runat="server">
	<ItemTemplate><%# DataBinder.Eval(Container.DataItem,"MailX") %> <%# DataBinder.Eval(Container.DataItem,"dateX") %><br><%# DataBinder.Eval(Container.DataItem,"CommentX") %><br>回复：<%# DataBinder.Eval(Container.DataItem,"fu") %><br></ItemTemplate>
</asp:Repeater>
<asp:Repeater id="sys" runat="server">
	<ItemTemplate><%# DataBinder.Eval(Container.DataItem,"sitename") %> <%# DataBinder.Eval(Container.DataItem,"web") %><br>联系人 <%# DataBinder.Eval(Container.DataItem,"name") %> 电话 <%# DataBinder.Eval(Container.DataItem,"tel") %> 传真 <%# DataBinder.Eval(Container.DataItem,"fax") %> 邮件 <%# DataBinder.Eval(Container.DataItem,"mail") %> OICQ <%# DataBinder.Eval(Container.DataItem,"oicq") %></ItemTemplate>
</asp:Repeater>
</form>
</body>
</html>
