/*
 * Stores an admin reply to a comment: it reads the id and fu form values, encodes the reply, calls
 * Comment.UpdateFu and writes a success or failure message.
 */
namespace eshop
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///		ad_fulysave 的摘要说明。
	/// </summary>
	public class ad_fulysave : System.Web.UI.Page
	{
		Comment mycomment=new Comment();
		private string id;
		private string fu;

		private void Page_Load(object sender, System.EventArgs e)
		{
			if(Session["admin_name"]==null)
			{
				Response.Redirect("ad_login.aspx");
			}
			try
			{
				id=Request["id"];
				// A missing fu field makes ToString throw, and the catch below reports that as
				// failure.
				fu=Functions.Encode(Request["fu"].ToString());
				if(mycomment.UpdateFu(id,fu))
					Response.Write("<br><br>回复添加成功");
				else
					Response.Write("<br><br>回复添加失败");
			}
			catch{Response.Write("<br><br>回复添加失败");}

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
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

	}
}
