/*
 * Edit form for one record loaded through Book.GetBookById from the id query value, with a type
 * dropdown filled from Etypes.GetAllTypes(). Every request, postbacks included, rebinds the
 * dropdown and refills the boxes. Saving hands off through Server.Transfer to ad_editsave.aspx,
 * which reads the posted form values from Request rather than from these controls.
 */
namespace eshop
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Microsoft.VisualBasic;

	/// <summary>
	///		ad_edit 的摘要说明。
	/// </summary>
	public class ad_edit : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.DropDownList typeid;
		protected System.Web.UI.WebControls.Button mybutton;
		protected System.Web.UI.WebControls.TextBox title;
		protected System.Web.UI.WebControls.TextBox key1;
		protected System.Web.UI.WebControls.TextBox from1;
		protected System.Web.UI.WebControls.TextBox author;
		protected System.Web.UI.WebControls.TextBox img1;
		protected System.Web.UI.WebControls.TextBox img2;
		protected System.Web.UI.WebControls.TextBox nr;

		/// <summary>
		/// Trimmed id from the request; it is kept so the save button can pass it on.
		/// </summary>
		private string id;
		Etypes mytype=new Etypes();
		Book mybook=new Book();

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(Session["admin_name"]==null)
				Response.Redirect("ad_login.aspx");

			//绑定dropdownlist
			DataRow dr;
			DataTable dt=new DataTable();
			dt=mytype.GetAllTypes();
			typeid.DataSource=dt;
			typeid.DataValueField="id";
			typeid.DataTextField="typename";
			typeid.DataBind();
			// The row count sets how many dropdown entries DropDownListEval may step through.
			int i=dt.Rows.Count;
			id=Request["id"].ToString().Trim();
			//给文本框赋值
			try
			{
				dr=mybook.GetBookById(id);
				title.Text=dr["title"].ToString();
				key1.Text=dr["key1"].ToString();
				from1.Text=dr["from1"].ToString();
				// Author and image fields sit in their own empty catches, so a missing column
				// leaves those boxes blank and loading goes on.
				try
				{
					author.Text=dr["author"].ToString();
				}
				catch
				{}
				try
				{
					img1.Text=dr["img1"].ToString();
					img2.Text=dr["img2"].ToString();
				}
				catch
				{
				}
				// Stored text is decoded with Functions.Decode, the counterpart of the Encode call
				// used when saving.
				nr.Text=Functions.Decode(dr["nr"].ToString());
				string d=dr["typeid"].ToString();
				DropDownListEval(d,i);
			}
			catch (Exception err)
			{
				Response.Write(err.ToString());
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
			this.mybutton.Click += new System.EventHandler(this.mybutton_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void mybutton_Click(object sender, System.EventArgs e)
		{
			Server.Transfer("ad_editsave.aspx?id="+id);
		}

		/// <summary>
		/// Selects the entry whose value equals typeid by moving SelectedIndex up from 0 and
		/// stopping at the first match. With no match the last entry stays selected, and with len 0
		/// nothing changes. Errors are swallowed.
		/// </summary>
		private void DropDownListEval(string typeid,int len)
		{
			int i=0;
			try
			{
				for (i=0;i<len;i++)
				{
					this.typeid.SelectedIndex=i;
					if (this.typeid.SelectedItem.Value==typeid)
					{
						break;
					}
				}
			}
			catch
			{
				
			}
		}
	}
}
