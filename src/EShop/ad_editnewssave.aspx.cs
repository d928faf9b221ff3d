/*
 * Saves an edited news item from the posted news_id, news_title, news_content and hw_pic values
 * through News.UpdateNews and writes a success or failure message.
 */
namespace eshop
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///		ad_editnewssave 的摘要说明。
	/// </summary>
	public class ad_editnewssave : System.Web.UI.Page
	{
		News mynews=new News();
		private void Page_Load(object sender, System.EventArgs e)
		{
			if(Session["admin_name"]==null)
			{
				Response.Redirect("ad_login.aspx");
			}
			try
			{
				string news_id=Request["news_id"].Trim();
				string news_title=Request["news_title"].Trim();
				// Content is encoded before storage and not trimmed, unlike the other fields.
				string news_content=Functions.Encode(Request["news_content"]).ToString();
				string hw_pic=Request["hw_pic"].Trim();
				
				if(mynews.UpdateNews(news_id,news_title,news_content,hw_pic))
					Response.Write("<br><br>新闻修改成功");
				else
					Response.Write("<br><br>新闻修改失败");
				
			}
			catch{Response.Write("<br><br>新闻修改失败");}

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

	}
}
