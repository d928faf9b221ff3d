<%@ Page language="c#" Codebehind="ad_report.aspx.cs" AutoEventWireup="false" Inherits="eshop.ad_report" %>
<html>
<head><title>订单报表</title></head>
<body>
<form id="Form1" method="post" runat="server">
订单编号 <asp:Label id="sub_id" runat="server"></asp:Label><br>
订单号 <asp:Label id="sub_number" runat="server"></asp:Label><br>
会员 <asp:Label id="username" runat="server"></asp:Label><br>
日期 <asp:Label id="sub_date" runat="server"></asp:Label><br>
付款方式 <asp:Label id="qian" runat="server"></asp:Label><br>
收货人 <asp:Label id="sub_to" runat="server"></asp:Label><br>
地址 <asp:Label id="sub_adds" runat="server"></asp:Label><br>
电话 <asp:Label id="sub_tel" runat="server"></asp:Label><br>
邮件 <asp:Label id="sub_mail" runat="server"></asp:Label><br>
备注 <asp:Label id="other" runat="server"></asp:Label><br>
<asp:DataGrid id="myrepeater" runat="server" AutoGenerateColumns="False" ShowFooter="True">
	<Columns>
		<asp:BoundColumn DataField="hw_name" HeaderText="商品"></asp:BoundColumn>
		<asp:TemplateColumn HeaderText="单价">
			<ItemTemplate><asp:Label id="label1" runat="server" Text='<%# DataBinder.Eval(Container.DataItem,"hw_cash") %>'></asp:Label></ItemTemplate>
		</asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="数量">
			<ItemTemplate><asp:Label id="label2" runat="server" Text='<%# DataBinder.Eval(Container.DataItem,"basket_count") %>'></asp:Label></ItemTemplate>
		</asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="小计">
			<ItemTemplate><asp:Label id="label3" runat="server"></asp:Label></ItemTemplate>
		</asp:TemplateColumn>
	</Columns>
</asp:DataGrid>
<a href="ad_submdel.aspx?sub_id=<%= sub_id.Text %>&amp;sub_number=<%= Server.UrlEncode(sub_number.Text) %>">删除订单</a>
</form>
</body>
</html>
