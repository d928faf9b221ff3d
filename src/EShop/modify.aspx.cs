/*
 * Shows the signed-in user's stored name on a first load, or a registration prompt when the
 * session name is not a known user. The session user_name is either refreshed from the stored row
 * or cleared, and an empty session sends the visitor to index.aspx.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace eshop
{
	/// <summary>
	///		modify 的摘要说明。
	/// </summary>
	public class modify : System.Web.UI.Page
	{
		Users myusers=new Users();
		protected System.Web.UI.WebControls.Label notuser;
		protected System.Web.UI.WebControls.Label username;

		private void Page_Load(object sender, System.EventArgs e)
		{
		
			//Put user code to initialize the pag1e here
			if(!Page.IsPostBack)
			{
				try
				{
					string username;
					try
					{
						// A missing session value makes ToString throw, and the catch turns that
						// into an empty name.
						username=Session["user_name"].ToString().Trim();
					}
					catch
					{
						username="";
					}
					if(username=="")
						Response.Redirect("index.aspx");
					else if(myusers.IsExist(username))
					{
						notuser.Text="";
						DataRow myRow=myusers.GetUserRow(username);
						username=myRow["username"].ToString().Trim();
						this.username.Text=username;
						// The session now carries the trimmed username taken from the stored row
						// rather than the value it held before.
						Session["user_name"]=username;
					}
					else
					{
						Session["user_name"]="";
						notuser.Text="<p align='center'><br>未注册用户不能修改资料，请<a href='reg.aspx' target=_blank>注册用户</a></p>";
					}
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
