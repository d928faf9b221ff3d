<%@ Page language="c#" Codebehind="ad_subp.aspx.cs" AutoEventWireup="false" Inherits="eshop.ad_subp" %>
<html>
<head><title>新订单</title></head>
<body>
<form id="Form1" method="post" runat="server">
<asp:DataGrid id="dgCustomPage" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="10" DataKeyField="sub_id">
	<PagerStyle Visible="False"></PagerStyle>
	<Columns>
		<asp:TemplateColumn HeaderText="选择">
			<ItemTemplate><asp:CheckBox id="chkExport" runat="server"></asp:CheckBox><asp:Label id="lblColumn" runat="server" Text='<%# DataBinder.Eval(Container.DataItem,"sub_id") %>'></asp:Label></ItemTemplate>
		</asp:TemplateColumn>
		<asp:BoundColumn DataField="sub_number" HeaderText="订单号"></asp:BoundColumn>
		<asp:BoundColumn DataField="user_name" HeaderText="会员"></asp:BoundColumn>
		<asp:BoundColumn DataField="sub_date" HeaderText="日期"></asp:BoundColumn>
		<asp:BoundColumn DataField="qian" HeaderText="付款方式"></asp:BoundColumn>
		<asp:ButtonColumn ButtonType="PushButton" CommandName="Edit" Text="处理"></asp:ButtonColumn>
		<asp:ButtonColumn ButtonType="PushButton" CommandName="Delete" Text="删除"></asp:ButtonColumn>
	</Columns>
</asp:DataGrid>
<asp:Button id="cmdSelectAll" runat="server" Text="全选"></asp:Button>
<asp:Button id="cmdFindSelected" runat="server" Text="删除选中"></asp:Button><br>
<asp:LinkButton id="btnFirst" runat="server" OnClick="PageButtonClick" CommandArgument="0">首页</asp:LinkButton>
<asp:LinkButton id="btnPrev" runat="server" OnClick="PageButtonClick" CommandArgument="prev">上一页</asp:LinkButton>
<asp:LinkButton id="btnNext" runat="server" OnClick="PageButtonClick" CommandArgument="next">下一页</asp:LinkButton>
<asp:LinkButton id="btnLast" runat="server" OnClick="PageButtonClick" CommandArgument="last">末页</asp:LinkButton>
<asp:Label id="lblCurrentIndex" runat="server"></asp:Label> <asp:Label id="lblPageCount" runat="server"></asp:Label>
</form>
</body>
</html>
