<%@ Page language="c#" Codebehind="ad_edit.aspx.cs" AutoEventWireup="false" Inherits="eshop.ad_edit" %>
<html>
<head><title>修改信息</title></head>
<body>
<form id="submit" method="post" runat="server">
类别 <asp:DropDownList id="typeid" runat="server"></asp:DropDownList><br>
标题 <asp:TextBox id="title" runat="server"></asp:TextBox><br>
关键字 <asp:TextBox id="key1" runat="server"></asp:TextBox><br>
来源 <asp:TextBox id="from1" runat="server"></asp:TextBox><br>
作者 <asp:TextBox id="author" runat="server"></asp:TextBox><br>
<asp:TextBox id="img1" runat="server" Visible="False"></asp:TextBox>
图片1 <input name="hw_pic" value="<%= Server.HtmlEncode(img1.Text) %>"> <iframe src="upFile.aspx" width="400" height="40"></iframe><br>
图片2 <asp:TextBox id="img2" runat="server"></asp:TextBox><br>
内容 <asp:TextBox id="nr" runat="server" TextMode="MultiLine" Rows="10" Columns="60"></asp:TextBox><br>
<asp:Button id="mybutton" runat="server" Text="修改"></asp:Button>
</form>
</body>
</html>
