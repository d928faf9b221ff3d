/*
 * Stores a visitor's comment on a product named by the request's id value. A missing or empty id
 * redirects to index.aspx, and an unknown id shows an error. Otherwise the mail address and
 * encoded comment are saved with the current server time through Comment.AddCom.
 */
namespace eshop
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///		Comment_Save 的摘要说明。
	/// </summary>
	public class Comment_Save : System.Web.UI.Page
	{
		private Comment mycom = new Comment();
		private hw myhw = new hw();
		protected System.Web.UI.WebControls.Label err;
		private void Page_Load(object sender, System.EventArgs e)
		{
			string hwid ;
			try
			{
				// A missing id makes ToString throw. The catch turns that into an empty id, which
				// then redirects.
				hwid = Request["id"].ToString().Trim();
			}
			catch
			{
				hwid ="";
			}
			if (hwid =="")
			{
				Response.Redirect("index.aspx");
			}
			else if (myhw.IsExistHwId(hwid))
			{
				string MailX = Request["MailX"].ToString().Trim();
				// The empty check below runs on the encoded text, not the raw input.
				string CommentX = Functions.Encode(Request["CommentX"].ToString().Trim());
				string dateX = System.DateTime.Now.ToString().Trim();
				if (MailX =="" || CommentX =="")
				{
					err.Text = "您没有给出邮件地址或任何内容，无法添加到数据库！";
				}
				else
				{
					mycom.AddCom(hwid,MailX,CommentX,dateX);
					err.Text = "您所提交的评论已经成功存储入数据库！（留言必须经管理员确认回复之后方可显示） ";
				}	
			}
			else
			{
				err.Text = "不存在您所留言的商品！";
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
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
	}
}
