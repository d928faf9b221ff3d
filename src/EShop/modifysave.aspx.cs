/*
 * Saves profile changes for the user named in the session. It reads the posted fields, hashes the
 * new password with MD5, calls Users.UpdateUser, then shows a notice. Without a session name it
 * shows a sign-in link instead, and any exception text is written into the response.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.Security;

namespace eshop
{
	/// <summary>
	///		modifysave 的摘要说明。
	/// </summary>
	public class modifysave : System.Web.UI.Page
	{
		
		Users myusers=new Users();
		protected System.Web.UI.WebControls.Label err;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(!Page.IsPostBack)
			{
				try
				{
					string username;
					try
					{
						username=Session["user_name"].ToString().Trim();
					}
					catch
					{
						username="";
					}
					if(username!="")
					{
						// Request[...] returns null for a missing field, so ToString throws and
						// the catch runs before UpdateUser; every field must be posted.
						string userpass=FormsAuthentication.HashPasswordForStoringInConfigFile(Request["user_pass"].ToString().Trim(),"md5");
						string usermail=Request["user_mail"].ToString().Trim();
						string useradds=Request["user_adds"].ToString().Trim();
						string usertel=Request["user_tel"].ToString().Trim();
						string userpostcode=Request["user_postcode"].ToString().Trim();
						string usernamec=Request["user_namec"].ToString().Trim();
					
						// The argument order differs from the reads above: postcode comes before
						// telephone.
						myusers.UpdateUser(userpass,usermail,useradds,userpostcode,usertel,usernamec,username);
						err.Text="用户资料更改完毕,请记牢你更改后的信息!<br>3秒后自动返回主页";
					}
					else
						err.Text="请先<a href='index.aspx'><b>注册或登录!</b></a>";
				}
				catch(Exception ee)
				{
					Response.Write(ee.ToString());
				}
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
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
	}
}
