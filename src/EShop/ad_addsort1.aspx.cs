/*
 * Applies one sort change chosen by the posted options field: rename, delete or new. Any other or
 * absent value does nothing.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
namespace eshop
{
	public class ad_addsort1 : System.Web.UI.Page
	{
        Sort mysort = new Sort();
        Nsort mynsort = new Nsort();
        hw myhw = new hw();
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
            if (Session["admin_name"] == null)
                Response.Redirect("ad_login.aspx");
            // Each branch calls ToString on the form fields it uses, so those fields must be
            // posted or a NullReferenceException escapes, as nothing here catches it.
            if (Request.Form["options"] == "rename")
                mysort.Update(Request.Form["reTitle"].ToString(), Request.Form["subject"].ToString());
            else if (Request.Form["options"] == "del")
            {
                // Deleting a sort also removes its Nsort rows and hw rows, all keyed by the same
                // subject value, through three calls in this order.
                mysort.DeleteSortById(Request.Form["subject"].ToString());
                mynsort.DelNsortBySort(Request.Form["subject"].ToString());
                myhw.DelHwBysort(Request.Form["subject"].ToString());
            }
            else if (Request.Form["options"] == "new")
                mysort.Add(Request.Form["newTitle"].ToString());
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
