/*
 * Data access for the users table through Base helpers: existence and login checks, login
 * stamping, profile, type and balance updates, admin paging and search, registration, and row
 * lookups. Strings are escaped with SqlValue.Text and numbers with SqlValue.Number before being
 * concatenated into SQL. Write methods return true or false and swallow every exception. Most
 * readers rethrow SqlException as an Exception holding only the message.
 */
using System;
using System.Data; 
using System.Data.SqlClient; 

namespace eshop
{
	public class Users:Base
	{
		public Users()
		{
		}

		//判断用户是否存在
		public bool IsExist(string username)
		{
			// The returned value is discarded; the result depends only on whether ExecuteSql4Value
			// throws for this query.
			strSQL="Select ID from users Where username='"+SqlValue.Text(username)+"'";
			try
			{
				ExecuteSql4Value(strSQL); 
				return true; 
			}
			catch
			{
				return false; 
			}
		}

		//验证用户登录输入的正确性
		public bool Check(string username,string userpass)
		{
			// The credentials are matched as stored text in the WHERE clause, and, as in IsExist,
			// success means only that the scalar call returned without throwing.
			strSQL="select * from users where username='"+SqlValue.Text(username)+"' and userpass='"+
				SqlValue.Text(userpass)+"'"; 
			try
			{
				ExecuteSql4Value(strSQL); 
				return true; 
			}
			catch
			{
				return false; 
			}				
		}
		//member.aspx用户登录后用户表中添加ip记录以及登录时间
		public bool LoginUpdateUsers(string lastip,string landtime,string username)
		{
			strSQL="Update users set user_lastip = '"+SqlValue.Text(lastip)+"', landtime = '"+SqlValue.Text(landtime)+"' where username= '"+
				SqlValue.Text(username)+"'"; 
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


		//返回某用户去DataView(global.asax)
		public DataView GetUsers(string username)
		{
			string strSQL="select * from users where username = '"+SqlValue.Text(username)+"'";
			try
			{
				DataSet ds=ExecuteSql4Ds(strSQL);
				return ds.Tables[0].DefaultView;
			}
			catch(SqlException dbEx)
			{
				throw new Exception(dbEx.Message);
			}
		}


		//删除某一会员
		public bool DelUsersById(string ID)
		{
			strSQL="delete from users where ID = "+SqlValue.Number(ID);
			 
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


		//该方法返回 users类型的分页显示信息表(admin.aspx)
		public DataTable GetUsersPages()
		{
			string strSQL="select * from Users order by ID DESC";
			try
			{
				DataSet ds=ExecuteSql4Ds(strSQL);
				return ds.Tables[0];
			}
			catch(SqlException dbEx)
			{
				throw new Exception(dbEx.Message);
			}
		}
		//会员帐户充值
		public bool UpdateBuymoney(string username,string addmoney)
		{
			// The amount is added in SQL to the stored balance. For example, "50" yields
			// user_buymoney = user_buymoney + 50, and "-20" passes the sign check and subtracts.
			strSQL="update users set user_buymoney = user_buymoney + "+SqlValue.Number(addmoney)+" where username = '"+SqlValue.Text(username)+"'"; 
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

		//修改会员帐户余额
		public bool UpdateSavemoney(string username,string savemoney)
		{
			// Same additive update as UpdateBuymoney, applied to the savemoney column.
			strSQL="update users set savemoney = savemoney + "+SqlValue.Number(savemoney)+" where username = '"+SqlValue.Text(username)+"'"; 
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

		public DataRow GetUsersById(string id)
		{
			try
			{
				string strSQL="select * from users where id = "+SqlValue.Number(id);
				DataSet ds=ExecuteSql4Ds(strSQL);
				return ds.Tables[0].Rows[0];
			}
			catch (SqlException dbEx)
			{
				throw new Exception(dbEx.Message);
			}
		}

		public bool UpdateUsersData(string id,string usermail,string usertel,string user_postcode,string user_adds,string user_namec,string savemoney)
		{
			// Unlike UpdateSavemoney, this sets savemoney to the given value instead of adding to
			// it.
			strSQL="update users set usermail = '"+SqlValue.Text(usermail)+"' ,usertel = '"+SqlValue.Text(usertel)+"',user_postcode = '"+SqlValue.Text(user_postcode)+"',user_adds = '"+SqlValue.Text(user_adds)+"',user_namec ='"+SqlValue.Text(user_namec)+"',savemoney ="+SqlValue.Number(savemoney)+" where id = "+SqlValue.Number(id); 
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

		public bool UpdateUsersType(string id,string user_type)
		{
			strSQL="update users set user_type =  '"+SqlValue.Text(user_type)+"' where ID = "+SqlValue.Number(id); 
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
		/// This overload rewrites mail, postcode, address, registration time, balance and type in
		/// one statement, whereas the two-argument form changes only user_type.
		/// </summary>
		public bool UpdateUsersType(string id,string usermail,string user_postcode,string user_adds,string regtime,string savemoney,string user_type)
		{
			strSQL="update users set usermail = '"+SqlValue.Text(usermail)+"' ,user_postcode = '"+SqlValue.Text(user_postcode)+"',"+
				"user_adds = '"+SqlValue.Text(user_adds)+"',regtime = '"+SqlValue.Text(regtime)+"',savemoney ="+SqlValue.Number(savemoney)+","+
				"user_type ='"+SqlValue.Text(user_type)+"' where id = "+SqlValue.Number(id); 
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

		//该方法返回 users类型的分页显示信息表(admin/usermanage.aspx.cs)
		public DataTable SearchUsersPages(string str)
		{
			// The input is escaped once and reused in six LIKE patterns; only quotes are escaped,
			// so % and _ typed by the user still act as wildcards.
			string safeStr=SqlValue.Text(str);
			string strSQL="select * from Users where username like '%"+safeStr+"%' or "+
				"usermail like '%"+safeStr+"%' or user_adds like '%"+safeStr+"%' or "+
				"usertel like '%"+safeStr+"%' or user_postcode like '%"+safeStr+"%' or "+
				"user_namec like '%"+safeStr+"%' order by ID DESC";
			try
			{
				DataSet ds=ExecuteSql4Ds(strSQL);
				return ds.Tables[0];
			}
			catch(SqlException dbEx)
			{
				throw new Exception(dbEx.Message);
			}
		}
		//添加会员基本属性
		public bool AddUser(string username,string userpass,string usermail,string landtime,
			string regtime,string user_type,string user_lastip,string usertel,string user_adds,
			string user_postcode,string user_namec,string user_regip,string savemoney)
		{
			try
			{
				// savemoney is the only value inserted without quotes, as a numeric literal from
				// SqlValue.Number; all other columns receive quoted text.
				strSQL="Insert into users(username,userpass,usermail,landtime,regtime,user_type,user_lastip,usertel,user_adds,user_postcode,user_namec,user_regip,savemoney) "+
					"values('"+SqlValue.Text(username)+"','"+SqlValue.Text(userpass)+"','"+SqlValue.Text(usermail)+"','"+SqlValue.Text(landtime)+"','"+SqlValue.Text(regtime)+"','"+SqlValue.Text(user_type)+"','"+SqlValue.Text(user_lastip)+"','"+
					SqlValue.Text(usertel)+"','"+SqlValue.Text(user_adds)+"','"+SqlValue.Text(user_postcode)+"','"+SqlValue.Text(user_namec)+"','"+SqlValue.Text(user_regip)+"',"+SqlValue.Number(savemoney)+")";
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
			catch(SqlException dbEx)
			{
				throw new Exception(dbEx.Message);
			}

		}
		public DataRow GetUserRow(string username)
		{
			string strSQL="select * from users where username = '"+SqlValue.Text(username)+"'";
			try
			{
				DataSet ds=ExecuteSql4Ds(strSQL);
				// When no user has this name, Rows[0] throws IndexOutOfRangeException, which
				// passes the SqlException handler; GetUserType runs the same query with the same
				// behaviour.
				return ds.Tables[0].Rows[0];
			}
			catch(SqlException dbEx)
			{
				throw new Exception(dbEx.Message);
			}
		}



		public bool UpdateUser(string userpass,string usermail,string user_adds,string user_postcode,string user_tel,string user_namec,string username)
		{
			// The password and all profile fields are replaced together, keyed by username, so
			// callers must supply every value, including unchanged ones.
			strSQL="Update users set userpass = '"+SqlValue.Text(userpass)+"', "+
				"usermail = '"+SqlValue.Text(usermail)+"', user_adds = '"+SqlValue.Text(user_adds)+"',"+
				"user_postcode ='"+SqlValue.Text(user_postcode)+"', usertel='"+SqlValue.Text(user_tel)+"', "+
				"user_namec ='"+SqlValue.Text(user_namec)+"' where username='"+SqlValue.Text(username)+"'"; 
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

		public DataRow GetUserType(string username)
		{
			string strSQL="select * from users where username = '"+SqlValue.Text(username)+"'";
			try
			{
				DataSet ds=ExecuteSql4Ds(strSQL);
				return ds.Tables[0].Rows[0];
			}
			catch(SqlException dbEx)
			{
				throw new Exception(dbEx.Message);
			}
		}

	}
}
