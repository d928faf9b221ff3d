/*
 * Data access for the ts complaints table, keyed by ts_id and tied to an order by the text
 * sub_number. It covers listing, deleting by order or by id, an existence check and an insert.
 * Commands go through the inherited strSQL field and ExecuteSql, and failures become false.
 */
namespace eshop
{
	using System;
	using System.Data ;
	using System.Data.SqlClient;
	using System.Data.OleDb;
	using System.Globalization;

	/// <summary>
	/// Ts 的摘要说明。
	/// </summary>
	public class Ts : Base
	{
		public Ts()
		{
		}

		///得到全部投诉（分页显示用）
		public DataTable getTsPages()
		{
			try
			{
				string mysql = "select * from ts order by ts_id DESC";
				DataSet mds = ExecuteSql4Ds( mysql );
				return mds.Tables[0];
			}
			catch (SqlException serr)
			{
				throw new Exception(serr.Message);
			}
		}

		///删除投诉（按订单号）
		public bool DelBySubnumber( string sub_number )
		{
			strSQL = "Delete From ts Where sub_number = ?";

			try 
			{
				// sub_number is passed as text without parsing, and every complaint row for that
				// order number is removed.
				ExecuteSql(strSQL, MakeParam("@sub_number", sub_number)); 
				return true;
			}
			catch 
			{
				return false;
			}
		}

		///删除投诉（按投诉Id）
		public bool DelByTsid( string ts_id )
		{
			strSQL = "Delete From ts Where ts_id = ?";

			try 
			{
				ExecuteSql(strSQL, MakeParam("@ts_id", int.Parse(ts_id, CultureInfo.InvariantCulture))); 
				return true;
			}
			catch 
			{
				return false;
			}
		}

		///判断该订单是否已被投诉
		public bool IsExist( string sub_number )
		{
			strSQL = "Select count(*) from ts Where sub_number = ?";

			try
			{
				// Any error, including a failed query, returns false, so it looks the same as an
				// order with no complaints.
				return ExecuteSql4(strSQL, MakeParam("@sub_number", sub_number)) > 0;
			}
			catch
			{
				return false;
			}
		}

		///增加一条投诉
		public bool AddTs(string user_name,string sub_number,string ts_date)
		{
			strSQL = "Insert into ts(user_name,sub_number,ts_date) values(?,?,?)";

			try 
			{
				ExecuteSql(strSQL,
					MakeParam("@user_name", user_name),
					MakeParam("@sub_number", sub_number),
					MakeParam("@ts_date", ts_date)); 
				return true;
			}
			catch 
			{
				return false;
			}
		}
	}
}
