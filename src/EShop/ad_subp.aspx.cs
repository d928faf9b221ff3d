/*
 * Admin list of orders from Sub.GetSubPages in a paged DataGrid. The edit command opens the
 * order's detail page, ad_subm.aspx, instead of editing inline. Single-row and checkbox bulk
 * deletes remove basket rows before the order row. They then move back a page if the last page was
 * emptied, rebind and refresh the page labels. Binding happens on first load and otherwise inside
 * each handler after it changes the page state.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;

namespace eshop
{
	/// <summary>
	/// ad_subp 的摘要说明。
	/// </summary>
	public class ad_subp : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label lblPageCount;
		protected System.Web.UI.WebControls.Label lblCurrentIndex ;
		protected System.Web.UI.WebControls.LinkButton btnFirst ;
		protected System.Web.UI.WebControls.LinkButton btnPrev ;
		protected System.Web.UI.WebControls.LinkButton btnNext ;
		protected System.Web.UI.WebControls.LinkButton btnLast ;
		protected System.Web.UI.WebControls.Button cmdSelectAll;
		protected System.Web.UI.WebControls.Button cmdFindSelected;
		protected System.Web.UI.WebControls.DataGrid dgCustomPage;
		protected int lastEditedPage;
		Sub mysub=new Sub();
		Basket mybasket=new Basket();
		Users myusers=new Users(); 

		private void Page_Load(object sender, System.EventArgs e)
		{
			if(Session["admin_name"]==null)
				Response.Redirect("ad_login.aspx");
			// 在此处放置用户代码以初始化页面
			if(!IsPostBack)
				DataGridDataBind();
		}

		/// <summary>
		/// Rebinds from GetSubPages at the grid's current page index; errors are written to the
		/// response.
		/// </summary>
		private void DataGridDataBind()
		{
			try
			{
				dgCustomPage.DataSource=mysub.GetSubPages();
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
			this.cmdSelectAll.Click += new System.EventHandler(this.cmdSelectAll_Click);
			this.cmdFindSelected.Click += new System.EventHandler(this.cmdFindSelected_Click);
			this.dgCustomPage.EditCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgCustomPage_EditCommand);
			this.dgCustomPage.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgCustomPage_DeleteCommand);
			this.dgCustomPage.PageIndexChanged += new DataGridPageChangedEventHandler(this.dgCustomPage_PageIndexChanged);
			this.Load += new System.EventHandler(this.Page_Load);
		}

		#endregion

		#region 自定义函数
		private void dgCustomPage_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
		{
			dgCustomPage.CurrentPageIndex = e.NewPageIndex;

			DataGridDataBind();

			ShowStats();
		}
		private void dgCustomPage_EditCommand(object source, DataGridCommandEventArgs e)
		{
			// The row key must be an int; it is forwarded as the sub_id query value.
			int mat_id=(int)dgCustomPage.DataKeys[e.Item.ItemIndex];
			string sub_id=mat_id.ToString();
			// Redirect ends this request, so no rebind follows.
			Response.Redirect("ad_subm.aspx?sub_id="+sub_id);
		}
		private void dgCustomPage_DeleteCommand (object source, DataGridCommandEventArgs e) 
		{
			int mat_id=(int)dgCustomPage.DataKeys[e.Item.ItemIndex];
			string sub_id=(mat_id.ToString()).Trim();			
			// Basket rows are removed before the order row; both calls run before the try block.
			mybasket.DelBasketBySubId(sub_id);
			mysub.DelSubById(sub_id);
			try 
			{
				lastEditedPage=dgCustomPage.CurrentPageIndex;
				// If the deleted row was the only one on the last page, step back one page; with
				// only one page, use page 0. Example: PageCount 5, index 4 and one item give index
				// 3.
				if((dgCustomPage.PageCount-dgCustomPage.CurrentPageIndex==1)&&(dgCustomPage.Items.Count==1))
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
			catch (SqlException se) 
			{
				Response.Write(se.ToString());
			}
		}

		private void ShowStats()
		{
			// 1-based display: index 2 shows as 第 3 页.
			lblCurrentIndex.Text="第 "+(dgCustomPage.CurrentPageIndex+1).ToString()+"  页";
			lblPageCount.Text="总共 "+(dgCustomPage.PageCount).ToString()+"  页";
		}
		/// <summary>
		/// Pager links: "next" and "prev" are held within 0..PageCount-1 and "last" jumps to
		/// PageCount-1. Any other CommandArgument is parsed as a zero-based index and throws if it
		/// is not numeric.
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
		#endregion 

		#region 自定义方法

		/// <summary>
		/// Sets or clears every chkExport checkbox on the visible page, and flips the caption
		/// between 全选 and 全消 to track the state.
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
		/// Deletes each checked row, basket first and then order, by the id text in its lblColumn
		/// label, and counts the deletions.
		/// </summary>
		private void cmdFindSelected_Click(object sender, System.EventArgs e)
		{
			CheckBox thischeckbox;
			string mat_id;
			int delcount=0;
			try
			{
				foreach (DataGridItem thismyitemer in dgCustomPage.Items)
				{
					thischeckbox=(CheckBox)thismyitemer.FindControl("chkExport");
					if(thischeckbox.Checked)
					{
						mat_id=((Label)thismyitemer.FindControl("lblColumn")).Text;
						string sub_id=mat_id.Trim();
						mybasket.DelBasketBySubId(sub_id);
						mysub.DelSubById(sub_id);
						delcount++;
					}
				}
				try 
				{
					lastEditedPage=dgCustomPage.CurrentPageIndex;
					// When the deleted count equals the rows on the last page, that page is now
					// empty, so step back one page. Example: index 2 of 3 pages with 4 rows, all 4
					// checked, gives index 1.
					if((dgCustomPage.PageCount-dgCustomPage.CurrentPageIndex==1)&&(dgCustomPage.Items.Count==delcount))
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
	}
}
