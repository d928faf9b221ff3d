<%@ Page language="c#" Codebehind="ad_user.aspx.cs" AutoEventWireup="false" Inherits="eshop.ad_user" %>
<html>
<head><title>会员管理</title></head>
<body>
<form id="Form1" method="post" runat="server">
查找会员 <asp:TextBox id="searchuser" runat="server"></asp:TextBox>
<asp:Button id="searchbutton" runat="server" Text="查找"></asp:Button><br>
<asp:DataGrid id="dgCustomPage" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="10" DataKeyField="ID">
	<PagerStyle Visible="False"></PagerStyle>
	<Columns>
		<asp:TemplateColumn HeaderText="选择">
			<ItemTemplate><asp:CheckBox id="chkExport" runat="server"></asp:CheckBox><asp:Label id="lblColumn" runat="server" Text='<%# DataBinder.Eval(Container.DataItem,"ID") %>'></asp:Label></ItemTemplate>
		</asp:TemplateColumn>
		<asp:BoundColumn DataField="username" HeaderText="会员名" ReadOnly="True"></asp:BoundColumn>
		<asp:TemplateColumn HeaderText="邮件">
			<ItemTemplate><%# DataBinder.Eval(Container.DataItem,"usermail") %></ItemTemplate>
			<EditItemTemplate><asp:TextBox id="usermail" runat="server" Text='<%# DataBinder.Eval(Container.DataItem,"usermail") %>'></asp:TextBox></EditItemTemplate>
		</asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="邮编">
			<ItemTemplate><%# DataBinder.Eval(Container.DataItem,"user_postcode") %></ItemTemplate>
			<EditItemTemplate><asp:TextBox id="user_postcode" runat="server" Text='<%# DataBinder.Eval(Container.DataItem,"user_postcode") %>'></asp:TextBox></EditItemTemplate>
		</asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="地址">
			<ItemTemplate><%# DataBinder.Eval(Container.DataItem,"user_adds") %></ItemTemplate>
			<EditItemTemplate><asp:TextBox id="user_adds" runat="server" Text='<%# DataBinder.Eval(Container.DataItem,"user_adds") %>'></asp:TextBox></EditItemTemplate>
		</asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="注册时间">
			<ItemTemplate><%# DataBinder.Eval(Container.DataItem,"regtime") %></ItemTemplate>
			<EditItemTemplate><asp:TextBox id="regtime" runat="server" Text='<%# DataBinder.Eval(Container.DataItem,"regtime") %>'></asp:TextBox></EditItemTemplate>
		</asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="余额">
			<ItemTemplate><%# DataBinder.Eval(Container.DataItem,"savemoney") %></ItemTemplate>
			<EditItemTemplate><asp:TextBox id="savemoney" runat="server" Text='<%# DataBinder.Eval(Container.DataItem,"savemoney") %>'></asp:TextBox></EditItemTemplate>
		</asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="类型">
			<ItemTemplate><%# DataBinder.Eval(Container.DataItem,"user_type") %></ItemTemplate>
			<EditItemTemplate><asp:DropDownList id="drlist" runat="server" SelectedValue='<%# DataBinder.Eval(Container.DataItem,"user_type") %>'><asp:ListItem>会员</asp:ListItem><asp:ListItem>VIP</asp:ListItem></asp:DropDownList></EditItemTemplate>
		</asp:TemplateColumn>
		<asp:HyperLinkColumn Text="修改" DataNavigateUrlField="ID" DataNavigateUrlFormatString="ad_modify.aspx?id={0}"></asp:HyperLinkColumn>
		<asp:EditCommandColumn ButtonType="PushButton" EditText="编辑" UpdateText="更新" CancelText="取消"></asp:EditCommandColumn>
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
