/*
 * Checkout step that prefills delivery fields from the signed-in user's row in Users.GetUserRow.
 * It shows an order number made of the user name followed by a 14-digit timestamp. The button
 * forwards to cashsave2.aspx with that number in the query string.
 */
namespace eshop
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///		cashsave 的摘要说明。
	/// </summary>
	public class cashsave : System.Web.UI.Page
	{
		private Users myuser = new Users();
		private string username;
		private string sub_number1;
		private DataRow mydr;
		protected System.Web.UI.WebControls.ImageButton mybutton1;
		protected System.Web.UI.WebControls.Label sub_number;
		protected System.Web.UI.WebControls.TextBox sub_to;
		protected System.Web.UI.WebControls.TextBox sub_adds;
		protected System.Web.UI.WebControls.TextBox sub_post;
		protected System.Web.UI.WebControls.TextBox sub_tel;
		protected System.Web.UI.WebControls.TextBox sub_mail;
		protected System.Web.UI.WebControls.TextBox other;

		private void Page_Load(object sender, System.EventArgs e)
		{
			if(Session["user_name"] == null)
			{
				Response.Write("1.您尚未登录!请登录后再订购本站商品!");
				Response.Write("<br>");
				Response.Write("<br>2.第一次来本站，请先<a href=reg.aspx target=_blank>注册会员</a>!");
				Response.Write("<br>");
				Response.End();
			}
	
			try
			{
				username = Session["user_name"].ToString().Trim();
				
				mydr = myuser.GetUserRow(username);
				// On first load the number is built fresh, for example tom followed by
				// yyyyMMddHHmmss digits. On postback it is read back from the label's persisted
				// text, so the click handler forwards the same number the user saw.
				sub_number1 = IsPostBack ? sub_number.Text : username + DateTime.Now.ToString("yyyyMMddHHmmss");
				sub_number.Text = sub_number1;
				sub_to.Text = mydr["username"].ToString().Trim();
				sub_adds.Text = mydr["user_adds"].ToString().Trim();
				sub_post.Text = mydr["user_postcode"].ToString().Trim();
				sub_tel.Text = mydr["usertel"].ToString().Trim();
				sub_mail.Text = mydr["usermail"].ToString().Trim();

			}
			catch
			{
				Response.Write("读取会员资料失败");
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
			this.mybutton1.Click += new System.Web.UI.ImageClickEventHandler(this.mybutton1_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void mybutton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// cashsave2 reads the delivery fields from Request, which during the transfer still
			// holds this page's posted form.
			Server.Transfer("cashsave2.aspx?sub_number=" + sub_number1);
		}
	}
}
