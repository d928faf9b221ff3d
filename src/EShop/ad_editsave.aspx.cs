/*
 * Saves an edited record through Book.UpdateBook from posted values and writes a success or
 * failure message. The update is only attempted when key1, title and the encoded nr are not empty
 * strings, and any exception also reports failure.
 */
namespace eshop
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///		ad_editsave 的摘要说明。
	/// </summary>
	public class ad_editsave : System.Web.UI.Page
	{
		Book mybook=new Book();
		private void Page_Load(object sender, System.EventArgs e)
		{
			if(Session["admin_name"]==null)
			{
				Response.Redirect("ad_login.aspx");
			}
			try
			{

				string id=Request["id"].Trim();
				string title,typeid,key1,from1,author,img1,img2,nr;
				title=Request["title"];
				typeid=Request["typeid"];
				key1=Request["key1"];
				from1=Request["from1"];
				author=Request["author"];
				// img1 is taken from the form field named hw_pic, not img1.
				img1=Request["hw_pic"];
				img2=Request["img2"];
				nr=Functions.Encode(Request["nr"].ToString());
				if(key1!="" && title!="" && nr!="")
				{
					
					// UpdateBook takes the id as its last argument, after the content fields.
					if(mybook.UpdateBook(title,typeid,key1,from1,author,img1,img2,nr,id))
						Response.Write("<br><br>网站信息修改成功");
					else
						Response.Write("<br><br>网站信息修改失败");
				}
				else
					Response.Write("<br><br>网站信息修改失败");
			}
			catch{Response.Write("<br><br>网站信息修改失败");}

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
