/*
 * Shows every news row from News.getAllNewsPages in pages of twenty. It picks the page from the
 * Page query value and sets first, previous, next and last links back to this page. Those links
 * are GET requests, so every page change arrives as a non-postback and is bound again.
 */
namespace eshop
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///		allnews 的摘要说明。
	/// </summary>
	public class allnews : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label lblPageCount;
		protected System.Web.UI.WebControls.Label lblCurrentIndex;
		protected System.Web.UI.WebControls.Label record;
		protected System.Web.UI.WebControls.Repeater newspages;
		protected System.Web.UI.WebControls.HyperLink lnkFirst;
		protected System.Web.UI.WebControls.HyperLink lnkPrev;
		protected System.Web.UI.WebControls.HyperLink lnkNext;
		protected System.Web.UI.WebControls.HyperLink lnkLast;
		private News mynews = new News();	///定义新闻逻辑类

		///页面装载事件
		private void Page_Load(object sender, System.EventArgs e)
		{
			///第一次装载时绑定数据
			if (!IsPostBack)
				MyDataBind();
		}

		///分页绑定新闻列表
		private void MyDataBind()
		{
			try
			{
				///定义分页数据源并取得全部新闻
				PagedDataSource newsSource = new PagedDataSource();
				DataTable newsTable = mynews.getAllNewsPages();
				newsSource.DataSource = newsTable.DefaultView;

				///显示新闻总数
				string newsCount = Convert.ToString( newsTable.Rows.Count );
				record.Text = "共 " + newsCount + "条";

				///每页显示20条
				newsSource.AllowPaging = true;
				newsSource.PageSize = 20;
				// This is read after PageSize is set because PageCount depends on it: 41 rows make
				// 3 pages, and the last one holds a single row.
				string totalPages = newsSource.PageCount.ToString();

				///从地址参数中取得页号，默认第一页
				int pageNo = 1;
				if ( Request.QueryString["Page"] != null )
					pageNo = Convert.ToInt32( Request.QueryString["Page"] );
				// Page=0, negative numbers and numbers past the last page all show page 1. Text
				// that is not a number throws in Convert.ToInt32, and the catch writes the error.
				if ( pageNo < 1 || pageNo > newsSource.PageCount )
					pageNo = 1;
				// PagedDataSource counts pages from 0, so Page=2 selects index 1, which is rows 21
				// to 40.
				newsSource.CurrentPageIndex = pageNo - 1;

				///显示页码信息
				lblCurrentIndex.Text = "当前页：第" + pageNo.ToString() + "页/";
				lblPageCount.Text = "共" + totalPages + "页";

				///设置首页、末页、上一页和下一页链接
				string currentPath = Request.CurrentExecutionFilePath;
				lnkFirst.NavigateUrl = currentPath + "?Page=1";
				// The last link uses the page count, so when there is a single page the first and
				// last links both point to Page=1.
				lnkLast.NavigateUrl = currentPath + "?Page=" + totalPages;
				if ( !newsSource.IsFirstPage )
					lnkPrev.NavigateUrl = currentPath + "?Page=" + Convert.ToString( pageNo - 1 );
				if ( !newsSource.IsLastPage )
					lnkNext.NavigateUrl = currentPath + "?Page=" + Convert.ToString( pageNo + 1 );

				///绑定到新闻列表控件
				newspages.DataSource = newsSource;
				newspages.DataBind();
			}
			catch (Exception myerr)
			{
				Response.Write( myerr.ToString() );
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
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
