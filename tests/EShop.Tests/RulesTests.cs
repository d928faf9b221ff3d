/*
 * Calls the site's data classes directly against DbFixture's throwaway database instead of going
 * through HTTP. Each test adds its own rows under distinct names, categories or users, so the
 * shared database does not mix their results.
 */
using System.Data;
using eshop;
using Xunit;

namespace EShop.Tests
{
	// 规则测试：直接调用数据类，使用一次性数据库
	[Collection("db")]
	public class RulesTests
	{
		/// <summary>
		/// Wraps addHw so a test chooses only the name, category, subcategory and recommend flag.
		/// It returns addHw's result, and every other argument stays fixed.
		/// </summary>
		private static bool AddGoods(string name, string sort, string nsort, string tuijian)
		{
			return new hw().addHw(name, "简介", "介绍", "30", "img/nopic.gif", "出版社", "平装", "200", "3",
				sort, nsort, "20", "25", "SN", "2026-1-1", "16开", tuijian, "0");
		}

		[Fact]
		public void EncodeMakesTypedTextIntoHtmlAndDecodeGivesItBack()
		{
			string typed = "a<b & \"c\"\r\nd";
			string html = Functions.Encode(typed);
			// Traced example: <, & and the quotes become entities and CRLF becomes <br>. Decode
			// must turn exactly that back into the typed text.
			Assert.Equal("a&lt;b &amp; &quot;c&quot;<br>d", html);
			Assert.Equal(typed, Functions.Decode(html));
			Assert.Null(Functions.Encode(null));
			Assert.Equal("", Functions.Encode(""));
			// IsNumber accepts plain unsigned digit strings, leading zeros included. Empty, null,
			// a decimal point, a sign or letters all fail.
			Assert.True(Functions.IsNumber("0120"));
			Assert.False(Functions.IsNumber(""));
			Assert.False(Functions.IsNumber(null));
			Assert.False(Functions.IsNumber("1.5"));
			Assert.False(Functions.IsNumber("-1"));
			Assert.False(Functions.IsNumber("12a"));
		}

		[Fact]
		public void HomeListsHoldAtMostEightGoodsNewestFirstAndOnlyRecommendedOnes()
		{
			for (int i = 0; i < 10; i++)
				Assert.True(AddGoods("列表" + i, "1", "1", i % 2 == 0 ? "-1" : "0"));
			DataView top = new hw().GetHwTop8();
			DataView tuijian = new hw().GetHwTuijian8();
			Assert.Equal(8, top.Count);
			// Newest first: row 9, the last one inserted, leads the top list, and row 8, the
			// newest flagged row, leads the recommended list.
			Assert.Equal("列表9", top[0]["hw_name"]);
			Assert.True(tuijian.Count <= 8);
			Assert.Equal("列表8", tuijian[0]["hw_name"]);
			foreach (DataRowView row in tuijian)
				Assert.Equal("True", row["tuijian"].ToString());
		}

		[Fact]
		public void SearchFindsGoodsByPartOfTheNameInOneCategoryOrInAll()
		{
			// The apostrophe in the names checks that a keyword containing a quote still matches
			// by part of the name.
			Assert.True(AddGoods("找'我甲", "71", "1", "0"));
			Assert.True(AddGoods("找'我乙", "72", "1", "0"));
			Assert.Equal(2, new hw().SearchHwName("'我").Rows.Count);
			DataTable one = new hw().SearchHwIdName("72", "'我");
			Assert.Single(one.Rows);
			Assert.Equal("找'我乙", one.Rows[0]["hw_name"]);
		}

		[Fact]
		public void GoodsAreCountedAndDeletedOnlyWithinTheirOwnCategory()
		{
			Assert.True(AddGoods("删大类", "81", "811", "0"));
			Assert.True(AddGoods("删小类", "82", "821", "0"));
			Assert.True(AddGoods("留下", "82", "822", "0"));
			hw myhw = new hw();
			// Gets the id of the one goods in category 82 and subcategory 822 from the paged
			// query.
			string id = myhw.getAllHwPagesN("82", "822").Rows[0]["hw_id"].ToString();
			Assert.True(myhw.UpdateHwbuys(id, "2"));
			Assert.True(myhw.UpdateHwbuys(id, "3"));
			// The two calls are expected to add up: 2 then 3 gives 5.
			Assert.Equal(5, myhw.GetHw(id)["hw_buys"]);
			Assert.True(myhw.IsExistHwId(id));
			Assert.False(myhw.IsExistHwId("99999"));
			// A non-numeric id is answered with false, not an error.
			Assert.False(myhw.IsExistHwId("x"));
			// Deleting category 81 and subcategory 821 should empty 81 and leave only the 822 row
			// in 82.
			myhw.DelHwBysort("81");
			myhw.DeleteHwByNsort("821");
			Assert.Empty(myhw.getAllHwPages("81").Rows);
			Assert.Single(myhw.getAllHwPages("82").Rows);
		}

		[Fact]
		public void AnOrdersMoneyAndPointsAreSummedFromItsOwnLines()
		{
			Basket basket = new Basket();
			Assert.True(basket.AddBasket("1", "rule_a", "2", "2026-1-1", "书一", "30", "3"));
			Assert.True(basket.AddBasket("2", "rule_a", "3", "2026-1-1", "书二", "15", "2"));
			Assert.True(basket.AddBasket("3", "rule_b", "1", "2026-1-1", "书三", "99", "9"));
			// Only rule_a's lines move to the order. Money is 2×30 + 3×15 = 105 and points are 2×3
			// + 3×2 = 12. rule_b's 99 and 9 stay out.
			Assert.True(basket.PassBasket("rule_a", "rule_a_order"));
			Assert.Equal(105, basket.GetBuymoney("rule_a_order"));
			Assert.Equal(12, basket.GetIsbn("rule_a_order"));
		}

		[Fact]
		public void AComplaintIsKnownForItsOrderUntilItIsDeleted()
		{
			Ts ts = new Ts();
			Assert.False(ts.IsExist("rule_ts_order"));
			Assert.True(ts.AddTs("rule_c", "rule_ts_order", "2026-1-1"));
			Assert.True(ts.IsExist("rule_ts_order"));
			ts.DelBySubnumber("rule_ts_order");
			Assert.False(ts.IsExist("rule_ts_order"));
		}

		[Fact]
		public void ADeletedAdminIsReportedAsDeleted()
		{
			Admin admin = new Admin();
			Assert.True(admin.AddAdmin("rule_admin", "pw"));
			// Finds the new admin's id by filtering the paged table by name.
			string id = admin.GetAdminPages().Select("admin_name='rule_admin'")[0]["admin_id"].ToString();
			Assert.True(admin.DelAdmin(id));
			Assert.False(admin.IsExist("rule_admin"));
		}

		[Fact]
		public void AnAnnouncementIsListedUntilItIsDeleted()
		{
			Pub pub = new Pub();
			Assert.True(pub.AddPub("rule_pub", "内容", "2026-1-1"));
			DataRow[] rows = pub.GetPubPages(0, 10).Tables[0].Select("title='rule_pub'");
			Assert.Single(rows);
			Assert.True(pub.DelPubByid(rows[0]["pub_id"].ToString()));
			Assert.Empty(pub.GetPubPages(0, 10).Tables[0].Select("title='rule_pub'"));
		}

		[Fact]
		public void AMoneyThatIsNotANumberIsRefusedAndLeavesTheMemberAsHeWas()
		{
			Users users = new Users();
			Assert.True(users.AddUser("rule_money", "pw", "m@mail.test", "2026-1-1", "2026-1-1", "会员", "", "", "", "", "", "", "12"));
			string id = users.GetUserRow("rule_money")["id"].ToString();
			// Money that is not a number makes the update return false, and savemoney keeps the 12
			// given at creation.
			Assert.False(users.UpdateUsersData(id, "m@mail.test", "", "", "", "", "十元"));
			Assert.Equal(12m, System.Convert.ToDecimal(users.GetUserRow("rule_money")["savemoney"]));
			Assert.True(users.UpdateUsersData(id, "m@mail.test", "", "", "", "", "20"));
			Assert.Equal(20m, System.Convert.ToDecimal(users.GetUserRow("rule_money")["savemoney"]));
		}
	}
}
