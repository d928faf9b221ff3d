<%@ Page language="c#" Codebehind="hwdelall.aspx.cs" AutoEventWireup="false" Inherits="eshop.DataGridCustomPage" %>
<html>
<head><title>商品列表</title></head>
<body>
<form id="Form1" method="post" runat="server">
<asp:DataGrid id="dgCustomPage" runat="server" AutoGenerateColumns="False" DataKeyField="hw_id" AllowPaging="True" PageSize="20" PagerStyle-Visible="False">
	<Columns>
		<asp:TemplateColumn>
			<ItemTemplate>
				<asp:CheckBox id="chkExport" runat="server"></asp:CheckBox>
				<asp:Label id="lblColumn" runat="server" Text='<%# DataBinder.Eval(Container.DataItem,"hw_id") %>'></asp:Label>
			</ItemTemplate>
		</asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="名称">
			<ItemTemplate><a href='ad_changehw.aspx?hw_id=<%# DataBinder.Eval(Container.DataItem,"hw_id") %>'><%# DataBinder.Eval(Container.DataItem,"hw_name") %></a></ItemTemplate>
		</asp:TemplateColumn>
		<asp:BoundColumn DataField="hw_cash" HeaderText="价格"></asp:BoundColumn>
		<asp:ButtonColumn CommandName="Delete" Text="删除"></asp:ButtonColumn>
	</Columns>
</asp:DataGrid>
<asp:Label id="lblCurrentIndex" runat="server"></asp:Label> <asp:Label id="lblPageCount" runat="server"></asp:Label>
<asp:LinkButton id="btnFirst" runat="server" CommandArgument="0" OnClick="PageButtonClick">首页</asp:LinkButton>
<asp:LinkButton id="btnPrev" runat="server" CommandArgument="prev" OnClick="PageButtonClick">上一页</asp:LinkButton>
<asp:LinkButton id="btnNext" runat="server" CommandArgument="next" OnClick="PageButtonClick">下一页</asp:LinkButton>
<asp:LinkButton id="btnLast" runat="server" CommandArgument="last" OnClick="PageButtonClick">末页</asp:LinkButton><br>
<asp:Button id="cmdSelectAll" runat="server" Text="全选"></asp:Button>
<asp:Button id="cmdFindSelected" runat="server" Text="删除选中"></asp:Button>
</form>
</body>
</html>
