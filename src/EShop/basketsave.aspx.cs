/*
 * Adds one product to the signed-in user's basket from the hw_id and basket_count request values,
 * then redirects to buy.aspx. The product row from hw.GetHw supplies the name, price and isbn. A
 * non-numeric or zero count, or a failed insert, writes a failure message instead.
 */
namespace eshop
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///		basketsave 的摘要说明。
	/// </summary>
	public class basketsave : System.Web.UI.Page
	{
		private hw myhw = new hw();
		private Basket mybasket = new Basket();
		private string hw_id;
		private string basket_count;
		private string user_name;
		private string basket_date;
		private string hw_name;
		private string hw_cash;
		private string isbn;
		private DataRow myDr;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Response.End stops the page here, so the code below never runs without a session
			// user.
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
				hw_id = Request["hw_id"].Trim();
				basket_count = Request["basket_count"].Trim();

				if(Functions.IsNumber(basket_count))
				{
					// A count of zero is rejected. A count too large for int makes int.Parse
					// throw, and the outer catch writes the exception text.
					if(int.Parse(basket_count) != 0)
					{
						myDr = myhw.GetHw(hw_id);

						//将购物信息存入购物车
						user_name = Session["user_name"].ToString().Trim();					
						basket_date = DateTime.Now.ToString();
						hw_name = myDr["hw_name"].ToString().Trim();
						try
						{
							// A VIP user is charged the daili column. Other users, and sessions
							// where user_type is missing (ToString throws), fall back to hw_cash.
							string user_type = Session["user_type"].ToString().Trim();
							if(user_type == "VIP")
							{
								hw_cash = myDr["daili"].ToString().Trim();//将购物信息存入购物车
							}
							else
							{
								hw_cash = myDr["hw_cash"].ToString().Trim();//将购物信息存入购物车
							}
						}
						catch
						{
							hw_cash = myDr["hw_cash"].ToString().Trim();//将购物信息存入购物车
						}
						isbn = myDr["isbn"].ToString().Trim(); 
						if(mybasket.AddBasket(hw_id,user_name,basket_count,basket_date,hw_name,hw_cash,isbn))
						{
							Response.Redirect("buy.aspx");
						}
						else
						{
							Response.Write("<br><br>购物失败");
						}
					
					}
					else
					{
						Response.Write("<br><br>购物失败");
					}
				}
				else
				{
					Response.Write("<br><br>购物失败");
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
