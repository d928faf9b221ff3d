<%@ Page language="c#" Codebehind="数据绑定控件/AddSumOnFooter.aspx.cs" AutoEventWireup="false" Inherits="CommonFunction.数据绑定控件.AddSumOnFooter" %>
<html>
<head><title>页脚显示总和</title></head>
<body>
<form id="Form1" method="post" runat="server">
<asp:DataGrid id="dgAddSumOnFooter" runat="server" ShowFooter="True"></asp:DataGrid>
</form>
</body>
</html>
