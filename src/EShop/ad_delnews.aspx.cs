/*
 * Admin page that lists news items from News.GetNewsPages() in a paged DataGrid. A logged-in admin
 * can open one item for editing, delete one item, or delete every checked row on the current page.
 * The grid is bound only on the first request, and later postbacks rebuild it from view state
 * until a handler rebinds it. Both delete paths remove records first, move CurrentPageIndex back
 * if the last page would be left empty, and then rebind and refresh the page labels through
 * ShowStats.
 */
namespace eshop
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///		ad_delnews 的摘要说明。
	/// </summary>
	public class ad_delnews : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label lblPageCount;
		protected System.Web.UI.WebControls.Label lblCurrentIndex;
		protected System.Web.UI.WebControls.LinkButton btnFirst;
		protected System.Web.UI.WebControls.LinkButton btnPrev;
		protected System.Web.UI.WebControls.LinkButton btnNext;
		protected System.Web.UI.WebControls.LinkButton btnLast;
		protected System.Web.UI.WebControls.Button cmdSelectAll;
		protected System.Web.UI.WebControls.Button cmdFindSelected;
		protected System.Web.UI.WebControls.DataGrid dgCustomPage;
		/// <summary>
		/// Holds the page index that the two delete handlers work out before they write it back to
		/// the grid.
		/// </summary>
		protected int lastEditedPage;

		
		/// <summary>
		/// A new page object, and so a new News instance, is created for each request.
		/// </summary>
		News mynews=new News();
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(Session["admin_name"]==null)
				Response.Redirect("ad_login.aspx");
			// Binding only when the request is not a postback keeps the rows, checkbox states and
			// page index that view state restores; rebinding here would clear the checked boxes
			// before the click handlers read them.
			if (!IsPostBack)
			{
				//如果是第一次载入页面则执行Bind函数绑定DataGrid
				DataGridDataBind();
			}
	
		}

		private void DataGridDataBind()
		{
			try
			{
				//读入数据,绑定到DataGrid
				dgCustomPage.DataSource = mynews.GetNewsPages();
				dgCustomPage.DataBind();
			}
			catch(Exception e1)
			{
				// A failure while loading or binding is written into the page as exception text
				// rather than thrown.
				Response.Write (e1.ToString());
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
			this.cmdSelectAll.Click += new System.EventHandler(this.cmdSelectAll_Click);
			this.cmdFindSelected.Click += new System.EventHandler(this.cmdFindSelected_Click);
			this.dgCustomPage.EditCommand+=new DataGridCommandEventHandler(dgCustomPage_EditCommand);
			this.dgCustomPage.DeleteCommand+=new DataGridCommandEventHandler(dgCustomPage_DeleteCommand);
			//新增的绑定事件处理函数的关联
			this.dgCustomPage.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.dgCustomPage_PageIndexChanged);
			this.Load += new System.EventHandler(this.Page_Load);


		}
		#endregion
		/// <summary>
		/// 单击时改变页索引值
		/// </summary>
		private void dgCustomPage_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			// 设置DataGrid控件的PageIndex属性值
			dgCustomPage.CurrentPageIndex = e.NewPageIndex;
			//重新绑定DagaGrid
			DataGridDataBind();
			//重新绑定DataGrid页眉显示统计信息
			ShowStats();
		}
		
		private void dgCustomPage_EditCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			// DataKeys is indexed by the row's position on the current page, so ItemIndex 0 is the
			// first visible row; its key becomes the news_id query value for the edit page.
			int news_id=(int)dgCustomPage.DataKeys[e.Item.ItemIndex];
			Response.Redirect("ad_editnews.aspx?news_id="+news_id);
		}

		private void dgCustomPage_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			// The record is deleted before the index is adjusted; PageCount and Items below still
			// describe the grid as it was before this delete.
			int delindex=(int)dgCustomPage.DataKeys[e.Item.ItemIndex];
			mynews.DelNewsById(delindex.ToString());
			try
			{
				//获得删除记录时的页面索引值
				lastEditedPage = dgCustomPage.CurrentPageIndex;

				//默认应显示记录数为实际记录数
				//修正当前删除了某页最后一条记录时的页面索引值
				if(dgCustomPage.PageCount-dgCustomPage.CurrentPageIndex==1 && dgCustomPage.Items.Count==1)
				{
					// Reached only when the deleted row was the only row on the last page. With 3
					// pages at index 2 the index drops to 1; with a single page it stays at 0,
					// because the grid rejects a CurrentPageIndex at or past its page count when
					// it binds.
					if(dgCustomPage.PageCount>1)
						lastEditedPage--;
					else
						lastEditedPage=0;
				}
				dgCustomPage.CurrentPageIndex = lastEditedPage;

				//重新绑定DataGrid
				DataGridDataBind();
				//重新绑定DatrGrid页眉显示统计信息
				ShowStats();
			}
			catch(System.Data.SqlClient.SqlException err)
			{
				Response.Write (err.ToString());
			}
		}

		/// <summary>
		/// The page number is shown 1-based, so CurrentPageIndex 0 displays as 1, next to the total
		/// PageCount.
		/// </summary>
		private void ShowStats()
		{
			//显示当前页
			lblCurrentIndex.Text = "第" +" " + (dgCustomPage.CurrentPageIndex + 1).ToString() +"  "+"页";
			//显示总页数
			lblPageCount.Text = "总共" +" " + dgCustomPage.PageCount.ToString() +"  "+"页";
			
		}

		/// <summary>
		/// Public handler that reads the clicked LinkButton's CommandArgument; it is not attached
		/// in InitializeComponent.
		/// </summary>
		public void PageButtonClick(Object sender, EventArgs e)
		{
			String arg = ((LinkButton)(sender)).CommandArgument;
			switch(arg)
			{
				case "next":
					// Next and prev keep the index within 0..PageCount-1, so a click past either
					// end leaves it unchanged.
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
					// Any other argument is parsed as a zero-based index, so "0" opens the first
					// page; a non-numeric argument makes Convert.ToInt32 throw.
					dgCustomPage.CurrentPageIndex = Convert.ToInt32(arg);
					break;
			}
			DataGridDataBind();
			//将页码数与总页数显示在标签里
			ShowStats();
		}

		/// <summary>
		/// Checks or clears the chkExport box in each row of the current page only. The button
		/// caption decides which, and it is then swapped so that clicks alternate.
		/// </summary>
		private void cmdSelectAll_Click(object sender, System.EventArgs e)
		{
			//全选复选框被选中
			CheckBox chkItemSel;
			if (cmdSelectAll.Text=="全选")
			{
				//将所有行置为选中状态
				foreach (DataGridItem i in dgCustomPage.Items)  
				{
					chkItemSel=(CheckBox)i.FindControl("chkExport");
					chkItemSel.Checked = true;
				}
				cmdSelectAll.Text="全消";
			}
			else
			{
				//将所有行取消选中状态
				foreach (DataGridItem i in dgCustomPage.Items)  
				{
					chkItemSel=(CheckBox)i.FindControl("chkExport");
					chkItemSel.Checked = false;
				}
				cmdSelectAll.Text="全选";
			}
		}

		private void cmdFindSelected_Click(object sender, System.EventArgs e)
		{
			//批量删除已选中的行
			CheckBox chkItemSel;
			// Holds the key text read from each checked row's lblColumn label.
			string thissyntony;
			// Counts the deleted rows, so the page adjustment can tell whether the whole last page
			// was removed.
			int thisnum=0;
			try
			{
				foreach (DataGridItem i in dgCustomPage.Items)  
				{
					chkItemSel=(CheckBox)i.FindControl("chkExport");
					if (chkItemSel.Checked)
					{
						thissyntony=((Label)i.FindControl("lblColumn")).Text;
						mynews.DelNewsById(thissyntony.Trim());
						thisnum+=1;
					}
				}
				try
				{
					//获得删除记录时的页面索引值
					lastEditedPage = dgCustomPage.CurrentPageIndex;

					//默认应显示记录数为实际记录数
					//修正当前删除了某页最后一条记录时的页面索引值
					if(dgCustomPage.PageCount-dgCustomPage.CurrentPageIndex==1 && dgCustomPage.Items.Count==thisnum)
					{
						// Steps back only when every row on the last page was deleted: at index 4
						// of 5 pages with 3 rows all checked, thisnum is 3 and the index becomes
						// 3.
						if(dgCustomPage.PageCount>1)
							lastEditedPage--;
						else
							lastEditedPage=0;
					}
					dgCustomPage.CurrentPageIndex = lastEditedPage;

					//重新绑定DataGrid
					DataGridDataBind();
					//重新绑定DatrGrid页眉显示统计信息
					ShowStats();
				}
				catch(System.Data.SqlClient.SqlException err)
				{
					Response.Write (err.ToString());
				}

			}
			catch (Exception err)
			{
				// Other errors, such as a row with no chkExport or lblColumn control, are written
				// to the page; rows deleted before the failure are not restored here.
				Response.Write (err.ToString());
			}

		}


		}
}
