namespace eshop
{
	using System;
	using System.Data;
	using System.Data.SqlClient;

	/// <summary>
	///		Guest 的摘要说明。
	/// </summary>
	public class Guest : Base
	{
		public Guest()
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
		///  Get Guest By Pages
		/// </summary>
		public DataTable getGuestPages ()
		{
			// Newest entries come first, ordered by guest_id descending.
			string strSql = "select * from Guest order by guest_id DESC";
			try
			{
				DataSet ds = ExecuteSql4Ds(strSql);
				return ds.Tables[0];
			}
			catch(SqlException e)
			{
				throw new Exception(e.Message);
			}
		}
		/// <summary>
		/// Delete Guest By id
		/// </summary>
		public bool DelByGuestid(string guest_id)
		{
			strSQL = "Delete From guest Where guest_id = " + SqlValue(guest_id);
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
		/// Add New guest
		/// </summary>
		public bool AddGuest(string title,string body,string name,string email,string submit_date)
		{
			// submit_date is stored as whatever string the caller passes, quoted like the other
			// values.
			strSQL = "Insert into guest(title,body,name, email, submit_date) values(" + SqlValue(title) + "," + SqlValue(body) + "," + SqlValue(name) + "," + SqlValue(email) + "," + SqlValue(submit_date) + ")";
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
