/*
 * Registers a new user from posted form fields, but only when the session flag lockexe holds "0".
 * MyDataBind rejects an empty or existing user name, hashes the password with MD5, shows the
 * HTML-encoded details and stores the user through Users.AddUser. It then signs the visitor in
 * through session and cookies, and sets lockexe to "1" so a reload does not register again.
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
	public class regsave : System.Web.UI.Page
	{
		Users myusers=new Users();
		protected System.Web.UI.WebControls.Label vuser_name;
		protected System.Web.UI.WebControls.Label vuser_mail;
		protected System.Web.UI.WebControls.Label vuser_adds;
		protected System.Web.UI.WebControls.Label vuser_tel;
		protected System.Web.UI.WebControls.Label vuser_postcode;
		protected System.Web.UI.WebControls.Label err;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Convert.ToString turns a missing session value into an empty string, which does not
			// equal "0", so registration is skipped.
			string lockexe=Convert.ToString(Session["lockexe"]);
			if(lockexe=="0")
				MyDataBind();	
		}

		private void MyDataBind()
		{
			try
			{
				string username;
			
				try
				{
					username=Request["user_name"].ToString().Trim();
				}
				catch
				{
					username="";
				}
				if(username=="")
				{
					Response.Redirect("reg.aspx");
					return;
				}
				else if(myusers.IsExist(username))
				{
					err.Text="<br>已经存在该用户，请<a href='reg.aspx'>重新注册</a>";
					return;
				}
				// The try has only an empty finally, so an exception from a missing field or from
				// AddUser leaves the method and lockexe is not set to "1".
				err.Text="<br>注册成功！";
				string userpass=FormsAuthentication.HashPasswordForStoringInConfigFile(Request["user_pass"].ToString().Trim(),"md5");
				string usermail=Request["user_mail"].ToString().Trim();
				string useradds=Request["user_adds"].ToString().Trim();
				string usertel=Request["user_tel"].ToString().Trim();
				string userpostcode=Request["user_postcode"].ToString().Trim();
				string usernamec=Request["user_namec"].ToString().Trim();
			
				// Encoding keeps posted markup from rendering in the labels.
				vuser_name.Text=Server.HtmlEncode(username);
				vuser_mail.Text=Server.HtmlEncode(usermail);
				vuser_adds.Text=Server.HtmlEncode(useradds);
				vuser_tel.Text=Server.HtmlEncode(usertel);
				vuser_postcode.Text=Server.HtmlEncode(userpostcode);
				string user_type="会员";
				string user_addtime=System.DateTime.Now.ToString();
				string user_homeip=Request.ServerVariables["REMOTE_ADDR"].ToString();
				string user_lastip=Request.ServerVariables["REMOTE_ADDR"].ToString();
				string user_count="0";
				// The same timestamp fills two arguments and REMOTE_ADDR fills both IP arguments;
				// the count starts at "0".
				myusers.AddUser(username,userpass,usermail,user_addtime,user_addtime,user_type,user_lastip,usertel,useradds,userpostcode,usernamec,user_homeip,user_count);
				Session["user_name"]=username;
				Session["user_type"]="会员";
				Response.Cookies["username"].Value=username;
				Response.Cookies["userpass"].Value=userpass;
				Session["lockexe"]="1";
			}
			finally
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
