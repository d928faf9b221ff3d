/*
 * Lists the signed-in user's unfinished basket items from Basket.GetUndone in a DataGrid. When the
 * footer is bound, it fills in line amounts and points and writes both totals into the footer. The
 * image button hands the request to cashsave.aspx.
 */
namespace eshop
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///		cashs 的摘要说明。
	/// </summary>
	public class cashs : System.Web.UI.Page
	{
		private hw myhw = new hw();
		private Basket mybasket = new Basket();
		/// <summary>
		/// Running totals of amount (sum) and points (sum2). They start at zero on each request and
		/// are filled only by cal.
		/// </summary>
		private int sum = 0;
		private int sum2 = 0;
		private string username;
		protected System.Web.UI.WebControls.ImageButton mybutton1;
		protected System.Web.UI.WebControls.DataGrid mydatagrid;
		protected System.Web.UI.WebControls.Label hw_name;
		protected System.Web.UI.WebControls.Label cash;
		protected System.Web.UI.WebControls.Label isbn;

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
				mydatagrid.DataSource = mybasket.GetUndone(username);
				mydatagrid.DataBind();
			}
			catch
			{
				Response.Write("读取购物车失败");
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
			this.mydatagrid.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.mydatagrid_ItemDataBound);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion


		private void mybutton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// Server.Transfer runs cashsave.aspx within the same request, so the browser's address
			// does not change.
			Server.Transfer("cashsave.aspx");
		}
		private void cal()
		{ 
			try
			{
				int cash3;
				int count;
				int points;
				foreach(DataGridItem g in mydatagrid.Items)
				{
					// Each row's label1, label2 and labelisbn must hold integers for unit price,
					// quantity and points per unit. Example: price 25, count 3 and points 2 give
					// 75 in label3 and 6 in labelisbn2. Non-integer text throws, and the totals
					// keep whatever was summed before that row.
					cash3 = int.Parse(((Label)g.FindControl("label1")).Text);
					count = int.Parse(((Label)g.FindControl("label2")).Text);
					points = int.Parse(((Label)g.FindControl("labelisbn")).Text);
					sum+= cash3 * count;
					sum2+= points * count;
					((Label)g.FindControl("label3")).Text = (cash3 * count).ToString();
					((Label)g.FindControl("labelisbn2")).Text = (points * count).ToString();

				}
			}
			catch(Exception ex)
			{
				Response.Write(ex.ToString());
			}
		
		}

		private void mydatagrid_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			// The footer is bound after every item row, so mydatagrid.Items is complete when cal
			// runs.
			if ( e.Item.ItemType == ListItemType.Footer )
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
