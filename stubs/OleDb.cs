// 替代品：Mono 没有实现 System.Data.OleDb，原程序的 SQL Server/Access 数据库也无法获得。
// 本文件以同名类（命名空间 System.Data.OleDb）顶替 Base 所用的 OleDb 类，交给 System.Data.SQLite 执行，
// 并做原数据库引擎对这些 SQL 所做的事：select top N 改为 limit N，去掉 [dbo]. 前缀，? 参数按位置绑定，
// 首列首行的 Int64 在 Int32 范围内时返回 Int32，把非数字文本 CAST 为 decimal 时报错（SQLite 会得 0），
// SQLite 的错误以 OleDbException 抛出。
using System;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Globalization;
using System.Text.RegularExpressions;

namespace System.Data.OleDb
{
	public sealed class OleDbException : DbException
	{
		public OleDbException(string message, Exception inner) : base(message, inner)
		{
		}
	}

	public sealed class OleDbConnection : IDisposable
	{
		internal SQLiteConnection Inner;

		public OleDbConnection(string connectionString)
		{
			Inner = new SQLiteConnection(connectionString);
			//自增主键按 SQL Server 的 int 读出；适配器自行打开连接时也一样
			Inner.StateChange += delegate(object sender, StateChangeEventArgs e)
			{
				if (e.CurrentState == ConnectionState.Open)
					Inner.AddTypeMapping("INTEGER", DbType.Int32, false);
			};
		}

		public void Open()
		{
			try
			{
				Inner.Open();
			}
			catch (SQLiteException ex)
			{
				throw new OleDbException(ex.Message, ex);
			}
		}

		public void Close()
		{
			Inner.Close();
		}

		public OleDbTransaction BeginTransaction()
		{
			return new OleDbTransaction(Inner.BeginTransaction());
		}

		public void Dispose()
		{
			Inner.Dispose();
		}
	}

	public sealed class OleDbTransaction
	{
		internal SQLiteTransaction Inner;

		internal OleDbTransaction(SQLiteTransaction inner)
		{
			Inner = inner;
		}

		public void Commit()
		{
			Inner.Commit();
		}

		public void Rollback()
		{
			Inner.Rollback();
		}
	}

	public sealed class OleDbParameter
	{
		public string ParameterName;
		public object Value;

		public OleDbParameter(string name, object value)
		{
			ParameterName = name;
			Value = value;
		}
	}

	public sealed class OleDbParameterCollection
	{
		private SQLiteCommand command;

		internal OleDbParameterCollection(SQLiteCommand command)
		{
			this.command = command;
		}

		//按位置绑定：SQLite 参数不带名字
		public void AddRange(OleDbParameter[] parameters)
		{
			foreach (OleDbParameter p in parameters)
			{
				SQLiteParameter sp = new SQLiteParameter();
				sp.Value = p.Value == null ? DBNull.Value : p.Value;
				command.Parameters.Add(sp);
			}
		}
	}

	public sealed class OleDbDataReader
	{
		private SQLiteDataReader inner;

		internal OleDbDataReader(SQLiteDataReader inner)
		{
			this.inner = inner;
		}

		public bool Read()
		{
			return inner.Read();
		}
	}

	public sealed class OleDbCommand : IDisposable
	{
		internal SQLiteCommand Inner = new SQLiteCommand();
		private OleDbConnection connection;
		private OleDbTransaction transaction;
		private string castError;

		public OleDbCommand()
		{
		}

		public OleDbCommand(string commandText, OleDbConnection connection)
		{
			CommandText = commandText;
			Connection = connection;
		}

		public string CommandText
		{
			// Returns the translated SQL, so select top 5 reads back with limit 5, unlike the
			// library's OleDbCommand, whose CommandText gives back the text as it was set.
			get { return Inner.CommandText; }
			set { Inner.CommandText = Translate(value); castError = CastError(value); }
		}

		public OleDbConnection Connection
		{
			get { return connection; }
			set { connection = value; Inner.Connection = value == null ? null : value.Inner; }
		}

		public OleDbTransaction Transaction
		{
			get { return transaction; }
			set { transaction = value; Inner.Transaction = value == null ? null : value.Inner; }
		}

		public OleDbParameterCollection Parameters
		{
			get { return new OleDbParameterCollection(Inner); }
		}

		//SQL Server/Access 的写法改成 SQLite 的写法
		internal static string Translate(string sql)
		{
			if (sql == null)
				return null;
			sql = Regex.Replace(sql, @"\[dbo\]\.", "", RegexOptions.IgnoreCase);
			// Only a top at the very start of the statement is rewritten; a top inside a subquery
			// reaches SQLite unchanged, unlike SQL Server, which accepts it there.
			Match m = Regex.Match(sql, @"^\s*select\s+top\s+(\d+)\s+(.*)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
			if (m.Success)
				sql = "select " + m.Groups[2].Value.TrimEnd().TrimEnd(';') + " limit " + m.Groups[1].Value;
			return sql;
		}

		//SQL Server 无法把非数字文本（含指数写法）转换为 decimal，执行时报错
		internal static string CastError(string sql)
		{
			if (sql == null)
				return null;
			decimal d;
			// Only string literals written into the SQL are checked. A parameter value cast to
			// decimal is not checked here, whereas SQL Server rejects a non-numeric one at run
			// time.
			foreach (Match m in Regex.Matches(sql, @"\bCAST\('((?:[^']|'')*)' AS decimal", RegexOptions.IgnoreCase))
				if (!decimal.TryParse(m.Groups[1].Value, NumberStyles.Float & ~NumberStyles.AllowExponent, CultureInfo.InvariantCulture, out d))
					return "Error converting data type varchar to numeric: '" + m.Groups[1].Value + "'";
			return null;
		}

		internal void CheckCast()
		{
			if (castError != null)
				throw new OleDbException(castError, null);
		}

		public int ExecuteNonQuery()
		{
			CheckCast();
			try
			{
				return Inner.ExecuteNonQuery();
			}
			catch (SQLiteException ex)
			{
				throw new OleDbException(ex.Message, ex);
			}
		}

		public OleDbDataReader ExecuteReader()
		{
			CheckCast();
			try
			{
				return new OleDbDataReader(Inner.ExecuteReader());
			}
			catch (SQLiteException ex)
			{
				throw new OleDbException(ex.Message, ex);
			}
		}

		public object ExecuteScalar()
		{
			CheckCast();
			try
			{
				object obj = Inner.ExecuteScalar();
				if (obj is long && (long)obj >= int.MinValue && (long)obj <= int.MaxValue)
					return (int)(long)obj;
				return obj;
			}
			catch (SQLiteException ex)
			{
				throw new OleDbException(ex.Message, ex);
			}
		}

		public void Dispose()
		{
			Inner.Dispose();
		}
	}

	public sealed class OleDbDataAdapter
	{
		private SQLiteDataAdapter inner;
		private OleDbCommand selectCommand;

		public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection)
		{
			selectCommand = new OleDbCommand(selectCommandText, selectConnection);
			inner = new SQLiteDataAdapter(selectCommand.Inner);
		}

		public OleDbCommand SelectCommand
		{
			get { return selectCommand; }
		}

		public int Fill(DataSet dataSet)
		{
			selectCommand.CheckCast();
			try
			{
				return inner.Fill(dataSet);
			}
			catch (SQLiteException ex)
			{
				throw new OleDbException(ex.Message, ex);
			}
		}

		public int Fill(DataSet dataSet, string srcTable)
		{
			selectCommand.CheckCast();
			try
			{
				return inner.Fill(dataSet, srcTable);
			}
			catch (SQLiteException ex)
			{
				throw new OleDbException(ex.Message, ex);
			}
		}

		public int Fill(DataSet dataSet, int startRecord, int maxRecords, string srcTable)
		{
			selectCommand.CheckCast();
			try
			{
				return inner.Fill(dataSet, startRecord, maxRecords, srcTable);
			}
			catch (SQLiteException ex)
			{
				throw new OleDbException(ex.Message, ex);
			}
		}
	}
}
