/*
 * Reads and writes the system settings table through Base helpers. Readers return the first row as
 * a DataView or a DataRow, and an empty table makes the DataRow readers throw
 * IndexOutOfRangeException outside their SqlException handler. Both updates have no WHERE clause,
 * so they rewrite every row of the table. They report failure as false instead of throwing.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace eshop
{
	public class Sys:Base
	{
		public Sys()
		{		
		}

		public DataView GetSys()
		{
			// top 1 limits the view to a single row, whereas GetSysAll fetches all rows and takes
			// Rows[0].
			string strSQL="select top 1 * from system";
			DataSet ds=ExecuteSql4Ds(strSQL);
			return ds.Tables[0].DefaultView;
		}

		//返回整行
		public DataRow GetSysAll()
		{
			try
			{
				string strSQL="select * from system";
				DataSet ds=ExecuteSql4Ds(strSQL);
				return ds.Tables[0].Rows[0];
			}
			catch (SqlException dbEx)
			{
				throw new Exception(dbEx.Message);
			}
		}


		public bool UpdateSys(string name,string tel,string fax,string mail,string oicq,
			string sitename,string web,string logo,string ymaddr,string ymname,string code)
		{
			string strSQL;
			// Each value is escaped by SqlValue.Text and placed inside single quotes; all eleven
			// columns are overwritten together, so callers must pass the current value for fields
			// they do not change.
			strSQL="update system set name ='"+SqlValue.Text(name)+"',tel ='"+SqlValue.Text(tel)+"',fax ='"+SqlValue.Text(fax)+"',"+
				"mail ='"+SqlValue.Text(mail)+"',oicq ='"+SqlValue.Text(oicq)+"',sitename ='"+SqlValue.Text(sitename)+"',"+
				"web ='"+SqlValue.Text(web)+"',logo ='"+SqlValue.Text(logo)+"',ymaddr ='"+SqlValue.Text(ymaddr)+"',"+
				"ymname ='"+SqlValue.Text(ymname)+"',code ='"+SqlValue.Text(code)+"'";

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

		public DataRow GetSysReg()
		{
			try
			{
				string strSQL="select reg from system";
				DataSet ds=ExecuteSql4Ds(strSQL);
				return ds.Tables[0].Rows[0];
			}
			catch (SqlException dbEx)
			{
				throw new Exception(dbEx.Message);
			}
		}


		public bool UpdateSysReg(string reg)
		{
			// Unlike UpdateSys, this assigns the inherited strSQL member instead of a local.
			strSQL="update system set reg ='"+SqlValue.Text(reg)+"'";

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
