/*
 * Static OLE DB helpers that subclasses call with SQL text and optional positional parameters.
 * Each query helper creates its own connection from strConn, runs one statement, query or batch on
 * it, and closes the connection in finally. Provider errors are rethrown as plain Exception
 * objects that carry only the message; ExecuteSql4 and ExecuteSqlDataAdapter rethrow every
 * exception this way. Subclasses also inherit the ID and Name properties.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
namespace eshop
{
	public abstract class Base
	{
		/// <summary>
		/// Read once, when the type is first used; every helper builds its connection from this
		/// value.
		/// </summary>
		protected static string strConn = System.Configuration.ConfigurationSettings.AppSettings["MDBpath"];//取得配置信息;

		/// <summary>
		/// ThreadStatic gives each thread its own copy, so a subclass method that sets strSQL and
		/// passes it on does not read text written by another thread. Helper parameters named
		/// strSQL hide this field inside the helpers.
		/// </summary>
		[ThreadStatic]
		protected static string strSQL;

		private int m_ID;
		private string m_Name;

		public int ID
		{
			get { return m_ID; }
			set { m_ID = value; }
		}

		public string Name
		{
			get { return m_Name; }
			set { m_Name = value; }
		}

		public Base()
		{
		}

		/// <summary>
		/// Returns 0 on success and reports failure only by throwing. The finally disposes the
		/// command and closes the connection on both paths.
		/// </summary>
		protected static int ExecuteSql(string strSQL)
		{
			OleDbConnection mycon = new OleDbConnection(strConn);
			OleDbCommand mycmd = new OleDbCommand(strSQL,mycon) ;

			try
			{
				mycon.Open();
				mycmd.ExecuteNonQuery();
				return 0;
			}
			catch (OleDbException ex)
			{
				throw new Exception(ex.Message);
			}
			finally
			{
				mycmd.Dispose();    
				mycon.Close();
			}
		}

		//执行带参数的SQL语句
		protected static int ExecuteSql(string strSQL, params OleDbParameter[] parameters)
		{
			OleDbConnection mycon = new OleDbConnection(strConn);
			OleDbCommand mycmd = new OleDbCommand(strSQL,mycon) ;
			mycmd.Parameters.AddRange(parameters);

			try
			{
				mycon.Open();
				mycmd.ExecuteNonQuery();
				return 0;
			}
			catch (OleDbException ex)
			{
				throw new Exception(ex.Message);
			}
			finally
			{
				mycmd.Dispose();    
				mycon.Close();
			}
		}

		/// <summary>
		/// Runs strSQL as a reader and only checks that a first row exists: it returns 0 if so and
		/// throws an Exception otherwise. The row's values are never read.
		/// </summary>
		protected static int ExecuteSqlEx(string strSQL)
		{
			OleDbConnection mycon = new OleDbConnection(strConn);
			OleDbCommand mycmd = new OleDbCommand(strSQL,mycon) ;

			try
			{
				mycon.Open();
				OleDbDataReader mydr = mycmd.ExecuteReader() ;
				if ( mydr.Read() )
					return 0;
				else
					throw (new Exception("Value Unavailable!"));
			}
			catch (OleDbException ex)
			{
				throw new Exception(ex.Message);
			}
			finally
			{
				mycmd.Dispose();    
				mycon.Close();
			}
		}

		//返回数据集
		protected static DataSet ExecuteSql4Ds(string strSQL)
		{
			// Fill puts the result into the DataSet's first table, which is why callers read
			// Tables[0].
			OleDbConnection mycon = new OleDbConnection ( strConn );

			try
			{
				mycon.Open();
				OleDbDataAdapter mydad = new OleDbDataAdapter(strSQL,mycon) ;
				DataSet myds = new DataSet("ds") ;

				mydad.Fill(myds) ;
				return myds ;
			}
			catch (OleDbException ex)
			{
				throw new Exception(ex.Message);
			}
			finally
			{
				mycon.Close();
			}
	 
		}

		//执行带参数的查询并返回数据集
		protected static DataSet ExecuteSql4Ds(string strSQL, params OleDbParameter[] parameters)
		{
			OleDbConnection mycon = new OleDbConnection ( strConn );

			try
			{
				mycon.Open();
				OleDbDataAdapter mydad = new OleDbDataAdapter(strSQL,mycon) ;
				// OleDb binds ? placeholders by position, so parameters must be added in the order
				// their placeholders appear; their names are not matched.
				mydad.SelectCommand.Parameters.AddRange(parameters);
				DataSet myds = new DataSet("ds") ;

				mydad.Fill(myds) ;
				return myds ;
			}
			catch (OleDbException ex)
			{
				throw new Exception(ex.Message);
			}
			finally
			{
				mycon.Close();
			}
		}

		//返回首列首行的值
		protected static int ExecuteSql4Value(string strSQL)
		{
			OleDbConnection mycon = new OleDbConnection ( strConn );
			OleDbCommand mycmd = new OleDbCommand(strSQL, mycon);

			try
			{
				mycon.Open();
				object obj = mycmd.ExecuteScalar();

				if(object.Equals(obj,null))
					throw ( new Exception("value unavailable！") ) ;

				// When the query returns no row, ExecuteScalar gives null, which the check above
				// turns into an Exception. Any other type, DBNull included, fails this unboxing
				// cast, which needs a boxed Int32.
				return (int)obj ;
			}
			catch (OleDbException ex)
			{
				throw new Exception(ex.Message);
			}
			finally
			{
				mycmd.Dispose();
				mycon.Close();
			}
		}

		//返回首列首行的值，得到一个对象
		protected static object ExecuteSql4ValueEx(string strSQL)
		{
			OleDbConnection mycon = new OleDbConnection ( strConn );
			OleDbCommand mycmd = new OleDbCommand(strSQL, mycon);

			try
			{
				mycon.Open();
				object obj = mycmd.ExecuteScalar();

				if(object.Equals(obj,null))
					throw ( new Exception("object unavailable!") ) ;

				return obj ;
			}
			catch (OleDbException ex)
			{
				throw new Exception(ex.Message);
			}
			finally
			{
				mycmd.Dispose();
				mycon.Close();
			}
		}

		//执行批量SQL语句
		protected static int ExecuteSqls(string[] strSQLs)
		{
			OleDbConnection mycon = new OleDbConnection ( strConn );
			OleDbCommand mycmd = new OleDbCommand();

			int count = strSQLs.Length ;

			//打开连接
			try
			{
				mycon.Open();
			}
			catch (OleDbException ex)
			{
				throw new Exception(ex.Message);
			}

			// The transaction begins only after Open succeeded. The statements then run in array
			// order on one command inside it, and an OleDbException rolls back the ones already
			// executed. An empty array commits an empty transaction and returns 0.
			OleDbTransaction mytran = mycon.BeginTransaction();

			try
			{
				//以事务处理方式运行命令
				mycmd.Connection = mycon;
				mycmd.Transaction = mytran;

				foreach ( string strsql in strSQLs)
				{
					mycmd.CommandText = strsql;
					mycmd.ExecuteNonQuery();
				}

				//提交事务
				mytran.Commit();
				return 0;
			}
			catch (OleDbException ex)
			{
				mytran.Rollback();
				throw new Exception( ex.Message );
			}
			finally
			{
				mycmd.Dispose();
				mycon.Close();
			}

		}

		//执行两条SQL语句，结果填充到同一个数据集中
		protected static DataSet ExecuteSqlDataAdapter(string strSQL1, string strSQL2)
		{
			// There is no explicit Open here: each Fill opens the closed connection and closes it
			// again. The two results become the tables sort and nsort of one DataSet.
			OleDbConnection mycon = new OleDbConnection ( strConn );

			try
			{
				OleDbDataAdapter mydad = new OleDbDataAdapter(strSQL1,mycon) ;
				DataSet myds = new DataSet() ;

				mydad.Fill(myds ,"sort") ;

				OleDbDataAdapter mydad1 = new OleDbDataAdapter(strSQL2,mycon) ;

				mydad1.Fill(myds ,"nsort") ;

				return myds ;
			}
			catch (Exception ex)
			{
				throw new Exception(ex.Message);
			}
			finally
			{
				mycon.Close();
			}
		}

		//分页返回数据集
		protected static DataSet ExecuteSqlPages(string strSQL, int startIndex, int PageSize )
		{
			OleDbConnection mycon = new OleDbConnection ( strConn );
			try
			{
				//执行Sql语句并返回数据集
				mycon.Open() ;
				// The query runs twice. The first Fill keeps PageSize rows from zero-based
				// startIndex in CurDataTable, so startIndex 20 and PageSize 10 give rows 21 to 30.
				// The second Fill keeps every row in AllDataTable, where callers can count the
				// total.
				OleDbDataAdapter mydad = new OleDbDataAdapter(strSQL,mycon);
				DataSet myds = new DataSet();
				//填充数据集中的某页数据
				mydad.Fill(myds,startIndex,PageSize,"CurDataTable");

				//填充数据集中的所有信息
				mydad.Fill(myds,"AllDataTable");
				return myds;

			}
			catch (OleDbException ex)
			{
				throw new Exception(ex.Message);
			}
			finally
			{
				mycon.Close();
			}
		}

		protected static int ExecuteSql4(string strSQL)
		{
			OleDbConnection mycon = new OleDbConnection ( strConn );
			OleDbCommand mycmd = new OleDbCommand ( strSQL ,mycon );

			try
			{
				mycon.Open();
				// With no row, ExecuteScalar gives null, which Convert.ToInt32 turns into 0, but a
				// DBNull throws. A decimal is rounded to the nearest even integer, so 24.5 becomes
				// 24.
				int newid = Convert.ToInt32(mycmd.ExecuteScalar());
				return newid ;

			}
			catch(System.Exception e)
			{
				throw new Exception(e.Message);
			}
			finally
			{
				mycmd.Dispose();
				mycon.Close();
			}

		}

		//执行带参数的SQL语句并返回首列首行的整数值
		protected static int ExecuteSql4(string strSQL, params OleDbParameter[] parameters)
		{
			OleDbConnection mycon = new OleDbConnection ( strConn );
			OleDbCommand mycmd = new OleDbCommand ( strSQL ,mycon );
			mycmd.Parameters.AddRange(parameters);

			try
			{
				mycon.Open();
				int newid = Convert.ToInt32(mycmd.ExecuteScalar());
				return newid ;

			}
			catch(System.Exception e)
			{
				throw new Exception(e.Message);
			}
			finally
			{
				mycmd.Dispose();
				mycon.Close();
			}

		}

		//创建SQL语句参数，空值按空字符串处理
		protected static OleDbParameter MakeParam(string name, object value)
		{
			// A null value is sent as an empty string rather than DBNull. The name is only a
			// label, because OleDb matches placeholders by position.
			return new OleDbParameter(name, value == null ? "" : value);
		}

	}
}
