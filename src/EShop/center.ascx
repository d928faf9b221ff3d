<%@ Control Language="c#" AutoEventWireup="false" Codebehind="center.ascx.cs" Inherits="eshop.center" %>
<asp:Repeater id="banner" runat="server">
	<ItemTemplate><a href='<%# DataBinder.Eval(Container.DataItem,"url") %>'><img src='<%# DataBinder.Eval(Container.DataItem,"banner") %>'></a></ItemTemplate>
</asp:Repeater>
<h3>推荐商品</h3>
<asp:DataList id="DataList1" runat="server" RepeatColumns="4">
	<ItemTemplate><a href='views.aspx?hw_id=<%# DataBinder.Eval(Container.DataItem,"hw_id") %>'><%# DataBinder.Eval(Container.DataItem,"hw_name") %></a> ￥<%# DataBinder.Eval(Container.DataItem,"hw_cash") %></ItemTemplate>
</asp:DataList>
<h3>最新商品</h3>
<asp:DataList id="DataList2" runat="server" RepeatColumns="4">
	<ItemTemplate><a href='views.aspx?hw_id=<%# DataBinder.Eval(Container.DataItem,"hw_id") %>'><%# DataBinder.Eval(Container.DataItem,"hw_name") %></a> ￥<%# DataBinder.Eval(Container.DataItem,"hw_cash") %></ItemTemplate>
</asp:DataList>
