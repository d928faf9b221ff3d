namespace eshop
{
	using System;
	using System.Data;
	using System.Data.SqlClient;

	/// <summary>
	///		Pub 的摘要说明。
	/// </summary>
	public class Pub : Base
	{
		public Pub()
		{
		}

		/// <summary>
		/// Quote a value as a SQL string literal
		/// </summary>
		private static string SqlValue(string value)
		{
			return "'" + (value == null ? "" : value.Replace("'", "''")) + "'";
		}

		/// <summary>
		///  Get Pub By Pages
		/// </summary>
		public DataSet GetPubPages (int startIndex,int PageSize)
		{
			string strSql = "select * from pub order by pub_id DESC";
			try
			{
				// The whole ordered query goes to ExecuteSqlPages, with startIndex and PageSize
				// passed through unchanged.
				return ExecuteSqlPages(strSql,startIndex,PageSize);
			}
			catch(SqlException e)
			{
				throw new Exception(e.Message);
			}
		}
		/// <summary>
		/// Delete Pub By id
		/// </summary>
		public bool DelPubByid(string pub_id)
		{
			strSQL = "Delete From pub Where pub_id = " + SqlValue(pub_id);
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
		/// Add New Pub
		/// </summary>
		public bool AddPub(string title,string msg,string dates)
		{
			// The dates argument is written to the column named date.
			strSQL = "Insert into pub(title,msg,date) values(" + SqlValue(title) + "," + SqlValue(msg) + "," + SqlValue(dates) + ")";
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
	}
}
