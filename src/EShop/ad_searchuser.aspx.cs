/*
 * Admin page that lists the users matching a search term in a pageable, editable DataGrid. On
 * first load the term is read from the request, trimmed and stored in Session["searchuser"]. Every
 * rebind reads the term back from the session, so paging, editing and deleting on later postbacks
 * keep the same filter. Grid handlers change the edit index or the page index and then rebind.
 * Deletes go through Users by id and then move the page index so the grid does not stay on an
 * emptied last page.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

namespace eshop
{
	/// <summary>
	/// ad_searchuser 的摘要说明。
	/// </summary>
	public class ad_searchuser : System.Web.UI.Page
	{
		/// <summary>
		/// ShowStats fills these labels with the 1-based current page and the total page count.
		/// </summary>
		protected System.Web.UI.WebControls.Label lblPageCount;
		protected System.Web.UI.WebControls.Label lblCurrentIndex ;
		/// <summary>
		/// PageButtonClick expects pager links whose CommandArgument is "next", "prev", "last" or a
		/// zero-based page number.
		/// </summary>
		protected System.Web.UI.WebControls.LinkButton btnFirst ;
		protected System.Web.UI.WebControls.LinkButton btnPrev ;
		protected System.Web.UI.WebControls.LinkButton btnNext ;
		protected System.Web.UI.WebControls.LinkButton btnLast ;
		protected System.Web.UI.WebControls.DropDownList drlist;
		protected System.Web.UI.WebControls.Button cmdSelectAll;
		protected System.Web.UI.WebControls.Button cmdFindSelected;
		protected System.Web.UI.WebControls.Button searchbutton;
		protected System.Web.UI.WebControls.TextBox searchuser;
		protected System.Web.UI.WebControls.DataGrid dgCustomPage;

		/// <summary>
		/// Page index to show after a delete; each delete handler computes it before rebinding.
		/// </summary>
		protected int lastEditedPage;


		/// <summary>
		/// Data access object used for searching, updating and deleting users.
		/// </summary>
		Users myusers=new Users();

		/// <summary>
		/// Holds the term captured on first load; DataGridDataBind reads the session copy, not this
		/// field.
		/// </summary>
		protected string str;
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Only a session with admin_name set may use the page; any other request is sent to
			// the login page.
			if(Session["admin_name"]==null)
				Response.Redirect("ad_login.aspx");
			// 在此处放置用户代码以初始化页面
			if(!IsPostBack)
			{
				// The request must carry a searchuser value. The term is kept in the session so
				// that later postbacks filter by the same text.
				str=Request["searchuser"].Trim();				
				Session["searchuser"]=str;
				DataGridDataBind();
			}

		}
		/// <summary>
		/// Rebinds the grid from the session term. The current page index and edit index that
		/// callers set beforehand decide which rows appear and which row renders its editor. Any
		/// exception is written to the response and not thrown.
		/// </summary>
		private void DataGridDataBind()
		{
			try
			{
				
				string str=Session["searchuser"].ToString();
				dgCustomPage.DataSource=myusers.SearchUsersPages(str);
				dgCustomPage.DataBind();
			}
			catch(Exception e)
			{
				Response.Write(e.ToString());
			}
		}

        #region Web 窗体设计器生成的代码
        override protected void OnInit(EventArgs e)
		{
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.searchbutton.Click += new System.EventHandler(this.searchbutton_Click);
			this.cmdSelectAll.Click += new System.EventHandler(this.cmdSelectAll_Click);
			this.cmdFindSelected.Click += new System.EventHandler(this.cmdFindSelected_Click);
			this.dgCustomPage.CancelCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgCustomPage_CancelCommand);
			this.dgCustomPage.UpdateCommand+=new DataGridCommandEventHandler(this.dgCustomPage_UpdateCommand);
			this.dgCustomPage.EditCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgCustomPage_EditCommand);
			this.dgCustomPage.DeleteCommand += new DataGridCommandEventHandler(this.dgCustomPage_DeleteCommand);
			this.dgCustomPage.PageIndexChanged += new DataGridPageChangedEventHandler(this.dgCustomPage_PageIndexChanged);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		#region 事件方法
		/// <summary>
		/// Built-in pager: store the new index, rebind, then refresh the page labels.
		/// </summary>
		private void dgCustomPage_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
		{
			dgCustomPage.CurrentPageIndex = e.NewPageIndex;

			DataGridDataBind();

			ShowStats();
		}
		private void dgCustomPage_EditCommand(object source, DataGridCommandEventArgs e)
		{
			// The rebind renders the edit template for the clicked row's index.
			dgCustomPage.EditItemIndex=e.Item.ItemIndex;
			DataGridDataBind();
		}
		private void dgCustomPage_CancelCommand(object source, DataGridCommandEventArgs e)
		{
			// -1 means that no row is in edit mode.
			dgCustomPage.EditItemIndex=-1;
			DataGridDataBind();
		}
		private void dgCustomPage_UpdateCommand (object source, DataGridCommandEventArgs e)
		{
			// DataKeys holds the key of each row on the current page; this cast needs the key
			// field to be an int.
			int thisuser_id=(int)dgCustomPage.DataKeys[e.Item.ItemIndex];
			string user_id=(thisuser_id.ToString()).Trim();			
			// Edited values are read by ID from the row's edit-template controls and are passed on
			// as strings without conversion.
			string usermail=((TextBox)e.Item.FindControl("usermail")).Text;
			string user_postcode=((TextBox)e.Item.FindControl("user_postcode")).Text;
			string user_adds=((TextBox)e.Item.FindControl("user_adds")).Text;
			string regtime=((TextBox)e.Item.FindControl("regtime")).Text;	
			string savemoney=((TextBox)e.Item.FindControl("savemoney")).Text;
			// This is the selected value of the row's own drop-down, not the page-level drlist
			// field.
			string drlist=((DropDownList)e.Item.FindControl("drlist")).SelectedItem.Value;
			try
			{
				// The row leaves edit mode only when the update succeeds; on an exception it stays
				// in edit mode and the error text is written out.
				myusers.UpdateUsersType(user_id,usermail,user_postcode,user_adds,regtime,savemoney,drlist);
				dgCustomPage.EditItemIndex=-1;
				DataGridDataBind();
			}
			catch(Exception edit_ex)
			{
				Response.Write(edit_ex.ToString());
			}
		}
		private void dgCustomPage_DeleteCommand (object source, DataGridCommandEventArgs e) 
		{
			int thisuser_id=(int)dgCustomPage.DataKeys[e.Item.ItemIndex];
			string user_id=(thisuser_id.ToString());
			// The delete runs before the try block, so only the page adjustment and the rebind are
			// covered by the SqlException handler.
			myusers.DelUsersById(user_id);
			try 
			{
				lastEditedPage=dgCustomPage.CurrentPageIndex;
				// When the current page is the last page and holds a single row, deleting that row
				// empties the page, so step back one page; with only one page, use page 0.
				// Example: PageCount 3, CurrentPageIndex 2 and one item give lastEditedPage 1.
				if((dgCustomPage.PageCount-dgCustomPage.CurrentPageIndex==1)&&(dgCustomPage.Items.Count==1))
				{
					if(dgCustomPage.PageCount>1)
						lastEditedPage=lastEditedPage-1;
					else
						lastEditedPage=0;
				}
				dgCustomPage.CurrentPageIndex=lastEditedPage;
				DataGridDataBind();
			} 
			catch (SqlException se) 
			{
				Response.Write(se.ToString());
			}
		}
		#endregion

		#region 自定义方法
		/// <summary>
		/// Shows the zero-based index as a 1-based page: index 0 displays as page 1.
		/// </summary>
		private void ShowStats()
		{
			lblCurrentIndex.Text="第 "+(dgCustomPage.CurrentPageIndex+1).ToString()+"  页";
			lblPageCount.Text="总共 "+(dgCustomPage.PageCount).ToString()+"  页";
		}
		/// <summary>
		/// "next" and "prev" stay within 0..PageCount-1 and "last" jumps to PageCount-1. Any other
		/// argument is parsed as a zero-based index, and Convert.ToInt32 throws on text that is not
		/// numeric.
		/// </summary>
		public void PageButtonClick (Object sender, EventArgs e)
		{
			String sArgument = ((LinkButton)sender).CommandArgument;
			switch (sArgument)
			{
				case "next": 
					if (dgCustomPage.CurrentPageIndex < (dgCustomPage.PageCount-1))
						dgCustomPage.CurrentPageIndex += 1;
					break;

				case "prev": 
					if (dgCustomPage.CurrentPageIndex > 0)
						dgCustomPage.CurrentPageIndex -= 1;
					break;

				case "last": 
					dgCustomPage.CurrentPageIndex = dgCustomPage.PageCount-1;
					break;

				default: 
					dgCustomPage.CurrentPageIndex = Convert.ToInt32(sArgument);
					break;
			}
			DataGridDataBind();

			ShowStats();
		}
		/// <summary>
		/// Sets or clears every chkExport checkbox on the visible page. The button caption records
		/// the state and switches between 全选 and 全消.
		/// </summary>
		private void cmdSelectAll_Click(object sender, System.EventArgs e) 
		{        
			CheckBox cb_Frequency;
			if (cmdSelectAll.Text=="全选")
			{
				foreach (DataGridItem Eles in dgCustomPage.Items)
				{
					cb_Frequency=(CheckBox)Eles.FindControl("chkExport");
					cb_Frequency.Checked=true;    
				}
				cmdSelectAll.Text="全消";
			}
			else
			{
				foreach (DataGridItem Eles in dgCustomPage.Items)
				{
					cb_Frequency=(CheckBox)Eles.FindControl("chkExport");
					cb_Frequency.Checked=false;    
				}
				cmdSelectAll.Text="全选";
			}
		}

		/// <summary>
		/// Deletes each checked row on the visible page by the id text in its lblColumn label, and
		/// counts the deletions for the page check below.
		/// </summary>
		private void cmdFindSelected_Click(object sender, System.EventArgs e)
		{
			CheckBox thischeckbox;
			string ma_id;
			int delcount=0;
			try
			{
				foreach (DataGridItem thismyitemer in dgCustomPage.Items)
				{
					thischeckbox=(CheckBox)thismyitemer.FindControl("chkExport");
					if(thischeckbox.Checked)
					{
						ma_id=((Label)thismyitemer.FindControl("lblColumn")).Text;
						myusers.DelUsersById(ma_id.Trim());
						delcount++;
					}
				}
				try 
				{
					lastEditedPage=dgCustomPage.CurrentPageIndex;
					// When every row on the last page was deleted, that page would be empty, so
					// move back one page, or to page 0 when only one page exists. Example: last
					// index 4 with 3 rows, all 3 checked, gives index 3.
					if((dgCustomPage.PageCount-dgCustomPage.CurrentPageIndex==1)&&(dgCustomPage.Items.Count==delcount))
					{
						if(dgCustomPage.PageCount>1)
							lastEditedPage=lastEditedPage-1;
						else
							lastEditedPage=0;
					}
					dgCustomPage.CurrentPageIndex=lastEditedPage;
					DataGridDataBind();
				} 
				catch (SqlException se) 
				{
					Response.Write(se.ToString());
				}
			}
			catch(Exception ema)
			{
				Response.Write(ema.ToString());
			}
		}
		#endregion

		/// <summary>
		/// Hands the request back to this page, where Page_Load reads the search term again.
		/// </summary>
		private void searchbutton_Click(object sender, System.EventArgs e)
		{
			Server.Transfer("ad_searchuser.aspx");
		}

	}
}
