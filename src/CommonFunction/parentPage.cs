/*
 * Wires a button to open commonPage.aspx as a modal dialog and copy the dialog's return value into
 * the txtValue text box. Page_Load registers the script block once under the key clientScript, and
 * attaches OpenWin as the button's client onclick on every load.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace CommonFunction
{
	/// <summary>
	/// parentPage 的摘要说明。
	/// </summary>
	public class parentPage : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Button btnOpen;
		protected System.Web.UI.WebControls.TextBox txtValue;
		protected System.Web.UI.WebControls.Label Label1;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(!IsClientScriptBlockRegistered("clientScript"))
			{
				String strScript = "<script>\r\n";
				strScript += "function OpenWin(){\r\n";
				// The script reaches the text box through the form named parentPage, so the form
				// and the box must render with those names; the box's current text is passed as
				// the dialog argument.
				strScript += "var str=window.showModalDialog('commonPage.aspx',document.parentPage.txtValue.value)\r\n";
				strScript +="if(str!=null)  document.parentPage.txtValue.value=str\r\n";
				strScript += "}\r\n";
				strScript += "</script>";
				RegisterClientScriptBlock("clientScript",strScript);
			}
			btnOpen.Attributes.Add("onclick","OpenWin()");
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
