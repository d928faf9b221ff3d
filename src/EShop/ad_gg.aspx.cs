/*
 * Adds an announcement on each postback, from the posted title and msg values and the current
 * server time, through Pub.AddPub, and writes a success or failure message.
 */
namespace eshop
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Microsoft.VisualBasic;

	/// <summary>
	///		ad_gg 的摘要说明。
	/// </summary>
	public class ad_gg : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.WebControls.Panel Panel2;
		protected System.Web.UI.WebControls.TextBox title;
		protected System.Web.UI.WebControls.TextBox content;
		protected System.Web.UI.WebControls.Button mybutton;
		protected System.Web.UI.WebControls.Label showinfo;
		Pub mypub=new Pub();
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(Session["admin_name"]==null)
			{
				Response.Redirect("ad_login.aspx");
			}
			string title1;
			string content1;
			// The timestamp is formatted by DateTime.ToString, so its text follows the server's
			// current culture.
			string c=System.DateTime.Now.ToString();
			try
			{
				// The add runs in Page_Load for any postback, before the button's Click handler.
				if(IsPostBack)
				{
					title1=Request["title"].ToString();
					// The content comes from the msg form field, not from the content TextBox.
					content1=Functions.Encode(Request["msg"]).ToString();
					if(mypub.AddPub(title1,content1,c))
						Response.Write("<br><br>公告添加成功");
					else
						Response.Write("<br><br>公告添加失败");
				}

			}
			catch{Response.Write("<br><br>公告添加失败");}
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
			// Transfers back to this same page.
			Server.Transfer("ad_gg.aspx");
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
