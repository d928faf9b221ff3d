/*
 * Admin page for guest comments, laid out like the ad links page. It shows a paged DataGrid bound
 * from mycomment.GetCommentPages(), supports single-row and checkbox bulk delete through
 * mycomment.DelById, and refreshes the page labels after paging. Editing is not done in place: the
 * edit command redirects to ad_fuly.aspx with the row's key. Requests without
 * Session["admin_name"] go to ad_login.aspx.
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
	///  留言管理
	///  类库所有方法
	///3.MyComment.DelById(string commentid);
	///5.MyComment.GetCommentPages();//返回留言的ID项封装值（用户Id,用户邮箱,用户姓名,商品名称,用户留言,留言,留言时间,当前时间）
	/// </summary>
	public class ad_mly : System.Web.UI.Page
	{
		
		Comment mycomment=new Comment();
		
		protected System.Web.UI.WebControls.Label lblPageCount;
		protected System.Web.UI.WebControls.Label lblCurrentIndex;
		protected System.Web.UI.WebControls.LinkButton btnFirst;
		protected System.Web.UI.WebControls.LinkButton btnPrev;
		protected System.Web.UI.WebControls.LinkButton btnNext;
		protected System.Web.UI.WebControls.LinkButton btnLast;
		protected System.Web.UI.WebControls.Button cmdSelectAll;
		protected System.Web.UI.WebControls.Button cmdFindSelected;
		protected System.Web.UI.WebControls.Label lblcomment;
		protected System.Web.UI.WebControls.Label lblfu;
		protected System.Web.UI.WebControls.DataGrid dgCustomPage;
		
		protected int lastEditedPage;

		//-----------------------------------------
		private void Page_Load(object sender, System.EventArgs e)
		{
			//如果为空就跳转到管理员登陆页面
			if(Session["admin_name"]==null)
				Response.Redirect("ad_login.aspx");
			// Only the first request binds; on postbacks the rows are restored from view state, so
			// the handlers can read keys and checkboxes before rebinding.
			if(!IsPostBack)
				DataGridDataBind();
			
		}
		
		private void DataGridDataBind()
		{
			try
			{
				// Loads every comment; the grid shows the page selected by CurrentPageIndex, and
				// errors are printed rather than thrown.
				this.dgCustomPage.DataSource =mycomment.GetCommentPages();
				this.dgCustomPage.DataBind();
			}
			catch(Exception e)
			{
				Response.Write(e.ToString());
			}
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
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.cmdSelectAll.Click+=new EventHandler(cmdSelectAll_Click); 
			this.cmdFindSelected.Click +=new EventHandler (cmdFindSelected_Click);
			this.dgCustomPage.EditCommand +=new DataGridCommandEventHandler(dgCustomPage_EditCommand);
			this.dgCustomPage.DeleteCommand+=new DataGridCommandEventHandler(dgCustomPage_DeleteCommand);
			this.dgCustomPage.PageIndexChanged  +=new DataGridPageChangedEventHandler (dgCustomPage_PageIndexChanged);
			this.Load += new System.EventHandler(this.Page_Load);

		}

		private void dgCustomPage_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
		{
			dgCustomPage.CurrentPageIndex=e.NewPageIndex;
			DataGridDataBind();
			ShowStats();
		}

		private void dgCustomPage_EditCommand(object source, DataGridCommandEventArgs e)
		{
			// The row's key from DataKeys, looked up by its position on the current page, is
			// passed to ad_fuly.aspx as the id query value.
			int index=(int) dgCustomPage.DataKeys[e.Item.ItemIndex];
			Response.Redirect("ad_fuly.aspx?id="+index);
		}

		private void dgCustomPage_DeleteCommand(object source, DataGridCommandEventArgs e)
		{
			int index=(int) dgCustomPage.DataKeys[e.Item.ItemIndex];
			mycomment.DelById(index.ToString());
			try
			{
				lastEditedPage = dgCustomPage.CurrentPageIndex;
				// Before rebinding, PageCount and Items still reflect the page as it was before
				// the delete. Deleting the only row on the last page moves back one: PageCount 2,
				// index 1 and one row give index 0.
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
			// Arguments other than next, prev and last are taken as a zero-based page index, such
			// as "0" for the first page; next and prev stay within 0 to PageCount - 1.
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
			// The caption doubles as state: one caption checks all chkExport boxes on the current
			// page, the other clears them, and the caption swaps each time.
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
						// Each checked row's comment id is read from its lblColumn label and
						// trimmed before deletion.
						lblcolumn= ((Label) Item.FindControl ("lblColumn")).Text; 
						mycomment.DelById(lblcolumn.Trim());
						intDeleted++; 
					} 
				}
				try
				{
					lastEditedPage = dgCustomPage.CurrentPageIndex;
					// Steps back a page only if every row on the last page was deleted, for
					// example 4 rows shown and intDeleted 4; with one page the index becomes 0.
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
			catch(Exception ex) 
			{ 
				// Errors from the loop, such as a missing control or a failed delete, are printed
				// here.
				Response.Write(ex.ToString()); 
			} 
		}
	}
}
