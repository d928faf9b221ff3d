/*
 * Runs in a child window of a dialog. On first load the browser copies the parent window's
 * dialogArguments into the text box. On postback the server emits a script that returns the edited
 * text as the parent's returnValue and closes the parent window.
 */
namespace CommonFunction
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///		childPage 的摘要说明。
	/// </summary>
	public class childPage : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.TextBox txtNewValue;
		protected System.Web.UI.WebControls.Button btnSubmit;
		protected System.Web.UI.HtmlControls.HtmlControl MyBody;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			if (IsPostBack)
			{
				string script = "<script>\r\n";

				// Backslashes are doubled before quotes are escaped, so each text can sit inside
				// the single-quoted JavaScript literal. Example: a'b becomes a\'b. If the order
				// were reversed, the backslash added for the quote would be doubled again.
				script += "window.parent.returnValue='" + txtNewValue.Text.Replace("\\","\\\\").Replace("'","\\'") + "'\r\n";

				script += "window.parent.close()\r\n";

				script += "</script>\r\n";

				if (!IsClientScriptBlockRegistered("clientScript")) RegisterClientScriptBlock("clientScript", script);

			}

			// This is added only on the first request. The browser reads dialogArguments through
			// document.childPage when the body loads.
			if (!IsPostBack) MyBody.Attributes.Add("onload", "document.childPage.txtNewValue.value=window.parent.dialogArguments");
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
			this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void btnSubmit_Click(object sender, System.EventArgs e)
		{
		
		}
	}
}
