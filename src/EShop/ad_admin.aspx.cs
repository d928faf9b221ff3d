/*
 * Manages administrator accounts in a paged DataGrid. DataGridDataBind is the one path that fills
 * the grid from myadmin.GetAdminPages. Every handler that changes the page index, the edit row or
 * the data calls it afterwards, and ShowStats refreshes the page labels after paging and deletes.
 * Rows are deleted singly through the grid or in bulk through checked boxes, after which the page
 * index moves back if the last page was emptied. The add button forwards the form to
 * ad_adminsave.aspx.
 */
using System;
using System.Text;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
namespace eshop
{
	public class ad_admin : System.Web.UI.Page
	{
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
        Admin myadmin = new Admin();
		/// <summary>
		/// Scratch value for the page index to show after a delete.
		/// </summary>
		protected int lastEditedPage;
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(Session["admin_name"]==null)
			Response.Redirect("ad_login.aspx");
            // Bound only on first load; later requests rebind inside the handlers that change the
            // grid.
            if (!Page.IsPostBack)
                this.DataGridDataBind();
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
			this.mybutton.Click += new System.EventHandler(this.mybutton_Click);
			this.cmdSelectAll.Click += new System.EventHandler(this.cmdSelectAll_Click);
			this.cmdFindSelected.Click += new System.EventHandler(this.cmdFindSelected_Click);
			this.dgCustomPage.CancelCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgCustomPage_CancelCommand);
			this.dgCustomPage.UpdateCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgCustomPage_UpdateCommand);
			this.dgCustomPage.EditCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgCustomPage_EditCommand);
			this.dgCustomPage.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgCustomPage_DeleteCommand);
			this.dgCustomPage.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.dgCustomPage_PageIndexChanged);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		/// <summary>
		/// Server.Transfer keeps this request's form, so ad_adminsave.aspx reads the adminname and
		/// adminpass boxes posted from here.
		/// </summary>
		private void mybutton_Click(object sender, System.EventArgs e)
		{
			
			Server.Transfer("ad_adminsave.aspx");
		}
		/// <summary>
		/// Exceptions from fetching or binding are written to the response rather than thrown.
		/// </summary>
		private void DataGridDataBind()
		{
			try
			{
                this.dgCustomPage.DataSource = myadmin.GetAdminPages();
                this.dgCustomPage.DataBind();
            }
            catch(Exception ex)
			{
				Response.Write(ex.ToString());
			}
		}

		/// <summary>
		/// The grid only reports the requested page; setting CurrentPageIndex and rebinding is what
		/// shows it.
		/// </summary>
		private void dgCustomPage_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			dgCustomPage.CurrentPageIndex = e.NewPageIndex;
			DataGridDataBind();
			ShowStats();
		}
		
		/// <summary>
		/// Marks the clicked row as the edit row, which takes effect on the rebind.
		/// </summary>
		private void dgCustomPage_EditCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
            
			dgCustomPage.EditItemIndex = e.Item.ItemIndex;
			DataGridDataBind();
		}

		private void dgCustomPage_CancelCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			// -1 means no row is in edit mode.
			dgCustomPage.EditItemIndex = -1;
			DataGridDataBind();
		}

		private void dgCustomPage_UpdateCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			// DataKeys holds each row's key field value; the cast requires that field to be an
			// int.
			int ID = (int)dgCustomPage.DataKeys[e.Item.ItemIndex];
			TextBox adminname = (TextBox)e.Item.FindControl("admin_name");
			TextBox adminpass = (TextBox)e.Item.FindControl("admin_pass");
			try
			{
                // Writes a notice and leaves edit mode; no change is stored.
                Response.Write("试用版不提供此功能！");
                this.dgCustomPage.EditItemIndex=-1;
                this.DataGridDataBind();
			}
			catch(Exception ex)
			{
				Response.Write(ex.ToString());
			}
		}

		private void dgCustomPage_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			int ID = (int)dgCustomPage.DataKeys[e.Item.ItemIndex];
            // The delete runs outside the try, so its exceptions are not handled here.
            myadmin.DelAdmin(ID.ToString());
            try
			{
				lastEditedPage = dgCustomPage.CurrentPageIndex;
				// PageCount and Items still describe the grid as it was before the delete. If this
				// row was alone on the last page, that page disappears: PageCount 3, index 2 and
				// one item give lastEditedPage 1, and with a single page the index becomes 0.
				if (dgCustomPage.PageCount - dgCustomPage.CurrentPageIndex==1 && dgCustomPage.Items.Count==1)
				{
						if (dgCustomPage.PageCount>1)
							lastEditedPage--;
						else
							lastEditedPage = 0;
				}
				dgCustomPage.CurrentPageIndex = lastEditedPage;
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
			// CurrentPageIndex is zero-based, so one is added for display.
			lblCurrentIndex.Text = "第 " + (dgCustomPage.CurrentPageIndex + 1) + "  页";
			lblPageCount.Text = "总共 " + dgCustomPage.PageCount + "  页";
			
		}
		public void PageButtonClick(object sender, EventArgs e)
		{
			String arg = ((LinkButton)(sender)).CommandArgument;	//获取当前页面的参数值
			// next and prev stop at the last and first page, and last jumps to PageCount - 1. Any
			// other argument is parsed as a zero-based page number, and a non-numeric one makes
			// Convert.ToInt32 throw FormatException.
			switch (arg) 
			{
					//如果当前页数小于总页数，加1		
				case "next" : 
					if (dgCustomPage.CurrentPageIndex < (dgCustomPage.PageCount - 1))
						dgCustomPage.CurrentPageIndex += 1;
					break;
					//如果当前页数大于0，减1													
				case "prev" : 
					if (dgCustomPage.CurrentPageIndex > 0)
						dgCustomPage.CurrentPageIndex -= 1;
					break;
					//转到最后一页											
				case "last" : 
					dgCustomPage.CurrentPageIndex = (dgCustomPage.PageCount - 1);
					break;
					//其他情况转到参数指定的页												
				default : 
					dgCustomPage.CurrentPageIndex = Convert.ToInt32(arg);
					break;
			}
			//页面数据绑定											
			DataGridDataBind();
			ShowStats();
		}		
		private void cmdSelectAll_Click(object sender, System.EventArgs e)
		{
			CheckBox cbTemp;
			// The button's own text is the toggle state; it is switched after each pass, so the
			// next click does the opposite.
			if(this.cmdSelectAll.Text == "全选")
			{
				foreach( DataGridItem Item in dgCustomPage.Items)
				{
					// Every row must contain a chkExport CheckBox, or the cast yields null and
					// setting Checked throws.
					cbTemp =  (CheckBox)Item.FindControl("chkExport");
					cbTemp.Checked = true;
				}
				cmdSelectAll.Text = "全消";
			}
			else
			{
				foreach( DataGridItem Item in dgCustomPage.Items)
				{
					cbTemp =  (CheckBox)Item.FindControl("chkExport");
					cbTemp.Checked = false;
				}
				cmdSelectAll.Text = "全选";
			}
		
		}

		private void cmdFindSelected_Click(object sender, System.EventArgs e)
		{
			CheckBox cbTemp;
			string GetCaption;
			int mDel = 0;
			try
			{
				System.Text.StringBuilder sb = new StringBuilder("选中项的City字段值分别为：<hr color=red>");
				foreach(DataGridItem Item in dgCustomPage.Items)
				{
					cbTemp =  (CheckBox)Item.FindControl("chkExport");
					if(cbTemp.Checked)
					{
						// The trimmed text of the row's lblColumn label is the id passed to
						// DelAdmin.
						GetCaption = ((Label)Item.FindControl("lblColumn")).Text;
						myadmin.DelAdmin(GetCaption.Trim());
						mDel = mDel + 1;
					}
				}
				// 选择删除后的分页
				try
				{
					lastEditedPage = dgCustomPage.CurrentPageIndex;
					// Same adjustment as the single delete, but it steps back only when every row
					// on the last page was checked; for example, 4 rows on the last of 3 pages,
					// all deleted, moves to index 1.
					if (dgCustomPage.PageCount - dgCustomPage.CurrentPageIndex==1 && dgCustomPage.Items.Count==mDel)// 右边的等于在当前页面删除的记录数
					{
						if (dgCustomPage.PageCount>1)
							lastEditedPage--;
						else
							lastEditedPage = 0;
					}
					dgCustomPage.CurrentPageIndex = lastEditedPage;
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
				// Any other exception, including one from DelAdmin or a missing control, ends with
				// this message.
				Response.Write("<br><br>管理员删除失败");
			}
		}

	}
}
