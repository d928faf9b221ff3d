/*
 * Drives the basket, checkout and member order pages as logged-in members. Goods and Order seed
 * rows directly, so prices and totals are known. Member creates a member named "b" + suffix +
 * Browser.Unique and logs in; tests rebuild that name to seed orders owned by the member. Put adds
 * goods through basket.aspx's image button.
 */
using System.Net;
using System.Threading;
using System.Text.RegularExpressions;
using Xunit;

namespace EShop.Tests
{
	// 购物车、结账和会员订单
	[Collection("site")]
	public class BasketTests
	{
		private readonly SiteFixture site;

		public BasketTests(SiteFixture site)
		{
			this.site = site;
		}

		// 加一件商品，返回 hw_id
		private static string Goods(string name, int cash, int daili, int isbn)
		{
			// Stores pifa as 0 and the agent price daili, which VIP members pay, then returns the
			// new hw_id.
			return SiteFixture.Sql("insert into hw(hw_name,hw_cash,pifa,daili,isbn,sort_id,Nsort_id,tuijian,jia) values('"
				+ name + "'," + cash + ",0," + daili + "," + isbn + ",0,0,0,0); select last_insert_rowid();");
		}

		private Browser Member(string suffix, string type)
		{
			string name = "b" + suffix + Browser.Unique;
			SiteFixture.AddMember(name, "pw", type);
			Browser b = new Browser(site);
			b.MemberLogin(name, "pw");
			return b;
		}

		private static void Put(Browser b, string hw_id, string count)
		{
			b.Get("basket.aspx?hw_id=" + hw_id);
			// An image button posts its click coordinates as name.x and name.y rather than its own
			// name, so both are sent.
			b.PostBack("basket.aspx?hw_id=" + hw_id, "basket_count", count, "mybutton1.x", "5", "mybutton1.y", "5");
		}

		// 直接建一个订单（两行：30×2，15×3），返回 sub_id
		private static string Order(string user, string number, int check)
		{
			// Two lines with hw_id 0, 2 at 30 and 3 at 15, make money 105 and points 2×3+3×2=12.
			// The sub row is inserted last, so last_insert_rowid returns its sub_id; sub_adds is
			// set to 旧地址, which later checks look for.
			return SiteFixture.Sql("insert into basket(hw_id,user_name,basket_count,hw_name,hw_cash,isbn,basket_check,sub_number) values(0,'"
				+ user + "',2,'甲',30,3,-1,'" + number + "'),(0,'" + user + "',3,'乙',15,2,-1,'" + number + "');"
				+ "insert into sub(user_name,sub_number,sub_to,sub_adds,sub_tel,sub_mail,other,qian,sub_date,sub_check) values('"
				+ user + "','" + number + "','收货人','旧地址','111','o@mail.test','','货到付款','2026-1-1'," + check + "); select last_insert_rowid();");
		}

		private static string Count(string table, string number)
		{
			return SiteFixture.Sql("select count(*) from " + table + " where sub_number='" + number + "';");
		}

		// 表格中含 text 的那一行里的回发目标
		private static MatchCollection Targets(Browser b, string text)
		{
			// Returns every postback target in the row, in page order; callers pick edit or delete
			// by index.
			return Regex.Matches(WebUtility.HtmlDecode(b.Row(text)), "__doPostBack\\('([^']*)'");
		}

		[Fact]
		public void VisitorGetsTheLoginMessage()
		{
			Browser b = new Browser(site);
			foreach (string page in new string[] { "basket.aspx?hw_id=1", "basketsave.aspx", "cashs.aspx", "cashsave.aspx", "cashsave2.aspx", "clear.aspx", "submitsub.aspx", "subpass.aspx" })
				Assert.Contains("您尚未登录!请登录后再订购本站商品!", b.Get(page));
		}

		[Fact]
		public void MemberFillsTheBasketWithTotals()
		{
			string a = Goods("书甲" + Browser.Unique, 30, 20, 3), c = Goods("书乙" + Browser.Unique, 15, 10, 2);
			Browser b = Member("fill", "会员");
			Put(b, a, "2");
			Assert.EndsWith("buy.aspx", b.Url.AbsolutePath);
			Assert.Contains("href=\"cashs.aspx\"", b.Html);
			Put(b, c, "3");
			b.Get("basket.aspx?hw_id=" + a);
			// An ordinary member sees hw_cash 30. The lines show 2×30=60 with points 2×3=6, and
			// 3×15=45, giving totals of 105 and 12.
			Assert.Contains("<span id=\"cash\">30</span>", b.Html);
			Assert.Matches("label3_\\d+\">60<", b.Html);
			Assert.Matches("labelisbn2_\\d+\">6<", b.Html);
			Assert.Matches("label3_\\d+\">45<", b.Html);
			Assert.Contains("<td>金额总计: </td><td>&nbsp;</td><td>105</td><td>积分总计: </td><td>&nbsp;</td><td>12</td>", b.Html);
		}

		[Fact]
		public void BasketRefusesACountThatIsNotANumberOrZero()
		{
			string a = Goods("书丙" + Browser.Unique, 30, 20, 3);
			Browser b = Member("bad", "会员");
			// Neither a non-number nor zero may add a basket row.
			foreach (string count in new string[] { "x1", "0" })
			{
				Put(b, a, count);
				Assert.Contains("购物失败", b.Html);
			}
			Assert.Equal("0", SiteFixture.Sql("select count(*) from basket where hw_id=" + a + ";"));
		}

		[Fact]
		public void VipMemberPaysTheAgentPrice()
		{
			string a = Goods("书丁" + Browser.Unique, 30, 20, 3);
			Browser b = Member("vip", "VIP");
			// A VIP member is shown and charged the daili price of 20.
			Assert.Contains("<span id=\"cash\">20</span>", b.Get("basket.aspx?hw_id=" + a));
			Put(b, a, "1");
			Assert.Equal("20", SiteFixture.Sql("select hw_cash from basket where hw_id=" + a + ";"));
		}

		[Fact]
		public void MemberEmptiesTheBasket()
		{
			string a = Goods("书戊" + Browser.Unique, 30, 20, 3);
			Browser b = Member("clear", "会员");
			Put(b, a, "2");
			Assert.Contains("购物车已经清空", b.Get("clear.aspx"));
			Assert.Equal("0", SiteFixture.Sql("select count(*) from basket where hw_id=" + a + ";"));
		}

		[Fact]
		public void MemberChecksOutAndThePlacedOrderHoldsTheBasket()
		{
			string a = Goods("书己" + Browser.Unique, 30, 20, 3), c = Goods("书庚" + Browser.Unique, 15, 10, 2);
			Browser b = Member("cash", "会员");
			Put(b, a, "2");
			Put(b, c, "3");
			b.Get("cashs.aspx");
			Assert.Contains("<td>105</td><td>积分总计: </td><td>&nbsp;</td><td>12</td>", b.Html);
			b.PostBack("cashs.aspx", "mybutton1.x", "5", "mybutton1.y", "5");
			Assert.Contains("value=\"地址bcash" + Browser.Unique + "\"", b.Html);
			string shown = Regex.Match(b.Html, "<span id=\"sub_number\">([^<]+)</span>").Groups[1].Value;
			// The order number shown is the member's name followed by 14 digits.
			Assert.Matches("^bcash" + Browser.Unique + "\\d{14}$", shown);
			Thread.Sleep(1100);
			// 王&五 checks that the name is stored raw but shown HTML-encoded as 王&amp;五.
			b.PostBack("cashsave.aspx", "sub_to", "王&五", "sub_adds", "新地址", "sub_post", "200000", "sub_tel", "222",
				"sub_mail", "w@mail.test", "other", "请快递", "qian", "银行转帐", "mybutton1.x", "5", "mybutton1.y", "5");
			Assert.Contains("<span id=\"qian\">银行转帐</span>", b.Html);
			Assert.Contains("<span id=\"sub_to\">王&amp;五</span>", b.Html);
			string number = Regex.Match(b.Html, "<span id=\"sub_number\">([^<]+)</span>").Groups[1].Value;
			Assert.Equal(shown, number);
			Assert.Equal("王&五|新地址|200000|银行转帐|0", SiteFixture.Sql("select sub_to,sub_adds,sub_post,qian,sub_check from sub where sub_number='" + number + "';"));
			// Both basket lines are tied to the order with basket_check -1.
			Assert.Equal("2", SiteFixture.Sql("select count(*) from basket where basket_check=-1 and sub_number='" + number + "';"));
		}

		[Fact]
		public void HandledOrdersArePagedAndOneIsShownWithItsTotalAndDeleted()
		{
			Browser b = Member("done", "会员");
			string user = "bdone" + Browser.Unique;
			// Eleven handled orders are inserted from -10 down to -0; the first page shows -0 but
			// not -10, and btnNext reaches -10.
			for (int i = 10; i >= 0; i--)
				Order(user, user + "-" + i, -1);
			b.Get("submitsub.aspx");
			Assert.Contains(user + "-0<", b.Html);
			Assert.DoesNotContain(user + "-10<", b.Html);
			b.PostBack("submitsub.aspx", "__EVENTTARGET", "btnNext", "__EVENTARGUMENT", "");
			Assert.Contains(user + "-10<", b.Html);
			string id = Regex.Match(b.Html, "submore.aspx\\?sub_id=(\\d+)'>" + user + "-10<").Groups[1].Value;
			// Another member opening the order's pages, including the delete ones, must not see
			// its address, and the count below shows that nothing was deleted.
			Browser other = Member("other", "会员");
			foreach (string page in new string[] { "submore.aspx?", "submoredit.aspx?", "viewsub.aspx?", "submoresave.aspx?action=del&", "viewsubsave.aspx?" })
				Assert.DoesNotContain("旧地址", other.Get(page + "sub_id=" + id));
			// The counts are concatenated as strings: "1" order plus "2" lines gives "12", and
			// "00" after deletion.
			Assert.Equal("12", Count("sub", user + "-10") + Count("basket", user + "-10"));
			b.Get("submore.aspx?sub_id=" + id);
			Assert.Matches("label3_\\d+\">45<", b.Html);
			Assert.Contains("<td>总和为: </td><td>&nbsp;</td><td>&nbsp;</td><td>105</td>", b.Html);
			b.PostBack("submore.aspx?sub_id=" + id, "mybutton2", "删除订单");
			Assert.Contains("订单删除成功", b.Html);
			Assert.Equal("00", Count("sub", user + "-10") + Count("basket", user + "-10"));
		}

		[Fact]
		public void MemberChangesThePendingOrdersDelivery()
		{
			Browser b = Member("edit", "会员");
			string number = "bedit" + Browser.Unique;
			// The user name equals number, which is also the logged-in member's name "bedit" +
			// Browser.Unique, so the order belongs to this member.
			string id = Order(number, number, 0);
			b.Get("subpass.aspx");
			// The row's first postback target opens the order for editing.
			b.PostBack("subpass.aspx", "__EVENTTARGET", Targets(b, number + "<")[0].Groups[1].Value, "__EVENTARGUMENT", "");
			Assert.EndsWith("submoredit.aspx", b.Url.AbsolutePath);
			Assert.Contains("value=\"旧地址\"", b.Html);
			// TrimStart('/') makes the path relative, like the other calls.
			b.PostBack(b.Url.PathAndQuery.TrimStart('/'), "sub_to", "赵六", "sub_adds", "改后地址", "sub_tel", "333",
				"sub_mail", "z@mail.test", "other", "改", "qian", "邮政汇款", "mybutton1", "修改订单");
			Assert.Contains("订单修改成功", b.Html);
			Assert.Equal("赵六|改后地址|333|邮政汇款", SiteFixture.Sql("select sub_to,sub_adds,sub_tel,qian from sub where sub_id=" + id + ";"));
		}

		[Fact]
		public void ViewedOrderIsDeletedWithItsLines()
		{
			Browser b = Member("view", "会员");
			string number = "bview" + Browser.Unique;
			string id = Order(number, number, 0);
			b.Get("viewsub.aspx?sub_id=" + id);
			Assert.Contains("<td>105</td>", b.Html);
			Assert.Contains("订单删除成功", b.Get(Regex.Match(b.Html, "href='(viewsubsave.aspx\\?sub_id=\\d+)'").Groups[1].Value));
			Assert.Equal("00", Count("sub", number) + Count("basket", number));
		}

		[Fact]
		public void DeletingPendingOrdersAlsoDeletesTheirLines()
		{
			Browser b = Member("del", "会员");
			string user = "bdel" + Browser.Unique;
			Order(user, user + "-1", 0);
			Order(user, user + "-2", 0);
			b.Get("subpass.aspx");
			// The row's second target deletes order -1 together with its lines.
			b.PostBack("subpass.aspx", "__EVENTTARGET", Targets(b, user + "-1<")[1].Groups[1].Value, "__EVENTARGUMENT", "");
			Assert.Equal("00", Count("sub", user + "-1") + Count("basket", user + "-1"));
			// With -1 gone, the first chkExport box on the page belongs to -2.
			string box = Regex.Match(b.Html, "name=\"([^\"]*chkExport)\"").Groups[1].Value;
			b.PostBack("subpass.aspx", box, "on", "cmdFindSelected", "删除所选");
			Assert.Equal("00", Count("sub", user + "-2") + Count("basket", user + "-2"));
		}
	}
}
