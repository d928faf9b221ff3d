<%@ Page language="c#" Codebehind="allnews.aspx.cs" AutoEventWireup="false" Inherits="eshop.allnews" %>
<html>
<head><title>新闻动态</title></head>
<body>
<form id="Form1" method="post" runat="server">
<asp:Repeater id="newspages" runat="server">
	<ItemTemplate><a href='viewnews.aspx?news_id=<%# DataBinder.Eval(Container.DataItem,"news_id") %>'><%# DataBinder.Eval(Container.DataItem,"news_title") %></a> <%# DataBinder.Eval(Container.DataItem,"news_date") %><br></ItemTemplate>
</asp:Repeater>
<asp:Label id="record" runat="server"></asp:Label>
<asp:Label id="lblCurrentIndex" runat="server"></asp:Label><asp:Label id="lblPageCount" runat="server"></asp:Label>
<asp:HyperLink id="lnkFirst" runat="server">首页</asp:HyperLink>
<asp:HyperLink id="lnkPrev" runat="server">上一页</asp:HyperLink>
<asp:HyperLink id="lnkNext" runat="server">下一页</asp:HyperLink>
<asp:HyperLink id="lnkLast" runat="server">末页</asp:HyperLink>
</form>
</body>
</html>
