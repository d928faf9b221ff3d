// 替代品：原示例页面从 SQL Server 的示例库读 Employees 表，这里无法获得 SQL Server。
// 本文件以内部同名类（命名空间 System.Data.SqlClient）顶替页面所用的 SqlConnection 和 SqlDataAdapter，
// 交给 System.Data.SQLite 读 App_Data 中的 northwind 数据库。
using System;
using System.Data;
using System.Data.SQLite;

namespace System.Data.SqlClient
{
	internal sealed class SqlConnection
	{
		internal SQLiteConnection Inner;

		public SqlConnection(string connectionString)
		{
			Inner = new SQLiteConnection(connectionString);
		}
	}

	internal sealed class SqlDataAdapter
	{
		private SQLiteDataAdapter inner;

		public SqlDataAdapter(string selectCommandText, SqlConnection selectConnection)
		{
			inner = new SQLiteDataAdapter(selectCommandText, selectConnection.Inner);
		}

		public int Fill(DataSet dataSet, string srcTable)
		{
			return inner.Fill(dataSet, srcTable);
		}
	}
}
