/*
 * Shows one order to a logged-in admin. Page_Load finds the order by the sub_id request value,
 * copies its columns into labels while HTML-encoding sub_to, sub_adds, sub_tel, sub_mail and
 * other, and binds the order's basket rows to the grid. Binding raises the footer event, where cal
 * fills in the subtotals and the total. The button passes the same sub_id on to ad_viewsubsave,
 * which deletes the order.
 */
namespace eshop
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///		ad_viewsub 的摘要说明。
	/// </summary>
	public class ad_viewsub : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Button mybutton2;
		protected System.Web.UI.WebControls.Label sub_id;
		protected System.Web.UI.WebControls.Label sub_number;
		protected System.Web.UI.WebControls.Label qian;
		protected System.Web.UI.WebControls.Label username;
		protected System.Web.UI.WebControls.Label sub_date;
		protected System.Web.UI.WebControls.Label sub_to;
		protected System.Web.UI.WebControls.Label sub_adds;
		protected System.Web.UI.WebControls.Label sub_tel;
		protected System.Web.UI.WebControls.Label sub_mail;
		protected System.Web.UI.WebControls.Label other;
		protected System.Web.UI.WebControls.DataGrid myrepeater;
		private Sub mysub = new Sub();		///定义订单逻辑类
		private Basket mybasket = new Basket();  ///定义购物篮逻辑类
		/// <summary>
		/// Starts at 0 on every request because each request gets a new page object, so rebinding
		/// on a postback does not add to an old total.
		/// </summary>
		private int sum = 0;    ///累计和
		private string sub_ids;  ///订单id
		///页面装载事件
		private void Page_Load(object sender, System.EventArgs e)
		{
			///判断是否登入了控制后台
			if(Session["admin_name"]==null)
				Response.Redirect("ad_login.aspx");
			///初始化订单号
			sub_ids = Request["sub_id"].ToString().Trim();
			///定义订单行对象
			DataRow mydr = mysub.GetSubById(sub_ids);
			// A missing sub_id makes the ToString call above throw before this try is reached.
			try
			{
				//将订单数据显示到界面标签
				sub_id.Text = sub_ids;
				sub_number.Text = mydr["sub_number"].ToString();
				qian.Text = mydr["qian"].ToString();
				username.Text = mydr["user_name"].ToString();
				sub_date.Text = mydr["sub_date"].ToString();
				sub_to.Text = Server.HtmlEncode(mydr["sub_to"].ToString());
				sub_adds.Text = Server.HtmlEncode(mydr["sub_adds"].ToString());
				sub_tel.Text = Server.HtmlEncode(mydr["sub_tel"].ToString());
				sub_mail.Text = Server.HtmlEncode(mydr["sub_mail"].ToString());
				other.Text = Server.HtmlEncode(mydr["other"].ToString());

				//将购物篮绑定到数据列表控件上
				myrepeater.DataSource = mybasket.GetBasketBySub( mydr["sub_number"].ToString().Trim() );
				myrepeater.DataBind();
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
			this.mybutton2.Click += new System.EventHandler(this.mybutton2_Click);
			this.myrepeater.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.myrepeater_ItemDataBound);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		///确认收款按钮的单击事件处理器
		private void mybutton2_Click(object sender, System.EventArgs e)
		{
			// Page_Load runs before this handler on the postback, so sub_ids already holds the
			// order id here.
			Server.Transfer("ad_viewsubsave.aspx?sub_id=" + sub_ids);
		}

		///计算总金额
		private void cal()
		{
			///定义最原始的要统计的变量
			int price,count;
			// All data rows are bound by the time the footer event runs, so the loop sees every
			// row. A row with price 30 and quantity 2 gets 60 in label3 and adds 60 to sum. A
			// non-integer label stops the loop at that row and writes the error, which leaves the
			// later subtotals unset and sum partial.
			try
			{
				///遍历数据绑定控件中所有数据项
				foreach( DataGridItem myItems1 in myrepeater.Items ) 
				{
					///绑定数据到临时变量
					price = Int32.Parse( ( (Label)myItems1.FindControl("label1") ).Text );
					count = Int32.Parse( ( (Label)myItems1.FindControl("label2") ).Text );

					///临时变量计算后进行加法运行
					sum += price * count;

					///最后对数据绑定控件中的小计数据项进行赋值
					( (Label)myItems1.FindControl("label3") ).Text = ( price * count ).ToString();
				}
			}
			catch (Exception myerr)
			{
				Response.Write( myerr.ToString() );
			}
		}

		///数据绑定控件的数据项绑定数据库事件处理器
		private void myrepeater_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			///判断数据是否是脚注
			if (e.Item.ItemType == System.Web.UI.WebControls.ListItemType.Footer) 
			{
				///调用计算总金额方法
				cal();

				///设置绑定控件的第一个数据项的信息
				e.Item.Cells[0].Text = "总和为: ";
                
				///设置绑定控件的第四个数据项的信息
				e.Item.Cells[3].Text = sum.ToString();
			}
		}

	}
}
