/*
 * Drives the running site copy through Browser. One test seeds goods and news straight into its
 * database and checks that the home page lists them along with the member links. The other walks
 * the admin login through a wrong code, a wrong password and an already submitted code, then logs
 * in properly.
 */
using Xunit;

namespace EShop.Tests
{
	[Collection("site")]
	public class HomeTests
	{
		private readonly SiteFixture site;

		public HomeTests(SiteFixture site)
		{
			this.site = site;
		}

		[Fact]
		public void HomePageShowsGoodsAndNewsFromTheDatabase()
		{
			// Browser.Unique plus a prefix keeps these rows apart from rows that other tests add
			// to the same shared database.
			string name = "首页书" + Browser.Unique;
			SiteFixture.Sql("insert into hw(hw_name,hw_cash,pifa,daili,isbn,sort_id,Nsort_id,tuijian,jia) values('" + name + "',30,20,25,3,0,0,1,0);"
				+ "insert into news(news_title,news_content,news_date,news_pic) values('新闻" + Browser.Unique + "','内容','2026-1-1','');");
			// sqlite3 prints the bare id, so its output can be spliced straight into the expected
			// link.
			string id = SiteFixture.Sql("select hw_id from hw where hw_name='" + name + "';");
			Browser b = new Browser(site);
			string html = b.Get("index.aspx");
			Assert.Contains("views.aspx?hw_id=" + id + "'>" + name, html);
			Assert.Contains("新闻" + Browser.Unique, html);
			Assert.Contains("action=\"login.aspx\"", html);
			foreach (string page in new string[] { "modify.aspx", "cashs.aspx", "subpass.aspx", "submitsub.aspx", "tousu.aspx", "allinfo.aspx" })
				Assert.Contains("href=\"" + page + "\"", html);
		}

		[Fact]
		public void AdminLoginRefusesAWrongCodeAndOpensTheBackOffice()
		{
			Browser b = new Browser(site);
			b.Get("ad_manage.aspx");
			Assert.EndsWith("ad_login.aspx", b.Url.AbsolutePath);
			string code = b.ReadCode();
			// Picks any four digits other than the read code. Switching between 0000 and 1111
			// covers the case where the real code is itself 0000.
			string wrong = code == "0000" ? "1111" : "0000";
			b.PostBack("ad_login.aspx", "Username", "admin", "Password", "admin", "VerifyCode", wrong, "myButton2", "登录");
			Assert.Contains("验证码错误", b.Html);
			// OCR can misread the image, so up to three fresh codes are tried until the password
			// error appears.
			for (int i = 0; i < 3 && !b.Html.Contains("用户名或密码错误"); i++)
			{
				b.Get("ad_login.aspx");
				code = b.ReadCode();
				b.PostBack("ad_login.aspx", "Username", "admin", "Password", "wrongpw", "VerifyCode", code, "myButton2", "登录");
			}
			Assert.Contains("用户名或密码错误", b.Html);
			// The typed password must not show up in the query string of the page the browser ends
			// on.
			Assert.DoesNotContain("wrongpw", b.Url.Query);
			// Reuses the last submitted code without fetching a new image. The test expects this
			// to fail even with the right password.
			b.PostBack("ad_login.aspx", "Username", "admin", "Password", "admin", "VerifyCode", code, "myButton2", "登录");
			Assert.Contains("登录失败", b.Html);
			b.AdminLogin();
			Assert.Contains("ad_left.aspx", b.Html);
			Assert.Contains("ad_addhw.aspx", b.Get("ad_left.aspx"));
		}
	}
}
