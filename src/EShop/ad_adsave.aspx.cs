/*
 * Saves up to three banner settings, each a url and banner pair. Each pair is handled in its own
 * try, so a missing field in one block does not stop the others. A pair is written only when both
 * trimmed values are non-empty.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
namespace eshop
{
	public class ad_adsave : System.Web.UI.Page
	{
		private string url;
		private string banner;

		private string url1;
		private string banner1;



		private string url2;
		private string banner2;

        Logo mylogo = new Logo();
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(Session["admin_name"]==null)
				Response.Redirect("ad_login.aspx");
			try
			{
				url= Request["url"].Trim();
				banner=Request["banner"].Trim();
                // && short-circuits, so UpdateBanner runs only when both strings are non-empty;
                // empty input or a false result writes nothing.
                if (url != "" && banner != "" && mylogo.UpdateBanner(banner, url))
					Response.Write("<br><br>首页中部广告修改成功");
			}
			catch(Exception ex)
			{
			 // Unlike the other two blocks, this one shows the full exception text.
			 Response.Write(ex.ToString());
			}
			try
			{
				url1=Request["url1"].Trim();
				banner1=Request["banner1"].Trim();
                if (url1 != "" && banner1 != "" && mylogo.UpdateBanner1(banner1, url1))
					Response.Write("<br><br>大类顶部广告修改成功");
			}
			catch
			{
				Response.Write("<br><br>大类顶部广告修改失败");
			}
			try
			{
				url2=Request["url2"].Trim();
				banner2=Request["banner2"].Trim();
                if (url2 != "" && banner2 != "" && mylogo.UpdateBanner2(banner2, url2))
					Response.Write("<br><br>小类顶部广告修改成功");
			}
			catch
			{
				Response.Write("<br><br>小类顶部广告修改失败");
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
