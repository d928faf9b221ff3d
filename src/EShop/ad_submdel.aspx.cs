/*
 * Deletes one order and its basket lines, identified by the sub_id and sub_number request values,
 * and writes a success or failure message. Because of the &&, DelBasketBySub runs only when
 * DelSubById returns true. Any exception, including one from a missing request value, is written
 * to the response.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace eshop
{
	/// <summary>
	/// ad_submdel 的摘要说明。
	/// </summary>
	public class ad_submdel : System.Web.UI.Page
	{
		Sub mysub=new Sub();
		Basket mybasket=new Basket();
		private void Page_Load(object sender, System.EventArgs e)
		{
			if(Session["admin_name"]==null)
				Response.Redirect("ad_login.aspx");
			// 在此处放置用户代码以初始化页面
			try
			{
				string sub_id=Request["sub_id"].ToString();
				string sub_number=Request["sub_number"].ToString();
				if(mysub.DelSubById(sub_id) && mybasket.DelBasketBySub(sub_number))
					Response.Write("订单删除成功");
				else
					Response.Write("订单删除失败");
			}
			catch(Exception e1)
			{
				Response.Write(e1.ToString());
			}
		}

		#region Web 窗体设计器生成的代码
        override protected void OnInit(EventArgs e)
		{
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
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
