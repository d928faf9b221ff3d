/*
 * User control that shows categories in a master grid, with their subcategories linked through a
 * DataRelation. The grid is bound only on requests that are not postbacks, and errors are written
 * into the response.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace eshop
{
	/// <summary>
	///		insort 的摘要说明。
	/// </summary>
	public class insort : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.DataGrid dgMaster;

		private void Page_Load(object sender, System.EventArgs e)
		{
			
			if(!Page.IsPostBack)
				DataGridDataBind();
		
		}
		
		private void DataGridDataBind()
		{
			Sort mysort=new Sort();
			try
			{
				DataSet ds=new DataSet();
				ds=mysort.GetAdapterDS();
				DataColumn Parent = ds.Tables["sort"].Columns["sort_id"];
				DataColumn Child = ds.Tables["nsort"].Columns["sort_id"];
				// The relation ties sort.sort_id to nsort.sort_id. Passing false adds no
				// constraints, so nsort rows whose sort_id has no parent, or repeated parent ids,
				// do not throw here.
				DataRelation tableRelation = new DataRelation("tableRelation", Parent, Child, false);	
				ds.Relations.Add(tableRelation);
				dgMaster.DataSource=ds.Tables["sort"].DefaultView;
				dgMaster.DataBind();
			}
			catch(Exception ee)
			{
				Response.Write(ee.ToString());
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
