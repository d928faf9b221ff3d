/*
 * Shows one order and its basket lines. Page_Load reads sub_id, loads the order through Sub, and
 * stops with a warning unless the order's user_name equals the session user. It then fills the
 * labels, HTML-encoding the contact fields, and binds basket rows by order number. When the grid's
 * footer binds, cal multiplies two label values in each row, writes each product into a third
 * label and sums them for the footer.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace eshop
{
	/// <summary>
	/// viewsub 的摘要说明。
	/// </summary>
	public class viewsub : System.Web.UI.Page
	{
		Sub mysub=new Sub(); 
		Basket mybasket=new Basket(); 
		private string sub_ids;
		protected System.Web.UI.WebControls.Label sub_id;
		protected System.Web.UI.WebControls.Label sub_number; 
		protected System.Web.UI.WebControls.Label qian; 
		protected System.Web.UI.WebControls.Label username; 
		protected System.Web.UI.WebControls.Label sub_date; 
		protected System.Web.UI.WebControls.Label sub_to; 
		protected System.Web.UI.WebControls.Label sub_adds; 
		protected System.Web.UI.WebControls.Label sub_tel; 
		protected System.Web.UI.WebControls.Label sub_mail; 
		protected System.Web.UI.WebControls.Label other;
		protected System.Web.UI.WebControls.DataGrid myrepeater; 
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			sub_ids=Request["sub_id"].ToString().Trim();
			DataRow row=mysub.GetSubById(sub_ids); 
			// object.Equals holds only when the session entry is a string equal to the order's
			// user name, so a missing session user also stops the page.
			if(!object.Equals(Session["user_name"],row["user_name"].ToString()))
			{
				Response.Write("请勿进行非法操作");
				return;
			}
			try
			{
				this.sub_id.Text=sub_ids; 
				this.sub_number.Text=row["sub_number"].ToString(); 
				this.qian.Text=row["qian"].ToString(); 
				this.username.Text=row["user_name"].ToString();
				this.sub_date.Text=row["sub_date"].ToString(); 
				this.sub_to.Text=Server.HtmlEncode(row["sub_to"].ToString()); 
				this.sub_adds.Text=Server.HtmlEncode(row["sub_adds"].ToString());
				this.sub_tel.Text=Server.HtmlEncode(row["sub_tel"].ToString()); 
				this.sub_mail.Text=Server.HtmlEncode(row["sub_mail"].ToString()); 
				this.other.Text=Server.HtmlEncode(row["other"].ToString()); 
				myrepeater.DataSource=mybasket.GetBasketBySub(row["sub_number"].ToString().Trim()); 
				myrepeater.DataBind(); 
			}
			catch(Exception ex)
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
			this.myrepeater.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.myrepeater_ItemDataBound);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
		
		/// <summary>
		/// Running total filled by cal; a new page object per request starts it at 0, and cal runs
		/// once, when the footer binds.
		/// </summary>
		int sum=0;
		private void cal()
		{
			try
			{
				int i,j;
				foreach(DataGridItem dgi in this.myrepeater.Items)               
				{
					// The footer is bound after all item rows, so Items already holds every row.
					// For example, 3 and 20 give 60 in label3 and add 60 to sum. Text that is not
					// an integer throws, and the exception is written out with the total covering
					// only earlier rows.
					i=int.Parse(((Label)dgi.FindControl("label1")).Text);
					j=int.Parse(((Label)dgi.FindControl("label2")).Text);
					sum+=(i*j);
					((Label)dgi.FindControl("label3")).Text=(i*j).ToString();
				}
			}
			catch(Exception ex)
			{
				Response.Write(ex.ToString()); 
			}
		}

		private void myrepeater_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			if(e.Item.ItemType==ListItemType.Footer)
			{
				cal();
				e.Item.Cells[0].Text="总和为: ";
				// The footer needs at least four cells, since the total goes in the fourth.
				e.Item.Cells[3].Text=sum.ToString();
			}
		}


	}
}
