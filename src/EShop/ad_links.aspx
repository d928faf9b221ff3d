<%@ Page language="c#" Codebehind="ad_links.aspx.cs" AutoEventWireup="false" Inherits="eshop.ad_links" %>
<html>
<head><title>友情链接</title></head>
<body>
<form id="Form1" method="post" runat="server">
文字 <input name="wordlink"> 地址 <input name="url"> 标识 <input name="bs">
<asp:Button id="mybutton" runat="server" Text="添加"></asp:Button><br>
<asp:DataGrid id="dgCustomPage" runat="server" AutoGenerateColumns="False" DataKeyField="id" AllowPaging="True">
	<Columns>
		<asp:TemplateColumn>
			<ItemTemplate><asp:CheckBox id="chkExport" runat="server"></asp:CheckBox><asp:Label id="lblColumn" runat="server" Text='<%# DataBinder.Eval(Container.DataItem,"id") %>'></asp:Label></ItemTemplate>
		</asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="文字">
			<ItemTemplate><%# DataBinder.Eval(Container.DataItem,"wordlink") %></ItemTemplate>
			<EditItemTemplate><asp:TextBox id="wordlink" runat="server" Text='<%# DataBinder.Eval(Container.DataItem,"wordlink") %>'></asp:TextBox></EditItemTemplate>
		</asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="地址">
			<ItemTemplate><%# DataBinder.Eval(Container.DataItem,"url") %></ItemTemplate>
			<EditItemTemplate><asp:TextBox id="url" runat="server" Text='<%# DataBinder.Eval(Container.DataItem,"url") %>'></asp:TextBox></EditItemTemplate>
		</asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="标识">
			<ItemTemplate><%# DataBinder.Eval(Container.DataItem,"bs") %></ItemTemplate>
			<EditItemTemplate><asp:TextBox id="bs" runat="server" Text='<%# DataBinder.Eval(Container.DataItem,"bs") %>'></asp:TextBox></EditItemTemplate>
		</asp:TemplateColumn>
		<asp:EditCommandColumn EditText="编辑" UpdateText="更新" CancelText="取消"></asp:EditCommandColumn>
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
