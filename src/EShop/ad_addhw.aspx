<%@ Page language="c#" Codebehind="ad_addhw.aspx.cs" AutoEventWireup="false" Inherits="eshop.ad_addhw" EnableEventValidation="false" %>
<html>
<head><title>添加商品</title>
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
名称 <input name="hw_name"><br>
大类 <asp:DropDownList id="sort_id" runat="server" onchange="FillNsort()"></asp:DropDownList>
小类 <asp:DropDownList id="Nsort_id" runat="server"></asp:DropDownList><br>
<script>FillNsort();</script>
价格 <input name="hw_cash"> 批发价 <input name="pifa"> 代理价 <input name="daili"><br>
出版社 <input name="chubsh"> 装帧 <input name="zhuang"> 页数 <input name="yeshu"> 开本 <input name="kaiben"><br>
编号 <input name="isbn"> 书号 <input name="hw_sn"> 出版日期 <input name="hw_date"><br>
推荐 <input type="radio" name="tuijian" value="-1">是 <input type="radio" name="tuijian" value="0" checked>否
特价 <input type="radio" name="jia" value="-1">是 <input type="radio" name="jia" value="0" checked>否<br>
图片 <input name="hw_pic"><br>
<iframe src="upFile.aspx" width="500" height="60"></iframe><br>
简介<br><textarea name="hw_content" rows="5" cols="60"></textarea><br>
详细介绍<br><textarea name="hw_content2" rows="8" cols="60"></textarea><br>
<asp:Button id="myButton" runat="server" Text="添加"></asp:Button>
</form>
</body>
</html>
