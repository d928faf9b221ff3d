/*
 * Admin editor for the registration agreement: the reg column of the system record goes through
 * Functions.Decode into the text box, and any load error is swallowed. The save button uses
 * Server.Transfer, which keeps the posted form. Page_Load refills the box on that postback, but
 * ad_xieyisave reads the edited text from the request.
 */
namespace eshop
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///		ad_xieyi 的摘要说明。
	/// </summary>
	public class ad_xieyi : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.TextBox reg;
		protected System.Web.UI.WebControls.Button mybutton;
		private Sys mysys = new Sys();		///定义系统接口类
		///页面装载事件
		private void Page_Load(object sender, System.EventArgs e)
		{
			///判断是否登入后台
			if(Session["admin_name"]==null)
				Response.Redirect("ad_login.aspx");
			try
			{
				//从系统型数据中读取注册协议
				DataRow mydr = mysys.GetSysAll();
				this.reg.Text = Functions.Decode( mydr["reg"].ToString() );
			}
			catch
			{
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
		
		///保存按钮的单击事件处理器
		private void mybutton_Click(object sender, System.EventArgs e)
		{
			Server.Transfer("ad_xieyisave.aspx");
		}

		///设计器支持所需的方法 - 不要使用代码编辑器修改
		///此方法的内容。
		private void InitializeComponent()
		{    
			this.mybutton.Click += new System.EventHandler(this.mybutton_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
	}
}
