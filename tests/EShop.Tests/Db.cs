/*
 * Builds a throwaway SQLite database for the "db" collection. The constructor pipes eshop.sql
 * through sqlite3 into a fresh temp folder and points DataDirectory at it, and Dispose deletes
 * that folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace EShop.Tests
{
	// 规则测试用的一次性数据库：由 eshop.sql 建立，App.config 的 MDBpath 指向它
	public class DbFixture : IDisposable
	{
		private readonly string dir;

		public DbFixture()
		{
			dir = Path.Combine(Path.GetTempPath(), "eshop-rules-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			string sql = Path.Combine(SiteFixture.Root, "src/EShop/App_Data/eshop.sql");
			// WaitForExit makes sure the schema exists before any test in the collection runs.
			Process.Start("bash", "-c \"sqlite3 '" + Path.Combine(dir, "eshop-test.db") + "' < '" + sql + "'\"").WaitForExit();
			AppDomain.CurrentDomain.SetData("DataDirectory", dir);
		}

		public void Dispose()
		{
			Directory.Delete(dir, true);
		}
	}

	[CollectionDefinition("db")]
	public class DbCollection : ICollectionFixture<DbFixture>
	{
	}
}
