/*
 * Shows one order for editing. Page_Load checks that the order's user_name equals the session's,
 * then fills the textboxes and the order's basket grid. It then rebuilds the four payment choices
 * in qian and selects the stored one. The footer total comes from cal and sum, as on the read-only
 * order page. Both buttons hand the request to submoresave with Server.Transfer, carrying sub_id
 * and either action=edit or action=del in the query string; for edit, the new values are read
 * there from the request.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace eshop
{
	/// <summary>
	/// submoredit 的摘要说明。
	/// </summary>
	public class submoredit : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Button mybutton1;
		protected System.Web.UI.WebControls.Button mybutton2;
		protected System.Web.UI.WebControls.Label sub_id;
		protected System.Web.UI.WebControls.Label sub_number;
		protected System.Web.UI.WebControls.Label username;
		protected System.Web.UI.WebControls.Label sub_date;
		protected System.Web.UI.WebControls.TextBox sub_to;
		protected System.Web.UI.WebControls.TextBox sub_adds;
		protected System.Web.UI.WebControls.TextBox sub_tel;
		protected System.Web.UI.WebControls.TextBox sub_mail;
		protected System.Web.UI.WebControls.TextBox other;
		protected System.Web.UI.WebControls.DropDownList qian;
		protected System.Web.UI.WebControls.DataGrid myrepeater;
		string sub_ids;
		string qianstr;
		Sub mysub = new Sub();
		Basket mybasket = new Basket();

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Runs on postbacks too, so sub_ids is set before either button handler uses it; a
			// missing sub_id throws here, outside the try.
			sub_ids=Request["sub_id"].ToString().Trim();
			DataRow dr = mysub.GetSubById(sub_ids);
			// A null session value or a different name fails this comparison and stops the page
			// before any data is shown.
			if(!object.Equals(Session["user_name"],dr["user_name"].ToString()))
			{
				Response.Write("请勿进行非法操作");
				return;
			}
			try
			{
				sub_id.Text=sub_ids;
				sub_number.Text=dr["sub_number"].ToString();
				// The stored payment method waits in qianstr because qian is filled only after
				// this block. If the try fails before this line, qianstr stays null and no choice
				// matches it.
				qianstr=dr["qian"].ToString().Trim();
				username.Text=dr["user_name"].ToString();
				sub_date.Text=dr["sub_date"].ToString();
				sub_to.Text=dr["sub_to"].ToString();
				sub_adds.Text=dr["sub_adds"].ToString();
				sub_tel.Text=dr["sub_tel"].ToString();
				sub_mail.Text=dr["sub_mail"].ToString();
				other.Text=dr["other"].ToString();
				myrepeater.DataSource = mybasket.GetBasketBySub(dr["sub_number"].ToString().Trim());
				myrepeater.DataBind();


			}
			catch(Exception ex)
			{
				Response.Write(ex.ToString());
			}
			// These values are compared as exact strings with the stored qian text by
			// DropDownListEval, so they must match it character for character.
			qian.Items.Add(new ListItem("货到付款", "货到付款"));
			qian.Items.Add(new ListItem("在线支付(实时到帐)", "在线支付(实时到帐)"));
			qian.Items.Add(new ListItem("银行转帐", "银行转帐"));
			qian.Items.Add(new ListItem("邮政汇款", "邮政汇款"));
			DropDownListEval(qianstr);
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
			this.mybutton1.Click += new System.EventHandler(this.mybutton1_Click);
			this.mybutton2.Click += new System.EventHandler(this.mybutton2_Click);
			this.myrepeater.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.myrepeater_ItemDataBound);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void mybutton2_Click(object sender, System.EventArgs e)
		{
			Server.Transfer("submoresave.aspx?action=del&sub_id=" + sub_ids);
			
		}

		private void mybutton1_Click(object sender, System.EventArgs e)
		{
			// Server.Transfer keeps this request's form data, so submoresave can read the edited
			// fields from Request along with action and sub_id.
			Server.Transfer("submoresave.aspx?action=edit&sub_id=" + sub_ids);
		}

		
		/// <summary>
		/// Reset per request with the page object and accumulated by cal during footer binding.
		/// </summary>
		int sum = 0;

		private void cal() //计算每个 item 的金额及总和
		{
			try
			{
				int a,b;
				foreach (DataGridItem mydg in myrepeater.Items) 
				{
					// Example: quantities 2 and 10 give 20 in label3 and add 20 to sum; a
					// non-integer label stops the loop, and its exception text is written out.
					a=int.Parse(((Label)mydg.FindControl("label1")).Text);
					b=int.Parse(((Label)mydg.FindControl("label2")).Text);
					sum = sum + a*b;
					((Label)mydg.FindControl("label3")).Text = (a*b).ToString(); 
				} 
			}
			catch(Exception ex)
			{
				Response.Write(ex.ToString());
			}
		}

		private void myrepeater_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			// The footer binds after all item rows, so cal sees every item before the total goes
			// into Cells[3].
			if (e.Item.ItemType==ListItemType.Footer)
			{
				cal();
				e.Item.Cells[0].Text = "总和为: ";
				e.Item.Cells[3].Text = sum.ToString();
			}
		}

		/// <summary>
		/// Tries indexes 0 to 3 in turn and leaves SelectedIndex on the first item whose Value
		/// equals qianstr; for example, 银行转帐 stops at 2. With no match the loop ends with index 3
		/// selected. The limit of 4 matches the items added in Page_Load, and any exception is
		/// ignored.
		/// </summary>
		private void DropDownListEval(string qianstr)
		{
			int i=0;
			try
			{	
				for( i = 0; i < 4; i++)
				{
					qian.SelectedIndex= i;
					if(qian.SelectedItem.Value==qianstr)
					{break;}
				}
			}
			catch
			{
			}
		}
	}
}
