/*
 * Lists every entry from Etypes.GetTypePages, twenty per page, through a PagedDataSource, taking
 * the page number from the Page query value. Paging uses plain links to this same page, so each
 * page change is a fresh non-postback request that the !IsPostBack check binds.
 */
namespace eshop
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///		allinfo 的摘要说明。
	/// </summary>
	public class allinfo : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label lblPageCount;
		protected System.Web.UI.WebControls.Label lblCurrentIndex;
		protected System.Web.UI.WebControls.Label record;
		protected System.Web.UI.WebControls.Repeater newspages;
		protected System.Web.UI.WebControls.HyperLink lnkFirst;
		protected System.Web.UI.WebControls.HyperLink lnkPrev;
		protected System.Web.UI.WebControls.HyperLink lnkNext;
		protected System.Web.UI.WebControls.HyperLink lnkLast;
		private Etypes mytype = new Etypes();	///定义信息类别逻辑类

		///页面装载事件
		private void Page_Load(object sender, System.EventArgs e)
		{
			///第一次装载时绑定数据
			if (!IsPostBack)
				MyDataBind();
		}

		///分页绑定信息列表
		private void MyDataBind()
		{
			try
			{
				///定义分页数据源并取得全部信息
				PagedDataSource mypds = new PagedDataSource();
				DataTable mydt = mytype.GetTypePages();
				mypds.DataSource = mydt.DefaultView;

				///显示记录总数
				string recordCount = Convert.ToString( mydt.Rows.Count );
				record.Text = "共 " + recordCount + "条";

				///设置分页
				mypds.AllowPaging = true;
				mypds.PageSize = 20;
				// The page count is the row count divided by 20, rounded up, so 45 rows give 3
				// pages.
				string pageCount = mypds.PageCount.ToString();

				///取得当前页号
				int curPage;
				if ( Request.QueryString["Page"] != null )
					curPage = Convert.ToInt32( Request.QueryString["Page"] );
				else
					curPage = 1;
				// Numbers outside the range fall back to page 1, so Page=7 with 3 pages shows page
				// 1. A non-numeric value makes Convert.ToInt32 throw, and the error is written in
				// place of the list.
				if ( curPage < 1 || curPage > mypds.PageCount )
					curPage = 1;
				mypds.CurrentPageIndex = curPage - 1;

				///显示页码信息
				lblCurrentIndex.Text = "当前页：第" + curPage.ToString() + "页/";
				lblPageCount.Text = "共" + pageCount + "页";

				///设置翻页链接
				string pagePath = Request.CurrentExecutionFilePath;
				lnkFirst.NavigateUrl = pagePath + "?Page=1";
				lnkLast.NavigateUrl = pagePath + "?Page=" + pageCount;
				// The previous and next links get a URL only when such a page exists. On page 3 of
				// 3, lnkPrev points to Page=2 and lnkNext keeps its markup URL.
				if ( !mypds.IsFirstPage )
					lnkPrev.NavigateUrl = pagePath + "?Page=" + Convert.ToString( curPage - 1 );
				if ( !mypds.IsLastPage )
					lnkNext.NavigateUrl = pagePath + "?Page=" + Convert.ToString( curPage + 1 );

				///绑定到数据列表控件
				newspages.DataSource = mypds;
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
