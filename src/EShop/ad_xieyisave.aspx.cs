/*
 * Saves the registration agreement: the posted reg value goes through Functions.Encode, matching
 * the Decode that the editing page applies when reading it back, and is then stored with
 * UpdateSysReg. A missing reg value throws inside the try and shows the failure message, as a
 * false return does.
 */
namespace eshop
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///		ad_xieyisave 的摘要说明。
	/// </summary>
	public class ad_xieyisave : System.Web.UI.Page
	{
		private Sys mysys = new Sys();		///定义系统信息记录的逻辑类
		///页面装载事件
		private void Page_Load(object sender, System.EventArgs e)
		{
			///判断是否登入后台
			if(Session["admin_name"]==null)
				Response.Redirect("ad_login.aspx");
			try
			{
				///获得注册协议并更新系统信息记录中的注册协议
				string reg = Functions.Encode( Request["reg"].ToString() );
				if ( mysys.UpdateSysReg( reg ) )
					Response.Write("<br><br>注册协议修改成功");
				else
					Response.Write("<br><br>注册协议修改失败");
				
			}
			catch
			{
				Response.Write("<br><br>注册协议修改失败");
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
		
		///设计器支持所需的方法 - 不要使用代码编辑器修改
		///此方法的内容。
		private void InitializeComponent()
		{    
				this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
	}
}
