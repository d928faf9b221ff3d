<%@ Page language="c#" Codebehind="upFile.aspx.cs" AutoEventWireup="false" Inherits="CommonFunction.upFile" %>
<html>
<body>
<form id="Form1" method="post" runat="server" enctype="multipart/form-data">
<input id="fileUp" type="file" runat="server">
<asp:Button id="btnUpFile" runat="server" Text="上传"></asp:Button>
<asp:Label id="strState" runat="server"></asp:Label>
</form>
</body>
</html>
