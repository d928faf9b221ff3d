/*
 * Manages the nsort table of subcategories, each tied to a sort row through sort_id. Reads return
 * a DataView, DataTable or single DataRow from the inherited ExecuteSql4Ds. Writes and checks use
 * ExecuteSql and ExecuteSql4Value and map any exception to false or 0. Add calls IsExist first, so
 * a name already present is not inserted again.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace eshop
{
	/// <summary>
	/// Nsort 的摘要说明。
	/// </summary>
	public class Nsort:Base
	{
		public Nsort()
		{
		}

		private static string SafeText(string value)
		{
			return value==null ? null : value.Replace("'","''");
		}

		private static string SafeNumber(string value)
		{
			long number;
			// Non-numeric ids become the SQL word null, so a clause such as nsort_id=null matches
			// no row and a delete removes nothing.
			return long.TryParse(value,out number) ? number.ToString() : "null";
		}

		public DataView GetNsort()
		{
			string strSQL="SELECT * from nsort";
			DataSet ds = Base.ExecuteSql4Ds(strSQL);
			return ds.Tables[0].DefaultView;
		}

		public DataTable GetAllSort()
		{
			// Because this is an inner join, sorts without subcategories do not appear. Rows are
			// ordered by sort_id only, so subcategories within one sort come in no set order.
			string strSQL="select sort.sort_id,sort.sort_name,Nsort.Nsort_id,Nsort.Nsort_name from sort, nsort where nsort.sort_id=sort.sort_id order by sort.sort_id asc";
			DataSet ds = Base.ExecuteSql4Ds(strSQL);
			return ds.Tables[0];
		}

		public DataView GetNsortBySortid(string sortid)
		{
			string strSQL="SELECT * from nsort where sort_id = " + SafeNumber(sortid);
			DataSet ds = Base.ExecuteSql4Ds(strSQL);
			return ds.Tables[0].DefaultView;
		}
		
		public bool UpdateNsort(string nsortname,string nsortid)
		{
			strSQL="update nsort set nsort_name = '"+SafeText(nsortname)+"' where nsort_id="+SafeNumber(nsortid);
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

		public bool DeleteNsortById(string NsortId)
		{			
			strSQL="Delete From nsort Where nsort_id="+SafeNumber(NsortId);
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

		public bool Add(string nsortname,string sortid)
		{	
			if(IsExist(nsortname))
				return false;
			// SafeNumber turns a non-numeric sortid into null, and that null is inserted as the
			// sort_id value.
			strSQL="Insert into Nsort(Nsort_name,sort_id) values('" + SafeText(nsortname) + "'," + SafeNumber(sortid) + ")";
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
		/// The result of ExecuteSql4Value is discarded: the answer is true whenever the query runs
		/// without an exception, and false whenever one is thrown.
		/// </summary>
		public bool IsExist(string nsortname)
		{
			strSQL="Select nsort_id from nsort Where nsort_name='"+SafeText(nsortname)+"'";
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

		public int GetNsortBySort(string sort_id)
		{			
			string  strSQL="Select count(*) from Nsort where sort_id =" + SafeNumber(sort_id);
			try
			{
				// Any failure, including a failed connection, is reported as a count of 0.
				return ExecuteSql4Value(strSQL);
			}
			catch
			{
				return 0;
			}
		}

		public DataRow GetSortByNsort(string Nsort_id)
		{
			try
			{
				string strSQL="select * from Nsort where Nsort_id = " + SafeNumber(Nsort_id);
				DataSet ds = ExecuteSql4Ds(strSQL);
				return ds.Tables[0].Rows[0];
			}
			catch (SqlException e)
			{
				throw new Exception (e.Message);
			}
		}

		public DataRow GetNsortName(string nsort_id)
		{
			try
			{
				string strSQL = "select nsort_name from nsort where nsort_id=" + SafeNumber(nsort_id);
				DataSet ds = ExecuteSql4Ds(strSQL);
				return ds.Tables[0].Rows[0];
			}
			catch (SqlException e)
			{
				throw new Exception (e.Message);
			}
		}

		public bool DelNsortBySort(string SortId)
		{			
			strSQL="Delete From nsort Where sort_id="+SafeNumber(SortId);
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
