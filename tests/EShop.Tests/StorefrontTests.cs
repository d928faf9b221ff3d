/*
 * HTTP tests of the public pages against the shared site copy: registration, member login and
 * profile change, category paging, search, goods detail and comments, news, article types,
 * complaints and the panel image. Most tests seed rows with SiteFixture.Sql, tagged with
 * Browser.Unique and a per-test prefix so tests sharing the database stay apart. They then drive
 * the pages with a Browser and check both the returned HTML and the stored rows, read back in
 * sqlite3's pipe-joined form.
 */
using System.Text.RegularExpressions;
using System.Web.Security;
using Xunit;

namespace EShop.Tests
{
	[Collection("site")]
	public class StorefrontTests
	{
		private readonly SiteFixture site;

		public StorefrontTests(SiteFixture site)
		{
			this.site = site;
		}

		/// <summary>
		/// Produces the same hash AddMember stores, so expected userpass values can be built for
		/// comparison.
		/// </summary>
		private static string Md5(string s)
		{
			return FormsAuthentication.HashPasswordForStoringInConfigFile(s, "md5");
		}

		private static string[] RegFields(string name)
		{
			// The ampersand in the address checks that it comes back HTML-encoded. Password and
			// mail are derived from the name, so an empty name gives the mail "@reg.test".
			return new string[] { "user_name", name, "user_pass", "pw" + name, "user_mail", name + "@reg.test", "user_adds", "路1&2号",
				"user_tel", "0107654", "user_postcode", "100001", "user_namec", "真名" };
		}

		// 新建大类、小类和 n 件商品，返回 {sort_id, nsort_id}
		private static string[] AddGoods(string name, int n)
		{
			// Each insert is followed by a select on the unique name, because Sql returns only
			// what sqlite3 prints.
			SiteFixture.Sql("insert into sort(sort_name) values('类" + name + "');");
			string sort = SiteFixture.Sql("select sort_id from sort where sort_name='类" + name + "';");
			SiteFixture.Sql("insert into nsort(Nsort_name,sort_id) values('小类" + name + "'," + sort + ");");
			string nsort = SiteFixture.Sql("select Nsort_id from nsort where Nsort_name='小类" + name + "';");
			for (int i = 1; i <= n; i++)
				SiteFixture.Sql("insert into hw(hw_name,hw_cash,pifa,daili,isbn,sort_id,Nsort_id,tuijian,jia,hw_content2) values('" + name + "-" + i + "',30,20,25,3," + sort + "," + nsort + ",1,0,'详情" + name + "');");
			return new string[] { sort, nsort };
		}

		[Fact]
		public void RegisterStoresTheMemberWithAnMd5Password()
		{
			string name = "reg" + Browser.Unique;
			Browser b = new Browser(site);
			Assert.Contains("action=\"regsave.aspx\"", b.Get("reg.aspx"));
			b.Post("regsave.aspx", RegFields(name));
			Assert.Contains("注册成功", b.Html);
			Assert.Contains("<span id=\"vuser_adds\">路1&amp;2号</span>", b.Html);
			// The expected "hash|mail|type" shows the stored hash and the member type that
			// registration assigned.
			Assert.Equal(Md5("pw" + name) + "|" + name + "@reg.test|会员", SiteFixture.Sql("select userpass,usermail,user_type from users where username='" + name + "';"));
		}

		[Fact]
		public void RegisterRefusesAnExistingOrEmptyName()
		{
			string name = "dup" + Browser.Unique;
			SiteFixture.AddMember(name, "old", "会员");
			Browser b = new Browser(site);
			b.Get("reg.aspx");
			b.Post("regsave.aspx", RegFields(name));
			Assert.Contains("已经存在该用户", b.Html);
			// The count stays 1 and the password is still the old hash, so the duplicate
			// registration changed nothing.
			Assert.Equal("1|" + Md5("old"), SiteFixture.Sql("select count(*),max(userpass) from users where username='" + name + "';"));
			b.Get("reg.aspx");
			// An empty name is expected to send the browser back to reg.aspx and store nothing. No
			// row with the mail "@reg.test" proves that.
			b.Post("regsave.aspx", RegFields(""));
			Assert.EndsWith("reg.aspx", b.Url.AbsolutePath);
			Assert.Equal("0", SiteFixture.Sql("select count(*) from users where usermail='@reg.test';"));
		}

		[Fact]
		public void MemberLoginRefusesAWrongCodeOrPasswordAndLandsOnIndex()
		{
			string name = "log" + Browser.Unique;
			SiteFixture.AddMember(name, "secret", "会员");
			Browser b = new Browser(site);
			b.Get("index.aspx");
			string code = b.ReadCode();
			b.Post("login.aspx", "user_name", name, "user_pass", "secret", "yz", code == "0000" ? "1111" : "0000");
			Assert.Contains("密码或验证码错误", b.Html);
			// A fresh image is read after the failed try, and that code is used for both following
			// posts.
			code = b.ReadCode();
			b.Post("login.aspx", "user_name", name, "user_pass", "wrong", "yz", code);
			Assert.Contains("密码或验证码错误", b.Html);
			// The right password with a code that was already submitted is still expected to be
			// refused.
			b.Post("login.aspx", "user_name", name, "user_pass", "secret", "yz", code);
			Assert.Contains("密码或验证码错误", b.Html);
			// Not being logged in, modify.aspx is expected to redirect to index.aspx.
			b.Get("modify.aspx");
			Assert.EndsWith("index.aspx", b.Url.AbsolutePath);
			// i == 0 forces at least one post, because Url already ends in index.aspx from that
			// redirect. Two more tries cover OCR misreads.
			for (int i = 0; i < 3 && (i == 0 || !b.Url.AbsolutePath.EndsWith("index.aspx")); i++)
				b.Post("login.aspx", "user_name", name, "user_pass", "secret", "yz", b.ReadCode());
			Assert.EndsWith("index.aspx", b.Url.AbsolutePath);
			Assert.Contains(">" + name + "</span>", b.Get("modify.aspx"));
		}

		[Fact]
		public void MemberChangesDetails()
		{
			string name = "moddet" + Browser.Unique;
			SiteFixture.AddMember(name, "before", "会员");
			Browser b = new Browser(site);
			b.MemberLogin(name, "before");
			Assert.Contains("action=\"modifysave.aspx\"", b.Get("modify.aspx"));
			Assert.Contains(">" + name + "</span>", b.Html);
			b.Post("modifysave.aspx", "user_pass", "after", "user_mail", "new@mail.test", "user_adds", "新地址", "user_tel", "999",
				"user_postcode", "200002", "user_namec", "新名");
			Assert.Contains("用户资料更改完毕", b.Html);
			// Expects a meta refresh back to index.aspx after 3 seconds.
			Assert.Contains("content=\"3;url=index.aspx\"", b.Html);
			Assert.Equal(Md5("after") + "|new@mail.test|新地址|999|200002|新名",
				SiteFixture.Sql("select userpass,usermail,user_adds,usertel,user_postcode,user_namec from users where username='" + name + "';"));
		}

		[Fact]
		public void BrowseACategoryAndASubCategoryPageByPage()
		{
			string name = "浏览" + Browser.Unique;
			string[] ids = AddGoods(name, 13);
			// A marker in the logo row's url1 checks that the category page shows the banner link.
			SiteFixture.Sql("update logo set banner1='img/ttt.gif',url1='sortbanner" + Browser.Unique + "';");
			Browser b = new Browser(site);
			b.Get("index.aspx");
			Assert.Contains("nsortf.aspx?sort_id=" + ids[0] + "&amp;nsort_id=" + ids[1] + "'>小类" + name, b.Html);
			b.Get("sortf.aspx?sort_id=" + ids[0]);
			Assert.Contains("类" + name, b.Html);
			Assert.Contains("sortbanner" + Browser.Unique, b.Html);
			// With 13 goods, the first page shows -13 but not -1, so the oldest goods falls to
			// page 2.
			Assert.Contains("共 13件", b.Html);
			Assert.Contains(">" + name + "-13</a>", b.Html);
			Assert.DoesNotContain(">" + name + "-1</a>", b.Html);
			// Follows the lnkNext link. Its leading slash is dropped because baseUrl already ends
			// in '/', and HtmlDecode turns &amp; back into &.
			b.Get(WebDecode(Regex.Match(b.Html, "id=\"lnkNext\" href=\"/([^\"]+)\"").Groups[1].Value));
			Assert.Contains(">" + name + "-1</a>", b.Html);
			Assert.Contains("当前页：第2页/", b.Html);
			// Builds the subcategory's page 2 directly with the Page query value.
			b.Get("nsortf.aspx?sort_id=" + ids[0] + "&nsort_id=" + ids[1] + "&Page=2");
			Assert.Contains("小类" + name, b.Html);
			Assert.Contains(">" + name + "-1</a>", b.Html);
			Assert.DoesNotContain(">" + name + "-13</a>", b.Html);
		}

		private static string WebDecode(string s)
		{
			return System.Net.WebUtility.HtmlDecode(s);
		}

		[Fact]
		public void SearchGoodsInOneCategoryOrInAll()
		{
			string name = "搜" + Browser.Unique;
			// Each call makes its own category, so a search limited to sortA must miss the b
			// goods.
			string sortA = AddGoods(name + "a", 1)[0];
			AddGoods(name + "b", 1);
			Browser b = new Browser(site);
			b.Post("search.aspx", "keyword", name, "sort_id", sortA);
			Assert.Contains(name + "a-1", b.Html);
			Assert.DoesNotContain(name + "b-1", b.Html);
			// An empty sort_id searches every category.
			b.Post("search.aspx", "keyword", name, "sort_id", "");
			Assert.Contains(name + "a-1", b.Html);
			Assert.Contains(name + "b-1", b.Html);
			b.Post("search.aspx", "keyword", name + "none", "sort_id", "");
			Assert.Contains("没有你要找的商品", b.Html);
		}

		[Fact]
		public void GoodsDetailShowsGoodsShopAndAnsweredComments()
		{
			string name = "详" + Browser.Unique;
			AddGoods(name, 1);
			string id = SiteFixture.Sql("select hw_id from hw where hw_name='" + name + "-1';");
			// Sets a tel marker and adds two comments, one with a reply in fu and one without.
			// Only the answered one is expected on the page.
			SiteFixture.Sql("update system set tel='tel" + Browser.Unique + "';"
				+ "insert into comment(DataID,MailX,CommentX,dateX,fu) values(" + id + ",'a@x','答过" + name + "','2026-1-1','已回复" + name + "');"
				+ "insert into comment(DataID,MailX,CommentX,dateX) values(" + id + ",'b@x','未答" + name + "','2026-1-1');");
			Browser b = new Browser(site);
			b.Get("views.aspx?hw_id=" + id);
			Assert.Contains(name + "-1", b.Html);
			Assert.Contains("详情" + name, b.Html);
			Assert.Contains("tel" + Browser.Unique, b.Html);
			Assert.Contains("已回复" + name, b.Html);
			Assert.DoesNotContain("未答" + name, b.Html);
			Assert.Contains("basket.aspx?hw_id=" + id, b.Html);
			Assert.Contains("addly.aspx?id=" + id, b.Html);
			Assert.Contains("function openScript", b.Html);
		}

		[Fact]
		public void CommentOnGoodsFromAddlyAndFromTest1IsStored()
		{
			string name = "评" + Browser.Unique;
			AddGoods(name, 1);
			string id = SiteFixture.Sql("select hw_id from hw where hw_name='" + name + "-1';");
			Browser b = new Browser(site);
			b.Get("addly.aspx?id=" + id);
			// addly.aspx takes the goods id in the query, while test1.aspx takes it as a form
			// field.
			b.PostBack("addly.aspx?id=" + id, "MailX", "m" + name, "CommentX", "好书", "addlybutton", "提交");
			Assert.Contains("成功存储", b.Html);
			b.Get("test1.aspx");
			b.PostBack("test1.aspx", "id", id, "MailX", "t" + name, "CommentX", "测试", "addlybutton", "提交");
			Assert.Contains("成功存储", b.Html);
			// Rows are ordered by id and joined by a newline. "fu is null" keeps the seeded
			// replies out.
			Assert.Equal("m" + name + "|好书\nt" + name + "|测试", SiteFixture.Sql("select MailX,CommentX from comment where DataID=" + id + " and fu is null order by id;"));
		}

		[Fact]
		public void CommentSaveRefusesUnknownGoodsOrAnEmptyComment()
		{
			string name = "拒" + Browser.Unique;
			AddGoods(name, 1);
			string id = SiteFixture.Sql("select hw_id from hw where hw_name='" + name + "-1';");
			Browser b = new Browser(site);
			b.Get("test1.aspx");
			// An id that matches no goods must be refused.
			b.PostBack("test1.aspx", "id", "99999999", "MailX", "x" + name, "CommentX", "内容", "addlybutton", "提交");
			Assert.Contains("不存在您所留言的商品", b.Html);
			b.Get("addly.aspx?id=" + id);
			b.PostBack("addly.aspx?id=" + id, "MailX", "x" + name, "CommentX", "", "addlybutton", "提交");
			Assert.Contains("没有给出邮件地址或任何内容", b.Html);
			// Neither refused post may leave a comment row behind.
			Assert.Equal("0", SiteFixture.Sql("select count(*) from comment where MailX='x" + name + "';"));
		}

		[Fact]
		public void NewsListLeadsToOneItem()
		{
			string title = "要闻" + Browser.Unique;
			SiteFixture.Sql("insert into news(news_title,news_content,news_date,news_pic) values('" + title + "','正文" + title + "','2026-2-2','img/ttt.gif');");
			string id = SiteFixture.Sql("select news_id from news where news_title='" + title + "';");
			Browser b = new Browser(site);
			b.Get("allnews.aspx");
			Assert.Contains("viewnews.aspx?news_id=" + id + "'>" + title, b.Html);
			b.Get("viewnews.aspx?news_id=" + id);
			Assert.Contains("正文" + title, b.Html);
			Assert.Contains("src=\"img/ttt.gif\"", b.Html);
			// A non-numeric id must give the illegal-operation text, show neither the news body
			// nor any exception text.
			b.Get("viewnews.aspx?news_id=" + id + "x");
			Assert.Contains("请勿进行非法操作", b.Html);
			Assert.DoesNotContain("正文" + title, b.Html);
			Assert.DoesNotContain("Exception", b.Html);
			// An empty id is expected to redirect to index.aspx.
			b.Get("viewnews.aspx?news_id=");
			Assert.EndsWith("index.aspx", b.Url.AbsolutePath);
		}

		[Fact]
		public void ArticleTypesAreListedPageByPage()
		{
			string type = "类型" + Browser.Unique;
			SiteFixture.Sql("insert into type(typename) values('" + type + "');");
			// Counts rows up to the new type's id at 20 per page, so page = (count-1)/20+1. For
			// example, the 45th row gives 44/20+1 = 3.
			string page = SiteFixture.Sql("select (count(*)-1)/20+1 from type where id<=(select id from type where typename='" + type + "');");
			Browser b = new Browser(site);
			b.Get("allinfo.aspx?Page=" + page);
			Assert.Contains(type, b.Html);
			Assert.Contains("当前页：第" + page + "页/", b.Html);
		}

		[Fact]
		public void ComplaintAboutAnOrderIsStoredOnce()
		{
			string user = "ts" + Browser.Unique;
			string number = user + "20260101";
			SiteFixture.Sql("insert into sub(user_name,sub_number,sub_date) values('" + user + "','" + number + "','2026-1-1');");
			Browser b = new Browser(site);
			// Posting before ever loading the form must not produce an exception page.
			Assert.DoesNotContain("Exception", b.Post("toususave.aspx", "user_name", user, "sub_number", number));
			Assert.Contains("action=\"toususave.aspx\"", b.Get("tousu.aspx"));
			b.Post("toususave.aspx", "user_name", user, "sub_number", number);
			Assert.Contains("您的投诉订单为", b.Html);
			b.Get("tousu.aspx");
			b.Post("toususave.aspx", "user_name", user, "sub_number", number);
			// A second complaint for the same order is refused.
			Assert.Contains("已经提交过该订单的投诉", b.Html);
			b.Get("tousu.aspx");
			b.Post("toususave.aspx", "user_name", user + "x", "sub_number", number);
			// The order belongs to a different user, so the complaint is refused.
			Assert.Contains("用户没有此订单信息", b.Html);
			// Exactly one complaint row exists for the order, filed by the right user.
			Assert.Equal("1|" + user, SiteFixture.Sql("select count(*),max(user_name) from ts where sub_number='" + number + "';"));
		}

		[Fact]
		public void PanelShowsItsImage()
		{
			Browser b = new Browser(site);
			Assert.Contains("<img id=\"img1\" src=\"img/ttt.gif\"", b.Get("Panel.aspx"));
			// GIF files start with the ASCII bytes "GIF", so this checks that the image itself is
			// served.
			Assert.Equal("GIF", System.Text.Encoding.ASCII.GetString(b.GetBytes("img/ttt.gif"), 0, 3));
		}
	}
}
