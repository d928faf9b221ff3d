/*
 * Reads and writes basket rows through Base's parameterised helpers. Rows with basket_check 0 form
 * a user's open basket, which can be listed, trimmed or cleared. PassBasket stamps those rows with
 * a sub_number and sets basket_check to -1, and after that totals and lookups go by sub_number.
 * Every write method returns false on any failure instead of throwing, while the read methods let
 * exceptions reach the caller.
 */
namespace eshop
{
	using System;
	using System.Data ;
	using System.Data.SqlClient;
	using System.Data.OleDb;
	using System.Globalization;

	/// <summary>
	/// Basket 的摘要说明。
	/// </summary>
	public class Basket : Base
	{
		public Basket()
		{
		}

		///得到购物篮（按订单号）
		public DataView GetBasketBySub( string sub_number)
		{
			try
			{
				string mysql = "select * from basket where sub_number = ?";
				DataSet mds = ExecuteSql4Ds( mysql, MakeParam("@sub_number", sub_number) );
				return mds.Tables[0].DefaultView;   
			}
			catch (SqlException serr)
			{
				throw new Exception(serr .Message);
			}
		}

		///删除购物篮（按订单号）
		public bool DelBasketBySub( string sub_number ) 
		{
			strSQL = "Delete From basket Where sub_number= ?";

			try 
			{
				ExecuteSql(strSQL, MakeParam("@sub_number", sub_number)); 
				return true;
			}
			catch 
			{
				return false;
			}
		}

		///通过订单（按订单号）
		public bool PassBasketBySub( string sub_number ) 
		{
			strSQL = "Update basket set basket_check = -1 where sub_number= ?";

			try 
			{
				ExecuteSql(strSQL, MakeParam("@sub_number", sub_number)); 
				return true;
			}
			catch 
			{
				return false;
			}
		}

		///得到总金额（通过订单号）
		public int GetBuymoney( string sub_number )
		{
			// ExecuteSql4 converts the sum to int. Rows (2, 9.99) and (1, 5) sum to 24.98 and come
			// back as 25. With no matching rows the SUM is NULL and the call throws.
			strSQL = "select sum(basket_count * hw_cash) from basket where sub_number= ?";

			try
			{
				return ExecuteSql4( strSQL, MakeParam("@sub_number", sub_number) ) ;
			}
			catch ( SqlException serr )
			{
				throw new Exception( serr.Message );
			}
		}


		///得到金币总金额（通过订单号）
		public int GetIsbn( string sub_number )
		{
			// This is the same total with isbn in place of the price, so the same rounding and
			// empty-result behaviour apply.
			strSQL = "select sum(basket_count * isbn) from basket where sub_number= ?";

			try
			{
				return ExecuteSql4(strSQL, MakeParam("@sub_number", sub_number)) ;
			}
			catch(SqlException serr)
			{
				throw new Exception(serr .Message);
			}
		}

		///删除订单（按订单Id）
		public bool DelBasketBySubId (string sub_id)
		{
			// The subquery finds the order's sub_number from sub_id. A non-numeric sub_id makes
			// int.Parse throw inside the try, so the method returns false without running any SQL.
			strSQL = "Delete From [dbo].[basket] Where [dbo].[basket].sub_number = (select sub_number from [dbo].[sub] where sub_id = ? )";

			try 
			{
				ExecuteSql(strSQL, MakeParam("@sub_id", int.Parse(sub_id, CultureInfo.InvariantCulture))); 
				return true;
			}
			catch 
			{
				return false;
			}
		}

		///通过此订单
		public bool PassBasketBySubId( string sub_id ) 
		{
			strSQL = "Update basket set basket_check = -1 where sub_number= (select sub_number from [dbo].[sub] where sub_id = ? )";

			try 
			{
				ExecuteSql(strSQL, MakeParam("@sub_id", int.Parse(sub_id, CultureInfo.InvariantCulture))); 
				return true;
			}
			catch 
			{
				return false;
			}
		}

		///得到购物篮
		public DataView GetUndone( string user_name)
		{
			try
			{
				// The basket_check = 0 filter keeps rows that already belong to an order out of
				// the open basket.
				string mysql = "select * from basket where user_name = ? and basket_check = 0";
				DataSet mds = ExecuteSql4Ds( mysql, MakeParam("@user_name", user_name) );
				return mds.Tables[0].DefaultView;   
			}
			catch (SqlException serr)
			{
				throw new Exception(serr.Message);
			}
		}

		///增加到购物篮
		public bool AddBasket(string hw_id,string user_name,string basket_count,string basket_date,string hw_name,string hw_cash,string isbn)
		{
			// The two literal zeros set basket_admincheck and basket_check, so a new row starts in
			// the user's open basket. Invariant parsing reads 12.50 as twelve and a half whatever
			// the server culture is, and any parse error returns false before the insert runs.
			strSQL = "Insert into basket(hw_id,user_name,basket_count,basket_date,hw_name,hw_cash,isbn,basket_admincheck,basket_check) values(?,?,?,?,?,?,?"
				+ ",0,0" + ")";

			try 
			{
				ExecuteSql(strSQL,
					MakeParam("@hw_id", int.Parse(hw_id, CultureInfo.InvariantCulture)),
					MakeParam("@user_name", user_name),
					MakeParam("@basket_count", int.Parse(basket_count, CultureInfo.InvariantCulture)),
					MakeParam("@basket_date", basket_date),
					MakeParam("@hw_name", hw_name),
					MakeParam("@hw_cash", decimal.Parse(hw_cash, CultureInfo.InvariantCulture)),
					MakeParam("@isbn", decimal.Parse(isbn, CultureInfo.InvariantCulture))); 
				return true;
			}
			catch 
			{
				return false;
			}
		}

		///通过用户
		public bool PassBasket(string user_name,string sub_number)
		{
			// Parameters are added in placeholder order: sub_number, then user_name. Only
			// still-open rows move into the order, so rows placed earlier keep their old
			// sub_number.
			strSQL = "update basket set basket_check = -1 ,sub_number = ? where user_name = ? and basket_check = 0";

			try 
			{
				ExecuteSql(strSQL, MakeParam("@sub_number", sub_number), MakeParam("@user_name", user_name)); 
				return true;
			}
			catch 
			{
				return false;
			}
		}

		///通过用户和订单删除购物篮
		public bool DelBasketByid (string user_name,string basket_id)
		{
			// The user_name and basket_check = 0 conditions limit the delete to the caller's own
			// open items. A basket_id from another user or from a placed order deletes nothing and
			// still returns true.
			strSQL = "Delete from basket where basket_check = 0 and user_name = ? and basket_id = ?";

			try 
			{
				ExecuteSql(strSQL, MakeParam("@user_name", user_name), MakeParam("@basket_id", int.Parse(basket_id, CultureInfo.InvariantCulture))); 
				return true;
			}
			catch 
			{
				return false;
			}
		}

		///清空购物篮
		public bool ClearBasket(string user_name)
		{
			strSQL = "Delete from basket where basket_check = 0 and user_name = ?";

			try 
			{
				ExecuteSql(strSQL, MakeParam("@user_name", user_name)); 
				return true;
			}
			catch 
			{
				return false;
			}
		}

		///通过订单号获得购物篮表
		public DataTable GetBasketCount(string sub_number)
		{
			try
			{
				string mysql = "select hw_id,basket_count from basket where sub_number = ?";
				DataSet mds = ExecuteSql4Ds(mysql, MakeParam("@sub_number", sub_number));
				return mds.Tables[0];
			}
			catch (SqlException serr)
			{
				throw new Exception(serr.Message);
			}
		}
	}
}
