/*
 * Adds an administrator from the adminname and adminpass values that ad_admin.aspx forwards
 * through Server.Transfer, and reports success or failure.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
namespace eshop
{
	public class ad_adminsave : System.Web.UI.Page
	{
        Admin myadmin = new Admin();
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(Session["admin_name"]==null)
			Response.Redirect("ad_login.aspx");
			
			try
			{
				// ToString on a missing field throws, and the catch turns that into the same
				// failure message as a false result from AddAdmin.
				string name = Request["adminname"].ToString();
				string pass=Request["adminpass"].ToString();
                if (myadmin.AddAdmin(name, pass))
					Response.Write("<br><br>管理员添加成功");
				else
					Response.Write("<br><br>管理员添加失败");
			}
			catch
			{
				Response.Write("<br><br>管理员添加失败");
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
