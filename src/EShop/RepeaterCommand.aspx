<%@ Page language="c#" Codebehind="RepeaterCommand.cs" AutoEventWireup="false" Inherits="CommonFunction.RepeaterCommand" %>
<html>
<head><title>Repeater 分页</title></head>
<body>
<form id="Form1" method="post" runat="server">
<asp:Repeater id="RepeaterPage" runat="server">
	<ItemTemplate><%# DataBinder.Eval(Container.DataItem,"TitleOfCourtesy") %> <%# DataBinder.Eval(Container.DataItem,"FirstName") %> <%# DataBinder.Eval(Container.DataItem,"LastName") %><br></ItemTemplate>
</asp:Repeater>
<asp:Label id="lblCurPage" runat="server"></asp:Label>
<asp:HyperLink id="lnkPrev" runat="server">上一页</asp:HyperLink>
<asp:HyperLink id="lnkNext" runat="server">下一页</asp:HyperLink>
</form>
</body>
</html>
