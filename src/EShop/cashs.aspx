<%@ Page language="c#" Codebehind="cashs.aspx.cs" AutoEventWireup="false" Inherits="eshop.cashs" %>
<html>
<head><title>收银台</title></head>
<body>
<form id="Form1" method="post" runat="server">
<h3>购物车</h3>
<asp:DataGrid id="mydatagrid" runat="server" AutoGenerateColumns="False" ShowFooter="True">
	<Columns>
		<asp:BoundColumn DataField="hw_name" HeaderText="商品名称"></asp:BoundColumn>
		<asp:TemplateColumn HeaderText="数量">
			<ItemTemplate><asp:Label id="label2" runat="server" Text='<%# DataBinder.Eval(Container.DataItem,"basket_count") %>'></asp:Label></ItemTemplate>
		</asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="金额">
			<ItemTemplate><asp:Label id="label3" runat="server"></asp:Label></ItemTemplate>
		</asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="单价">
			<ItemTemplate><asp:Label id="label1" runat="server" Text='<%# DataBinder.Eval(Container.DataItem,"hw_cash") %>'></asp:Label></ItemTemplate>
		</asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="单件积分">
			<ItemTemplate><asp:Label id="labelisbn" runat="server" Text='<%# DataBinder.Eval(Container.DataItem,"isbn") %>'></asp:Label></ItemTemplate>
		</asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="积分">
			<ItemTemplate><asp:Label id="labelisbn2" runat="server"></asp:Label></ItemTemplate>
		</asp:TemplateColumn>
	</Columns>
</asp:DataGrid>
<asp:ImageButton id="mybutton1" runat="server" AlternateText="下一步"></asp:ImageButton>
<a href="clear.aspx">清空购物车</a> <a href="index.aspx">继续购物</a>
</form>
</body>
</html>
