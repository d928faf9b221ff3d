/*
 * Admin page for ad link records. It shows a paged DataGrid bound from myad.GetAdPages() and
 * supports in-place edit and update, single-row delete and checkbox bulk delete. Its add button
 * hands the posted form to ad_linkssave.aspx. Requests without Session["admin_name"] go to
 * ad_login.aspx. Each handler sets grid state such as CurrentPageIndex or EditItemIndex first and
 * then calls DataGridDataBind, because the grid applies that state only when it is bound.
 */
namespace eshop
{
	using System;
    using System.Data.SqlClient;
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	/// Summary description for ad_links.
	/// </summary>
	public class ad_links : System.Web.UI.Page
	{
		private Ad myad=new Ad();
		
		protected System.Web.UI.WebControls.Button mybutton;
		protected System.Web.UI.WebControls.TextBox adminname;
		protected System.Web.UI.WebControls.TextBox adminpass;

		protected System.Web.UI.WebControls.Label lblPageCount;
		protected System.Web.UI.WebControls.Label lblCurrentIndex;
		protected System.Web.UI.WebControls.LinkButton btnFirst;
		protected System.Web.UI.WebControls.LinkButton btnPrev;
		protected System.Web.UI.WebControls.LinkButton btnNext;
		protected System.Web.UI.WebControls.LinkButton btnLast;
		protected System.Web.UI.WebControls.Button cmdSelectAll;
		protected System.Web.UI.WebControls.Button cmdFindSelected;
		protected System.Web.UI.WebControls.DataGrid dgCustomPage;
		protected int lastEditedPage;

		//-----------------------------------------
		private void Page_Load(object sender, System.EventArgs e)
		{
			//如果为空就跳转到管理员登陆页面
			if(Session["admin_name"]==null)
			Response.Redirect("ad_login.aspx");
			// Only the first request binds; on postbacks the rows come back from view state, so
			// handlers still see keys and checkboxes before they rebind.
			if(!IsPostBack)
			DataGridDataBind();
		}

		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///  方法
		///		返回类型=void
		///		方法名=mybutton_Click
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void mybutton_Click(object sender, System.EventArgs e)
		{
			// Server.Transfer runs ad_linkssave.aspx within this request, so the posted form
			// fields are still readable there through Request.
			Server.Transfer("ad_linkssave.aspx");
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.mybutton.Click += new System.EventHandler(this.mybutton_Click);
			this.cmdSelectAll.Click+=new EventHandler(cmdSelectAll_Click); 
			this.cmdFindSelected.Click +=new EventHandler (cmdFindSelected_Click);
			this.dgCustomPage.CancelCommand+=new DataGridCommandEventHandler(dgCustomPage_CancelCommand);
			this.dgCustomPage.UpdateCommand+=new DataGridCommandEventHandler(dgCustomPage_UpdateCommand);
			this.dgCustomPage.EditCommand +=new DataGridCommandEventHandler(dgCustomPage_EditCommand);
			this.dgCustomPage.DeleteCommand+=new DataGridCommandEventHandler(dgCustomPage_DeleteCommand);
			this.dgCustomPage.PageIndexChanged  +=new DataGridPageChangedEventHandler (dgCustomPage_PageIndexChanged);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		
		/// <summary>
		/// Reloads all rows; the grid shows only the page at CurrentPageIndex, and errors are
		/// printed instead of thrown.
		/// </summary>
		private void DataGridDataBind()
		{
			try
			{
				this.dgCustomPage.DataSource =myad.GetAdPages();
				this.dgCustomPage.DataBind();
			}
			catch(Exception e)
			{
				Response.Write(e.ToString());
			}
		}
		private void dgCustomPage_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
		{
			dgCustomPage.CurrentPageIndex=e.NewPageIndex;
			DataGridDataBind();
			ShowStats();
		}

		private void dgCustomPage_EditCommand(object source, DataGridCommandEventArgs e)
		{
			// ItemIndex is the row's position on the current page, not its record id; rebinding
			// renders that row with its edit template.
			dgCustomPage.EditItemIndex=e.Item.ItemIndex;
			DataGridDataBind();
		}
		private void dgCustomPage_CancelCommand(object source, DataGridCommandEventArgs e)
		{
			dgCustomPage.EditItemIndex=-1;
			DataGridDataBind();
		}

		private void dgCustomPage_UpdateCommand(object source, DataGridCommandEventArgs e)
		{
			int index=(int)dgCustomPage.DataKeys[e.Item.ItemIndex];
            TextBox wordlink=(TextBox)e.Item.FindControl("wordlink");
			TextBox url=(TextBox)e.Item.FindControl("url");
			TextBox bs=(TextBox)e.Item.FindControl("bs");
			
			try
			{
				myad.UpdateAd(index.ToString(),wordlink.Text.Trim(),url.Text.Trim(),bs.Text.Trim());
				// Edit mode is left only after UpdateAd succeeds; if it throws, the exception text
				// is written and the grid is not rebound.
				dgCustomPage.EditItemIndex=-1;
				DataGridDataBind();
			}
			catch(Exception ex)
			{
				Response.Write(ex.ToString());
			}	
		}

		private void dgCustomPage_DeleteCommand(object source, DataGridCommandEventArgs e)
		{
			int index=(int)dgCustomPage.DataKeys[e.Item.ItemIndex];
			myad.DelAdById(index.ToString());
			try
			{
				lastEditedPage = dgCustomPage.CurrentPageIndex;
				// PageCount and Items still describe the grid before the delete. With PageCount 3,
				// CurrentPageIndex 2 and one row shown, the last page is now empty, so the index
				// drops to 1; with a single page it becomes 0.
				if(dgCustomPage.PageCount-dgCustomPage.CurrentPageIndex==1 && dgCustomPage.Items.Count==1)
				{
					if(dgCustomPage.PageCount > 1)
						lastEditedPage--;
					else
						lastEditedPage = 0;
				}
				dgCustomPage.CurrentPageIndex=lastEditedPage;
				DataGridDataBind();
				ShowStats();
			}
			catch(SqlException ex)
			{
				Response.Write(ex.ToString());
			}
		}

		private void ShowStats()
		{
			lblCurrentIndex.Text = "第 " + (dgCustomPage.CurrentPageIndex+1) + "  页";
			lblPageCount.Text ="总共 " + dgCustomPage.PageCount+"  页";
		}

		public void PageButtonClick (object sender, System.EventArgs e)
		{
			// "next" and "prev" move one page within bounds, and "last" jumps to PageCount - 1.
			// Any other argument is parsed as a zero-based index, such as "0" for the first page.
			string arg = ((LinkButton) sender).CommandArgument;
			switch(arg)
			{
				case ( "next" ):
					if(dgCustomPage.CurrentPageIndex < (dgCustomPage.PageCount - 1) )
						dgCustomPage.CurrentPageIndex += 1;
					break;
				case ( "prev" ):
					if(dgCustomPage.CurrentPageIndex > 0)
						dgCustomPage.CurrentPageIndex -= 1;
					break;
				case ( "last" ):
					dgCustomPage.CurrentPageIndex = (dgCustomPage.PageCount - 1);
					break;
				default:
					dgCustomPage.CurrentPageIndex = Convert.ToInt32( arg );
					break;
			}
			DataGridDataBind();
			ShowStats();
		}
		
		private void cmdSelectAll_Click (object sender, EventArgs e) 
		{ 
			// The caption is the toggle state: one caption checks every chkExport box on the
			// current page, the other clears them, and they swap.
			if (cmdSelectAll.Text =="全选") 
			{ 
				foreach (DataGridItem Item in dgCustomPage.Items) 
				{
					CheckBox chk=(CheckBox) Item.FindControl ("chkExport"); 
					chk.Checked = true; 
				} 
				cmdSelectAll.Text = "全消"; 
			} 
			else 
			{ 
				foreach (DataGridItem Item in dgCustomPage.Items) 
				{ 
					CheckBox chk=(CheckBox) Item.FindControl ("chkExport"); 
					chk.Checked = false;
				} 
				cmdSelectAll.Text = "全选"; 
			} 
		}

		private void cmdFindSelected_Click (object sender, EventArgs e) 
		{ 
			CheckBox isSelected; 
			string lblcolumn; 
			int intDeleted = 0; 
			try 
			{ 
				foreach (DataGridItem Item in dgCustomPage.Items) 
				{ 
					isSelected= (CheckBox) Item.FindControl ("chkExport"); 
					if (isSelected.Checked) 
					{ 
						lblcolumn= ((Label) Item.FindControl ("lblColumn")).Text; 
						myad.DelAdById(lblcolumn.Trim());
						intDeleted++; 
					} 
				}
				try
				{
					lastEditedPage = dgCustomPage.CurrentPageIndex;
					// Same step-back rule as single delete, but compared with the number deleted:
					// with 3 rows shown on the last page and all 3 checked, the index drops by
					// one.
					if(dgCustomPage.PageCount-dgCustomPage.CurrentPageIndex==1 && dgCustomPage.Items.Count==intDeleted)
					{
						if(dgCustomPage.PageCount > 1)
							lastEditedPage--;
						else
							lastEditedPage = 0;
					}
					dgCustomPage.CurrentPageIndex=lastEditedPage;
					DataGridDataBind();
					ShowStats();
				}
				catch(SqlException ex)
				{
					Response.Write(ex.ToString());
				}
			} 
			catch 
			{ 
				// Failures in the delete loop end here with a generic message; SqlExceptions from
				// rebinding are handled by the inner catch.
				Response.Write("<br><br>链接删除失败");
			} 
		}
	}
}
