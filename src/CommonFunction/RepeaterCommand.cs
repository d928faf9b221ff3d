/*
 * Shows the Employees table in a Repeater five rows at a time, choosing the page from the Page
 * query-string value. Page_Load binds only on requests that are not postbacks. RepeaterDataBind
 * fills a DataSet, wraps its default view in a PagedDataSource, and builds previous and next links
 * that point back to this same file with a neighbouring page number.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Configuration;

namespace CommonFunction
{
	/// <summary>
	/// RepeaterCommand 的摘要说明。
	/// </summary>
	public class RepeaterCommand : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.HyperLink lnkNext;
		protected System.Web.UI.WebControls.HyperLink lnkPrev;
		protected System.Web.UI.WebControls.Repeater RepeaterPage;
		protected System.Web.UI.WebControls.Label lblCurPage;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if( !Page.IsPostBack)
				RepeaterDataBind();
		}

		private void RepeaterDataBind()
		{

			SqlConnection myConn = new SqlConnection(ConfigurationSettings.AppSettings["ConnectionSqlServer"].ToString());
			SqlDataAdapter myCommand = new SqlDataAdapter("select LastName,FirstName,TitleOfCourtesy from Employees" ,myConn);
			DataSet myDataset = new DataSet();
			try
			{
				myCommand.Fill (myDataset,"testTable");
				System.Web.UI.WebControls.PagedDataSource objPage=new System.Web.UI.WebControls.PagedDataSource();
				objPage.DataSource =myDataset.Tables["testTable"].DefaultView;
				objPage.AllowPaging =true ;
				objPage.PageSize =5 ;
				// The query value is one-based while CurrentPageIndex is zero-based; a non-numeric
				// value makes Convert.ToInt32 throw, and the catch below writes that exception
				// into the response.
				if(Request.QueryString["Page"]!=null)
					objPage.CurrentPageIndex=Convert.ToInt32(Request.QueryString["Page"])-1;
				else
					objPage.CurrentPageIndex=1-1;

				lblCurPage.Text ="当前页：第"+(objPage.CurrentPageIndex+1).ToString()+"页";
				// For ?Page=3 the index is 2, so the previous link gets Page=2 and the next link
				// gets Page=4; each link is set only when that neighbouring page exists.
				if(!objPage.IsFirstPage)
					lnkPrev.NavigateUrl= Request.CurrentExecutionFilePath+"?Page="+Convert.ToString(objPage.CurrentPageIndex);
				if(!objPage.IsLastPage)
					lnkNext.NavigateUrl= Request.CurrentExecutionFilePath+"?Page="+Convert.ToString(objPage.CurrentPageIndex+2);
				RepeaterPage.DataSource=objPage;
				RepeaterPage.DataBind() ;
			}
			catch(Exception ee)
			{
				Response.Write(ee.ToString());
			}

		}


		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
