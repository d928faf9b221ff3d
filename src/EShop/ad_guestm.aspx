<%@ Page language="c#" Codebehind="ad_guestm.aspx.cs" AutoEventWireup="false" Inherits="eshop.ad_guestm" %>
<html>
<head><title>留言板</title></head>
<body>
<form id="Form1" method="post" runat="server">
<asp:DataGrid id="dgCustomPage" runat="server" AutoGenerateColumns="False" DataKeyField="guest_id" AllowPaging="True">
	<Columns>
		<asp:TemplateColumn>
			<ItemTemplate><asp:CheckBox id="chkExport" runat="server"></asp:CheckBox><asp:Label id="lblColumn" runat="server" Text='<%# DataBinder.Eval(Container.DataItem,"guest_id") %>'></asp:Label></ItemTemplate>
		</asp:TemplateColumn>
		<asp:BoundColumn DataField="title" HeaderText="标题"></asp:BoundColumn>
		<asp:BoundColumn DataField="body" HeaderText="内容"></asp:BoundColumn>
		<asp:BoundColumn DataField="name" HeaderText="姓名"></asp:BoundColumn>
		<asp:BoundColumn DataField="email" HeaderText="邮箱"></asp:BoundColumn>
		<asp:BoundColumn DataField="submit_date" HeaderText="时间"></asp:BoundColumn>
		<asp:ButtonColumn CommandName="Delete" Text="删除"></asp:ButtonColumn>
	</Columns>
</asp:DataGrid>
<asp:Label id="lblCurrentIndex" runat="server"></asp:Label> <asp:Label id="lblPageCount" runat="server"></asp:Label>
<asp:LinkButton id="btnFirst" runat="server" CommandArgument="0" OnClick="PageButtonClick">首页</asp:LinkButton>
<asp:LinkButton id="btnPrev" runat="server" CommandArgument="prev" OnClick="PageButtonClick">上一页</asp:LinkButton>
<asp:LinkButton id="btnNext" runat="server" CommandArgument="next" OnClick="PageButtonClick">下一页</asp:LinkButton>
<asp:LinkButton id="btnLast" runat="server" CommandArgument="last" OnClick="PageButtonClick">尾页</asp:LinkButton><br>
<asp:Button id="cmdSelectAll" runat="server" Text="全选"></asp:Button>
<asp:Button id="cmdFindSelected" runat="server" Text="删除所选"></asp:Button>
</form>
</body>
</html>
