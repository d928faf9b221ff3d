 /*
  * Reads and changes rows of the sort table through helpers inherited from Base. Each method
  * builds one SQL statement, with SqlText escaping its string values, and several methods share
  * the inherited strSQL field for it. Query methods return a DataView, DataSet or DataRow, while
  * the change methods turn any exception into false. Add calls IsExist first, so a name already
  * present is refused before any insert is tried.
  */
 using System;
using System.Data;
using System.Data.SqlClient;

namespace eshop
{
	/// <summary>
	/// Sort 的摘要说明。
	/// </summary>
	public class Sort:Base
	{
		public Sort()
		{
		}

		/// <summary>
		/// 获取全部的分类
		/// </summary>
		public DataView GetSort()
		{
			string strSql = "SELECT * from sort";
			DataSet ds = ExecuteSql4Ds(strSql);
			return ds.Tables[0].DefaultView;
		}

		/// <summary>
		/// Returns true when ExecuteSql completes; any exception, including a database error,
		/// becomes false, so callers see only success or failure.
		/// </summary>
		public bool Update(string sortname,string sortid)
		{
			strSQL="update sort set sort_name = '" + SqlText(sortname) + "' where sort_id='" + SqlText(sortid) + "'";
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
		/// 删除分类
		/// </summary>
		/// <param name="SortId">当前要删除的分类Id</param>
		/// <returns></returns>
		public bool DeleteSortById(string SortId)
		{
			strSQL = "Delete From sort Where sort_id='" + SqlText(SortId) + "'";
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
		/// 增加一个分类
		/// </summary>
        /// <param name="sortname">分类名称</param>
        /// <returns></returns>
		public bool Add(string sortname)
		{	

			// The duplicate check is a separate query run before the insert, and the insert lists
			// only sort_name.
			if(IsExist(sortname))//如果已存在此分类
			{
				return false;
			}
			else
			{
				strSQL = "Insert into sort(sort_name) values('" + SqlText(sortname) + "')";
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
		
		/// <summary>
		/// 判断一个分类名称——sortname是否已存在
		/// </summary>
        /// <param name="sortname"></param>
		/// <returns></returns>
		public bool IsExist(string sortname)
		{
			strSQL = "Select sort_id from sort Where sort_name='" + SqlText(sortname) + "'";
			try
			{
				// Counts as found whenever ExecuteSql4Value returns without throwing. The returned
				// value is discarded, and any exception, whatever its cause, reports the name as
				// absent.
				ExecuteSql4Value(strSQL);
				return true;//已存在
			}
			catch(Exception)
			{
				return false;
			}
            
		}

		/// <summary>
		/// 获取分类的个数
		/// </summary>
        /// <returns></returns>
		public int GetSortCount()
		{
			string CountSql = "Select count(*) from sort";
			try
			{
				// Any exception reports zero categories instead of propagating.
				return ExecuteSql4Value(CountSql);
			}
			catch
			{
				return 0;
			}
		}

		/// <summary>
		/// 查看当前sort_id的信息
		/// </summary>
		public DataRow GetSortName(string sort_id)
		{
			try
			{
				string strSql = "select sort_name from sort where sort_id='" + SqlText(sort_id) + "'";
				DataSet ds = ExecuteSql4Ds(strSql);
				// An id with no matching row makes Rows[0] throw IndexOutOfRangeException, which
				// is not caught here; only SqlException is rewrapped, and only its message is
				// kept.
				return ds.Tables[0].Rows[0];
			}
			catch(SqlException e)
			{
                throw new Exception(e.Message);
			}
		}

		//DataAdapter的示例方法
		public DataSet GetAdapterDS()
		{
			string strSql1 = "select * from sort";
			string strSql2 = "select * from nsort";
			// Both queries go to one ExecuteSqlDataAdapter call, and its DataSet is returned
			// unchanged.
			DataSet ds = ExecuteSqlDataAdapter(strSql1, strSql2);
			return ds;
		}

		/// <summary>
		/// 获取Top 7个分类
		/// </summary>
        /// <returns></returns>
		public DataView GetSortTop7()
		{
			// Ordering by sort_id makes these the seven rows with the lowest ids, not any seven.
			string strSql = "SELECT top 7 * from sort order by sort_id";
			DataSet ds = ExecuteSql4Ds(strSql);
			return ds.Tables[0].DefaultView;
		}

		/// <summary>
		/// Doubles each single quote so the value stays inside the quoted SQL literal it is joined
		/// into; for example it's becomes it''s. Null passes through, and string concatenation then
		/// renders it as an empty string.
		/// </summary>
		private static string SqlText(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}
	}
}
