/*
 * Data access for the book table, built on Base. Each statement is SQL text with every argument
 * wrapped by SqlValue, run through ExecuteSql or ExecuteSql4Ds. Readers build the query in a local
 * variable and return the first table or its first row, rethrowing SqlException as a plain
 * Exception that carries only the message. Writers put their statement in the inherited strSQL
 * field and return true on success or false on any exception, so callers get no error detail.
 */
namespace eshop
{
	using System;
	using System.Data;
	using System.Data.SqlClient;

	/// <summary>
	/// Book的一个摘要说明。
	/// </summary>
	public class Book : Base
	{
		public Book()
		{
		}

		/// <summary>
		/// Quote a value as a SQL string literal
		/// </summary>
		private static string SqlValue(string value)
		{
			// Doubles each single quote and wraps the result in quotes, and null becomes ''.
			// Example: O'Neil becomes 'O''Neil'. Ids are therefore compared as string literals
			// too.
			return "'" + (value == null ? "" : value.Replace("'", "''")) + "'";
		}

		/// <summary>
		///  Get Book By typeid
		/// </summary>
		public DataRow GetBook (string typeid)
		{
			try
			{
				string strSql = "select * from book where typeid = " + SqlValue(typeid) ;
				DataSet ds = ExecuteSql4Ds(strSql);	 
				// When no row matches, Rows[0] throws IndexOutOfRangeException. That is not a
				// SqlException, so it reaches the caller unwrapped.
				return ds.Tables[0].Rows[0];
			}
			catch(SqlException e)
			{
				throw new Exception(e.Message);
			}
		}
		/// <summary>
		/// Delete Book By typeID
		/// </summary>
		public bool DelBookByType(string typeid)
		{
			strSQL = "Delete From book Where typeid = " + SqlValue(typeid);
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
		///  Get Book Datatable By typeid
		/// </summary>
		public DataTable GetBookPages (string typeid)
		{
			// Returns every book of the type in database order. If none match, the table is empty
			// rather than an exception.
			string strSql = "select * from book where typeid = " + SqlValue(typeid) ;
			try
			{
				DataSet ds = ExecuteSql4Ds(strSql);
				return ds.Tables[0];	 
			}
			catch(SqlException e)
			{
				throw new Exception(e.Message);
			}
		}

		/// <summary>
		/// Delete Book By Id
		/// </summary>
		public bool DelBookById(string id)
		{
			strSQL = "Delete From book Where id = " + SqlValue(id) ;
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
		/// Add New Book
		/// </summary>
		public bool AddBook(string title, string typeid, string key1, string from1,string author, string img1, string img2, string nr, string time1)
		{
			// The columns are listed in the same order as the parameters. time1 is stored exactly
			// as the caller passes it.
			strSQL = "Insert into book(title,typeid,key1,from1,author,img1,img2,nr,time1) values(" + SqlValue(title) + "," + SqlValue(typeid) + "," + SqlValue(key1) + "," + SqlValue(from1) + "," + SqlValue(author) + "," + SqlValue(img1) + "," + SqlValue(img2) + "," + SqlValue(nr) + "," + SqlValue(time1) + ")";
			try
			{
				ExecuteSql(strSQL);
				return true ;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Update Book
		/// </summary>
		public bool UpdateBook(string title, string typeid, string key1, string from1,string author, string img1, string img2, string nr,  string id)
		{
			// time1 is not in the set list, so an update keeps the stored time.
			strSQL = "Update book set title =" + SqlValue(title) + ",typeid =" + SqlValue(typeid) + ",key1 =" + SqlValue(key1) + ",from1 =" + SqlValue(from1) + ",author =" + SqlValue(author) + ",img1 =" + SqlValue(img1) + ",img2 =" + SqlValue(img2) + ",nr =" + SqlValue(nr) + " where id =" + SqlValue(id) ;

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
		///  Get Book By Id
		/// </summary>
		public DataRow GetBookById (string id)
		{
			try
			{
				string strSql = "select * from book where id = " + SqlValue(id) ;
				DataSet ds = ExecuteSql4Ds(strSql);	 
				return ds.Tables[0].Rows[0];
			}
			catch(SqlException e)
			{
				throw new Exception(e.Message);
			}
		}

		public DataTable GetBookInfo (string typeid)
		{
			try
			{
				// Same filter as GetBookPages, but the highest id comes first.
				string strSql = "select * from book where typeid = " + SqlValue(typeid) + " order by id desc";
				DataSet ds = ExecuteSql4Ds(strSql);	 
				return ds.Tables[0];
			}
			catch(SqlException e)
			{
				throw new Exception(e.Message);
			}
		}
	}
}
