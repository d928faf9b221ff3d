/*
 * Lists the logged-in user's orders in a paged DataGrid and lets the user open one, delete one or
 * delete the checked rows. Page_Load ends the response with a login notice when the session holds
 * no user_name, and binds the grid only on the first request. Each handler that moves pages or
 * deletes rows rebinds through DataGridDataBind and then refreshes the page labels through
 * ShowStats. Every delete removes the order's basket rows through Basket before removing the order
 * through Sub.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace eshop
{
	/// <summary>
	/// subpass 的摘要说明。
	/// </summary>
	public class subpass : System.Web.UI.Page
	{
		Sub mysub=new Sub(); 
		Basket mybasket=new Basket(); 
		Users myusers=new Users(); 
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
		/// Page index to show after a delete; it is computed from the grid's state before rebinding
		/// and then written back to CurrentPageIndex.
		/// </summary>
		protected int lastEditedPage; 
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Response.End stops the request here, so for a visitor without a session user nothing
			// below runs.
			if (Session["user_name"]==null)
			{
				Response.Write("1.您尚未登录!请登录后再订购本站商品!"); 
				Response.Write("<br>");
				Response.Write("<br>2.第一次来本站，请先<a href=reg.aspx target=_blank>注册会员</a>!"); 
				Response.Write("<br>"); 
				Response.End(); 
			} 
			
			if (!Page.IsPostBack) 
			{ 
				DataGridDataBind();
			}

		}
		private void DataGridDataBind()
		{
			try
			{
				string username=Session["user_name"].ToString().Trim();
				// The data is fetched again on every bind; the grid applies CurrentPageIndex to
				// the returned set to pick the visible rows.
				dgCustomPage.DataSource=mysub.GetSubUserPages(username); 
				dgCustomPage.DataBind(); 
			}
			catch (Exception ex)
			{
				Response.Write(ex.ToString());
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
			this.dgCustomPage.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.dgCustomPage_PageIndexChanged);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void dgCustomPage_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			dgCustomPage.CurrentPageIndex=e.NewPageIndex;
			DataGridDataBind();
			ShowStats();
		}



		private void dgCustomPage_EditCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			// DataKeys holds the key of each row on the current page, indexed like Items, and the
			// cast needs that key column to be an int.
			int subId=(int)(dgCustomPage.DataKeys[e.Item.ItemIndex]);
			Response.Redirect("submoredit.aspx?sub_id="+subId);
		}

		private void dgCustomPage_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			//获取主键
			int subId=(int)(dgCustomPage.DataKeys[e.Item.ItemIndex]);
			string strsubId=subId.ToString().Trim();
			mybasket.DelBasketBySubId(strsubId); 
			mysub.DelSubById(strsubId);

			try
			{
				lastEditedPage=dgCustomPage.CurrentPageIndex;
				// The else binds to the inner if, so the index changes only when the last page
				// holds just this row. For example, with 3 pages on index 2, the index drops to 1;
				// with a single page it resets to 0. PageCount still reflects the data before the
				// delete.
				if ((dgCustomPage.PageCount-dgCustomPage.CurrentPageIndex==1)&&(dgCustomPage.Items.Count==1))
					if (dgCustomPage.PageCount>1)
						//如果当前页是最后一页，且记录数为1，则返回删除后的上一页
						lastEditedPage--; 
					else
						lastEditedPage = 0;
				dgCustomPage.CurrentPageIndex = lastEditedPage;
				DataGridDataBind();
				ShowStats();
			}
			catch (SqlException dbEx)
			{
				// Only SqlException is caught here; DataGridDataBind already catches its own
				// exceptions and writes them out.
				Response.Write(dbEx.ToString());
			}

		}

		private void ShowStats()
		{
			lblCurrentIndex.Text="第 "+(dgCustomPage.CurrentPageIndex+1).ToString()+"  页";
			lblPageCount.Text="总共 "+dgCustomPage.PageCount.ToString()+"  页";

		}

		/// <summary>
		/// Not attached in InitializeComponent; it expects sender to be a LinkButton whose
		/// CommandArgument is next, prev, last or a zero-based page number.
		/// </summary>
		public void PageButtonClick(Object sender, EventArgs e)
		{
			string arg=((LinkButton)sender).CommandArgument;
            
			switch (arg)
			{
				case "next":
					if (dgCustomPage.CurrentPageIndex<(dgCustomPage.PageCount-1))
						dgCustomPage.CurrentPageIndex+=1;
					break;

				case "prev":
					if(dgCustomPage.CurrentPageIndex>0)
						dgCustomPage.CurrentPageIndex-=1;
					break;

				case "last":
					dgCustomPage.CurrentPageIndex=(dgCustomPage.PageCount-1);
					break;

				default:
					// Any other argument is parsed as a page index, so non-numeric text throws
					// FormatException, which is not caught here.
					dgCustomPage.CurrentPageIndex=(Convert.ToInt32(arg));
					break;
			}

			DataGridDataBind();
			ShowStats();
		}



		private void cmdSelectAll_Click(object sender, System.EventArgs e)
		{
			CheckBox chk;
			// The button caption carries the toggle state between postbacks, flipping between
			// select-all and clear-all on each click.
			if (cmdSelectAll.Text=="全选")
			{
				//遍历DataGrid中的每一行
				foreach (DataGridItem Item in dgCustomPage.Items)
				{
					// Each row template must contain a CheckBox with ID chkExport; if it is
					// absent, FindControl returns null and setting Checked throws.
					chk=(CheckBox)Item.FindControl("chkExport");
					chk.Checked=true;
				}

				cmdSelectAll.Text="全消";
			}
			else
			{

				//遍历DataGrid中的每一行
				foreach(DataGridItem Item in dgCustomPage.Items)
				{
					chk=(CheckBox)Item.FindControl("chkExport");
					chk.Checked=false;
				}
				cmdSelectAll.Text="全选";
			}
		}

		private void cmdFindSelected_Click(object sender, System.EventArgs e)
		{
			CheckBox chk;
			string tmpSubId;
			int count=0;//统计被选中的记录数
			try
			{
				foreach (DataGridItem Item in dgCustomPage.Items)
				{
					chk=(CheckBox)Item.FindControl("chkExport");
					if (chk.Checked)
					{
						// In this bulk path the order id comes from a Label named lblColumn in
						// each checked row, not from DataKeys.
						tmpSubId=((Label)Item.FindControl("lblColumn")).Text;
						string subIds=tmpSubId.Trim();
						mybasket.DelBasketBySubId(subIds); 
						mysub.DelSubById(subIds);
						count++;
					}
				}
				try
				{
					lastEditedPage=dgCustomPage.CurrentPageIndex;
					// Same rule as the single delete, but it compares against the number of
					// checked rows: the index steps back only when every row on the last page was
					// removed.
					if ((dgCustomPage.PageCount-dgCustomPage.CurrentPageIndex==1)&&(dgCustomPage.Items.Count==count))
						if (dgCustomPage.PageCount>1)
							//如果当前页是最后一页，且该页记录全部被删除，则返回删除后的上一页
							lastEditedPage--; 
						else
							lastEditedPage = 0;
					dgCustomPage.CurrentPageIndex = lastEditedPage;
					DataGridDataBind();
					ShowStats();
				}
				catch (SqlException dbEx)
				{
					Response.Write(dbEx.ToString());
				}

			}
			catch(Exception ex)
			{
				Response.Write(ex.ToString());
			}



		}

	}
}
