<%@ Page language="c#" Codebehind="viewnews.aspx.cs" AutoEventWireup="false" Inherits="eshop.viewnews" %>
<html>
<head><title>新闻动态</title></head>
<body>
<form id="Form1" method="post" runat="server">
<asp:Label id="none" runat="server"></asp:Label>
<asp:Repeater id="shownews" runat="server">
	<ItemTemplate><h3><%# DataBinder.Eval(Container.DataItem,"news_title") %></h3><%# DataBinder.Eval(Container.DataItem,"news_date") %><br></ItemTemplate>
</asp:Repeater>
<asp:Panel id="img" runat="server"><asp:Image id="newspic" runat="server"></asp:Image></asp:Panel>
<asp:Panel id="con" runat="server"><asp:Label id="newscon" runat="server"></asp:Label></asp:Panel>
</form>
</body>
</html>
