<%@ Page language="c#" Codebehind="subpass.aspx.cs" AutoEventWireup="false" Inherits="eshop.subpass" %>
<html>
<head><title>待处理的订单</title></head>
<body>
<form id="Form1" method="post" runat="server">
<asp:DataGrid id="dgCustomPage" runat="server" AutoGenerateColumns="False" DataKeyField="sub_id" AllowPaging="True" PageSize="10">
	<PagerStyle Visible="False"></PagerStyle>
	<Columns>
		<asp:TemplateColumn>
			<ItemTemplate><asp:CheckBox id="chkExport" runat="server"></asp:CheckBox><asp:Label id="lblColumn" runat="server" Visible="False" Text='<%# DataBinder.Eval(Container.DataItem,"sub_id") %>'></asp:Label></ItemTemplate>
		</asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="订单号">
			<ItemTemplate><a href='viewsub.aspx?sub_id=<%# DataBinder.Eval(Container.DataItem,"sub_id") %>'><%# DataBinder.Eval(Container.DataItem,"sub_number") %></a></ItemTemplate>
		</asp:TemplateColumn>
		<asp:BoundColumn DataField="sub_date" HeaderText="下单时间"></asp:BoundColumn>
		<asp:BoundColumn DataField="qian" HeaderText="付款方式"></asp:BoundColumn>
		<asp:ButtonColumn Text="修改" CommandName="Edit"></asp:ButtonColumn>
		<asp:ButtonColumn Text="删除" CommandName="Delete"></asp:ButtonColumn>
	</Columns>
</asp:DataGrid>
<asp:Button id="cmdSelectAll" runat="server" Text="全选"></asp:Button>
<asp:Button id="cmdFindSelected" runat="server" Text="删除所选"></asp:Button><br>
<asp:Label id="lblCurrentIndex" runat="server"></asp:Label> <asp:Label id="lblPageCount" runat="server"></asp:Label>
<asp:LinkButton id="btnFirst" runat="server" OnClick="PageButtonClick" CommandArgument="0">首页</asp:LinkButton>
<asp:LinkButton id="btnPrev" runat="server" OnClick="PageButtonClick" CommandArgument="prev">上一页</asp:LinkButton>
<asp:LinkButton id="btnNext" runat="server" OnClick="PageButtonClick" CommandArgument="next">下一页</asp:LinkButton>
<asp:LinkButton id="btnLast" runat="server" OnClick="PageButtonClick" CommandArgument="last">末页</asp:LinkButton><br>
<a href="submitsub.aspx">已处理的订单</a> <a href="index.aspx">继续购物</a>
</form>
</body>
</html>
