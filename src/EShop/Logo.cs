/*
 * Reads and updates the logo table through the inherited ExecuteSql helpers, building each SQL
 * string by concatenation. Text values pass through SafeText and numeric ids through SafeNumber
 * before they are inserted, and the banner updates report any failure as false.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace eshop
{
	public class Logo:Base
	{
		public Logo()
		{
		}

		/// <summary>
		/// Doubles every single quote so the value can sit inside a quoted SQL literal; null is
		/// returned unchanged.
		/// </summary>
		private static string SafeText(string value)
		{
			return value==null ? null : value.Replace("'","''");
		}

		/// <summary>
		/// Returns the parsed long in canonical form, or the literal null when parsing fails: "07"
		/// yields 7, and "abc" yields a comparison with null that matches no rows.
		/// </summary>
		private static string SafeNumber(string value)
		{
			long number;
			return long.TryParse(value,out number) ? number.ToString() : "null";
		}

		/// <summary>
		///本方法用于查询内容服务表中指定服务种类的服务内容以供显示
		/// </summary>
		public DataView GetLogoBySort(string sort_id)
		{
			string strSQL="select  * from logo where sort="+SafeNumber(sort_id);
			DataSet ds = ExecuteSql4Ds(strSQL);
			return ds.Tables[0].DefaultView;
		}

		/// <summary>
		///本方法用于查询内容服务表中指定服务种类的服务内容以供显示
		/// </summary>
		public DataView GetLogoByNsort(string nsort_id)
		{
			string strSQL="select  * from logo where nsort="+SafeNumber(nsort_id);
			DataSet ds = ExecuteSql4Ds(strSQL);
			return ds.Tables[0].DefaultView;
		}

		public bool UpdateBanner(string banner,string url)
		{
			// With no WHERE clause, this update sets banner and url on every row of logo; strSQL
			// is the inherited field here, not a local.
			strSQL = "update logo set banner = '" + SafeText(banner) + "', url = '" + SafeText(url) + "'";
			try
			{
				ExecuteSql(strSQL);
				return true;

			}
			catch
			{
				return false;
			}
		}

		public bool UpdateBanner1(string banner1,string url1)
		{
			strSQL = "update logo set banner1 = '" + SafeText(banner1) + "', url1 = '" + SafeText(url1) + "'";
			try
			{
				ExecuteSql(strSQL);
				return true;

			}
			catch
			{
				return false;
			}
		}

		public bool UpdateBanner2(string banner2,string url2)
		{
			strSQL = "update logo set banner2 = '" + SafeText(banner2) + "', url2 = '" + SafeText(url2) + "'";
			try
			{
				ExecuteSql(strSQL);
				return true;

			}
			catch
			{
				return false;
			}
		}
		public DataView GetLogo()
		{
			string strSQL="select  * from logo";
			DataSet ds = ExecuteSql4Ds(strSQL);
			return ds.Tables[0].DefaultView;
		}
	}
}
