namespace eshop
{
	using System;
	using System.Data;
	using System.Data.SqlClient;

	/// <summary>
	///		Comment 的摘要说明。
	/// </summary>
	public class Comment : Base
	{
		public Comment()
		{
		}

		/// <summary>
		/// Quote a value as a SQL string literal
		/// </summary>
		private static string SqlValue(string value)
		{
			return "'" + (value == null ? "" : value.Replace("'", "''")) + "'";
		}

		/// <summary>
		///  Get All Comment by Pages
		/// </summary>
		public DataTable GetCommentPages ()
		{
			
			// The where clause joins the two tables, so a comment whose DataID has no matching
			// hw_id is left out.
			string strSql = "select comment.id as id,comment.DataID as DataID,comment.MailX as MailX,comment.CommentX as CommentX,comment.dateX as dateX,comment.fu as fu,hw.hw_name as hw_name from comment ,hw where hw.hw_id = comment.DataID";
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
		/// Delete Comment By commentid
		/// </summary>
		public bool DelById(string commentid)
		{
			strSQL = "Delete From Comment Where id = " + SqlValue(commentid);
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
		/// Get Comment By commentid
		/// </summary>
		public DataRow GetCommentById (string id)
		{
			try
			{
				string strSql = "select * from comment where id = " + SqlValue(id) ;
				DataSet ds = ExecuteSql4Ds(strSql);	 
				// Throws when no comment has this id, because row 0 does not exist.
				return ds.Tables[0].Rows[0];
			}
			catch(SqlException e)
			{
				throw new Exception(e.Message);
			}
		}
		

		/// <summary>
		/// Update Comment fu
		/// </summary>
		public bool UpdateFu(string id, string fu)
		{
			// A null fu is written as '' rather than NULL, so the comment still passes the GetCom
			// filter.
			strSQL = "Update comment set fu = " + SqlValue(fu) + " where id = " + SqlValue(id);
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
		/// Get Comment show on hwsee
		/// </summary>
		public DataTable GetCom (string hw_id)
		{
			try
			{
				// A comment is listed only once fu is non-null, so it stays hidden until UpdateFu
				// sets it.
				string strSql = "SELECT * FROM comment where fu IS NOT NULL  and  DataId=" + SqlValue(hw_id) ;
				DataSet ds = ExecuteSql4Ds(strSql);	 
				return ds.Tables[0];
			}
			catch(SqlException e)
			{
				throw new Exception(e.Message);
			}
		}

		/// <summary>
		/// Add New Comment
		/// </summary>
		public bool AddCom(string DataID, string MailX, string CommentX, string dateX)
		{
			// fu is not part of the insert.
			strSQL = "Insert into comment(DataID,MailX,CommentX,dateX) values(" + SqlValue(DataID) + "," + SqlValue(MailX) + "," + SqlValue(CommentX) + "," + SqlValue(dateX) + ")";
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
