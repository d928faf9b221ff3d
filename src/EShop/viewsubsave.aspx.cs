/*
 * Deletes one order on request. It loads the order by sub_id and, only when its user_name equals
 * the session user, deletes the order and then its basket rows by order number, writing a success
 * or failure message. The && chain short-circuits, so an owner mismatch deletes nothing and a
 * failed order delete skips the basket delete. Any exception, including a missing sub_id or order,
 * produces the failure message.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace eshop
{
	/// <summary>
	/// viewsubsave 的摘要说明。
	/// </summary>
	public class viewsubsave : System.Web.UI.Page
	{
		Sub mysub=new Sub(); 
		Basket mybasket=new Basket(); 

		private void Page_Load(object sender, System.EventArgs e)
		{
			try
			{
				string subid=Request["sub_id"].ToString();
				string subnumber;
				DataRow result=mysub.GetSubById(subid);
				subnumber=result["sub_number"].ToString();
				if (object.Equals(Session["user_name"],result["user_name"].ToString()) && mysub.DelSubById(subid) && mybasket.DelBasketBySub(subnumber))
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
