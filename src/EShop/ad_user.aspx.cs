/*
 * Admin grid for member accounts, with inline editing of mail, postcode, address, registration
 * time, balance and flag, plus single and bulk delete by user id. Handlers set CurrentPageIndex or
 * EditItemIndex, rebind from GetUsersPages and, for paging and deletes, refresh the page labels.
 * Row keys and checkbox states come back through view state on postback. The search button hands
 * the request over to ad_searchuser.aspx.
 */
namespace eshop
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///		ad_user 的摘要说明。
	/// </summary>
	public class ad_user : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label lblPageCount;
		protected System.Web.UI.WebControls.Label lblCurrentIndex;
		protected System.Web.UI.WebControls.LinkButton btnFirst;
		protected System.Web.UI.WebControls.LinkButton btnPrev;
		protected System.Web.UI.WebControls.LinkButton btnNext;
		protected System.Web.UI.WebControls.LinkButton btnLast;
		/// <summary>
		/// Page-level list; the update handler reads the drlist inside the edit row instead.
		/// </summary>
		protected System.Web.UI.WebControls.DropDownList drlist;
		protected System.Web.UI.WebControls.Button cmdSelectAll;
		protected System.Web.UI.WebControls.Button cmdFindSelected;
		protected System.Web.UI.WebControls.Button searchbutton;
		protected System.Web.UI.WebControls.TextBox searchuser;
		protected System.Web.UI.WebControls.DataGrid dgCustomPage;

		private Users myusers=new Users();
		protected int lastEditedPage;

		private void Page_Load(object sender, System.EventArgs e)
		{
			if(Session["admin_name"] == null)
			{
				Response.Redirect("ad_login.aspx");
			}

			// 在此处放置用户代码以初始化页面
			if(!IsPostBack)
			{
				// Binds only on the first request; postbacks rely on the rows restored from view
				// state.
				DataGridDataBind();
			}
		}

		private void DataGridDataBind()
		{   
			try
			{
				// Grid paging selects the rows to show, so the page and edit indexes must be set
				// before this call.
				dgCustomPage.DataSource=myusers.GetUsersPages();
				dgCustomPage.DataBind();
			}
			catch(Exception ex)
			{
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
		///		设计器支持所需的方法 - 不要使用代码编辑器修改
		///		此方法的内容。
		/// </summary>
		private void InitializeComponent()

		{    
			this.searchbutton.Click += new System.EventHandler(this.searchbutton_Click);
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

		private void dgCustomPage_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			// 设置当前选择的索引页次
			dgCustomPage.CurrentPageIndex = e.NewPageIndex;

			// 重载DataGrid
			DataGridDataBind();

			// 显示状态
			ShowStats();
		}

		private void dgCustomPage_EditCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			// Set EditIndex to the selected row and reload the DataGrid
			dgCustomPage.EditItemIndex = e.Item.ItemIndex; 
			DataGridDataBind();
		}

		private void dgCustomPage_CancelCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			// Leave edit mode and reload the DataGrid
			dgCustomPage.EditItemIndex = -1;
			DataGridDataBind();
		}

		private void dgCustomPage_UpdateCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			// Find text and determin user_id of row to be modified
			int user_id=(int)dgCustomPage.DataKeys[e.Item.ItemIndex];

			// The key must unbox as int; uno is its string form, as passed to UpdateUsersType.
			string uno=user_id.ToString().Trim();
			// These lookups search within the edit row and sit outside any try, so a missing
			// usermail, user_postcode or user_adds box throws out of the handler before any
			// update.
			string usermail=((TextBox)e.Item.FindControl("usermail")).Text;

			string post=((TextBox)e.Item.FindControl("user_postcode")).Text;

			string useradds=((TextBox)e.Item.FindControl("user_adds")).Text;

			string regtime=null;
			try
			{
				// A blank or missing regtime falls back to the current time. A null from
				// FindControl makes .Text throw, and the catch supplies DateTime.Now as text.
				regtime=((TextBox)e.Item.FindControl("regtime")).Text;
				if(regtime=="")regtime=System.DateTime.Now.ToString();
			}
			catch
			{
				regtime=System.DateTime.Now.ToString();
			}


			string  savemoney=null;
			try
			{
				// A blank or missing balance becomes "0".
				savemoney=((TextBox)e.Item.FindControl("savemoney")).Text;
				if(savemoney=="")savemoney="0";
			}
			catch
			{
				savemoney="0";
			}

			string  userflag=null;
			try
			{
				// A missing dropdown or a null SelectedItem throws and falls back to 会员, as does
				// an empty selected value.
				userflag=((DropDownList)e.Item.FindControl("drlist")).SelectedItem.Value;
				if(userflag=="")userflag="会员";
			}
			catch
			{
				userflag="会员";
			}

			try
			{
				myusers.UpdateUsersType(uno,usermail,post,useradds,regtime,savemoney,userflag);

				// The row leaves edit mode only after a successful update; on failure the error is
				// printed and the row stays in edit.
				dgCustomPage.EditItemIndex = -1;
				DataGridDataBind();
			}
			catch(Exception ex)
			{
				Response.Write(ex.ToString());
			}

		}

		private void dgCustomPage_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			int user_id=(int)dgCustomPage.DataKeys[e.Item.ItemIndex];
			// Deletes the account whose key sits at this row's position in DataKeys.
			myusers.DelUsersById(user_id.ToString());

			try
			{
				lastEditedPage=dgCustomPage.CurrentPageIndex;

				// If the deleted row was alone on the last page, step back one page, for example
				// from index 4 to 3 when PageCount is 5. With a single page the index stays 0.
				if(dgCustomPage.PageCount-dgCustomPage.CurrentPageIndex==1&&dgCustomPage.Items.Count==1)
				{
					if(dgCustomPage.PageCount>1)
						lastEditedPage=lastEditedPage-1;
					else
						lastEditedPage=0;
				}
				dgCustomPage.CurrentPageIndex=lastEditedPage;
				DataGridDataBind();

				ShowStats();
			}
			catch(System.Data.SqlClient.SqlException sql)
			{
				Response.Write(sql.ToString());
			}
		}
		private void ShowStats()
		{ 
			lblCurrentIndex.Text = "第 " + (dgCustomPage.CurrentPageIndex + 1).ToString() + "  页";
			lblPageCount.Text = "总共 " + dgCustomPage.PageCount.ToString() + "  页";

		}
		public void PageButtonClick(Object sender, EventArgs e)
		{
			// next and prev stay within 0..PageCount-1, last jumps to the end, and any other
			// argument is parsed as a zero-based page index.
			string arg=((LinkButton)sender).CommandArgument;

			switch(arg)
			{
				case "next":
					if(dgCustomPage.CurrentPageIndex<(dgCustomPage.PageCount-1))dgCustomPage.CurrentPageIndex+=1;
					break;
				case "prev":
					if(dgCustomPage.CurrentPageIndex>0)dgCustomPage.CurrentPageIndex-=1;
					break;
				case "last":
					dgCustomPage.CurrentPageIndex=dgCustomPage.PageCount-1;
					break;
				default:
					dgCustomPage.CurrentPageIndex=Convert.ToInt32(arg);
					break;
			}

			this.DataGridDataBind();

			ShowStats();
		}
		private void cmdSelectAll_Click(object sender, System.EventArgs e)
		{				
			// Iterate all the items in the DataGrid and find the CheckBox control for each row.
			CheckBox chk2;
			// The caption holds the toggle state between 全选 and 全消; each row needs a chkExport
			// control.
			if (cmdSelectAll.Text == "全选")
			{						
				foreach (DataGridItem i in dgCustomPage.Items)
				{
					chk2 = (CheckBox) i.FindControl("chkExport");
					chk2.Checked = true;
				}
				cmdSelectAll.Text = "全消";
			}
			else
			{
				foreach (DataGridItem i in dgCustomPage.Items)
				{
					chk2 = (CheckBox) i.FindControl("chkExport");
					chk2.Checked = false;
				}
				cmdSelectAll.Text = "全选";
			}
		}

		private void cmdFindSelected_Click(object sender, System.EventArgs e)
		{
			// Iterate all the items in the DataGrid and find the CheckBox control for each row.
			CheckBox chk;
			string selected;
							
			int num=0;
			try
			{
				foreach (DataGridItem i in dgCustomPage.Items)
				{
					chk = (CheckBox) i.FindControl("chkExport");
					if(chk.Checked)
					{
						//订单编号
						selected= ((Label)i.FindControl("lblColumn")).Text;
						// The lblColumn text is taken as the user id for the delete.
						myusers.DelUsersById(selected.Trim());
						num=num+1;
					}
				}
				
				try
				{
					lastEditedPage=dgCustomPage.CurrentPageIndex;

					// When every row on the last page was deleted, the grid moves back one page
					// before rebinding.
					if(dgCustomPage.PageCount-dgCustomPage.CurrentPageIndex==1&&dgCustomPage.Items.Count==num)     
					{
						if(dgCustomPage.PageCount>1)
							lastEditedPage=lastEditedPage-1;
						else
							lastEditedPage=0;
					}
					dgCustomPage.CurrentPageIndex=lastEditedPage;
					DataGridDataBind();

					ShowStats();
				}
				catch(System.Data.SqlClient.SqlException sql)
				{
					Response.Write(sql.ToString());
				}
			}
			catch(Exception ex)
			{
				Response.Write(ex.ToString());
			}
		}
		private void searchbutton_Click(object sender, System.EventArgs e)
		{
			// Server.Transfer keeps this request, so the target page can read the posted form
			// fields.
			Server.Transfer("ad_searchuser.aspx");
		}
	}
}
