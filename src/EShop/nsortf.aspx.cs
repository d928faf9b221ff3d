/*
 * Lists the products of one subcategory twelve per page, with first, previous, next and last links
 * that carry sort_id, nsort_id and Page back to this same file. DataListDataBind runs only on
 * requests that are not postbacks and needs both ids. It shows the subcategory name and item
 * count, binds the logo repeater, then pages the rows from hw.getAllHwPagesN into the DataList.
 * Any exception is swallowed by the empty outer catch, leaving whatever was bound so far.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace eshop
{
	/// <summary>
	///		nsortf 的摘要说明。
	/// </summary>
	public class nsortf : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label lblPageCount;
		protected System.Web.UI.WebControls.Label lblCurrentIndex;
		protected System.Web.UI.WebControls.Label nsortname;
		protected System.Web.UI.WebControls.Label record;
		protected System.Web.UI.WebControls.Repeater Repeater1;
		protected System.Web.UI.WebControls.DataList dlPager;
		protected System.Web.UI.WebControls.HyperLink lnkFirst;
		protected System.Web.UI.WebControls.HyperLink lnkPrev;
		protected System.Web.UI.WebControls.HyperLink lnkNext;
		protected System.Web.UI.WebControls.HyperLink lnkLast;

		Logo mylogo=new Logo();
		Nsort mynsort=new Nsort();
		hw myhw=new hw();	

		private void Page_Load(object sender, System.EventArgs e)
		{
			//Put user code to initialize the pag1e here
			if(!Page.IsPostBack)
				DataListDataBind();	
		}

		private void DataListDataBind()
		{
			string nsort_id;
			string sort_id;
			DataSet ds=new DataSet();
			try
			{
				try
				{
					// A missing value makes ToString throw, and the catch substitutes an empty
					// string.
					sort_id=Request["sort_id"].ToString().Trim();
				}
				catch
				{
						sort_id="";
				}
				try
				{
					
   					 nsort_id=Request["nsort_id"].ToString().Trim();
				}
				catch
				{
					   nsort_id="";
				}
				if(sort_id==""||nsort_id=="")
					Response.Redirect("index.aspx");
				else
				{
				DataRow myRow=mynsort.GetNsortName(nsort_id);
				nsortname.Text=myRow["nsort_name"].ToString().Trim();
				
				// The logo repeater is bound from the whole logo table, whatever category is
				// chosen.
				Repeater1.DataSource=mylogo.GetLogo();
				Repeater1.DataBind();

			
				System.Web.UI.WebControls.PagedDataSource objPage=new System.Web.UI.WebControls.PagedDataSource();
				//得到符合条件的所有符合条件的数据结果集
				DataTable objDt = myhw.getAllHwPagesN(sort_id,nsort_id);
				objPage.DataSource=objDt.DefaultView;
				string recordCount=Convert.ToString(objDt.Rows.Count);
				record.Text= "共 " + recordCount + "件";
			
				objPage.AllowPaging = true;
				objPage.PageSize = 12;	//设定每页的记录条数
				// PageCount depends only on the row count and PageSize, so it can be read before
				// CurrentPageIndex is set; for example, 30 rows give 3 pages.
				string PageCount = objPage.PageCount.ToString();//得到需分页的数据结果集的总页码数
			
			//在“当前页码”标签中显示：//已分页了此数据集
			if(Request.QueryString["Page"]!=null)
				objPage.CurrentPageIndex=Convert.ToInt32(Request.QueryString["Page"])-1;
			else
				objPage.CurrentPageIndex=1-1;
			
			lblCurrentIndex.Text = "当前页：第"
				+(objPage.CurrentPageIndex+1).ToString()
				+"页/";
			 lblPageCount.Text = ("共"+PageCount+"页");
			   //动态构造页面条链接
				lnkFirst.NavigateUrl=Request.CurrentExecutionFilePath+"?sort_id="+sort_id+"&nsort_id="+nsort_id+"&Page=1";
				lnkLast.NavigateUrl=Request.CurrentExecutionFilePath+"?sort_id="+sort_id+"&nsort_id="+nsort_id+"&Page="+PageCount;
				
				// For ?Page=2 of 3 the index is 1, so previous points to Page=1 and next to
				// Page=3; on the first or last page, the link for the missing neighbour is not set
				// here.
				if(!objPage.IsFirstPage)
					lnkPrev.NavigateUrl=Request.CurrentExecutionFilePath+"?sort_id="+sort_id+"&nsort_id="+nsort_id+"&Page="+Convert.ToString(objPage.CurrentPageIndex);
			if(!objPage.IsLastPage)
					lnkNext.NavigateUrl=Request.CurrentExecutionFilePath+"?sort_id="+sort_id+"&nsort_id="+nsort_id+"&Page="+Convert.ToString(objPage.CurrentPageIndex+2);
				dlPager.DataSource=objPage;
				dlPager.DataBind();
				}
			}
			catch{}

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
