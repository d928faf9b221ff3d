<%@ Page language="c#" Codebehind="nsortf.aspx.cs" AutoEventWireup="false" Inherits="eshop.nsortf" %>
<html>
<head><title>商品分类</title></head>
<body>
<form id="Form1" method="post" runat="server">
<asp:Repeater id="Repeater1" runat="server">
	<ItemTemplate><a href='<%# DataBinder.Eval(Container.DataItem,"url2") %>'><img src='<%# DataBinder.Eval(Container.DataItem,"banner2") %>'></a></ItemTemplate>
</asp:Repeater>
<h3><asp:Label id="nsortname" runat="server"></asp:Label></h3>
<asp:DataList id="dlPager" runat="server" RepeatColumns="4">
	<ItemTemplate><a href='views.aspx?hw_id=<%# DataBinder.Eval(Container.DataItem,"hw_id") %>'><%# DataBinder.Eval(Container.DataItem,"hw_name") %></a> ￥<%# DataBinder.Eval(Container.DataItem,"hw_cash") %></ItemTemplate>
</asp:DataList>
<asp:Label id="record" runat="server"></asp:Label>
<asp:Label id="lblCurrentIndex" runat="server"></asp:Label><asp:Label id="lblPageCount" runat="server"></asp:Label>
<asp:HyperLink id="lnkFirst" runat="server">首页</asp:HyperLink>
<asp:HyperLink id="lnkPrev" runat="server">上一页</asp:HyperLink>
<asp:HyperLink id="lnkNext" runat="server">下一页</asp:HyperLink>
<asp:HyperLink id="lnkLast" runat="server">末页</asp:HyperLink>
</form>
</body>
</html>
