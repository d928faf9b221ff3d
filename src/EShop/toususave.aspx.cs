/*
 * Records a complaint about an order. Page_Load reads user_name and sub_number from the request,
 * checks through Sub that this user has that order and through Ts that the order has no complaint
 * yet, then adds one stamped with the current time. All of this runs only while the session value
 * locktmp equals "0". It is set to "1" after a successful add, so a refresh does not submit again
 * until tousu.aspx resets it to "0".
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace eshop
{
	/// <summary>
	/// toususave 的摘要说明。
	/// </summary>
	public class toususave : System.Web.UI.Page
	{
		protected static int locktmp=0;
		protected System.Web.UI.WebControls.Label err;
		Sub mysub=new Sub(); 
		Ts myts=new Ts(); 
		private void Page_Load(object sender, System.EventArgs e)
		{
			// A missing session entry does not equal "0", so a visitor who never opened tousu.aspx
			// gets no processing and only an empty label.
			string locktmp=Convert.ToString(Session["locktmp"]); 
			if (locktmp=="0")
			{
				try
				{
					if ((Request["user_name"]==null) || (Request["sub_number"]==null))
					{
						err.Text="投诉姓名或投诉订单号不能为空！"; 
						// Response.Redirect ends the request, so the message assigned just before
						// is never rendered.
						Response.Redirect("index.aspx"); 
					}
					else
					{

						string username=Request["user_name"].ToString().Trim();
						string subnumber=Request["sub_number"].ToString().Trim();
			
						if (!mysub.IsExist(username,subnumber))
							err.Text="<b>用户没有此订单信息!</b><br>"+
								"<a href='tousu.aspx'>点击这里返回</a>"; 
						else
						{
							if (myts.IsExist(subnumber))
								err.Text="<b>该用户已经提交过该订单的投诉了，请不要重复提交投诉信息!</b><br>"+
									"<a href='tousu.aspx'>点击这里返回</a>"; 
							else
							{
								// The time is formatted with the server's current culture and
								// passed on as text.
								string tsdate=DateTime.Now.ToString(); 
								myts.AddTs(username,subnumber,tsdate); 
								err.Text="<b>您的投诉订单为:<font color=red>" +subnumber+"</font><br>我们会尽快的处理给您一个满意的答复。<br>"+
									"<a href='index.aspx'>点击这里返回首页</a></b>"; 
								Session["locktmp"]="1"; 
							}
						}
					}
				}
				catch (Exception ex)
				{
					Response.Write(ex.ToString()); 
				}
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
