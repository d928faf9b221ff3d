/*
 * Product and basket page for a logged-in user. It shows the name, price and points of the hw_id
 * product and lists the user's open basket rows in a grid. The grid footer shows the money and
 * points totals that cal computes. Page_Load has no postback check, so the grid is bound again on
 * every request. The image button transfers to basketsave.aspx with the same hw_id.
 */
namespace eshop
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///		basket 的摘要说明。
	/// </summary>
	public class basket : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label hw_name;
		protected System.Web.UI.WebControls.Label cash;
		protected System.Web.UI.WebControls.Label isbn;
		protected System.Web.UI.WebControls.ImageButton mybutton1;
		protected System.Web.UI.WebControls.DataGrid mydatagrid;
		private hw myhw = new hw();		///定义商品逻辑类
		private Basket mybasket = new Basket();  ///定义购物篮逻辑类
		/// <summary>
		/// Both totals start at 0 on every request because each request gets a new page object, so
		/// rebinding does not double them.
		/// </summary>
		private int sum = 0;    ///金额累计和
		private int sum2 = 0;   ///积分累计和
		private string hw_id;   ///商品id
		private string username;  ///当前用户名

		///页面装载事件
		private void Page_Load(object sender, System.EventArgs e)
		{
			///未登录的用户提示登录或注册
			if(Session["user_name"]==null)
			{
				Response.Write("1.您尚未登录!请登录后再订购本站商品!");
				Response.Write("<br>");
				Response.Write("<br>2.第一次来本站，请先<a href=reg.aspx target=_blank>注册会员</a>!");
				Response.Write("<br>");
				// Response.End stops the request here, so nothing below it runs for a session
				// without user_name.
				Response.End();
			}
			///取得商品数据
			hw_id = Request["hw_id"].Trim();
			DataRow mydr = myhw.GetHw(hw_id);
			try
			{
				hw_name.Text = mydr["hw_name"].ToString();

				///VIP用户显示代理价，其他用户显示普通价格
				try
				{
					// A missing user_type makes ToString throw, and the catch shows hw_cash. Only
					// a value that equals VIP after trimming shows the daili price.
					string user_type = Session["user_type"].ToString().Trim();
					if ( user_type == "VIP" )
						cash.Text = mydr["daili"].ToString();
					else
						cash.Text = mydr["hw_cash"].ToString();
				}
				catch
				{
					cash.Text = mydr["hw_cash"].ToString();
				}
				isbn.Text = mydr["isbn"].ToString();

				///将用户未下单的购物篮绑定到数据表格
				username = Session["user_name"].ToString().Trim();
				mydatagrid.DataSource = mybasket.GetUndone( username );
				mydatagrid.DataBind();
			}
			catch(Exception myerr)
			{
				Response.Write(myerr.ToString());
			}
		}

		#region Web 窗体设计器生成的代码
		protected override void OnInit(EventArgs e)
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
			this.mydatagrid.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.mydatagrid_ItemDataBound);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		///放入购物篮按钮的单击事件处理器
		private void mybutton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			Server.Transfer("basketsave.aspx?hw_id=" + hw_id);
		}

		///计算金额和积分总计
		private void cal()
		{
			int price,count,points;
			try
			{
				///遍历数据表格中所有数据项
				foreach( DataGridItem basketItem in mydatagrid.Items ) 
				{
					price = Int32.Parse( ( (Label)basketItem.FindControl("label1") ).Text );
					count = Int32.Parse( ( (Label)basketItem.FindControl("label2") ).Text );
					points = Int32.Parse( ( (Label)basketItem.FindControl("labelisbn") ).Text );

					///累加金额和积分
					sum += price * count;
					// Each row adds price times count to sum and points times count to sum2. Price
					// 50, points 5 and count 2 add 100 and 10, and those numbers are also shown as
					// the row's subtotals.
					sum2 += points * count;

					///显示每项的小计
					( (Label)basketItem.FindControl("label3") ).Text = ( price * count ).ToString();
					( (Label)basketItem.FindControl("labelisbn2") ).Text = ( points * count ).ToString();
				}
			}
			catch (Exception myerr)
			{
				Response.Write( myerr.ToString() );
			}
		}

		///数据表格的数据项绑定事件处理器
		private void mydatagrid_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			///在脚注中显示总计
			if (e.Item.ItemType == System.Web.UI.WebControls.ListItemType.Footer) 
			{
				cal();
				e.Item.Cells[0].Text = "金额总计: ";
				e.Item.Cells[2].Text = sum.ToString();
				e.Item.Cells[3].Text = "积分总计: ";
				e.Item.Cells[5].Text = sum2.ToString();
			}
		}

	}
}
