/*
 * Empties the signed-in user's basket through Basket.ClearBasket and writes whether it worked.
 * Visitors without a session user get the login notice, and Response.End stops the page.
 */
namespace eshop
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///		clear 的摘要说明。
	/// </summary>
	public class clear : System.Web.UI.Page
	{
		private Basket mybasket = new Basket();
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
	
			// Postbacks do nothing here, so the basket is cleared only on the initial request.
			if(!IsPostBack)
			{
				string user_name = Session["user_name"].ToString().Trim();
				if(mybasket.ClearBasket(user_name))
				{
					Response.Write("<br><br>购物车已经清空");
				}
				else
				{
					Response.Write("<br><br>购物车清空失败");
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
