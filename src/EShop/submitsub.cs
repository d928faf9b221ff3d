/*
 * Lists the signed-in user's orders whose sub_check is nonzero in a paged DataGrid. Page_Load
 * stops the response with a sign-in notice when the session has no user_name; otherwise the grid
 * is bound on first load. The grid's own page event and PageButtonClick both set CurrentPageIndex,
 * rebind through DataGridDataBind, and then refresh the page labels with ShowStats.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace eshop
{
	/// <summary>
	/// submitsub 的摘要说明。
	/// </summary>
	public class submitsub : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label lblPageCount;
		protected System.Web.UI.WebControls.Label lblCurrentIndex;
		protected System.Web.UI.WebControls.LinkButton btnFirst;
		protected System.Web.UI.WebControls.LinkButton btnPrev;
		protected System.Web.UI.WebControls.LinkButton btnNext;
		protected System.Web.UI.WebControls.LinkButton btnLast;
		protected System.Web.UI.WebControls.DataGrid dgCustomPage;
		protected int lastEditedPage;
        
		Sub mysub = new Sub();
		Basket mybasket = new Basket();
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			
			
				// 在此处放置用户代码以初始化页面
			if (Session["user_name"] == null)
			{
				Response.Write("1.您尚未登录!请登录后再订购本站商品!");
				Response.Write("<br>");
				Response.Write("<br>2.第一次来本站，请先<a href=reg.aspx target=_blank>注册会员</a>!");
				Response.Write("<br>");
				// Response.End ends the request here, so nothing below runs for a visitor without
				// a session user_name.
				Response.End();
			}
			if (!IsPostBack)
				DataGridDataBind();
		}
		private void DataGridDataBind()
		{
			
			try
			{
				string user=Session["user_name"].ToString().Trim();
				// On a postback the grid has no data source until one is set here, so each change
				// of CurrentPageIndex must be followed by this call to show the new page.
				dgCustomPage.DataSource= mysub.GetSubUserPages2(user);
				dgCustomPage.DataBind();
			
			}
			catch(Exception ex)
			{
				// Any failure is written to the page as the full exception text.
				Response.Write(ex.ToString());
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
			this.dgCustomPage.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.dgCustomPage_PageIndexChanged);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void dgCustomPage_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			dgCustomPage.CurrentPageIndex = e.NewPageIndex;
			DataGridDataBind();
			ShowStats();
		}

		private void ShowStats()
		{
			//取当前页码显示行数
			lblCurrentIndex.Text = "第 " + (dgCustomPage.CurrentPageIndex+1).ToString() + "  页" ;
			//给总页数赋值
			lblPageCount.Text = "总共 " + dgCustomPage.PageCount.ToString() + "  页";
		}

		public void PageButtonClick (Object sender, EventArgs e)
		{
			string arg =((LinkButton) sender).CommandArgument;

			switch (arg)
			{
				case "next":
					// Next and prev move only when a neighbouring page exists, so they never step
					// past either end.
					if(dgCustomPage.CurrentPageIndex < (dgCustomPage.PageCount - 1))
						dgCustomPage.CurrentPageIndex += 1;
					break;
				case "prev":
					if(dgCustomPage.CurrentPageIndex > 0)
						dgCustomPage.CurrentPageIndex -= 1;
					break;
				case "last":
					dgCustomPage.CurrentPageIndex = (dgCustomPage.PageCount - 1);
					break;
				default:
					// Any other argument is read as a zero-based page index; a non-numeric one
					// makes Convert.ToInt32 throw FormatException, which is not caught here.
					dgCustomPage.CurrentPageIndex = Convert.ToInt32(arg);
					break;
			}
			
			DataGridDataBind();
			ShowStats();
		}
	}
}
