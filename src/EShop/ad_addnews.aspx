<%@ Page language="c#" Codebehind="ad_addnews.aspx.cs" AutoEventWireup="false" Inherits="eshop.ad_addnews" %>
<html>
<head><title>添加新闻</title></head>
<body>
<form id="submit" method="post" runat="server">
标题 <asp:TextBox id="title" runat="server"></asp:TextBox><br>
图片 <asp:TextBox id="hw_pic" runat="server"></asp:TextBox> <iframe src="upFile.aspx" width="400" height="40"></iframe><br>
内容 <asp:TextBox id="content" runat="server" TextMode="MultiLine" Rows="10" Columns="60"></asp:TextBox><br>
<asp:Button id="mybutton" runat="server" Text="添加"></asp:Button>
</form>
</body>
</html>
