/*
 * Page whose Load handler, wired in OnInit, replaces the response with a PNG of a random code and
 * ends the request. The shared static Random is locked because requests run on parallel threads.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;

namespace eshop
{
	/// <summary>
	///		code 的摘要说明：生成4位数字验证码，存入Session["VNum"]，以图片输出。
	/// </summary>
	public class code : System.Web.UI.Page
	{
		private static Random rnd=new Random();

		private void Page_Load(object sender, System.EventArgs e)
		{
			string vnum;
			lock(rnd)
			{
				// Next(0,10000) yields 0 to 9999, and the format pads it, so 42 becomes "0042".
				vnum=rnd.Next(0,10000).ToString("0000");
			}
			Session["VNum"]=vnum;

			Bitmap img=new Bitmap(60,22);
			Graphics g=Graphics.FromImage(img);
			g.Clear(Color.White);
			g.DrawString(vnum,new Font("Arial",12,FontStyle.Bold),Brushes.Black,6,2);
			MemoryStream ms=new MemoryStream();
			// The PNG is written to memory before the Graphics and Bitmap are disposed.
			img.Save(ms,ImageFormat.Png);
			g.Dispose();
			img.Dispose();

			Response.ClearContent();
			Response.ContentType="image/png";
			Response.Cache.SetCacheability(HttpCacheability.NoCache);
			Response.BinaryWrite(ms.ToArray());
			Response.End();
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
		///		设计器支持所需的方法 - 不要使用代码编辑器
		///		修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
