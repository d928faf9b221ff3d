<%@ Page language="c#" Codebehind="ad_changehw.aspx.cs" AutoEventWireup="false" Inherits="eshop.ad_changehw" EnableEventValidation="false" %>
<html>
<head><title>修改商品</title>
<script>
var Group=new Array();
var Groupcount=0;
<asp:Literal id="Want" runat="server"></asp:Literal>
function FillNsort(){
	var s=document.getElementById("sort_id"),n=document.getElementById("Nsort_id");
	n.options.length=0;
	for(var i=0;i<Groupcount;i++)
		if(Group[i][0]==s.value) n.options[n.options.length]=new Option(Group[i][3],Group[i][1]);
}
</script>
</head>
<body>
<form id="submit" method="post" runat="server">
名称 <asp:TextBox id="hw_name" runat="server"></asp:TextBox><br>
大类 <asp:DropDownList id="sort_id" runat="server" onchange="FillNsort()"></asp:DropDownList>
小类 <asp:DropDownList id="Nsort_id" runat="server"></asp:DropDownList><br>
价格 <asp:TextBox id="hw_cash" runat="server"></asp:TextBox> 批发价 <asp:TextBox id="pifa" runat="server"></asp:TextBox> 代理价 <asp:TextBox id="daili" runat="server"></asp:TextBox><br>
出版社 <asp:TextBox id="chubsh" runat="server"></asp:TextBox> 装帧 <asp:TextBox id="zhuang" runat="server"></asp:TextBox> 页数 <asp:TextBox id="yeshu" runat="server"></asp:TextBox> 开本 <asp:TextBox id="kaiben" runat="server"></asp:TextBox><br>
编号 <asp:TextBox id="isbn" runat="server"></asp:TextBox> 书号 <asp:TextBox id="hw_sn" runat="server"></asp:TextBox> 出版日期 <asp:TextBox id="hw_date" runat="server"></asp:TextBox><br>
推荐 <asp:RadioButton id="tuijian1" runat="server" GroupName="tuijian" Text="是"></asp:RadioButton> <asp:RadioButton id="tuijian2" runat="server" GroupName="tuijian" Text="否"></asp:RadioButton>
特价 <asp:RadioButton id="jia1" runat="server" GroupName="jia" Text="是"></asp:RadioButton> <asp:RadioButton id="jia2" runat="server" GroupName="jia" Text="否"></asp:RadioButton><br>
图片 <asp:TextBox id="hw_pic" runat="server"></asp:TextBox><br>
<iframe src="upFile.aspx" width="500" height="60"></iframe><br>
简介<br><asp:TextBox id="hw_content" runat="server" TextMode="MultiLine" Rows="5" Columns="60"></asp:TextBox><br>
详细介绍<br><asp:TextBox id="hw_content2" runat="server" TextMode="MultiLine" Rows="8" Columns="60"></asp:TextBox><br>
<asp:Button id="myButton" runat="server" Text="修改"></asp:Button>
</form>
</body>
</html>
