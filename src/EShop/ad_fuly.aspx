<%@ Page language="c#" Codebehind="ad_fuly.aspx.cs" AutoEventWireup="false" Inherits="eshop.ad_fuly" %>
<html>
<head><title>回复评论</title></head>
<body>
<form id="Form1" method="post" runat="server">
评论 <asp:Label id="CommentX" runat="server"></asp:Label><br>
时间 <asp:Label id="dateX" runat="server"></asp:Label><br>
回复 <asp:TextBox id="fu" runat="server" TextMode="MultiLine" Rows="5" Columns="60"></asp:TextBox><br>
<asp:Button id="mybutton" runat="server" Text="回复"></asp:Button>
</form>
</body>
</html>
