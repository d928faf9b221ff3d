/*
 * Binds four Employees columns from SQL Server to a DataGrid on the first request, and while it
 * binds it adds up the fourth column so the footer can show the total and the average. DataBind
 * raises ItemDataBound for each data row before the footer, so sum is complete by the time the
 * footer is written.
 */
namespace CommonFunction.数据绑定控件
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Data.SqlClient;

	/// <summary>
	///		AddSumOnFooter 的摘要说明。
	/// </summary>
	public class AddSumOnFooter : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.DataGrid dgAddSumOnFooter;
		private int sum = 0;	///定义总数
		private void Page_Load(object sender, System.EventArgs e)
		{
			///第一次装载执行
			if (!IsPostBack)
			{
				///数据绑定控件的数据绑定代码
				DataGridDataBind();
			}
		}

		///数据绑定控件的数据绑定代码
		private void DataGridDataBind()
		{
			///初始化与SqlServer的连接对象并从配置文件中按键ConnectionSqlServer获取数据库连接字符串
			SqlConnection mycon = new SqlConnection ( System.Configuration.ConfigurationSettings.AppSettings["ConnectionSqlServer"].ToString() );

			///初始化数据集适配器
			SqlDataAdapter da = new SqlDataAdapter ( "select LastName,FirstName,TitleOfCourtesy,Extension from Employees" , mycon );
			///初始化数据集
			DataSet ds = new DataSet();
			try
			{
				///通过数据集适配器填充数据集
				da.Fill ( ds , "testTable");
				
				///绑定到数据绑定控件
				dgAddSumOnFooter.DataSource = ds.Tables["testTable"];
                dgAddSumOnFooter.DataBind();
			}
			catch (Exception myerr)
			{
				///出错处理
				Response.Write ( myerr.ToString() );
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
			this.dgAddSumOnFooter.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dgAddSumOnFooter_ItemDataBound);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		/// <summary>
		/// Header and footer items have ItemIndex -1, so only data rows are added. A non-numeric
		/// Extension makes Int32.Parse throw out of DataBind and into the catch in
		/// DataGridDataBind.
		/// </summary>
		private void dgAddSumOnFooter_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			///数据绑定事件判断当前项是否是数据项
			if (e.Item.ItemIndex >= 0) 
			{
				///如果当前项是数据项则进行累加
				sum += Int32.Parse(e.Item.Cells[3].Text);

			}
			///判断当前项是否是页脚项
			else if (e.Item.ItemType == System.Web.UI.WebControls.ListItemType.Footer) 
			{
				///如果当前项是页脚项则将数据绑定到页脚相应的数据项中
				e.Item.Cells[0].Text = "总和为: ";
				e.Item.Cells[1].Text = sum.ToString();
				e.Item.Cells[2].Text = "平均值为:";
				// This is an integer average: 100, 200 and 250 give 550 / 3 = 183. When no rows
				// were bound, the Items.Count check shows 0 instead of dividing by zero.
				e.Item.Cells[3].Text = (dgAddSumOnFooter.Items.Count > 0 ? sum/dgAddSumOnFooter.Items.Count : 0).ToString();
			}
		}

	}
}
