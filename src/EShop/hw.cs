/*
 * Data access for the hw products table, which stores each product's sort_id and Nsort_id category
 * ids and a tuijian flag. Read methods parse ids with int.Parse under the invariant culture and
 * return a row, a table or a DataView from ExecuteSql4Ds. Write methods set the inherited strSQL,
 * bind ? placeholders by position and turn any exception into false. Read methods rewrap only
 * SqlException, so parse errors reach the caller, while the bool methods swallow them. The
 * category deletes remove products only and leave category rows untouched.
 */
namespace eshop
{
	using System;
	using System.Data ;
	using System.Data.SqlClient;
	using System.Data.OleDb;
	using System.Globalization;

	/// <summary>
	/// hw 的摘要说明。
	/// </summary>
	public class hw : Base
	{
		public hw()
		{
		}

		///得到一件商品（按商品Id）
		public DataRow GetHw( string hw_id )
		{
			try
			{
				string mysql = "select * from hw where hw_id = ?";
				// int.Parse accepts surrounding spaces but not "1.0"; "abc" throws FormatException
				// and "3000000000" throws OverflowException.
				DataSet mds = ExecuteSql4Ds( mysql, MakeParam("@hw_id", int.Parse(hw_id, CultureInfo.InvariantCulture)) );
				// Rows[0] throws IndexOutOfRangeException when no product has that id; that is not
				// a SqlException, so it passes through unwrapped.
				return mds.Tables[0].Rows[0];
			}
			catch (SqlException serr)
			{
				// The new Exception keeps only the message, dropping the SqlException type and
				// stack trace.
				throw new Exception(serr.Message);
			}
		}

		///得到一件商品的数据表（按商品Id）
		public DataTable GetHwTable( string hw_id )
		{
			try
			{
				string mysql = "select * from hw where hw_id = ?";
				DataSet mds = ExecuteSql4Ds( mysql, MakeParam("@hw_id", int.Parse(hw_id, CultureInfo.InvariantCulture)) );
				// Unlike GetHw, an unknown id gives an empty table rather than an exception.
				return mds.Tables[0];
			}
			catch (SqlException serr)
			{
				throw new Exception(serr.Message);
			}
		}

		///得到某大类的全部商品
		public DataTable getAllHwPages( string sort_id )
		{
			try
			{
				string mysql = "select * from hw where sort_id = ? order by hw_id DESC";
				DataSet mds = ExecuteSql4Ds( mysql, MakeParam("@sort_id", int.Parse(sort_id, CultureInfo.InvariantCulture)) );
				return mds.Tables[0];
			}
			catch (SqlException serr)
			{
				throw new Exception(serr.Message);
			}
		}

		///得到某小类的全部商品
		public DataTable getAllHwPagesN( string sort_id, string nsort_id )
		{
			try
			{
				// Both ids must match, so a subcategory id given with the wrong sort_id yields an
				// empty table.
				string mysql = "select * from hw where sort_id = ? and Nsort_id = ? order by hw_id DESC";
				DataSet mds = ExecuteSql4Ds( mysql,
					MakeParam("@sort_id", int.Parse(sort_id, CultureInfo.InvariantCulture)),
					MakeParam("@Nsort_id", int.Parse(nsort_id, CultureInfo.InvariantCulture)) );
				return mds.Tables[0];
			}
			catch (SqlException serr)
			{
				throw new Exception(serr.Message);
			}
		}

		///得到全部商品（分页显示用）
		public DataTable getHwPages()
		{
			try
			{
				string mysql = "select * from hw order by hw_id DESC";
				DataSet mds = ExecuteSql4Ds( mysql );
				return mds.Tables[0];
			}
			catch (SqlException serr)
			{
				throw new Exception(serr.Message);
			}
		}

		///按名称搜索商品
		public DataTable SearchHwName( string keyword )
		{
			try
			{
				string mysql = "select * from hw where hw_name like ? order by hw_id DESC";
				// The keyword goes between % signs, so "ab" matches any name containing it. A % or
				// _ typed by the user keeps its LIKE meaning, and a null keyword gives "%%", which
				// matches every non-null name.
				DataSet mds = ExecuteSql4Ds( mysql, MakeParam("@keyword", "%" + keyword + "%") );
				return mds.Tables[0];
			}
			catch (SqlException serr)
			{
				throw new Exception(serr.Message);
			}
		}

		///按大类和名称搜索商品
		public DataTable SearchHwIdName( string sort_id, string keyword )
		{
			try
			{
				string mysql = "select * from hw where sort_id = ? and hw_name like ? order by hw_id DESC";
				DataSet mds = ExecuteSql4Ds( mysql,
					MakeParam("@sort_id", int.Parse(sort_id, CultureInfo.InvariantCulture)),
					MakeParam("@keyword", "%" + keyword + "%") );
				return mds.Tables[0];
			}
			catch (SqlException serr)
			{
				throw new Exception(serr.Message);
			}
		}

		///得到最新的8件商品
		public DataView GetHwTop8()
		{
			// There is no try block here, so any exception reaches the caller as is; the
			// DefaultView keeps the order the query returned.
			string mysql = "select top 8 * from hw order by hw_id DESC";
			DataSet mds = ExecuteSql4Ds( mysql );
			return mds.Tables[0].DefaultView;
		}

		///得到最新的8件推荐商品
		public DataView GetHwTuijian8()
		{
			// Any nonzero tuijian counts as recommended, so -1 qualifies as well as 1.
			string mysql = "select top 8 * from hw where tuijian <> 0 order by hw_id DESC";
			DataSet mds = ExecuteSql4Ds( mysql );
			return mds.Tables[0].DefaultView;
		}

		///增加一件商品
		public bool addHw(string hw_name,string hw_content,string hw_content2,string hw_cash,string hw_pic,string chubsh,string zhuang,string yeshu,string isbn,string sort_id,string Nsort_id,string pifa,string daili,string hw_sn,string hw_date,string kaiben,string tuijian,string jia)
		{
			// The 18 placeholders follow the column list in order, and the MakeParam calls below
			// must keep that same order because ? marks carry no names.
			strSQL = "Insert into hw(hw_name,hw_content,hw_content2,hw_cash,hw_pic,chubsh,zhuang,yeshu,isbn,sort_id,Nsort_id,pifa,daili,hw_sn,hw_date,kaiben,tuijian,jia) "
				+ "values(?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?)";

			try 
			{
				// Eight fields are parsed as integers. A price of "30.5" throws before anything
				// runs, and the method returns false; yeshu, kaiben and hw_date stay text.
				ExecuteSql(strSQL,
					MakeParam("@hw_name", hw_name),
					MakeParam("@hw_content", hw_content),
					MakeParam("@hw_content2", hw_content2),
					MakeParam("@hw_cash", int.Parse(hw_cash, CultureInfo.InvariantCulture)),
					MakeParam("@hw_pic", hw_pic),
					MakeParam("@chubsh", chubsh),
					MakeParam("@zhuang", zhuang),
					MakeParam("@yeshu", yeshu),
					MakeParam("@isbn", int.Parse(isbn, CultureInfo.InvariantCulture)),
					MakeParam("@sort_id", int.Parse(sort_id, CultureInfo.InvariantCulture)),
					MakeParam("@Nsort_id", int.Parse(Nsort_id, CultureInfo.InvariantCulture)),
					MakeParam("@pifa", int.Parse(pifa, CultureInfo.InvariantCulture)),
					MakeParam("@daili", int.Parse(daili, CultureInfo.InvariantCulture)),
					MakeParam("@hw_sn", hw_sn),
					MakeParam("@hw_date", hw_date),
					MakeParam("@kaiben", kaiben),
					MakeParam("@tuijian", int.Parse(tuijian, CultureInfo.InvariantCulture)),
					MakeParam("@jia", int.Parse(jia, CultureInfo.InvariantCulture))); 
				return true;
			}
			catch 
			{
				return false;
			}
		}

		///修改一件商品
		public bool UpdateHw(string hw_name,string hw_content,string hw_content2,string hw_cash,string hw_pic,string chubsh,string zhuang,string yeshu,string isbn,string sort_id,string Nsort_id,string pifa,string daili,string hw_sn,string hw_date,string kaiben,string tuijian,string jia,string hw_id)
		{
			// hw_id is the 19th and last placeholder, so its parameter must stay after the 18 set
			// values.
			strSQL = "Update hw set hw_name = ?,hw_content = ?,hw_content2 = ?,hw_cash = ?,hw_pic = ?,chubsh = ?,zhuang = ?,yeshu = ?,isbn = ?,"
				+ "sort_id = ?,Nsort_id = ?,pifa = ?,daili = ?,hw_sn = ?,hw_date = ?,kaiben = ?,tuijian = ?,jia = ? where hw_id = ?";

			try 
			{
				ExecuteSql(strSQL,
					MakeParam("@hw_name", hw_name),
					MakeParam("@hw_content", hw_content),
					MakeParam("@hw_content2", hw_content2),
					MakeParam("@hw_cash", int.Parse(hw_cash, CultureInfo.InvariantCulture)),
					MakeParam("@hw_pic", hw_pic),
					MakeParam("@chubsh", chubsh),
					MakeParam("@zhuang", zhuang),
					MakeParam("@yeshu", yeshu),
					MakeParam("@isbn", int.Parse(isbn, CultureInfo.InvariantCulture)),
					MakeParam("@sort_id", int.Parse(sort_id, CultureInfo.InvariantCulture)),
					MakeParam("@Nsort_id", int.Parse(Nsort_id, CultureInfo.InvariantCulture)),
					MakeParam("@pifa", int.Parse(pifa, CultureInfo.InvariantCulture)),
					MakeParam("@daili", int.Parse(daili, CultureInfo.InvariantCulture)),
					MakeParam("@hw_sn", hw_sn),
					MakeParam("@hw_date", hw_date),
					MakeParam("@kaiben", kaiben),
					MakeParam("@tuijian", int.Parse(tuijian, CultureInfo.InvariantCulture)),
					MakeParam("@jia", int.Parse(jia, CultureInfo.InvariantCulture)),
					MakeParam("@hw_id", int.Parse(hw_id, CultureInfo.InvariantCulture))); 
				return true;
			}
			catch 
			{
				return false;
			}
		}

		///增加商品的销售数量
		public bool UpdateHwbuys(string hw_id,string hw_buys)
		{
			// Adds to the stored count instead of replacing it: 5 stored plus "2" gives 7. A
			// negative value lowers it, and a NULL stored count stays NULL.
			strSQL = "Update hw set hw_buys = hw_buys + ? where hw_id = ?";

			try 
			{
				ExecuteSql(strSQL,
					MakeParam("@hw_buys", int.Parse(hw_buys, CultureInfo.InvariantCulture)),
					MakeParam("@hw_id", int.Parse(hw_id, CultureInfo.InvariantCulture))); 
				return true;
			}
			catch 
			{
				return false;
			}
		}

		///删除一件商品（按商品Id）
		public bool DeleteHw(string hw_id)
		{
			strSQL = "Delete From hw Where hw_id = ?";

			try 
			{
				// true only means no exception was thrown; the number of deleted rows is not
				// checked here.
				ExecuteSql(strSQL, MakeParam("@hw_id", int.Parse(hw_id, CultureInfo.InvariantCulture))); 
				return true;
			}
			catch 
			{
				return false;
			}
		}

		///删除某小类的全部商品
		public bool DeleteHwByNsort(string nsort_id)
		{
			// Removes products only; the nsort row itself is left in place.
			strSQL = "Delete From hw Where Nsort_id = ?";

			try 
			{
				ExecuteSql(strSQL, MakeParam("@Nsort_id", int.Parse(nsort_id, CultureInfo.InvariantCulture))); 
				return true;
			}
			catch 
			{
				return false;
			}
		}

		///删除某大类的全部商品
		public bool DelHwBysort(string sort_id)
		{
			// Removes every product in the sort across all its subcategories, but not the category
			// rows.
			strSQL = "Delete From hw Where sort_id = ?";

			try 
			{
				ExecuteSql(strSQL, MakeParam("@sort_id", int.Parse(sort_id, CultureInfo.InvariantCulture))); 
				return true;
			}
			catch 
			{
				return false;
			}
		}

		///判断商品是否存在（按商品Id）
		public bool IsExistHwId(string hw_id)
		{
			strSQL = "Select count(*) from hw Where hw_id = ?";

			try
			{
				// Any failure, including a non-numeric id, reads as not existing.
				return ExecuteSql4(strSQL, MakeParam("@hw_id", int.Parse(hw_id, CultureInfo.InvariantCulture))) > 0;
			}
			catch
			{
				return false;
			}
		}
	}
}
