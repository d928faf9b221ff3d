/*
 * Saves the site-settings form posted by ad_upsystem. Each field is read from Request under the
 * same name as that page's text box and passed in order to UpdateSys. The bool result selects the
 * success or failure message, and any exception also shows the failure message.
 */
namespace eshop
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///		ad_upsystemsave 的摘要说明。
	/// </summary>
	public class ad_upsystemsave : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.TextBox title;
		protected System.Web.UI.WebControls.TextBox content;
		protected System.Web.UI.WebControls.Button mybutton;

		Sys mysys=new Sys();

		private string name;
		private string tel;
		private string fax;
		private string mail;
		private string oicq;
		private string sitename;
		private string web;
		private string logo;
		private string ymaddr;
		private string ymname;
		private string code;


		private void Page_Load(object sender, System.EventArgs e)
		{
			if(Session["admin_name"] == null)
			{
				Response.Redirect("ad_login.aspx");
			}
			// 在此处放置用户代码以初始化页面
			try
			{
				// Request returns null for an absent key, so a missing field reaches UpdateSys as
				// null rather than as an empty string.
				name=Request["name"];
				tel=Request["tel"];
				fax=Request["fax"];
				mail=Request["mail"];
				oicq=Request["oicq"];
				sitename=Request["sitename"];
				web=Request["web"];
				logo=Request["logo"];
				ymaddr=Request["ymaddr"];
				ymname=Request["ymname"];

				code=Request["code"];

				if(mysys.UpdateSys(name,tel,fax,mail,oicq,sitename,web,logo,ymaddr,ymname,code))
				{
					Response.Write("<br><br>系统更新成功");
				}
				else
				{
					Response.Write("<br><br>系统更新失败");
				}
			}
			catch
			{
				Response.Write("<br><br>系统更新失败");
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
		///		设计器支持所需的方法 - 不要使用代码编辑器修改
		///		此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
	}
}
