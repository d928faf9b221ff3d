 /*
  * Renders one category's listing on first load, reading sort_id and Page from the request. It
  * shows the category name, binds Repeater1 to mylogo.GetLogo(), and pages the table from
  * myhw.getAllHwPages twelve rows at a time into dlPager. The page number, total pages and
  * first/previous/next/last links all come from the same PagedDataSource. Each link carries
  * sort_id forward, so paging stays within the category. Any exception replaces the output with a
  * single warning line.
  */
 using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;

namespace eshop
{
	/// <summary>
	/// sortf 的摘要说明。
	/// </summary>
	public class sortf : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label lblPageCount;
		protected System.Web.UI.WebControls.Label lblCurrentIndex;
		protected System.Web.UI.WebControls.Label sortname;
		protected System.Web.UI.WebControls.Label record;
		protected System.Web.UI.WebControls.Repeater Repeater1;
		protected System.Web.UI.WebControls.DataList dlPager;
		protected System.Web.UI.WebControls.HyperLink lnkFirst;
		protected System.Web.UI.WebControls.HyperLink lnkPrev;
		protected System.Web.UI.WebControls.HyperLink lnkNext;
		protected System.Web.UI.WebControls.HyperLink lnkLast;
	
        Logo mylogo = new Logo();
		Sort mysort = new Sort();
		hw myhw = new hw();

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(! this.IsPostBack)
				DataListDataBind();
		}

		private void DataListDataBind()
		{		
			string sortid;
			DataSet ds = new DataSet();
			try 
			{
				// A missing sort_id falls back to category 1; the value is only trimmed here, and
				// GetSortName escapes it.
				if(Request["sort_id"] != null)
					sortid= Request["sort_id"].ToString().Trim();
				else
					sortid = "1";
				DataRow dr=mysort.GetSortName(sortid);
				sortname.Text=dr["sort_name"].ToString().Trim();
				Repeater1.DataSource = mylogo.GetLogo();
				Repeater1.DataBind();

				PagedDataSource pds = new PagedDataSource();
				DataTable dt = myhw.getAllHwPages(sortid);
				pds.DataSource = dt.DefaultView;

				// The record count covers every row of the table, not just the current page.
				int tiaoshu = dt.Rows.Count;
				string ts=System.Convert.ToString(tiaoshu);

				record.Text = "共 " + ts + "件";

				pds.AllowPaging=true;
				// Example: 30 rows at 12 per page give PageCount 3, with pages of 12, 12 and 6
				// rows.
				pds.PageSize=12;
				string PageCount = pds.PageCount.ToString();				
				
				int CurPage;
				// Page is one-based in the URL and zero-based in CurrentPageIndex. A non-numeric
				// value makes Convert.ToInt32 throw, which lands in the catch below.
				if(Request.QueryString["Page"] != null)
					CurPage = System.Convert.ToInt32(Request.QueryString["Page"]);
				else
					CurPage = 1;
				pds.CurrentPageIndex = CurPage-1;

				//取当前页码显示行数
				lblCurrentIndex.Text = "当前页：第" + CurPage.ToString() + "页/" ;
				//给总页数赋值
				lblPageCount.Text = "共"+ PageCount + "页";
							
				lnkFirst.NavigateUrl = Request.CurrentExecutionFilePath + "?sort_id=" + sortid + "&Page=1";

				lnkLast.NavigateUrl=Request.CurrentExecutionFilePath + "?sort_id=" +sortid +"&Page="+PageCount;
				// Prev and Next get a URL here only when a neighbouring page exists. For Page=2 of
				// 3 they point to Page=1 and Page=3, while on Page=1 Prev keeps whatever URL the
				// markup gave it.
				if(!pds.IsFirstPage)
					lnkPrev.NavigateUrl = Request.CurrentExecutionFilePath + "?sort_id=" + sortid + "&Page=" + System.Convert.ToString(CurPage-1);
				if(!pds.IsLastPage)
                    lnkNext.NavigateUrl = Request.CurrentExecutionFilePath + "?sort_id=" + sortid + "&Page=" + System.Convert.ToString(CurPage+1);
									
				dlPager.DataSource = pds;
				dlPager.DataBind();
					
			}
			catch
			{
				// Any failure above, such as a bad query value or an unknown category, ends here
				// with only this message written.
				Response.Write("<p align=center><b>请勿进行非法操作</b></p>");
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
