/*
 * Data access for the type table through helpers inherited from Base: list, add, rename, delete,
 * fetch one row and fetch the first five. Text values pass through SqlValue.Text and ids through
 * SqlValue.Number before being concatenated into SQL. Write methods report success as a bool by
 * catching every exception. GetTypePages and GetTypes rethrow SqlException as a plain Exception
 * carrying only the message, and the other readers let errors pass unchanged.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace eshop
{
	public class Etypes:Base
	{
		public Etypes()
		{		
		}

		public DataView GetEtypes()
		{
			string strSQL="select * from type";
			DataSet ds=ExecuteSql4Ds(strSQL);
			return ds.Tables[0].DefaultView;
		}

		public bool AddType(string typename)
		{
			// strSQL is not declared here, so this writes an inherited member shared by the
			// instance rather than a local.
			strSQL="Insert into type(typename) values('"+SqlValue.Text(typename)+"')";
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


		//该方法返回 wp类型的分页显示商品表(admin/delwp.aspx)
		public DataTable GetTypePages()
		{
			string strSQL="select * from type order by id ASC";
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

		public bool DelTypeById(string typeid)
		{
			strSQL="Delete From type Where id = "+SqlValue.Number(typeid); 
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


		public bool UpdateType(string id,string typename)
		{
			strSQL="Update type set typename = '"+SqlValue.Text(typename)+"' where id = "+SqlValue.Number(id); 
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

		public DataTable GetAllTypes()
		{
			string strSQL="select * from type";
			DataSet ds=ExecuteSql4Ds(strSQL);
			return ds.Tables[0];
		}


		//返回某一类型
		public DataRow GetTypes(string id)
		{
			try
			{
				string strSQL="select * from type where id = "+SqlValue.Number(id);
				DataSet ds=ExecuteSql4Ds(strSQL);
				// When no type has this id, Rows[0] throws IndexOutOfRangeException, which is not
				// a SqlException and so leaves the method unchanged.
				return ds.Tables[0].Rows[0];
			}
			catch (SqlException dbEx)
			{
				throw new Exception(dbEx.Message);
			}

		}
		public DataTable GetTypesTop5()
		{
			// Ordering by id makes this the five lowest ids, or fewer when the table is smaller.
			string strSQL="select top 5 * from type order by id";
			DataSet ds=ExecuteSql4Ds(strSQL);
			return ds.Tables[0];
		}



	}
}
