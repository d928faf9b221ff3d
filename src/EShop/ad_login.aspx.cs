/*
 * Administrator sign-in takes two requests. The login button moves the expected verification code
 * from Session["VNum"] to Session["VerifyCode"], keeps the password in Session["Pass"], and
 * redirects back here with name and Code in the query string. Page_Load then compares the codes
 * and checks the name and password with myadmin.Check. On success it sets Session["admin_name"]
 * and goes to ad_manage.aspx.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace eshop
{
	/// <summary>
	///所用方法
	///4.跳转Response.Redirect("ad_manage.aspx");
	///</summary>
	public class ad_login : System.Web.UI.Page
	{
		private Admin myadmin=new Admin();
		
		protected System.Web.UI.WebControls.TextBox Username;
		protected System.Web.UI.WebControls.TextBox Password;
		protected System.Web.UI.WebControls.TextBox VerifyCode;
		protected System.Web.UI.WebControls.Button myButton1;
		protected System.Web.UI.WebControls.Button myButton2;
		protected System.Web.UI.WebControls.Literal ErrMsg;
		
		//-----------------------------------------
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			//如果已登陆就跳转到管理员页面
			if(object.Equals(Session["admin_name"], "admin_name"))
				Response.Redirect("ad_manage.aspx");
			string txt_name=null;
			string txt_pass=null;
			try
			{
				// On a first visit Code is absent, so ToString throws and the catch below writes
				// nothing.
				string Code=Request["Code"].ToString().Trim();
				string verifycode=Session["VerifyCode"].ToString();
				// Cleared before comparing, so each stored code serves one attempt only.
				Session["VerifyCode"]=null;
				if(verifycode!=Code)
					Response.Write("<br><div align=center>验证码错误！请重新输入<div>");
				else
				{
					txt_name=Request["name"].ToString().Trim();
					txt_pass=Session["Pass"].ToString().Trim();
					if(myadmin.Check(txt_name,txt_pass))
					{
						try
						{
							Session["admin_name"]= "admin_name";
							Response.Redirect("ad_manage.aspx");
						}
						catch
						{

						}
					}
					else
						Response.Write("<br><div align=center>用户名或密码错误！请重新输入<div>");
				}
			}
			catch
			{
				// Response.Redirect ends the request by throwing ThreadAbortException, which also
				// reaches this catch after a good login; the session test keeps the failure
				// message out then.
				if(Request["Code"]!=null && Session["admin_name"]==null)
					Response.Write("<br><div align=center>登录失败！请重新输入<div>");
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
			this.myButton1.Click += new System.EventHandler(this.myButton1_Click);
			this.myButton2.Click +=new EventHandler (myButton2_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		
		private void ShowErrMsg(string err)
		{
			string sb = "<script language='javascript'>";
			sb += " alert('" + err + "')";
			sb += "</script>";
			ErrMsg.Visible=true;
			ErrMsg.Text = sb;
		}
		
		/// <summary>
		/// 清空
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void myButton1_Click(object sender, System.EventArgs e)
		{
			Username.Text="";
			Password.Text="";
			VerifyCode.Text="";
		}
		
		/// <summary>
		/// 登陆
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void myButton2_Click(object sender, System.EventArgs e)
		{
            Session["VerifyCode"] = Session["VNum"];
			// Moving the value out of VNum leaves VerifyCode as the only copy, which Page_Load
			// clears after one comparison.
			Session["VNum"] = null;
			Session["Pass"] = Password.Text;
			string url = "ad_login.aspx?name="+ Server.UrlEncode(Username.Text)+"&Code="+Server.UrlEncode(VerifyCode.Text);
			Response.Redirect(url);
		}
	}
}
