/*
 * Final checkout step. It reads the order number and delivery fields from the request and shows
 * them HTML-encoded. It then tags the user's basket items with the order number through
 * Basket.PassBasket. Last, it records the order with Sub.AddSub unless Sub.IsExist already finds
 * that number for this user.
 */
namespace eshop
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///		cashsave2 的摘要说明。
	/// </summary>
	public class cashsave2 : System.Web.UI.Page
	{
		private Basket mybasket = new Basket();
		private Sub mysub = new Sub();
		protected string sub_number1;
		protected string sub_to1;
		protected string sub_adds1;
		protected string sub_post1;
		protected string sub_tel1;
		protected string sub_mail1;
		protected string other1;
		protected string qian1;
		protected string sub_date;
		protected string username;
		protected System.Web.UI.WebControls.Label sub_number;
		protected System.Web.UI.WebControls.Label sub_to;
		protected System.Web.UI.WebControls.Label sub_adds;
		protected System.Web.UI.WebControls.Label sub_post;
		protected System.Web.UI.WebControls.Label sub_tel;
		protected System.Web.UI.WebControls.Label sub_mail;
		protected System.Web.UI.WebControls.Label other;
		protected System.Web.UI.WebControls.Label qian;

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
				// Any missing request value makes Trim throw, and the catch below writes the
				// exception text to the page.
				sub_number1 = Request["sub_number"].Trim();
				sub_to1 = Request["sub_to"].Trim();
				sub_adds1 = Request["sub_adds"].Trim();
				sub_post1 = Request["sub_post"].Trim();
				sub_tel1 = Request["sub_tel"].Trim();
				sub_mail1 = Request["sub_mail"].Trim();
				other1 = Request["other"].Trim();
				qian1 = Request["qian"].Trim();
				// Server time formatted by the current culture and stored as text.
				sub_date = DateTime.Now.ToString();

				// Encoding applies only to what is displayed, and the trimmed raw values are what
				// get stored.
				sub_number.Text = Server.HtmlEncode(sub_number1);
				sub_to.Text = Server.HtmlEncode(sub_to1);
				sub_adds.Text = Server.HtmlEncode(sub_adds1);
				sub_post.Text = Server.HtmlEncode(sub_post1);
				sub_tel.Text = Server.HtmlEncode(sub_tel1);
				sub_mail.Text = Server.HtmlEncode(sub_mail1);
				other.Text = Server.HtmlEncode(other1);
				qian.Text = Server.HtmlEncode(qian1);

				// The basket is tagged first. If that fails, no order row is written.
				if(!mybasket.PassBasket(username,sub_number1))
				{
					Response.Write("订单失败");
				}

				else if(!mysub.IsExist(username,sub_number1) && !mysub.AddSub(username,sub_number1,sub_to1,sub_adds1,sub_post1,sub_tel1,sub_mail1,other1,qian1,sub_date))
				{
					// Reached only for a new order number whose insert failed. An existing number
					// counts as success, so reloading with the same number adds no second row.
					Response.Write("订单失败");
				}

				
			}
			catch(Exception ex)
			{
				Response.Write(ex.ToString());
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
