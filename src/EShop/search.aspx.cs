/*
 * Searches products by keyword, narrowed to one category when sort_id is given, and shows the
 * matches in a repeater or a not-found message. A missing or empty keyword sends the visitor to
 * index.aspx, and errors from the search are written into the response.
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
	///		search 的摘要说明。
	/// </summary>
	public class search : System.Web.UI.Page
	{
		hw myhw=new hw();
		protected System.Web.UI.WebControls.Label none;
		protected System.Web.UI.WebControls.Repeater searchresult;

		private void Page_Load(object sender, System.EventArgs e)
		{
			//Put user code to initialize the pag1e here
			if(!Page.IsPostBack)
				RepeaterDataBind();
		}

		private void RepeaterDataBind()
		{
			string sort_id;
			string keyword;
			DataSet ds=new DataSet();
		
			try
			{
				keyword=Request["keyword"].ToString().Trim();
			}
			catch
			{
				keyword="";
			}
			if(keyword=="")
				Response.Redirect("index.aspx");
			else
			{
				try
				{
					try
					{
						sort_id=Request["sort_id"].ToString().Trim();
					}
					catch
					{
						sort_id="";
					}
					DataTable dt;
					// A non-empty sort_id selects SearchHwIdName with both values; otherwise
					// SearchHwName searches by keyword alone.
					if(sort_id!="")
						dt=myhw.SearchHwIdName(sort_id,keyword);
					else
						dt=myhw.SearchHwName(keyword);
					// On zero rows the repeater is left unbound, so it renders nothing on this
					// request.
					if(dt.Rows.Count==0)
					{
						none.Text="没有你要找的商品，请先确定商品的类别";
					}
					else
					{
						none.Text="";
						searchresult.DataSource=dt;
						searchresult.DataBind() ;
					}
				}
				catch(Exception e)
				{
					Response.Write(e.ToString());
				}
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
