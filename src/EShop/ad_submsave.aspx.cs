/*
 * Applies an admin action, chosen by the action request value, to one order. For pass on an
 * unconfirmed order, it sends the basket totals to UpdateBuymoney and UpdateSavemoney and sends
 * each basket line's count to hw.UpdateHwbuys. Only when all of these report success does it mark
 * the order and its basket as passed. For del it removes the order and its basket rows; any other
 * action writes 返回.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace eshop
{
	/// <summary>
	/// ad_submsave 的摘要说明。
	/// </summary>
	public class ad_submsave : System.Web.UI.Page
	{
		Sub mysub=new Sub();
		Basket mybasket=new Basket();
		Users myusers=new Users();
		hw myhw=new hw();

		private void Page_Load(object sender, System.EventArgs e)
		{
			if(Session["admin_name"]==null)
				Response.Redirect("ad_login.aspx");
			// 在此处放置用户代码以初始化页面
			string action,sub_id,sub_number,user_name;
			DataRow subrow;
			string p_price,p_num;
			string hw_id,hw_buys;
			int i,j=0;
			try
			{
				action=Request["action"].ToString().Trim();
				sub_id=Request["sub_id"].ToString();
				subrow=mysub.GetSubById(sub_id);
				sub_number=subrow["sub_number"].ToString();
				user_name=subrow["user_name"].ToString();
				// A sub_check other than "0" means the order is already confirmed, so a repeat
				// pass does not apply the updates again.
				if(action=="pass" && subrow["sub_check"].ToString()!="0")
					Response.Write("<br><br>订单已经确认");
				else if(action=="pass")
				{
					// sign turns false on any failed step; the order is marked passed only while
					// it is still true.
					bool sign=true;
					p_price=mybasket.GetBuymoney(sub_number).ToString();
					p_num=mybasket.GetIsbn(sub_number).ToString();
					if(!myusers.UpdateBuymoney(user_name,p_price))
						sign=false;
					if(!myusers.UpdateSavemoney(user_name,p_num))
						sign=false;
					
					// One row per basket line, and each line's basket_count is sent as that
					// product's sales increment. A failure is reported with its index and values,
					// and the loop goes on.
					DataTable thisrow=mybasket.GetBasketCount(sub_number);
					j=thisrow.Rows.Count;
					for(i=0;i<j;i++)
					{
						hw_id=thisrow.Rows[i]["hw_id"].ToString().Trim();
						hw_buys=thisrow.Rows[i]["basket_count"].ToString().Trim();
						if(!myhw.UpdateHwbuys(hw_id,hw_buys))
						{
							Response.Write("<br>销售计数失败i="+i+"\tj="+j+"\thw_id="+hw_id+"\thw_buys="+hw_buys);
							sign=false;
						}
					}
					if(sign)
					{
						// Both pass calls run even when the first one fails, and either failure
						// gives the 订单确认失败 message.
						if(!mysub.PassSubById(sub_id))
							sign=false;
						if(!mybasket.PassBasketBySub(sub_number))
							sign=false;
						if(sign)
							Response.Write("<br><br>订单已经确认");
						else
							Response.Write("<br><br>订单确认失败");
					}
					else
						Response.Write("<br><br>订单确认失败");
				}
				else if(action=="del")
				{
					// DelBasketBySub runs only when DelSubById returns true.
					if(mysub.DelSubById(sub_id) && mybasket.DelBasketBySub(sub_number))
						Response.Write("<br><br>订单删除成功");
					else
						Response.Write("<br><br>订单删除失败");
				}
				else
				{
					Response.Write("返回");
				}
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
