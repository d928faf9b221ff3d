<%@ Control Language="c#" AutoEventWireup="false" Codebehind="insort.ascx.cs" Inherits="eshop.insort" %>
<asp:DataGrid id="dgMaster" runat="server" AutoGenerateColumns="False" ShowHeader="False">
	<Columns>
		<asp:TemplateColumn>
			<ItemTemplate>
				<a href='sortf.aspx?sort_id=<%# DataBinder.Eval(Container.DataItem,"sort_id") %>'><%# DataBinder.Eval(Container.DataItem,"sort_name") %></a><br>
				<asp:Repeater id="nsorts" runat="server" DataSource='<%# ((System.Data.DataRowView)Container.DataItem).CreateChildView("tableRelation") %>'>
					<ItemTemplate><a href='nsortf.aspx?sort_id=<%# DataBinder.Eval(Container.DataItem,"sort_id") %>&amp;nsort_id=<%# DataBinder.Eval(Container.DataItem,"Nsort_id") %>'><%# DataBinder.Eval(Container.DataItem,"Nsort_name") %></a> </ItemTemplate>
				</asp:Repeater>
			</ItemTemplate>
		</asp:TemplateColumn>
	</Columns>
</asp:DataGrid>
