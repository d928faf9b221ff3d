/*
 * Reply form for one comment: it loads the comment for the id query value, shows its text and date
 * in labels, and puts the decoded reply into the fu box. The button passes the id on to
 * ad_fulysave.aspx through Server.Transfer.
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
	///		ad_fuly 的摘要说明。
	/// </summary>
	public class ad_fuly : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Button mybutton;
		protected System.Web.UI.WebControls.Label CommentX;
		protected System.Web.UI.WebControls.Label dateX;
		protected System.Web.UI.WebControls.TextBox fu;

		Comment mycomment=new Comment();
		private string id;
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(Session["admin_name"]==null)
			{
				Response.Redirect("ad_login.aspx");
			}
			// A missing id makes ToString throw, and neither this line nor the lookup after it is
			// inside the try below.
			id=Request["id"].ToString();
			DataRow dr=mycomment.GetCommentById(id);
			try
			{
				CommentX.Text=dr["CommentX"].ToString();
				dateX.Text=dr["dateX"].ToString();
				// The reply is stored encoded, so it is decoded before editing.
				fu.Text=Functions.Decode(dr["fu"].ToString());
			}
			catch{Response.Write("此信息不存在或者已被删除");}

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
		private void mybutton_Click(object sender, System.EventArgs e)
		{
			Server.Transfer("ad_fulysave.aspx?id="+id);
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

	}
}
