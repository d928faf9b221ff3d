/*
 * Shows one news item chosen by the news_id value, with its picture panel shown only when a
 * picture path is stored. MyDataBind runs only on requests that are not postbacks. It hides both
 * panels, redirects on an empty id and stops on an id that Functions.IsNumber rejects. It then
 * loads the row with News.GetNewsByIdX and fills the labels and the repeater.
 */
using System;
using System.Data;
using System.Drawing;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace eshop
{
	/// <summary>
	///		viewnews 的摘要说明。
	/// </summary>
	public class viewnews : System.Web.UI.Page
	{
		News myview= new News();
		protected System.Web.UI.WebControls.Label none;
		protected System.Web.UI.WebControls.Label newscon;
		protected System.Web.UI.WebControls.Repeater shownews;
		protected System.Web.UI.WebControls.Image newspic;
		protected System.Web.UI.WebControls.Panel img;
		protected System.Web.UI.WebControls.Panel con;

		private void Page_Load(object sender, System.EventArgs e)
		{
			//Put user code to initialize the pag1e here
			if(!Page.IsPostBack)
				MyDataBind();
		}

		private void MyDataBind()
		{
			// Both panels start hidden, so a missing item or a failure leaves them invisible.
			img.Visible=false;
			con.Visible=false;
			try
			{
				string i;
				try
				{
					i=Request["news_id"].ToString().Trim();
				}
				catch
				{
					i="";
				}
				if(i=="")
					Response.Redirect("index.aspx");
				else
				{
					if(Functions.IsNumber(i)==false)				//是否合法查询
					{
						Response.Write("<p align=center><b>请勿进行非法操作</b></p>");
						return;
					}
					DataTable dt=myview.GetNewsByIdX(i);
					if(dt.Rows.Count==0)
					{
						none.Text="此信息不存在或者已被删除";
					}
					else
					{
						none.Text="";
						// The empty test uses the untrimmed value, so a path of only spaces still
						// shows the panel, with an empty ImageUrl after Trim.
						if(dt.Rows[0]["news_pic"].ToString()!="")
						{
							img.Visible=true;
							newspic.ImageUrl = dt.Rows[0]["news_pic"].ToString().Trim();
						}
						con.Visible=true;
						// Label.Text is not encoded, so markup stored in news_content renders as
						// HTML.
						newscon.Text=dt.Rows[0]["news_content"].ToString().Trim();
						shownews.DataSource=dt;
						shownews.DataBind() ;
					}
				}
			}
			catch(Exception ee)
			{
				Response.Write(ee.ToString());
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
