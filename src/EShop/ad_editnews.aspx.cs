/*
 * Edit form for one news item: it loads the row for the news_id query value, fills the title,
 * picture and decoded content boxes, and passes the id on to ad_editnewssave.aspx through
 * Server.Transfer.
 */
namespace eshop
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///		ad_editnews 的摘要说明。
	/// </summary>
	public class ad_editnews : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.TextBox news_title;
		protected System.Web.UI.WebControls.TextBox news_content;
		protected System.Web.UI.WebControls.TextBox hw_pic;
		protected System.Web.UI.WebControls.Button mybutton;
		News mynews=new News();
		private string news_id;

		private void Page_Load(object sender, System.EventArgs e)
		{
			if(Session["admin_name"]==null)
			{
				Response.Redirect("ad_login.aspx");
			}
			try
			{
				news_id=Request["news_id"];
				DataRow dr=mynews.GetNewsById(news_id);
				hw_pic.Text=dr["news_pic"].ToString();
				news_title.Text=dr["news_title"].ToString();
				// Content is stored encoded, so it is decoded before display.
				news_content.Text=Functions.Decode(dr["news_content"].ToString());
			}
			catch{Response.Write("此信息不存在或者已被删除");}
			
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
		private void mybutton_Click(object sender, System.EventArgs e)
		{
			Server.Transfer("ad_editnewssave.aspx?news_id="+news_id);
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.mybutton.Click += new System.EventHandler(this.mybutton_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

	}
}
