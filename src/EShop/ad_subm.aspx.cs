/*
 * Admin detail view of one order. Page_Load loads the order row by the sub_id request value, fills
 * the header labels, and binds the order's basket lines to the myrepeater grid by the order's
 * sub_number. When the footer binds, cal multiplies each line's two numeric labels, writes each
 * product to label3 and accumulates the total in sum, which the footer then shows. The two buttons
 * forward the order id to ad_submsave with action pass or del.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace eshop
{
	/// <summary>
	/// ad_subm 的摘要说明。
	/// </summary>
	public class ad_subm : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Button mybutton1;
		protected System.Web.UI.WebControls.Button mybutton2;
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
		/// <summary>
		/// Order id from the request, kept in a field so that the button handlers can forward it.
		/// </summary>
		private string sub_ids;
		Sub mysub=new Sub();
		Basket mybasket=new Basket();
		private void Page_Load(object sender, System.EventArgs e)
		{
			if(Session["admin_name"]==null)
				Response.Redirect("ad_login.aspx");
			// 在此处放置用户代码以初始化页面
			sub_ids=Request["sub_id"].ToString().Trim();
			// The lookup runs on every request, postbacks included, so sub_ids is set before any
			// button handler reads it.
			System.Data.DataRow eachrow=mysub.GetSubById(sub_ids);
			try
			{
				sub_id.Text=sub_ids;
				sub_number.Text=eachrow["sub_number"].ToString();
				qian.Text=eachrow["qian"].ToString();
				username.Text=eachrow["user_name"].ToString();
				sub_date.Text=eachrow["sub_date"].ToString();
				sub_to.Text=eachrow["sub_to"].ToString();
				sub_adds.Text=eachrow["sub_adds"].ToString();
				sub_tel.Text=eachrow["sub_tel"].ToString();
				sub_mail.Text=eachrow["sub_mail"].ToString();
				other.Text=eachrow["other"].ToString();
				// Basket lines are looked up by the order number, not by the order id.
				myrepeater.DataSource=mybasket.GetBasketBySub(eachrow["sub_number"].ToString().Trim());
				myrepeater.DataBind();
			}
			catch(Exception e1)
			{
				Response.Write(e1.ToString());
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
			this.mybutton1.Click += new EventHandler(this.mybutton1_Click);
			this.mybutton2.Click += new EventHandler(this.mybutton2_Click);
			this.myrepeater.ItemDataBound +=new DataGridItemEventHandler(this.myrepeater_ItemDataBound); 
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
		private void mybutton1_Click(object sender, System.EventArgs e)
		{
			Server.Transfer("ad_submsave.aspx?action=pass&sub_id="+sub_ids);	
		}

		private void mybutton2_Click(object sender, System.EventArgs e)
		{
			Server.Transfer("ad_submsave.aspx?action=del&sub_id="+sub_ids);	
		}
		/// <summary>
		/// Running total of all line products; cal fills it when the footer binds.
		/// </summary>
		int sum=0;
		/// <summary>
		/// Items already holds the data rows when the footer binds. Example: a row with 2 and 15
		/// gets 30 in label3 and adds 30 to sum. A label that is not numeric stops the loop, and
		/// the error is written to the response.
		/// </summary>
		private void cal()
		{
			try
			{
				int number0,number1;
				foreach(DataGridItem eachdatagrid in myrepeater.Items)
				{
					number0=int.Parse(((Label)eachdatagrid.FindControl("label1")).Text);
					number1=int.Parse(((Label)eachdatagrid.FindControl("label2")).Text);
					sum=sum+(number0*number1);
					((Label)eachdatagrid.FindControl("label3")).Text=(number0*number1).ToString();
				}
			}
			catch(Exception e1)
			{
				Response.Write(e1.ToString());
			}

		}

		private void myrepeater_ItemDataBound(object sender, DataGridItemEventArgs e)
		{
			{
				// Only the footer triggers the total: Cells[0] gets the caption and Cells[3] gets
				// the sum.
				if(e.Item.ItemType==ListItemType.Footer)
				{
					
					cal();
					e.Item.Cells[0].Text="总和为: ";
					e.Item.Cells[3].Text=sum.ToString();


				}
			}		
		}
	}
}
