<%@ Page language="c#" Codebehind="ad_content.aspx.cs" AutoEventWireup="false" Inherits="eshop.ad_content" %>
<html>
<head><title>添加信息</title></head>
<body>
<form id="submit" method="post" runat="server">
类别 <asp:DropDownList id="typeid" runat="server"></asp:DropDownList><br>
标题 <input name="title"><br>
关键字 <input name="key1"><br>
来源 <input name="from1"><br>
作者 <input name="author"><br>
图片1 <input name="hw_pic"> <iframe src="upFile.aspx" width="400" height="40"></iframe><br>
图片2 <input name="img2"><br>
内容 <textarea name="nr" rows="10" cols="60"></textarea><br>
<asp:Button id="mybutton" runat="server" Text="添加"></asp:Button>
</form>
</body>
</html>
