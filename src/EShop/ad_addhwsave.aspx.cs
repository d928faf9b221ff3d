/*
 * Validates and stores a new hw record from the form posted by ad_addhw.aspx. Each field is read
 * through Request and trimmed, and hw_cash, pifa, daili and isbn go through Functions.IsNumber.
 * Required fields are checked for empty values, and every failing check appends its own message to
 * info, so all problems are reported together. Only when none fail is myhw.addHw called with all
 * eighteen values; any exception, including a missing form field, falls to the outer catch and is
 * written to the response.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
namespace eshop
{
	public class ad_addhwsave : System.Web.UI.Page
	{
		/// <summary>
		/// Response.Redirect ends the response, so the save below runs only for a session with
		/// admin_name set.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(Session["admin_name"]==null)
				Response.Redirect("ad_login.aspx");
			try
			{


				// Trim on a missing field throws NullReferenceException, which the outer catch
				// reports, so every field read this way must be posted, though it may be empty.
				string hw_name = Request["hw_name"].Trim();
				string hw_content = Functions.Encode(Request["hw_content"]);

                string hw_content2 = Functions.Encode(Request["hw_content2"]);


				string hw_cash = Request["hw_cash"].Trim();


				string hw_pic;
				// hw_pic alone is optional: a missing field (the exception) and a blank value both
				// fall back to img/nopic.gif.
				try
				{
					hw_pic=Request["hw_pic"].Trim();
					if(hw_pic=="")
						hw_pic="img/nopic.gif";
					}
				catch
				{
					hw_pic="img/nopic.gif";
				}

                string chubsh = Request["chubsh"].Trim();
                string zhuang = Request["zhuang"].Trim();
                string yeshu = Request["yeshu"].Trim();
                string isbn = Request["isbn"].Trim();
                string sort_id = Request["sort_id"].Trim();
                string Nsort_id = Request["Nsort_id"].Trim();
                string pifa = Request["pifa"].Trim();
                string daili = Request["daili"].Trim();
                string hw_sn = Request["hw_sn"].Trim();
                string hw_date = Request["hw_date"].Trim();
                string kaiben = Request["kaiben"].Trim();
                string tuijian = Request["tuijian"].Trim();
                string jia = Request["jia"].Trim();

			// info starts as a single space and collects one HTML list line per failed check.
			string info=" ";          //后面出错需要返回的信息
			bool error=false;	//判断是否有错误
			// The three price checks append the same message, so two failing prices show it twice.
			if(!Functions.IsNumber(hw_cash))
			{
				info+="<br><li>价格应该为数字";
				error=true;
			}
			if(!Functions.IsNumber(pifa))
			{
				info+="<br><li>价格应该为数字";
				error=true;
			}
			if(!Functions.IsNumber(daili))
			{
				info+="<br><li>价格应该为数字";
				error=true;
			}
			if(!Functions.IsNumber(isbn))
			{
				info+="<br><li>编号应该为数字";
				error=true;
			}
		
		

			// Emptiness checks run on trimmed values, so a field of only spaces counts as empty.
			if(hw_name=="")
			{
				info+="<br><li>名称不能为空";
				error=true;
			}
			if(hw_content==null||hw_content=="")
			{
				info+="<Br><li>介绍不能为空";
				error=true;
			}
			if(sort_id=="")
			{
				info+="<br><li>类别不能为空";
				error=true;
			}
			if(Nsort_id=="")
			{
				info+="<br><li>类别不能为空";
				error=true;
			}

			if(hw_pic==null)
				hw_pic="img/noimage.gif";


			// Any failed check skips addHw entirely and shows the messages with a link back to the
			// form.
			if(error==true)
			{
				Response.Write(info);
				Response.Write("<br>");
				Response.Write("<a href=ad_addhw.aspx>返回</a>");
			}
			else
			{
                // addHw's boolean result picks the success or failure text; since every argument
                // is a string, a swapped pair in this long list would still compile.
                if (myhw.addHw(hw_name, hw_content, hw_content2, hw_cash, hw_pic, chubsh, zhuang, yeshu, isbn, sort_id, Nsort_id, pifa, daili, hw_sn, hw_date, kaiben, tuijian, jia))
				{
					Response.Write("货物添加成功");
					Response.Write("<br>");
					Response.Write("<a href=ad_addhw.aspx>返回</a>");
				}
				else
				{
					Response.Write("<br><br>货物添加失败");	
					Response.Write("<br>"+info+"<br>");
					Response.Write("<a href=ad_addhw.aspx>返回</a>");
				}
			}
				
			}
			catch(Exception ex)
			{
				Response.Write(ex.ToString());
			}
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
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
		
		/// <summary>
		/// One hw instance is created per page object, and each request gets a new page object.
		/// </summary>
		hw myhw=new hw();
	}
}
