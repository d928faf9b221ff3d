/*
 * Deletes an order and its basket rows, reached by a transfer from ad_viewsub with sub_id; a
 * session without admin_name is redirected to the login page first. The sub_number is read before
 * the order row is deleted, because the basket rows are then deleted by that number. Because of
 * the &&, the basket rows are left alone if deleting the order returns false.
 */
namespace eshop
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///		ad_viewsubsave 的摘要说明。
	/// </summary>
	public class ad_viewsubsave : System.Web.UI.Page
	{
		///定义逻辑类变量
		private Sub mysub = new Sub();
		private Basket mybasket = new Basket();

		///页面装载事件
		private void Page_Load(object sender, System.EventArgs e)
		{
			///判断是否登入控制后台
			if(Session["admin_name"]==null)
				Response.Redirect("ad_login.aspx");
			try
			{
				///取得订单号
				string sub_id = Request["sub_id"].ToString();
				string sub_number;

				///取得订单数据
				DataRow mydr = mysub.GetSubById( sub_id );
				sub_number = mydr["sub_number"].ToString();

				///删除订单
				if ( mysub.DelSubById(sub_id) && mybasket.DelBasketBySub(sub_number))
					Response.Write("<br><br>订单删除成功");
				else
					Response.Write("<br><br>订单删除失败");
				
			}
			catch
			{
				Response.Write("<br><br>订单删除失败");
			}
		}

		#region Web 窗体设计器生成的代码
		protected override void OnInit(EventArgs e)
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
