/*
 * Reads and changes rows of the sub order table for the order pages, using helpers inherited from
 * Base and the shared strSQL field. The sub_check column splits orders into two states: AddSub
 * stores 0, and the ...Pages queries select 0 against any other value. PassSubById writes -1,
 * which moves an order from the first set to the second. Every string value is escaped by SqlText
 * before it is joined into SQL. Query methods rewrap SqlException as a plain Exception carrying
 * only the message, and change methods turn any exception into false.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace eshop
{
	/// <summary>
	/// Sub 的摘要说明。
	/// </summary>
	public class Sub:Base
	{
		public  Sub()
		{

		}
		/// <summary>
		/// 取得待确认的订单数据
		/// </summary>
		/// <returns></returns>
		public DataTable GetSubPages()
		{
			// Newest orders come first because sub_id is sorted descending.
			string strSql = "select * from sub where sub_check = 0 order by sub_id DESC";

			try
			{
				DataSet ds=ExecuteSql4Ds(strSql);
				return ds.Tables[0];
			}
			catch(SqlException e)
			{
				// 操作不成功!
				throw new Exception(e.Message);
			}

		}
		/// <summary>
		/// 取得已确认的订单数据
		/// </summary>
		/// <returns></returns>
		public DataTable GetSubPages2()
		{
			// The <>0 test takes every nonzero state, so the -1 written by PassSubById and any
			// other nonzero value both count here.
			string strSql = "select * from sub where sub_check <>0 order by sub_id DESC";

			try
			{
				DataSet ds=ExecuteSql4Ds(strSql);
				return ds.Tables[0];
			}
			catch(SqlException e)
			{
				// 操作不成功!
				throw new Exception(e.Message);
			}

		}

		/// <summary>
		/// 根据订单编号，删除某一订单数据
		/// </summary>
		/// <param name="sub_id">当前要删除的订单数据编号</param>
		/// <returns></returns>
		public bool DelSubById(string sub_id)
		{
			// Removes only the sub row; submoresave deletes the order's basket rows with a
			// separate call.
			strSQL="Delete From sub Where sub_id='" + SqlText(sub_id) + "'";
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

		public DataRow GetSubById(string sub_id)
		{
			strSQL="select * from sub where sub_id = '" + SqlText(sub_id) + "'";
			try
			{
				DataSet ds=ExecuteSql4Ds(strSQL);
				// An id with no row makes Rows[0] throw IndexOutOfRangeException, which passes
				// through uncaught, since only SqlException is rewrapped.
				return ds.Tables[0].Rows[0];
			}
			catch(SqlException e)
			{
				// 操作不成功!
				throw new Exception(e.Message);
			}

		}
		/// <summary>
		/// 订单通过审批
		/// </summary>
		/// <param name="sub_id">当前要审批的订单数据编号</param>
		/// <returns></returns>
		public bool PassSubById(string sub_id)
		{
			// -1 is nonzero, so the order leaves the sub_check = 0 queries and appears in
			// GetSubPages2 and GetSubUserPages2 instead.
			strSQL="Update sub set sub_check = -1 Where sub_id='" + SqlText(sub_id) + "'";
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
		/// 根据订单编号取得订单数据
		/// </summary>
		/// <param name="sub_number">带操作的订单数据的编号</param>
		/// <returns></returns>
		public DataRow GetSubByNumber(string sub_number)
		{
			// If several rows share this sub_number, only the first row returned is used.
			strSQL="select * from sub where sub_number = '" + SqlText(sub_number) + "'";
			try
			{
				DataSet ds=ExecuteSql4Ds(strSQL);
				return ds.Tables[0].Rows[0];
			}
			catch(SqlException e)
			{
				// 操作不成功!
				throw new Exception(e.Message);
			}

		}
		/// <summary>
		/// 根据订单编号删除订单
		/// </summary>
		/// <param name="sub_number">当前要删除的订单数据编号</param>
		/// <returns></returns>
		public bool DelSubnumber(string sub_number)
		{
			// Deletes every row with this number, unlike DelSubById, which targets one sub_id.
			strSQL="Delete From sub Where sub_number = '" + SqlText(sub_number) + "'";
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
		/// 添加一个订单
		/// </summary>
		public bool AddSub(string user_name,string sub_number,string sub_to,string sub_adds,string sub_post,string sub_tel,string sub_mail,string other,string qian,string sub_date)
		{
			// The column list and value list follow the parameter order. sub_check is fixed at 0,
			// so a new order starts in the state that GetSubUserPages selects. All values,
			// including qian and sub_date, are inserted as quoted strings.
			strSQL="Insert into sub(user_name,sub_number,sub_to,sub_adds,sub_post,sub_tel,sub_mail,other,qian,sub_date,sub_check) values('" 
				+ SqlText(user_name) + "','"
				+ SqlText(sub_number) + "','"
				+ SqlText(sub_to) + "','"
				+ SqlText(sub_adds) + "','"
				+ SqlText(sub_post) + "','"
				+ SqlText(sub_tel) + "','"
				+ SqlText(sub_mail) + "','"
				+ SqlText(other) + "','"
				+ SqlText(qian) + "','"
				+ SqlText(sub_date) + "',0)";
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
		/// 取得当前会员的待确认的订单
		/// </summary>
		/// <returns></returns>
		public DataTable GetSubUserPages(string user_name)
		{
			// Both filters apply together, so another user's pending orders are excluded.
			string strSql = "select * from sub where sub_check = 0 and user_name ='" + SqlText(user_name) + "' order by sub_id DESC";

			try
			{
				DataSet ds=ExecuteSql4Ds(strSql);
				return ds.Tables[0];
			}
			catch(SqlException e)
			{
				// 操作不成功!
				throw new Exception(e.Message);
			}

		}
		/// <summary>
		/// 取得当前会员的已确认的订单
		/// </summary>
		/// <returns></returns>
		public DataTable GetSubUserPages2(string user_name)
		{
			string strSql = "select * from sub where sub_check <>0 and user_name ='" + SqlText(user_name) + "' order by sub_id DESC";

			try
			{
				DataSet ds=ExecuteSql4Ds(strSql);
				return ds.Tables[0];
			}
			catch(SqlException e)
			{
				// 操作不成功!
				throw new Exception(e.Message);
			}

		}
		/// <summary>
		/// 修改会员的订单内容
		/// </summary>
		/// <param name="sub_id">订单号</param>
		/// <param name="sub_to">收货人姓名</param>
		/// <param name="sub_adds">收货人地址</param>
		/// <param name="sub_tel">电话号码</param>
		/// <param name="sub_mail">电子邮箱</param>
		/// <param name="other">备注</param>
		/// <param name="qian">付款方式</param>
		/// <returns></returns>
		public bool UpdateSubById(string sub_id,string sub_to,string sub_adds,string sub_tel,string sub_mail,string other,string qian)
		{
			// user_name, sub_number, sub_date and sub_check are not in the SET list, so an edit
			// cannot change an order's owner, number, date or state.
			strSQL="update sub set sub_to ='" + SqlText(sub_to) + "',sub_adds ='" + SqlText(sub_adds) + "', sub_tel ='" + SqlText(sub_tel) + "',sub_mail ='" + SqlText(sub_mail) + "',other ='" + SqlText(other) + "',qian ='" + SqlText(qian) + "' Where sub_id='" + SqlText(sub_id) + "'";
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
		/// 判是否已生成订单
		/// </summary>
		/// <param name="user_name"></param>
		/// <param name="sub_number"></param>
		/// <returns></returns>
		public bool IsExist(string user_name,string sub_number)
		{
			strSQL = "Select sub_id from sub Where user_name='" + SqlText(user_name) + "' and sub_number='" + SqlText(sub_number) + "'";
			try
			{
				// Counts as existing whenever ExecuteSql4Value returns without throwing; any
				// exception reports false.
				ExecuteSql4Value(strSQL);
				return true;
			}
			catch
			{
				return false;
			}

		}

		/// <summary>
		/// Same quote doubling as the copy in Sort: each ' becomes '' and null stays null.
		/// </summary>
		private static string SqlText(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}

	}
}
