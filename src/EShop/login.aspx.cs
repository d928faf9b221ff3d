/*
 * Checks a posted verification code, user name and MD5-hashed password, then records the login in
 * session, in cookies and in the users table. A session user_name equal to the empty string sends
 * the visitor straight to index.aspx. Otherwise founderr collects any failure, and only a run
 * without failures redirects to index.aspx.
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
	///		login 的摘要说明。
	/// </summary>
	public class login : System.Web.UI.Page
	{
		protected bool founderr=false;
		Users myusers=new Users();
 
		private void Page_Load(object sender, System.EventArgs e)
		{
		
			//Put user code to initialize the pag1e here
			if(object.Equals(Session["user_name"],""))
			{
				Response.Redirect("index.aspx");
			}
			else
			{
				// Appending an empty string turns a missing value into "", so Trim cannot fail.
				string yz=(Request["yz"]+"").Trim();		//验证码
				string temp=Convert.ToString(Session["VNum"]).Trim();
				// The stored code is cleared right after it is read, so each code can be checked
				// only once and a retry needs a new one.
				Session["VNum"]=null;
				if(temp!=yz || temp=="") founderr=true;
				string username=(Request["user_name"]+"").Trim();
				string userpass=FormsAuthentication.HashPasswordForStoringInConfigFile((Request["user_pass"]+"").Trim(),"md5");
				if(username==""||userpass=="")
				{
					founderr=true;
				}
				if(temp!=yz || temp=="")
					founderr=true;
				else if(!myusers.IsExist(username))		//用户不存在
				{
					founderr=true;
				}
				else if(myusers.Check(username,userpass))	//登录成功
				{
					Response.Write("error");
					Session["user_name"]=username;
					Session["user_type"]=myusers.GetUserType(username)["user_type"].ToString().Trim();
					//更新登陆IP,时间
					string loginIP=Request.ServerVariables["REMOTE_ADDR"].ToString();
					string lastlogintime=System.DateTime.Now.ToString();
					myusers.LoginUpdateUsers(loginIP,lastlogintime,username);

					//添加到cookies
					Response.Cookies["username"].Value=username;
					// The cookie holds the MD5 hash, not the typed password.
					Response.Cookies["userpass"].Value=userpass;
				}
				else
				{
					founderr=true;
				}
				if(!founderr)
					Response.Redirect("index.aspx");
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
