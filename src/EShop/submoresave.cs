/*
 * Carries out an edit or delete handed over by the order pages through Server.Transfer. It reads
 * action and sub_id, loads the order, and acts only when the order's user_name equals the
 * session's. For edit, six fields come from the request and go to UpdateSubById; for del, the sub
 * row and its basket rows are removed. Each outcome writes one status line, and any exception
 * writes a general failure line.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace eshop
{
	/// <summary>
	/// submoresave 的摘要说明。
	/// </summary>
	public class submoresave : System.Web.UI.Page
	{
		Sub mysub = new Sub();
		Basket mybasket = new Basket();
		Users myusers = new Users();

		private void Page_Load(object sender, System.EventArgs e)
		{
			try
            {
				// Request values are trimmed directly, so a missing action or sub_id throws
				// NullReferenceException and ends in the catch.
				string action=Request["action"].Trim();
				string sub_id =Request["sub_id"].Trim();
				string sub_number;
				DataRow dr = mysub.GetSubById(sub_id);
				sub_number=dr["sub_number"].ToString();
				string user_name=dr["user_name"].ToString();
				if(!object.Equals(Session["user_name"],user_name))
					Response.Write("<br><br>请勿进行非法操作");
				else if(action=="edit")
				{
					string sub_to=Request["sub_to"].Trim();
					string sub_adds=Request["sub_adds"].Trim();
					string sub_tel=Request["sub_tel"].Trim();
					string sub_mail=Request["sub_mail"].Trim();
					string other=Request["other"].Trim();
					string qian=Request["qian"].Trim();
					if(mysub.UpdateSubById(sub_id, sub_to, sub_adds, sub_tel, sub_mail, other, qian))
						Response.Write("<br><br>订单修改成功");
					else
						Response.Write("<br><br>订单修改失败");
				}
				else if(action=="del")
				{
					// && short-circuits: basket rows are deleted only after the sub row delete
					// returns true. If that first delete succeeds and the basket delete fails, the
					// order row is already gone when failure is reported.
					if(mysub.DelSubById(sub_id)&&(mybasket.DelBasketBySub(sub_number)))
					{
						Response.Write("<br><br>订单删除成功");
					}
					else
					{
						Response.Write("<br><br>订单删除失败");
					}

				}
				else
				{
					// Any other action value only writes a return prompt.
					Response.Write("返回");
				}
			}
			catch
			{
				Response.Write("<br><br>订单操作失败");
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
