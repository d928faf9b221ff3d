/*
 * Fills the typeid dropdown with every article type from Etypes, using id as the value and
 * typename as the text, on every request. The button transfers the posted form to
 * ad_contentsave.aspx, which stores the article.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
namespace eshop
{
	/// <summary>
	/// ad_content 的摘要说明。
	/// </summary>
	public class ad_content : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.DropDownList typeid;
		protected System.Web.UI.WebControls.Button mybutton;
		Etypes mytype=new Etypes();
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			////////////////////////////////////////////////////////////
			// 在此处放置用户代码以初始化页面 
			//权限检查 
			if(Session["admin_name"]==null)
				Response.Redirect("ad_login.aspx");

			DataTable dt=new DataTable();
			dt=this.mytype.GetAllTypes();
			this.typeid.DataSource=dt;
			this.typeid.DataValueField="id";
			this.typeid.DataTextField="typename";
			// Binding on postbacks too rebuilds the item list from the table each time.
			this.typeid.DataBind();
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
			this.mybutton.Click += new System.EventHandler(this.mybutton_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void mybutton_Click(object sender, System.EventArgs e)
		{
			// Transfer rather than redirect keeps the posted fields readable through Request in
			// the save page.
			Server.Transfer("ad_contentsave.aspx");
		}
	}
}
