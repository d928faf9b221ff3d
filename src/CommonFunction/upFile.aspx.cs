/*
 * Handles an upload page: when the button posts a file, the client file name is split into an
 * extension, and only jpg, gif, bmp or swf files are saved under the pic folder with a time-based
 * name. On success, the page writes a script that appends the saved relative path to a field in
 * the parent frame, and the status label shows a link to the file. Otherwise the label lists the
 * allowed extensions. An exception while mapping or saving is written to the response.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace CommonFunction
{
	/// <summary>
	/// upFile 的摘要说明。
	/// </summary>
	public class upFile : System.Web.UI.Page
	{


		private void Page_Load(object sender, System.EventArgs e)
		{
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
			this.btnUpFile.Click += new System.EventHandler(this.btnUpFile_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
		protected System.Web.UI.HtmlControls.HtmlInputFile fileUp;
		protected System.Web.UI.WebControls.Label strState; 
		protected System.Web.UI.WebControls.Button btnUpFile;

		private void btnUpFile_Click(object sender, System.EventArgs e)
		{
			
			string m_strFilePath="";   //文件路径 
			string m_strFileExt="";    //文件扩展名

			String m_strDateTime="";
			string m_tmpName;        //临时文件名

			System.Text.StringBuilder strOut = new System.Text.StringBuilder(" ");
			if("" != fileUp.PostedFile.FileName)
			{
				m_strFilePath=fileUp.PostedFile.FileName;
				// The extension is the text after the last dot; with no dot, LastIndexOf returns
				// -1, so the whole name becomes the extension and the type check below rejects it.
				m_strFileExt=m_strFilePath.Substring(m_strFilePath.LastIndexOf(".")+1);

				//上传文件的目标地址
				try
				{
					string  strLocalPath = Server.MapPath("pic/");

					m_tmpName=m_strFilePath.Substring(m_strFilePath.LastIndexOf("\\")+1);

					if(m_strFileExt == "jpg" || m_strFileExt == "gif" || m_strFileExt == "bmp" || m_strFileExt == "swf")
					{
						//添加时间以保证图片名字不重复
						m_strDateTime=DateTime.Now.ToString("yyyyMMddHHmmssfffffff");

						// The stored name keeps only the extension and discards the uploader's own
						// name; the stamp runs from year down to ten-millionths of a second.
						m_tmpName=m_strDateTime+"."+m_strFileExt;
						fileUp.PostedFile.SaveAs(strLocalPath+m_tmpName);
						
						// The script targets parent.submit.hw_pic and uses +=, so successive
						// uploads accumulate paths in the same field of the parent page.
						Response.Write("<script>parent.submit.hw_pic.value +='pic/"+m_tmpName+"'</SCRIPT>");
						strOut.Append("上传成功,图片地址:<a target=_blank href=pic/"+m_tmpName+">pic/"+m_tmpName+"</a>");
						strState.Text=strOut.ToString();
					}
					else
					{
						//文件扩展名不符
						strOut.Append("上传文件扩展名只能为bmp,jpg,gif,swf");
						strState.Text=strOut.ToString();
					}
				}
				catch (Exception ex)
				{
					Response.Write(ex.ToString()); 
				}
			}
		}
	}
}
