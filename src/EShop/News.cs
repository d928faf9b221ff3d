/*
 * Wraps the news table: listing, the ten newest items, lookup by id, insertion, update and
 * deletion. All queries run through the inherited ExecuteSql4Ds and ExecuteSql. The write methods
 * turn any exception into false, while the lookup methods rethrow SqlException as a plain
 * Exception that carries only its message.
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
	/// <summary>
	/// News 的摘要说明。
	/// </summary>
	public class News:Base
	{
		/// <summary>
		/// Doubles single quotes so the value can be embedded in a quoted literal; null passes
		/// through.
		/// </summary>
		private static string SafeText(string value)
		{
			return value==null ? null : value.Replace("'","''");
		}

		/// <summary>
		/// Yields the parsed long as text, or the word null when parsing fails, so "abc" turns the
		/// where clause into news_id=null, which matches no row.
		/// </summary>
		private static string SafeNumber(string value)
		{
			long number;
			return long.TryParse(value,out number) ? number.ToString() : "null";
		}

		/// <summary>
		///本方法用于查询内容服务表中指定服务种类的服务内容以供显示
		/// </summary>
		public DataView GetNews()
		{
			string strSQL="SELECT * from news";
			DataSet ds = ExecuteSql4Ds(strSQL);
			return ds.Tables[0].DefaultView;
		}

		/// <summary>
		///本方法用于查询内容服务表中指定服务种类的服务内容以供显示
		/// </summary>
		public DataView GetNewsTop10()
		{
			// Sorting by news_id descending before top 10 picks the ten highest ids.
			string strSQL="select top 10 * from news order by news_id DESC" ;
			DataSet ds = ExecuteSql4Ds(strSQL);
			return ds.Tables[0].DefaultView;
		}

		/// <summary>
		///本方法用于查询内容服务表中指定服务种类的服务内容以供显示
		/// </summary>
		public DataTable GetNewsPages()
		{			
			string strSQL="select * from news order by news_id DESC";
			try
			{
				DataSet ds = ExecuteSql4Ds(strSQL);
				return ds.Tables[0];
			}
			catch(SqlException e)
			{
				throw new Exception(e.Message);
			}
		}

		public bool DelNewsById(string news_id)
		{			
			strSQL="Delete From news Where news_id="+SafeNumber(news_id);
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
		
		/// <summary>
		///本方法用于增加内容服务信息
		/// </summary>
		public bool AddNews(string news_title,string news_content,string news_date,string news_pic)
		{
			string strSQL="insert into news(news_title,news_content,news_date,news_pic) values('" + SafeText(news_title) + "','" + SafeText(news_content) + "','" + SafeText(news_date) + "','" + SafeText(news_pic) + "')";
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

		public DataRow GetNewsById(string news_id)
		{
			try
			{
				string strSQL="select * from news where news_id = " + SafeNumber(news_id);
				DataSet ds = ExecuteSql4Ds(strSQL);
				// An id with no matching row makes Rows[0] throw IndexOutOfRangeException; that is
				// not a SqlException, so it passes out unchanged. GetNewsByIdX returns the empty
				// table instead.
				return ds.Tables[0].Rows[0];
			}
			catch (SqlException e)
			{
				throw new Exception (e.Message);
			}
		}

		public bool UpdateNews(string news_id,string news_title,string news_content,string news_pic)
		{
			// news_date is not touched by this update.
			strSQL="Update news set news_title = '" + SafeText(news_title) + "', news_content = '" + SafeText(news_content) + "',news_pic ='" + SafeText(news_pic) + "' where news_id = " + SafeNumber(news_id) ;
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

		public DataTable GetNewsByIdX(string news_id)
		{
			try
			{
				string strSQL="select * from news where news_id = " + SafeNumber(news_id);
				DataSet ds = ExecuteSql4Ds(strSQL);
				return ds.Tables[0];
			}
			catch (SqlException e)
			{
				throw new Exception (e.Message);
			}
		}

		/// <summary>
		/// Runs the same query as GetNewsPages.
		/// </summary>
		public DataTable getAllNewsPages()
		{			
			string strSQL="select * from news order by news_id DESC";
			try
			{
				DataSet ds = ExecuteSql4Ds(strSQL);
				return ds.Tables[0];
			}
			catch(SqlException e)
			{
				throw new Exception(e.Message);
			}
		}
	}
}
