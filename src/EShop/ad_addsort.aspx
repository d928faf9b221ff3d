<%@ Page language="c#" Codebehind="ad_addsort.aspx.cs" AutoEventWireup="false" Inherits="eshop.ad_addsort" %>
<html>
<head><title>商品类别</title></head>
<body>
<b>大类</b><br>
<asp:Repeater id="Repeater1" runat="server">
	<ItemTemplate><%# DataBinder.Eval(Container.DataItem,"sort_name") %><br></ItemTemplate>
</asp:Repeater>
<form method="post" action="ad_addsort1.aspx">
<select name="subject">
<asp:Repeater id="Repeater3" runat="server">
	<ItemTemplate><option value='<%# DataBinder.Eval(Container.DataItem,"sort_id") %>'><%# DataBinder.Eval(Container.DataItem,"sort_name") %></option></ItemTemplate>
</asp:Repeater>
</select>
<input type="radio" name="options" value="rename" checked>改名为 <input name="reTitle">
<input type="radio" name="options" value="del">删除（连同小类和商品）<br>
<input type="radio" name="options" value="new">新增大类 <input name="newTitle">
<input type="submit" value="确定">
</form>
<b>小类</b><br>
<form method="post" action="ad_addsort2.aspx">
<select name="subject">
<asp:Repeater id="Repeater2" runat="server">
	<ItemTemplate><option value='<%# DataBinder.Eval(Container.DataItem,"Nsort_id") %>'><%# DataBinder.Eval(Container.DataItem,"Nsort_name") %></option></ItemTemplate>
</asp:Repeater>
</select>
<input type="radio" name="options" value="rename" checked>改名为 <input name="reTitle">
<input type="radio" name="options" value="del">删除（连同商品）<br>
<input type="radio" name="options" value="new">在大类
<select name="psubject">
<asp:Repeater id="Repeater4" runat="server">
	<ItemTemplate><option value='<%# DataBinder.Eval(Container.DataItem,"sort_id") %>'><%# DataBinder.Eval(Container.DataItem,"sort_name") %></option></ItemTemplate>
</asp:Repeater>
</select>
下新增小类 <input name="newTitle">
<input type="submit" value="确定">
</form>
</body>
</html>
