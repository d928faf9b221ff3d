namespace eshop
{
	using System;
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	/// Summary description for ad_modifysave.
	/// </summary>
	public class ad_modifysave : System.Web.UI.Page
	{	
		private Users myusers=new Users();
		//-----------------------------------------
		private void Page_Load(object sender, System.EventArgs e)
		{
			//如果为空就跳转到管理员登陆页面
			if(Session["admin_name"]==null)
				Response.Redirect("ad_login.aspx");
			try
			{
				// Values are passed untrimmed. A missing field arrives as null and goes to
				// UpdateUsersData unchanged.
				string id=Request["id"];
				string txt_usermail=Request["usermail"];
				string txt_usertel=Request["usertel"];
				string txt_user_postcode=Request["user_postcode"];
				string txt_user_adds=Request["user_adds"];
				string txt_user_namec=Request["user_namec"];
				string txt_savemoney=Request["savemoney"];	
				// A false result and an exception both show the same failure text.
				if(myusers.UpdateUsersData(id,txt_usermail,txt_usertel,txt_user_postcode,txt_user_adds,txt_user_namec,txt_savemoney))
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
