<%@ Page language="c#" Codebehind="allinfo.aspx.cs" AutoEventWireup="false" Inherits="eshop.allinfo" %>
<html>
<head><title>网站信息</title></head>
<body>
<form id="Form1" method="post" runat="server">
<asp:Repeater id="newspages" runat="server">
	<ItemTemplate><%# DataBinder.Eval(Container.DataItem,"typename") %><br></ItemTemplate>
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
