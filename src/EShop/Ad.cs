/*
 * Data access for the ad table of link text, url and bs per row: one query returns all rows
 * highest id first, while the insert, update and delete commands set the inherited strSQL, run it
 * through ExecuteSql and report any exception as false.
 */
namespace eshop
{
	using System;
	using System.Data ;
	using System.Data.SqlClient;
	using System.Data.OleDb;
	using System.Globalization;

	/// <summary>
	/// Ad 的摘要说明。
	/// </summary>
	public class Ad : Base
	{
		public Ad()
		{
		}

		///得到全部友情链接（分页显示用）
		public DataTable GetAdPages()
		{
			try
			{
				string mysql = "select * from ad order by id DESC";
				DataSet mds = ExecuteSql4Ds( mysql );
				return mds.Tables[0];
			}
			catch (SqlException serr)
			{
				throw new Exception(serr.Message);
			}
		}

		///修改友情链接
		public bool UpdateAd(string id,string wordlink,string url,string bs)
		{
			strSQL = "Update ad set wordlink = ?,url = ?,bs = ? where id = ?";

			try 
			{
				// The ? marks are unnamed and bound by position, so id must stay the last
				// parameter; a non-integer id makes int.Parse throw, and the method returns false.
				ExecuteSql(strSQL,
					MakeParam("@wordlink", wordlink),
					MakeParam("@url", url),
					MakeParam("@bs", bs),
					MakeParam("@id", int.Parse(id, CultureInfo.InvariantCulture))); 
				return true;
			}
			catch 
			{
				return false;
			}
		}

		///删除友情链接（按Id）
		public bool DelAdById(string id)
		{
			strSQL = "Delete From ad Where id = ?";

			try 
			{
				ExecuteSql(strSQL, MakeParam("@id", int.Parse(id, CultureInfo.InvariantCulture))); 
				return true;
			}
			catch 
			{
				return false;
			}
		}

		///增加友情链接
		public bool AddAd(string wordlink,string url,string bs)
		{
			strSQL = "Insert into ad(wordlink,url,bs) values(?,?,?)";

			try 
			{
				ExecuteSql(strSQL,
					MakeParam("@wordlink", wordlink),
					MakeParam("@url", url),
					MakeParam("@bs", bs)); 
				return true;
			}
			catch 
			{
				return false;
			}
		}
	}
}
