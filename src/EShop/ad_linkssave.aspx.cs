namespace eshop
{
	using System;
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	/// Summary description for ad_linkssave.
	/// </summary>
	public class ad_linkssave : System.Web.UI.Page
	{	
		private Ad myad=new Ad();
		
		//-----------------------------------------
		private void Page_Load(object sender, System.EventArgs e)
		{
			//如果为空就跳转到管理员登陆页面
			if(Session["admin_name"]==null)
				Response.Redirect("ad_login.aspx");
			try
			{
				// A missing field makes the Request indexer return null. ToString then throws, and
				// the catch reports a failed add.
				string txt_wordlink=Request["wordlink"].ToString().Trim();
				string txt_url=Request["url"].ToString().Trim();
				string txt_bs=Request["bs"].ToString().Trim();
				// The bool from AddAd picks the message. A false result and an exception both show
				// the failure text.
				if(myad.AddAd(txt_wordlink,txt_url,txt_bs))
					Response.Write("<br><br>链接添加成功");
				else
					Response.Write("<br><br>链接添加失败");
			}
			catch
			{
				Response.Write("<br><br>链接添加失败");
			}
		}

		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.Load += new System.EventHandler(this.Page_Load);
		}
	}
}
