/*
 * Adds a news item on postback: Page_Load reads title, content and hw_pic from the posted form,
 * stamps the current server time and reports the result of mynews.AddNews. Any exception, such as
 * a missing field, shows the failure message.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
namespace eshop
{
	public class ad_addnews : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.WebControls.Panel Panel2;
		protected System.Web.UI.WebControls.TextBox title;
		protected System.Web.UI.WebControls.TextBox content;
		protected System.Web.UI.WebControls.TextBox hw_pic;
		protected System.Web.UI.WebControls.Button mybutton;
		protected System.Web.UI.WebControls.Label showinfo;
        News mynews = new News();
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(Session["admin_name"]==null)
				Response.Redirect("ad_login.aspx");
			// These locals hide the title and content TextBox fields, so the values come from the
			// raw form via Request, not from the controls.
			string title=null;
			string content=null;
			// DateTime.Now.ToString() formats with the server's current culture.
			string time=DateTime.Now.ToString();
			string imgurl=null;
			try
			{
				if(IsPostBack)
				{
					title=Request["title"].Trim();
					content=Functions.Encode(Request["content"]).ToString();
					imgurl=Request["hw_pic"].Trim();
					
					if(mynews.AddNews(title,content,time,imgurl))
						Response.Write("<br><br>新闻添加成功");
					else
						Response.Write("<br><br>新闻添加失败");
				}
			}
			catch
			{
				Response.Write("<br><br>新闻添加失败");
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
			this.mybutton.Click += new System.EventHandler(this.mybutton_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		/// <summary>
		/// Click events are raised after Page_Load, so this postback's add has already run before
		/// the transfer.
		/// </summary>
		private void mybutton_Click(object sender, System.EventArgs e)
		{			
			Server.Transfer("ad_addnews.aspx");
		}
	}
}
