/*
 * Adds an article from the fields posted via ad_content. The nr content is encoded, the current
 * server time is stamped as the send time, and the article is stored with Book.AddBook. Any
 * failure or rejected input shows the same failure message.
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
	/// ad_contentsave 的摘要说明。
	/// 功能：文章管理，添加文章
	/// </summary>
	public class ad_contentsave : System.Web.UI.Page
	{
		Book mybook=new Book();
		private void Page_Load(object sender, System.EventArgs e)
		{
			////////////////////////////////////////////////////////////
			//权限检查 
			if(Session["admin_name"]==null)
				Response.Redirect("ad_login.aspx");
			////////////////////////////////////////////////////////////
			try
			{
				string title=Request["title"];
				string typeid=Request["typeid"];
				string key1=Request["key1"];
				string from1=Request["from1"];
				string author=Request["author"];
				string hw_pic=Request["hw_pic"];
				string img2=Request["img2"];
				// A missing nr field makes ToString throw, which ends in the failure message from
				// the catch.
				string nr=Functions.Encode(Request["nr"].ToString());
				// The timestamp is formatted with the server's current culture.
				string sendtime=DateTime.Now.ToString();

				// Only key1, title and nr are required. An absent field gives null, which is not
				// equal to "", so only a posted empty string is rejected here.
				if(key1!="" && title!="" && nr!="")
				{
					if(mybook.AddBook(title,typeid,key1,from1,author,hw_pic,img2,nr,sendtime))
						Response.Write("<br><br>网站信息添加成功");
					else
						Response.Write("<br><br>网站信息添加失败");
				}
				else
					Response.Write("<br><br>网站信息添加失败");
			}
			catch
			{
				Response.Write("<br><br>网站信息添加失败");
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
