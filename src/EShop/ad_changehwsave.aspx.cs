/*
 * Reads the fields posted from ad_changehw through Server.Transfer, trims them and validates the
 * prices, the number field, the name, the content and both categories. If any check fails, the
 * collected messages are shown. Otherwise hw.UpdateHw saves the product under hw_id. Any
 * exception, including a missing field, is written out in full.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
namespace eshop
{
	/// <summary>
	/// ad_changehwsave 的摘要说明。
	/// </summary>
	public class ad_changehwsave : System.Web.UI.Page
	{
		hw myhw=new hw();
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			////////////////////////////////////////////////////////////
			//权限检查 
			if(Session["admin_name"]==null)
				Response.Redirect("ad_login.aspx");
			////////////////////////////////////////////////////////////
			// 在此处放置用户代码以初始化页面 
			try 
			{
				//参数
				string hw_id,hw_name,hw_content,hw_content2,hw_cash,hw_pic,chubsh,zhuang,yeshu,isbn,sort_id,Nsort_id,pifa,daili,hw_sn,hw_date,kaiben,tuijian,jia;

				// Request returns null for an absent key, so Trim throws and control goes to the
				// outer catch.
				hw_id=Request["hw_id"].Trim();

				hw_name=Request["hw_name"].Trim();
				hw_content=Functions.Encode(Request["hw_content"]).Trim();
				hw_content2=Functions.Encode(Request["hw_content2"]).Trim();
				hw_cash=Request["hw_cash"].Trim();

				try
				{
					hw_pic=Request["hw_pic"].Trim();
					// An empty or missing picture path falls back to the default image.
					if(hw_pic=="") hw_pic="img/nopic.gif";
				}
				catch
				{
					hw_pic="img/nopic.gif";
				}
				chubsh=Request["chubsh"].Trim();
				zhuang=Request["zhuang"].Trim();
				yeshu=Request["yeshu"].Trim();
				isbn=Request["isbn"].Trim();
				sort_id=Request["sort_id"].Trim();
				Nsort_id=Request["Nsort_id"].Trim();
				pifa=Request["pifa"].Trim();
				daili=Request["daili"].Trim();
				hw_sn=Request["hw_sn"].Trim();
				hw_date=Request["hw_date"].Trim();
				kaiben=Request["kaiben"].Trim();

				// The radio group posts the chosen button's id: "tuijian1" is stored as -1 and
				// anything else as 0, and the edit page reads the stored value back as True or
				// False.
				if(Request["tuijian"].Trim()=="tuijian1") tuijian="-1"; 
				else tuijian="0";

				if(Request["jia"].Trim()=="jia1") jia="-1"; 
				else jia="0";
			
				//判断
				String myReturn=" ";
				// Each failed check appends its own line to myReturn, so several errors are
				// reported together.
				bool error=false;
				if(!Functions.IsNumber(hw_cash))
				{myReturn+="<br><li>价格应该为数字";error=true;}
				if(!Functions.IsNumber(pifa))
				{myReturn+="<br><li>价格应该为数字";error=true;}
				if(!Functions.IsNumber(daili))
				{myReturn+="<br><li>价格应该为数字";error=true;}
				// The isbn field must pass the same numeric check as the prices.
				if(!Functions.IsNumber(isbn))
				{myReturn+="<br><li>编号应该为数字";error=true;}
				if(hw_name=="")
				{myReturn+="<br><li>名称不能为空";error=true;}
				if(hw_content=="")
				{myReturn+="<Br><li>介绍不能为空";error=true;}
				if(sort_id=="")
				{myReturn+="<br><li>类别不能为空";error=true;}
				if(Nsort_id=="")
				{myReturn+="<br><li>类别不能为空";error=true;}
				
				if(hw_pic==null) hw_pic="img/noimage.gif";

				//执行
				if(error)
				{
					Response.Write(myReturn);
					Response.Write("<br>");
					Response.Write("<a href=ad_addhw.aspx>返回</a>");
				}
				else if(myhw.UpdateHw(hw_name,hw_content,hw_content2,hw_cash,hw_pic,chubsh,zhuang,yeshu,isbn,sort_id,Nsort_id,pifa,daili,hw_sn,hw_date,kaiben,tuijian,jia,hw_id))
				{
					Response.Write("<br><br><br><br>商品信息修改成功");
					Response.Write("<br>");
					Response.Write("<a href=ad_addhw.aspx>返回</a>");
				}
				else
				{
					Response.Write("<br><br><br><br>商品信息修改失败");
					// On a failed update myReturn holds only its initial space, because an error
					// would have taken the first branch.
					Response.Write("<br>"+myReturn+"<br>");
					Response.Write("<a href=ad_addhw.aspx>返回</a>");
				}
			}
			catch(Exception ex)
			{
				Response.Write(ex.ToString());
			}
		}

		#region Web 窗体设计器生成的代码
		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
	}
}
