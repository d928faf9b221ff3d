/*
 * Checks admin logins and adds, deletes, updates and lists rows in the admin table through SQL
 * text run by the Base helpers it inherits. Passwords are MD5-hashed with FormsAuthentication
 * before use, so stored and compared values are hash strings. Text values go through SqlEscape and
 * ids through IsId before being placed in the SQL. Every method except GetAdminPages turns any
 * exception into a false result.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web.Security;
namespace eshop
{
	/// <summary>
	/// [后台管理员]Admin 的摘要说明。
	/// </summary>
	public class Admin:Base
	{
		public Admin()
		{
		}

		/// <summary>
		/// 检查管理员登录
		/// </summary>
		/// <param name="Name"></param>
		/// <param name="Password"></param>
		/// <returns></returns>
		public bool Check(string Name,string Password)
		{
			// The hash is compared with admin_pass, so a stored value must come from the same MD5
			// hashing used in AddAdmin and UpdateAdmin.
			string pass=FormsAuthentication.HashPasswordForStoringInConfigFile(Password,"md5");

			strSQL="Select admin_id from admin Where admin_name='"
				+SqlEscape(Name)+"' and admin_pass = '"+pass+"'";

			try
			{
				// The result is true exactly when ExecuteSql4Value returns without throwing; any
				// exception reports a failed login.
				ExecuteSql4Value(strSQL);
				return true;
			}
			catch
			{
				return false;
			}
		}        
		/// <summary>
		/// 添加新管理员
		/// </summary>
		/// <param name="adminname"></param>
		/// <param name="adminpass"></param>
		/// <returns></returns>
		public bool AddAdmin(string adminname,string adminpass)
		{
			// The name check comes after hashing, so a duplicate name returns false before any
			// insert is tried.
			string pass=FormsAuthentication.HashPasswordForStoringInConfigFile(adminpass,"md5");
			//检查用户名是否存在
			if(IsExist(adminname))
				return false;
		

			strSQL="Insert into admin(admin_name,admin_pass) Values('"
				+SqlEscape(adminname)+"','"+pass+"')";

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
		/// 检查用户名是否存在
		/// </summary>
		/// <param name="adminname"></param>
		/// <returns></returns>
		public bool IsExist(string adminname)
		{
			// Like Check, this returns true when ExecuteSql4Value does not throw and false on any
			// exception.
			string strSql="Select admin_id from admin Where admin_name='"+SqlEscape(adminname)+"'";
			try
			{
				ExecuteSql4Value(strSql);
				return true;
			}
			catch
			{
				return false;
			}
		}
        
		/// <summary>
		/// 删除管理员
		/// </summary>
		/// <param name="admin_id"></param>
		public bool DelAdmin(string admin_id)
		{
			// A non-integer id returns false before any SQL is built, so only digits reach the
			// unquoted admin_id comparison.
			if(!IsId(admin_id))
				return false;
			strSQL = "Delete from admin where admin_id = "+admin_id;
			try
			{
				ExecuteSql(strSQL);
				return true;            
			}
			catch
			{
			return false;}
		}

		/// <summary>
		/// 修改管理员账户
		/// </summary>
		/// <param name="admin_name"></param>
		/// <param name="admin_pass"></param>
		/// <param name="admin_id"></param>
		/// <returns></returns>
		public bool UpdateAdmin(string admin_name,string admin_pass,string admin_id)
		{
			string pass=FormsAuthentication.HashPasswordForStoringInConfigFile(admin_pass,"md5");
			if(!IsId(admin_id))
				return false;
			// Both the name and the password hash are always rewritten, so an unchanged password
			// must still be passed in plain text.
			strSQL="Update admin set admin_name = '"+
				SqlEscape(admin_name)+"',admin_pass ='"+pass+"' where admin_id ="+admin_id;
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
		public DataTable GetAdminPages()
		{
			string strSql="select * from admin order by admin_id DESC";
			try
			{	
				DataSet ds=ExecuteSql4Ds(strSql);
				return ds.Tables[0];
			}
			catch(SqlException ee)
			{
				// Only SqlException is caught, and it is rethrown keeping only its message; other
				// exceptions pass up unchanged.
				throw new Exception(ee.Message);
			}
		}

		private static string SqlEscape(string value)
		{
			// Doubles each single quote so the value stays inside its quoted SQL literal, for
			// example O'Neil becomes O''Neil; null passes through as null.
			return value==null?null:value.Replace("'","''");
		}

		private static bool IsId(string value)
		{
			int id;
			// For example "12" passes, while "12 or 1" and "" fail.
			return int.TryParse(value,out id);
		}

	}
}
