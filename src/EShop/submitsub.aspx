<%@ Page language="c#" Codebehind="submitsub.cs" AutoEventWireup="false" Inherits="eshop.submitsub" %>
<html>
<head><title>已处理的订单</title></head>
<body>
<form id="Form1" method="post" runat="server">
<asp:DataGrid id="dgCustomPage" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="10">
	<PagerStyle Visible="False"></PagerStyle>
	<Columns>
		<asp:TemplateColumn HeaderText="订单号">
			<ItemTemplate><a href='submore.aspx?sub_id=<%# DataBinder.Eval(Container.DataItem,"sub_id") %>'><%# DataBinder.Eval(Container.DataItem,"sub_number") %></a></ItemTemplate>
		</asp:TemplateColumn>
		<asp:BoundColumn DataField="sub_date" HeaderText="下单时间"></asp:BoundColumn>
		<asp:BoundColumn DataField="qian" HeaderText="付款方式"></asp:BoundColumn>
	</Columns>
</asp:DataGrid>
<asp:Label id="lblCurrentIndex" runat="server"></asp:Label> <asp:Label id="lblPageCount" runat="server"></asp:Label>
<asp:LinkButton id="btnFirst" runat="server" OnClick="PageButtonClick" CommandArgument="0">首页</asp:LinkButton>
<asp:LinkButton id="btnPrev" runat="server" OnClick="PageButtonClick" CommandArgument="prev">上一页</asp:LinkButton>
<asp:LinkButton id="btnNext" runat="server" OnClick="PageButtonClick" CommandArgument="next">下一页</asp:LinkButton>
<asp:LinkButton id="btnLast" runat="server" OnClick="PageButtonClick" CommandArgument="last">末页</asp:LinkButton><br>
<a href="subpass.aspx">待处理的订单</a> <a href="index.aspx">继续购物</a>
</form>
</body>
</html>
