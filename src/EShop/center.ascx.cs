/*
 * User control that rebinds three lists on every load, postbacks included: DataList1 from
 * hw.GetHwTuijian8, DataList2 from hw.GetHwTop8, and the banner repeater from Logo.GetLogo. Each
 * load queries all three sources again.
 */
namespace eshop
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///		center 的摘要说明。
	/// </summary>
	public class center : System.Web.UI.UserControl
	{
		private hw myhw = new hw();
		private Logo mylogo = new Logo();
		protected System.Web.UI.WebControls.DataList DataList1;
		protected System.Web.UI.WebControls.DataList DataList2;
		protected System.Web.UI.WebControls.Repeater banner;
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			DataList1.DataSource = myhw.GetHwTuijian8();
			DataList1.DataBind();

			DataList2.DataSource = myhw.GetHwTop8();
			DataList2.DataBind();

			banner.DataSource = mylogo.GetLogo();
			banner.DataBind();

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
