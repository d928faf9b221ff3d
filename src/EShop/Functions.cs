/*
 * Static helpers for form input: a digit-only check, and a reversible conversion between plain
 * text and displayable HTML, where Decode undoes Encode.
 */
using System;

namespace eshop
{
	/// <summary>
	/// Functions 的摘要说明。
	/// </summary>
	public class Functions
	{
		public Functions()
		{
		}

		///判断字符串是否全部由数字组成（空串为否）
		public static bool IsNumber(string str)
		{
			if(str==null || str.Length==0)
				return false;

			foreach(char c in str)
			{
				if(c<'0' || c>'9')
					return false;
			}
			return true;
		}

		///把用户输入的文本转换为可直接显示的HTML（转义和号、小于号、大于号、双引号，换行变为br标记）
		///回车换行变为br标记，单独的换行变为br标记加换行，以便Decode完全还原
		public static string Encode(string str)
		{
			if(str==null)
				return null;

			// & is replaced first so entities added next, such as &lt;, are not escaped twice;
			// CRLF goes before a lone LF so it becomes one <br>.
			str=str.Replace("&","&amp;");
			str=str.Replace("<","&lt;");
			str=str.Replace(">","&gt;");
			str=str.Replace("\"","&quot;");
			str=str.Replace("\r\n","<br>");
			str=str.Replace("\n","<br>\n");
			return str;
		}

		///把Encode转换后的HTML还原为原来的文本（放回多行文本框中编辑）
		public static string Decode(string str)
		{
			if(str==null)
				return null;

			// Reverse order: <br>\n before <br>, and &amp; last, so typed "&lt;" stored as
			// "&amp;lt;" comes back as "&lt;".
			str=str.Replace("<br>\n","\n");
			str=str.Replace("<br>","\r\n");
			str=str.Replace("&quot;","\"");
			str=str.Replace("&gt;",">");
			str=str.Replace("&lt;","<");
			str=str.Replace("&amp;","&");
			return str;
		}
	}
}
