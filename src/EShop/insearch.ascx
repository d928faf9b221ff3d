<%@ Control Language="c#" AutoEventWireup="false" Codebehind="insearch.ascx.cs" Inherits="eshop.insearch" %>
<form name="search" method="post" action="search.aspx">
<input type="text" name="keyword">
<select name="sort_id">
	<option value="">所有类别</option>
<asp:Repeater id="Repeater1" runat="server">
	<ItemTemplate><option value='<%# DataBinder.Eval(Container.DataItem,"sort_id") %>'><%# DataBinder.Eval(Container.DataItem,"sort_name") %></option></ItemTemplate>
</asp:Repeater>
</select>
<input type="submit" value="搜索">
</form>
