/*
 * Exercises the member, order and complaint admin pages by posting the grids' button name/value
 * pairs straight through PostBack, then checking the pages and the rows. AddOrder seeds an order
 * with fixed goods so its totals are known. Button finds a row button's generated name, and Left
 * reports how many order and line rows remain for an order number. Tests seed sub_check 0 for
 * orders they expect on ad_subp.aspx and -1 for orders they expect on ad_submit.aspx.
 */
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace EShop.Tests
{
	// 后台：会员管理、订单处理、投诉
	[Collection("site")]
	public class BackOfficeOrdersTests
	{
		private readonly SiteFixture site;

		public BackOfficeOrdersTests(SiteFixture site)
		{
			this.site = site;
		}

		private Browser Admin()
		{
			Browser b = new Browser(site);
			b.AdminLogin();
			return b;
		}

		// 该行中显示为 text 的按钮的名字
		private static string Button(Browser b, string key, string text)
		{
			// The row is looked up by ">" + key + "<", so key must be a cell's whole text. The
			// name comes from the input whose value equals text, and "" comes back when either is
			// missing.
			return Regex.Match(b.Row(">" + key + "<"), "name=\"([^\"]+)\" value=\"" + text + "\"").Groups[1].Value;
		}

		// 存一张订单：甲 30元3分×2，乙 12元1分×3（合计 96 元 9 分），返回 sub_id
		private static string AddOrder(string number, int check)
		{
			// The two goods rows start with hw_buys 5 and 0, and the sub row belongs to "buy" +
			// number with sub_check set to check. Each basket line copies a goods row, and the
			// case gives count 2 to the item priced 30 and 3 to the other. Money is therefore
			// 30×2+12×3=96 and points 3×2+1×3=9; basket_check -1 and sub_number tie the lines to
			// the order.
			SiteFixture.Sql("insert into hw(hw_name,hw_cash,isbn,hw_buys) values('甲" + number + "',30,3,5),('乙" + number + "',12,1,0);"
				+ "insert into sub(user_name,sub_number,sub_to,sub_date,qian,sub_check) values('buy" + number + "','" + number + "','收货人','2026-1-1','货到付款'," + check + ");"
				+ "insert into basket(hw_id,user_name,basket_count,hw_name,hw_cash,isbn,basket_check,sub_number) select hw_id,'buy" + number
				+ "',case hw_cash when 30 then 2 else 3 end,hw_name,hw_cash,isbn,-1,'" + number + "' from hw where hw_name in ('甲" + number + "','乙" + number + "');");
			return SiteFixture.Sql("select sub_id from sub where sub_number='" + number + "';");
		}

		private static string Left(string number)
		{
			// Gives "orders|lines" for the number: "1|2" right after AddOrder, and "0|0" once the
			// order and its lines are deleted.
			return SiteFixture.Sql("select count(*) from sub where sub_number='" + number + "';") + "|"
				+ SiteFixture.Sql("select count(*) from basket where sub_number='" + number + "';");
		}

		[Fact]
		public void BackOfficePagesSendAVisitorWithoutTheAdminSessionToTheLogin()
		{
			Browser b = new Browser(site);
			foreach (string page in new string[] { "ad_user.aspx", "ad_searchuser.aspx?searchuser=", "ad_modify.aspx?id=0", "ad_modifysave.aspx?id=0",
				"ad_subp.aspx", "ad_subm.aspx?sub_id=0", "ad_submsave.aspx?action=pass&sub_id=0", "ad_submit.aspx", "ad_viewsub.aspx?sub_id=0",
				"ad_viewsubsave.aspx?sub_id=0", "ad_submdel.aspx?sub_id=0&sub_number=0", "ad_report.aspx?sub_number=0", "ad_subr.aspx" })
			{
				b.Get(page);
				Assert.EndsWith("ad_login.aspx", b.Url.AbsolutePath);
			}
		}

		[Fact]
		public void MemberListSetsTheTypeAndDeletesAMember()
		{
			string name = "vip" + Browser.Unique;
			SiteFixture.AddMember(name, "pw", "会员");
			Browser b = Admin();
			b.Get("ad_user.aspx");
			b.PostBack("ad_user.aspx", Button(b, name, "编辑"), "编辑");
			// In edit mode, the usermail textbox's name gives the row's prefix up to its last "$",
			// which builds the names of the other edit fields below.
			string p = Regex.Match(b.Row(">" + name + "<"), "name=\"([^\"]+\\$)usermail\"").Groups[1].Value;
			b.PostBack("ad_user.aspx", p + "usermail", "v@mail.test", p + "user_postcode", "100001", p + "user_adds", "新址", p + "regtime", "2026-2-2",
				p + "savemoney", "8", p + "drlist", "VIP", Button(b, name, "更新"), "更新");
			Assert.Contains("<td>VIP</td>", b.Row(">" + name + "<"));
			Assert.Equal("VIP|8|新址", SiteFixture.Sql("select user_type,savemoney,user_adds from users where username='" + name + "';"));
			b.PostBack("ad_user.aspx", Button(b, name, "删除"), "删除");
			Assert.Equal("", b.Row(">" + name + "<"));
			Assert.Equal("0", SiteFixture.Sql("select count(*) from users where username='" + name + "';"));
		}

		[Fact]
		public void MemberSearchFindsByAnyFieldAndASecondSearchShowsTheNewTerm()
		{
			string a = "sa" + Browser.Unique, c = "sc" + Browser.Unique;
			SiteFixture.AddMember(a, "pw", "会员");
			SiteFixture.AddMember(c, "pw", "会员");
			Browser b = Admin();
			// The left menu's ad_searchuser link, opened as it is, lists c, which the search below
			// must then filter out.
			Assert.Contains(">" + c + "<", b.Get(Regex.Match(b.Get("ad_left.aspx"), "href=\"(ad_searchuser[^\"]*)\"").Groups[1].Value));
			b.Get("ad_user.aspx");
			// The term is a's address as AddMember stores it, so only a should match.
			b.PostBack("ad_user.aspx", "searchuser", "地址" + a, "searchbutton", "查找");
			Assert.Contains(">" + a + "<", b.Html);
			Assert.DoesNotContain(">" + c + "<", b.Html);
			// The second search is posted from the results page with c's mail prefix; the result
			// must follow the new term and no longer show a.
			b.PostBack("ad_searchuser.aspx", "searchuser", c + "@mail", "searchbutton", "查找");
			Assert.Contains(">" + c + "<", b.Html);
			Assert.DoesNotContain(">" + a + "<", b.Html);
			b.PostBack("ad_searchuser.aspx", Button(b, c, "删除"), "删除");
			Assert.Equal("0", SiteFixture.Sql("select count(*) from users where username='" + c + "';"));
		}

		[Fact]
		public void ModifyingAMemberSavesTheDetailsAndBalance()
		{
			string name = "mod" + Browser.Unique;
			SiteFixture.AddMember(name, "pw", "会员");
			string id = SiteFixture.Sql("select ID from users where username='" + name + "';");
			Browser b = Admin();
			b.Get("ad_user.aspx");
			Assert.Contains("ad_modify.aspx?id=" + id, b.Row(">" + name + "<"));
			Assert.Contains("value=\"地址" + name + "\"", b.Get("ad_modify.aspx?id=" + id));
			b.PostBack("ad_modify.aspx?id=" + id, "usermail", "m@mail.test", "usertel", "0109999", "user_postcode", "100002",
				"user_adds", "改址", "user_namec", "改名", "savemoney", "120", "mybutton", "保存");
			Assert.Contains("系统更新成功", b.Html);
			Assert.Equal("m@mail.test|0109999|100002|改址|改名|120",
				SiteFixture.Sql("select usermail,usertel,user_postcode,user_adds,user_namec,savemoney from users where ID=" + id + ";"));
		}

		[Fact]
		public void PassingANewOrderAddsExactlyItsCountsAndMoney()
		{
			string number = "np" + Browser.Unique;
			string id = AddOrder(number, 0);
			// The member is created under the order's user name, so passing the order can credit
			// that member's buy money and points.
			SiteFixture.AddMember("buy" + number, "pw", "会员");
			Browser b = Admin();
			b.Get("ad_subp.aspx");
			b.PostBack("ad_subp.aspx", Button(b, number, "处理"), "处理");
			Assert.Equal("/ad_subm.aspx?sub_id=" + id, b.Url.PathAndQuery);
			// The order page shows the total of 96 worked out in AddOrder.
			Assert.Contains("<td>总和为: </td><td>&nbsp;</td><td>&nbsp;</td><td>96</td>", b.Html);
			b.PostBack("ad_subm.aspx?sub_id=" + id, "mybutton1", "通过订单");
			Assert.Contains("订单已经确认", b.Html);
			// Passing marks the order as handled, with sub_check -1.
			Assert.Equal("-1", SiteFixture.Sql("select sub_check from sub where sub_id=" + id + ";"));
			// hw_buys, read in hw_id order (甲 then 乙), rises by each line's count: 5+2=7 and
			// 0+3=3.
			Assert.Equal("7|3", SiteFixture.Sql("select group_concat(hw_buys,'|') from (select hw_buys from hw where hw_name in ('甲" + number + "','乙" + number + "') order by hw_id);"));
			// The buyer gets the order's money, 96, and its points, 9.
			Assert.Equal("96|9", SiteFixture.Sql("select user_buymoney,savemoney from users where username='buy" + number + "';"));
			// Requesting the pass action again directly must report the order as confirmed without
			// adding the counts or the money a second time.
			Assert.Contains("订单已经确认", b.Get("ad_submsave.aspx?action=pass&sub_id=" + id));
			Assert.Equal("7|3", SiteFixture.Sql("select group_concat(hw_buys,'|') from (select hw_buys from hw where hw_name in ('甲" + number + "','乙" + number + "') order by hw_id);"));
			Assert.Equal("96|9", SiteFixture.Sql("select user_buymoney,savemoney from users where username='buy" + number + "';"));
		}

		[Fact]
		public void DeletingANewOrderRemovesItsLines()
		{
			string number = "nd" + Browser.Unique;
			AddOrder(number, 0);
			Browser b = Admin();
			b.Get("ad_subp.aspx");
			b.PostBack("ad_subp.aspx", Button(b, number, "删除"), "删除");
			Assert.Equal("", b.Row(">" + number + "<"));
			Assert.Equal("0|0", Left(number));
		}

		[Fact]
		public void DeletingAHandledOrderRemovesItsLines()
		{
			string number = "hd" + Browser.Unique;
			AddOrder(number, -1);
			Browser b = Admin();
			b.Get("ad_submit.aspx");
			b.PostBack("ad_submit.aspx", Button(b, number, "删除"), "删除");
			Assert.Equal("", b.Row(">" + number + "<"));
			Assert.Equal("0|0", Left(number));
		}

		[Fact]
		public void ViewingAHandledOrderAndConfirmingDeletesIt()
		{
			string number = "hv" + Browser.Unique;
			string id = AddOrder(number, -1);
			Browser b = Admin();
			b.Get("ad_submit.aspx");
			Assert.Contains("ad_viewsub.aspx?sub_id=" + id, b.Row(">" + number + "<"));
			Assert.Contains("<td>96</td>", b.Get("ad_viewsub.aspx?sub_id=" + id));
			b.PostBack("ad_viewsub.aspx?sub_id=" + id, "mybutton2", "确认收款");
			Assert.Contains("订单删除成功", b.Html);
			Assert.Equal("0|0", Left(number));
		}

		[Fact]
		public void TheReportShowsAnOrderByNumberWithItsLinesAndSum()
		{
			string number = "rp" + Browser.Unique;
			AddOrder(number, -1);
			Browser b = Admin();
			b.Get("ad_submit.aspx");
			Assert.Contains("ad_report.aspx?sub_number=" + number, b.Row(">" + number + "<"));
			b.Get("ad_report.aspx?sub_number=" + number);
			// The 乙 line shows price 12, count 3 and subtotal 12×3=36.
			Assert.Contains("<td>乙" + number + "</td><td><span id=\"myrepeater_ctl02_label1_1\">12</span></td><td><span id=\"myrepeater_ctl02_label2_1\">3</span></td><td><span id=\"myrepeater_ctl02_label3_1\">36</span></td>", b.Html);
			Assert.Contains("<td>总和为: </td><td>&nbsp;</td><td>&nbsp;</td><td>96</td>", b.Html);
		}

		[Fact]
		public void AnOrderIsDeletedWithItsLines()
		{
			string number = "dl" + Browser.Unique;
			AddOrder(number, -1);
			Browser b = Admin();
			b.Get("ad_report.aspx?sub_number=" + number);
			// The delete link's href holds an encoded "&" between its query values, so it is
			// decoded before being opened.
			b.Get(WebUtility.HtmlDecode(Regex.Match(b.Html, "href=\"(ad_submdel[^\"]*)\"").Groups[1].Value));
			Assert.Contains("订单删除成功", b.Html);
			Assert.Equal("0|0", Left(number));
		}

		[Fact]
		public void ComplaintsAreDeletedAloneOrWithTheirOrder()
		{
			string one = "t1" + Browser.Unique, two = "t2" + Browser.Unique, three = "t3" + Browser.Unique;
			AddOrder(one, -1);
			AddOrder(two, -1);
			AddOrder(three, -1);
			SiteFixture.Sql("insert into ts(user_name,sub_number,ts_date) values('buy" + one + "','" + one + "','2026-3-1'),('buy" + two + "','" + two + "','2026-3-2'),('buy" + three + "','" + three + "','2026-3-3');");
			Browser b = Admin();
			b.Get("ad_subr.aspx");
			// 删除投诉 removes only the complaint; Left shows that the order and both of its lines
			// remain.
			b.PostBack("ad_subr.aspx", Button(b, one, "删除投诉"), "删除投诉");
			Assert.Equal("0", SiteFixture.Sql("select count(*) from ts where sub_number='" + one + "';"));
			Assert.Equal("1|2", Left(one));
			Assert.Equal("", b.Row(">" + one + "<"));
			// The checkbox in three's row is checked, and cmdFindSelected2 removes the selected
			// complaints together with their orders.
			string box = Regex.Match(b.Row(">" + three + "<"), "name=\"([^\"]+chkExport)\"").Groups[1].Value;
			b.PostBack("ad_subr.aspx", box, "on", "cmdFindSelected2", "删除选中投诉及订单");
			Assert.Equal("0", SiteFixture.Sql("select count(*) from ts where sub_number='" + three + "';"));
			Assert.Equal("0|0", Left(three));
			b.PostBack("ad_subr.aspx", Button(b, two, "删除投诉及订单"), "删除投诉及订单");
			Assert.Equal("0", SiteFixture.Sql("select count(*) from ts where sub_number='" + two + "';"));
			Assert.Equal("0|0", Left(two));
			Assert.Equal("", b.Row(">" + two + "<"));
		}
	}
}
