/*
 * Shows the single site-settings row in text boxes and, on submit, hands the form to
 * ad_upsystemsave.aspx.
 */
namespace eshop
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///		ad_upsystem 的摘要说明。
	/// </summary>
	public class ad_upsystem : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.TextBox title;
		protected System.Web.UI.WebControls.TextBox content;
		protected System.Web.UI.WebControls.Button mybutton;
		protected System.Web.UI.WebControls.TextBox name;
		protected System.Web.UI.WebControls.TextBox tel;
		protected System.Web.UI.WebControls.TextBox fax;
		protected System.Web.UI.WebControls.TextBox mail;
		protected System.Web.UI.WebControls.TextBox oicq;
		protected System.Web.UI.WebControls.TextBox sitename;
		protected System.Web.UI.WebControls.TextBox web;
		protected System.Web.UI.WebControls.TextBox logo;
		protected System.Web.UI.WebControls.TextBox ymaddr;
		protected System.Web.UI.WebControls.TextBox ymname;
		protected System.Web.UI.WebControls.TextBox code;

		Sys mysys=new Sys();

		private void Page_Load(object sender, System.EventArgs e)
		{
			if(Session["admin_name"] == null)
			{
				Response.Redirect("ad_login.aspx");
			}

			// 在此处放置用户代码以初始化页面

			DataRow dr=mysys.GetSysAll();
			
			try
			{
				// The boxes are refilled on every load, postbacks included. The posted values stay
				// in Request, which is what the save page reads after the transfer. If the row is
				// null or a column is missing, the empty catch stops filling at that point and the
				// remaining boxes keep their current text.
				name.Text=dr["name"].ToString();
				tel.Text=dr["tel"].ToString();
				fax.Text=dr["fax"].ToString();
				mail.Text=dr["mail"].ToString();
				oicq.Text=dr["oicq"].ToString();
				sitename.Text=dr["sitename"].ToString();
				web.Text=dr["web"].ToString();
				logo.Text=dr["logo"].ToString();
				ymaddr.Text=dr["ymaddr"].ToString();
				ymname.Text=dr["ymname"].ToString();
				code.Text=dr["code"].ToString();

			}
			catch
			{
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
		void mybutton_Click(object sender, System.EventArgs e)
		{
			// Server.Transfer keeps the current request, so the save page sees the fields posted
			// from this form.
			Server.Transfer("ad_upsystemsave.aspx");
		}

		
		/// <summary>
		///		设计器支持所需的方法 - 不要使用代码编辑器修改
		///		此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.mybutton.Click += new System.EventHandler(this.mybutton_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
	}
}
