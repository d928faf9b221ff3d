/*
 * Order detail view for administrators. The sub_number query value selects an order header through
 * mysub.GetSubByNumber, and its fields fill the labels. The order's line items from
 * mybasket.GetBasketBySub are bound to the myrepeater grid. When the grid binds its footer, cal
 * multiplies label1 by label2 in every row, writes each product into label3 and adds it to sum,
 * which the footer then shows.
 */
namespace eshop
{
	using System;
    using System.Data;

	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	/// 报表单main 的摘要说明。
	///  类库所有方法
    ///5.GetSubByNumber(string Sub_Number);// 按预订单号查询
	/// </summary>
	public class ad_report : System.Web.UI.Page
	{
		string sub_numbers;
		Sub mysub=new Sub();
		Basket mybasket=new Basket();
		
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
        /// Running total built by cal; each request gets a new page instance, so it starts at 0.
        /// </summary>
        int sum=0;

		//-----------------------------------------
		private void Page_Load(object sender, System.EventArgs e)
		{
			//如果为空就跳转到管理员登陆页面
			if(Session["admin_name"]==null)
				Response.Redirect("ad_login.aspx");
			sub_numbers = Request["sub_number"].ToString().Trim();
			DataRow GetSub = mysub.GetSubByNumber(sub_numbers);
			try
			{
				sub_id.Text = GetSub["sub_id"].ToString();
				sub_number.Text=sub_numbers;
				qian.Text=GetSub["qian"].ToString();
				username.Text=GetSub["user_name"].ToString();
				sub_date.Text =GetSub["sub_date"].ToString();
                sub_to.Text = GetSub["sub_to"].ToString();
				sub_adds.Text=GetSub["sub_adds"].ToString();
				sub_tel.Text=GetSub["sub_tel"].ToString();
				sub_mail.Text=GetSub["sub_mail"].ToString();
				other.Text=GetSub["other"].ToString();
				// Line items are looked up by the sub_number stored in the fetched row, trimmed.
				this.myrepeater.DataSource = mybasket.GetBasketBySub(GetSub["sub_number"].ToString().Trim());
				this.myrepeater.DataBind();				
			}
			catch(Exception ex)
			{
				Response.Write(ex.ToString());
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
			this.myrepeater.ItemDataBound +=new DataGridItemEventHandler(myrepeater_ItemDataBound);
			this.Load += new System.EventHandler(this.Page_Load);
		}
	

		private void cal()
		{
			try
			{			
				int label1,label2;			
				foreach (DataGridItem item in myrepeater.Items)
				{
					// For example, label1 3 and label2 25 give 75 in label3 and add 75 to sum.
					// Text that is not an integer makes int.Parse throw, and the error is printed.
					label1=int.Parse(((Label)(item.FindControl("label1"))).Text);
					label2=int.Parse(((Label)(item.FindControl("label2"))).Text);
					sum=sum+label1*label2;
					((Label)(item.FindControl("label3"))).Text=(label1*label2).ToString();
				}			
			}
			catch(Exception ex)
			{
				Response.Write(ex.ToString());
			}
		}
		private void myrepeater_ItemDataBound(Object sender, DataGridItemEventArgs e)
		{
			try
			{
				// The footer is bound after all data rows, so Items already holds every row when
				// cal runs.
				if (e.Item.ItemType == ListItemType.Footer)
				{
					cal();
					e.Item.Cells[0].Text = "总和为: ";				
					// Cells[3] requires the grid to have at least four columns.
					e.Item.Cells[3].Text = sum.ToString();
				}
			}
			catch(Exception ex)
			{
                Response.Write(ex.ToString());
			}
		}	
			
	}
}
