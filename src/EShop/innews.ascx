<%@ Control Language="c#" AutoEventWireup="false" Codebehind="innews.ascx.cs" Inherits="eshop.innews" %>
<h3>最新动态</h3>
<asp:Repeater id="Repeater1" runat="server">
	<ItemTemplate><a href='viewnews.aspx?news_id=<%# DataBinder.Eval(Container.DataItem,"news_id") %>'><%# DataBinder.Eval(Container.DataItem,"news_title") %></a><br></ItemTemplate>
</asp:Repeater>
<a href="allnews.aspx">更多</a>
