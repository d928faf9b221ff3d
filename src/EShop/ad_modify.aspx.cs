/*
 * Admin form for one user account. It loads the row for the id query value through
 * myusers.GetUsersById into the label and text boxes. On submit it transfers the request to
 * ad_modifysave.aspx, which reads the posted field values from Request and saves them.
 */
namespace eshop
{
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///   用户修改程序
	///  所有方法
	///10.GetUsersById(string Id);//按id 返回用户的所有信息（用户id，用户名，密码，邮件，电话，邮编，地址，真实姓名,客户余额）
	/// </summary>
	public class ad_modify : System.Web.UI.Page
	{
		private Users myusers=new Users();
		
		protected System.Web.UI.WebControls.TextBox title;
		protected System.Web.UI.WebControls.TextBox content;
		protected System.Web.UI.WebControls.Button mybutton;
		protected System.Web.UI.WebControls.Label  username;
		protected System.Web.UI.WebControls.TextBox usermail;
		protected System.Web.UI.WebControls.TextBox usertel;
		protected System.Web.UI.WebControls.TextBox user_postcode;
		protected System.Web.UI.WebControls.TextBox user_adds;
		protected System.Web.UI.WebControls.TextBox user_namec;
		protected System.Web.UI.WebControls.TextBox savemoney;
		/// <summary>
		/// Set by Page_Load on every request, including the postback that fires mybutton_Click, so
		/// the click handler can pass it on.
		/// </summary>
		String id;
		private void Page_Load(object sender, System.EventArgs e)
		{
			//如果为空就跳转到管理员登陆页面
			if(Session["admin_name"]==null)
				Response.Redirect("ad_login.aspx");
			try
			{
				id=Request["id"];
				// Any exception while loading or reading the row ends in the not-found message.
				DataRow Users = myusers.GetUsersById(id);
				username.Text=Users["username"].ToString();
				usermail.Text=Users["usermail"].ToString();
				usertel.Text=Users["usertel"].ToString();
				user_postcode.Text=Users["user_postcode"].ToString();
				user_adds.Text=Users["user_adds"].ToString();
				user_namec.Text=Users["user_namec"].ToString();
				savemoney.Text=Users["savemoney"].ToString();
			}
			catch
			{
				Response.Write("此信息不存在或者已被删除");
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
		
		private void mybutton_Click(object sender, System.EventArgs e)
		{
			// The id is appended because ad_modifysave.aspx reads it through Request["id"].
			Server.Transfer("ad_modifysave.aspx?id="+id);		
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{   
			this.mybutton.Click += new System.EventHandler(this.mybutton_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
	}
}
