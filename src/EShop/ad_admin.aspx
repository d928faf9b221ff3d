<%@ Page language="c#" Codebehind="ad_admin.aspx.cs" AutoEventWireup="false" Inherits="eshop.ad_admin" %>
<html>
<head><title>管理员</title></head>
<body>
<form id="Form1" method="post" runat="server">
<asp:DataGrid id="dgCustomPage" runat="server" AutoGenerateColumns="False" DataKeyField="admin_id" AllowPaging="True" PageSize="20" PagerStyle-Visible="False">
	<Columns>
		<asp:TemplateColumn>
			<ItemTemplate>
				<asp:CheckBox id="chkExport" runat="server"></asp:CheckBox>
				<asp:Label id="lblColumn" runat="server" Text='<%# DataBinder.Eval(Container.DataItem,"admin_id") %>'></asp:Label>
			</ItemTemplate>
		</asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="管理员">
			<ItemTemplate><%# DataBinder.Eval(Container.DataItem,"admin_name") %></ItemTemplate>
			<EditItemTemplate>
				<asp:TextBox id="admin_name" runat="server" Text='<%# DataBinder.Eval(Container.DataItem,"admin_name") %>'></asp:TextBox>
				<asp:TextBox id="admin_pass" runat="server" TextMode="Password"></asp:TextBox>
			</EditItemTemplate>
		</asp:TemplateColumn>
		<asp:EditCommandColumn EditText="编辑" UpdateText="更新" CancelText="取消"></asp:EditCommandColumn>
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
<hr>
管理员 <asp:TextBox id="adminname" runat="server"></asp:TextBox>
密码 <asp:TextBox id="adminpass" runat="server" TextMode="Password"></asp:TextBox>
<asp:Button id="mybutton" runat="server" Text="添加"></asp:Button>
</form>
</body>
</html>
