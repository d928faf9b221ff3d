/*
 * Shows one product's detail page. RepeaterDataBind takes hw_id from the query string, defaulting
 * to "1", loads the product table through hw, and binds it. It then fills the second content
 * label, the comment-form link and the recommended badge. Finally, it binds comments from Comment
 * and settings from Sys. Binding happens only on the first request. Any failure in these steps
 * leaves a generic warning in place of the rest.
 */
using System;
using System.Data;
using System.Data.SqlClient; 
using System.Drawing;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace eshop
{
	/// <summary>
	/// views 的摘要说明。
	/// </summary>
	public class views : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Repeater hws;
		protected System.Web.UI.WebControls.Repeater com; 
		protected System.Web.UI.WebControls.Repeater sys; 
		protected System.Web.UI.WebControls.Image tuijian;
		protected System.Web.UI.WebControls.Label nocomment;
		
		protected System.Web.UI.WebControls.Label hw_content2;
		protected System.Web.UI.WebControls.HyperLink addly;
		
		hw myhws=new hw(); 
		Comment mycom=new Comment(); 
		Sys mysys=new Sys(); 
		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!Page.IsPostBack) 
			{
				RepeaterDataBind();
		   }

		}
		private void RepeaterDataBind()
		{
			try
			{
				string hw_id;
				if (Request.QueryString["hw_id"] != null) 
				{
					hw_id=Request.QueryString["hw_id"].ToString(); 
				} 
				else
				{
					hw_id="1"; 
				}
			
				DataTable dt=myhws.GetHwTable(hw_id); 
				// Rows[0] throws when no product has this id, and the outer catch turns that into
				// the warning message.
				DataRow oRow=dt.Rows[0]; 

				hws.DataSource=dt;
				hws.DataBind(); 

				this.hw_content2.Text=oRow["hw_content2"].ToString();
				// The query value is inserted into the script link unchanged.
				this.addly.NavigateUrl="javascript:openScript('addly.aspx?id="+hw_id+"',450,300)";
				try
				{
					// A bit column renders as "True" through ToString, and any other value hides
					// the image; the empty catch keeps a missing tuijian column from aborting the
					// comments and settings below.
					if (oRow["tuijian"].ToString()=="True")
						tuijian.ImageUrl="img/ttt.gif";  
					else
						tuijian.Visible=false;
				}
				catch
				{
				}
				DataTable dtcom=mycom.GetCom(hw_id);
				// With no comment rows, the comment repeater is left unbound and a notice is shown
				// in its place.
				if (dtcom.Rows.Count==0)
				{
					nocomment.Text="暂且没有关于该产品的留言（留言必须经管理员确认回复之后方可显示）"; 
				}
				else
				{
					com.DataSource=dtcom; 
					com.DataBind();
				}
				sys.DataSource=mysys.GetSys(); 
				sys.DataBind(); 
			}
			catch
			{
				Response.Write("<p align=center><b>请勿进行非法操作</b></p>");
				return; 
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
