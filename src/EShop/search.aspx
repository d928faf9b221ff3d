<%@ Page language="c#" Codebehind="search.aspx.cs" AutoEventWireup="false" Inherits="eshop.search" %>
<html>
<head><title>商品搜索</title></head>
<body>
<form id="Form1" method="post" runat="server">
<asp:Label id="none" runat="server"></asp:Label>
<asp:Repeater id="searchresult" runat="server">
	<ItemTemplate><a href='views.aspx?hw_id=<%# DataBinder.Eval(Container.DataItem,"hw_id") %>'><%# DataBinder.Eval(Container.DataItem,"hw_name") %></a> ￥<%# DataBinder.Eval(Container.DataItem,"hw_cash") %><br></ItemTemplate>
</asp:Repeater>
</form>
</body>
</html>
