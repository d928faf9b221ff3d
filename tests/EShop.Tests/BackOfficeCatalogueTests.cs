/*
 * End-to-end tests of the back office against the running site. Each test logs in through a
 * Browser, seeds sort, nsort and hw rows directly with SiteFixture.Sql, and drives the admin pages
 * by Get, Post and PostBack. It then checks both the returned HTML and the database. Names carry
 * the Browser.Unique suffix through U, and rows are looked up by those names. Assertions rely on
 * SiteFixture.Sql joining a row's columns with | and separate results with line breaks.
 */
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace EShop.Tests
{
	[Collection("site")]
	public class BackOfficeCatalogueTests
	{
		private readonly SiteFixture site;

		public BackOfficeCatalogueTests(SiteFixture site)
		{
			this.site = site;
		}

		private static string U(string suffix)
		{
			return suffix + Browser.Unique;
		}

		// 执行插入并返回新行的 id
		private static string Insert(string sql)
		{
			// Both statements go in one Sql call because last_insert_rowid is kept per SQLite
			// connection and would not see an insert made on another.
			return SiteFixture.Sql(sql + "select last_insert_rowid();");
		}

		private static string NewSort(string name)
		{
			// The name sits unescaped inside single quotes, so test names must not contain a
			// single quote; a double quote, as one test uses, is fine.
			return Insert("insert into sort(sort_name) values('" + name + "');");
		}

		private static string NewNsort(string name, string sort)
		{
			return Insert("insert into nsort(Nsort_name,sort_id) values('" + name + "'," + sort + ");");
		}

		private static string NewGoods(string name, string sort, string nsort)
		{
			// Fixed values: price 30, pifa 20, daili 25, isbn 3, and tuijian and jia both 0.
			return Insert("insert into hw(hw_name,hw_content,hw_content2,hw_cash,pifa,daili,isbn,sort_id,Nsort_id,tuijian,jia) values('"
				+ name + "','简介','详细',30,20,25,3," + sort + "," + nsort + ",0,0);");
		}

		// 商品表单上浏览者会提交的全部字段
		private static string[] GoodsForm(string name, string cash, string sort, string nsort, string tuijian, string jia, string button)
		{
			// Alternating field names and values; hw_pic is left empty, and the button pair comes
			// last with the caption the caller passes.
			return new string[] { "hw_name", name, "sort_id", sort, "Nsort_id", nsort, "hw_cash", cash, "pifa", "20", "daili", "25",
				"chubsh", "出版社", "zhuang", "平装", "yeshu", "300", "kaiben", "16", "isbn", "7", "hw_sn", "SN1", "hw_date", "2020-1",
				"tuijian", tuijian, "jia", jia, "hw_pic", "", "hw_content", "简介", "hw_content2", "详细", "myButton", button };
		}

		private Browser Admin()
		{
			Browser b = new Browser(site);
			b.AdminLogin();
			return b;
		}

		[Fact]
		public void PagesSendAVisitorWithoutTheAdminSessionToTheLogin()
		{
			Browser b = new Browser(site);
			// A fresh Browser has no admin session, so each page, including the save pages, must
			// end on ad_login.aspx after redirects.
			foreach (string page in new string[] { "ad_addhw", "ad_ad", "ad_addhwsave", "ad_changehw", "ad_changehwsave", "hwdelall", "ad_addsort",
				"ad_addsort1", "ad_addsort2", "ad_adsave", "ad_upsystem", "ad_upsystemsave", "ad_xieyi", "ad_xieyisave", "ad_admin", "ad_adminsave" })
			{
				b.Get(page + ".aspx");
				Assert.EndsWith("ad_login.aspx", b.Url.AbsolutePath);
			}
		}

		[Fact]
		public void AddGoodsWithTheLinkedCategoryLists()
		{
			Browser b = Admin();
			string sort = NewSort(U("加大类"));
			string nsort = NewNsort(U("加\"小类"), sort);
			b.Get("ad_addhw.aspx");
			// The page lists subcategories in a JavaScript array of sort id, nsort id, sort name
			// and nsort name, and the double quote in the name must reach the script escaped as
			// \".
			Assert.Contains("new Array(\"" + sort + "\",\"" + nsort + "\",\"" + U("加大类") + "\",\"" + U("加\\\"小类") + "\")", b.Html);
			Assert.Contains("<option value=\"" + sort + "\">" + U("加大类"), b.Html);
			b.PostBack("ad_addhw.aspx", GoodsForm(U("加书"), "30", sort, nsort, "-1", "0", "添加"));
			Assert.Contains("货物添加成功", b.Html);
			// tuijian -1 and jia 0 are stored as posted, and the empty hw_pic is stored as
			// img/nopic.gif.
			Assert.Equal("30|" + sort + "|" + nsort + "|-1|0|img/nopic.gif",
				SiteFixture.Sql("select hw_cash,sort_id,Nsort_id,tuijian,jia,hw_pic from hw where hw_name='" + U("加书") + "';"));
		}

		[Fact]
		public void AddingRefusesANonNumericPriceAndAnExistingAdministratorName()
		{
			Browser b = Admin();
			string sort = NewSort(U("拒大类"));
			string nsort = NewNsort(U("拒小类"), sort);
			b.Get("ad_addhw.aspx");
			b.PostBack("ad_addhw.aspx", GoodsForm(U("拒书"), "三十", sort, nsort, "0", "0", "添加"));
			Assert.Contains("价格应该为数字", b.Html);
			b.Get("ad_addhw.aspx");
			// A name of one space counts as empty; the count below proves that neither rejected
			// form inserted a row.
			b.PostBack("ad_addhw.aspx", GoodsForm(" ", "30", sort, nsort, "0", "0", "添加"));
			Assert.Contains("名称不能为空", b.Html);
			Assert.Equal("0", SiteFixture.Sql("select count(*) from hw where sort_id=" + sort + ";"));
			b.Get("ad_admin.aspx");
			// The name admin is expected to exist already, so adding it must fail and leave
			// exactly one such row.
			b.PostBack("ad_admin.aspx", "adminname", "admin", "adminpass", "x", "mybutton", "添加");
			Assert.Contains("管理员添加失败", b.Html);
			Assert.Equal("1", SiteFixture.Sql("select count(*) from admin where admin_name='admin';"));
		}

		[Fact]
		public void ChangeGoodsMovesItToAnotherCategory()
		{
			Browser b = Admin();
			string sort = NewSort(U("改大类"));
			string nsort = NewNsort(U("改小类"), sort);
			string sort2 = NewSort(U("改大类二"));
			string nsort2 = NewNsort(U("改小类二"), sort2);
			string id = NewGoods(U("改书"), sort, nsort);
			b.Get("ad_changehw.aspx?hw_id=" + id);
			Assert.Contains("value=\"" + U("改书") + "\" name=\"hw_name\"", b.Html);
			// The stored subcategory is preselected, and the stored tuijian 0 checks the radio
			// button tuijian2.
			Assert.Contains("<option selected=\"selected\" value=\"" + nsort + "\">", b.Html);
			Assert.Contains("value=\"tuijian2\" checked", b.Html);
			b.PostBack("ad_changehw.aspx?hw_id=" + id, GoodsForm(U("改后书"), "45", sort2, nsort2, "tuijian1", "jia1", "修改"));
			Assert.Contains("商品信息修改成功", b.Html);
			// Posting the radio values tuijian1 and jia1 stores -1 for both, and the product moves
			// to the second sort and subcategory.
			Assert.Equal(U("改后书") + "|45|" + sort2 + "|" + nsort2 + "|-1|-1",
				SiteFixture.Sql("select hw_name,hw_cash,sort_id,Nsort_id,tuijian,jia from hw where hw_id=" + id + ";"));
		}

		[Fact]
		public void DeleteSeveralGoodsAtOnce()
		{
			Browser b = Admin();
			string[] ids = { NewGoods(U("删书一"), "0", "0"), NewGoods(U("删书二"), "0", "0"), NewGoods(U("留书"), "0", "0") };
			b.Get("hwdelall.aspx");
			Assert.Contains("ad_changehw.aspx?hw_id=" + ids[2] + "'>" + U("留书"), b.Html);
			string[] fields = new string[6];
			for (int i = 0; i < 2; i++)
			{
				// Takes the checkbox name ending in chkExport that stands right before the span
				// showing the product id; only the first two ids are ticked.
				fields[2 * i] = Regex.Match(b.Html, "name=\"([^\"]+chkExport)\" />\\s*<span[^>]*>" + ids[i] + "<").Groups[1].Value;
				fields[2 * i + 1] = "on";
			}
			// The last pair is the delete button, giving six entries for two checkboxes and one
			// button.
			fields[4] = "cmdFindSelected";
			fields[5] = "删除选中";
			b.PostBack("hwdelall.aspx", fields);
			Assert.DoesNotContain(U("删书"), b.Html);
			Assert.Contains(U("留书"), b.Html);
			Assert.Equal("1", SiteFixture.Sql("select count(*) from hw where hw_id in (" + string.Join(",", ids) + ");"));
		}

		[Fact]
		public void UploadFillsThePictureFieldAndRefusesOtherFiles()
		{
			Browser b = Admin();
			// The add page embeds the upload frame and names its form submit, because the upload
			// reply writes into parent.submit.hw_pic.
			Assert.Contains("<iframe src=\"upFile.aspx\"", b.Get("ad_addhw.aspx"));
			Assert.Contains("id=\"submit\"", b.Html);
			Assert.Contains("name=\"hw_pic\"", b.Html);
			HttpClient http = new HttpClient();
			string jpg = Upload(http, "cover.jpg");
			Match m = Regex.Match(jpg, "parent\\.submit\\.hw_pic\\.value \\+='(pic/[0-9]+\\.jpg)'");
			Assert.True(m.Success, jpg);
			string file = Path.Combine(SiteFixture.Root, "src/EShop", m.Groups[1].Value);
			// The uploaded bytes are just the text GIF89a under a .jpg name; the saved copy must
			// hold them unchanged, and the test then removes it.
			Assert.Equal("GIF89a", File.ReadAllText(file));
			File.Delete(file);
			// Two uploads in a row must get different numbered file names under pic.
			Match two = Regex.Match(Upload(http, "cover.jpg") + Upload(http, "back.jpg"), "(pic/[0-9]+\\.jpg)'.*(pic/[0-9]+\\.jpg)'", RegexOptions.Singleline);
			Assert.NotEqual(two.Groups[1].Value, two.Groups[2].Value);
			File.Delete(Path.Combine(SiteFixture.Root, "src/EShop", two.Groups[1].Value));
			File.Delete(Path.Combine(SiteFixture.Root, "src/EShop", two.Groups[2].Value));
			string txt = Upload(http, "readme.txt");
			// A .txt file is refused with the extension message, and no script touches the parent
			// form.
			Assert.Contains("上传文件扩展名只能为bmp,jpg,gif,swf", txt);
			Assert.DoesNotContain("parent.submit", txt);
		}

		private string Upload(HttpClient http, string name)
		{
			// Fetches the page first to copy its __VIEWSTATE and __EVENTVALIDATION, HTML-decoded
			// from the attribute values, into the multipart post.
			string page = http.GetStringAsync(site.BaseUrl + "upFile.aspx").Result;
			MultipartFormDataContent form = new MultipartFormDataContent();
			foreach (string hidden in new string[] { "__VIEWSTATE", "__EVENTVALIDATION" })
				form.Add(new StringContent(System.Net.WebUtility.HtmlDecode(
					Regex.Match(page, "name=\"" + hidden + "\"[^>]*value=\"([^\"]*)\"").Groups[1].Value)), hidden);
			ByteArrayContent content = new ByteArrayContent(Encoding.ASCII.GetBytes("GIF89a"));
			// Name and FileName carry their own quotes because the header parameters are written
			// as given.
			content.Headers.ContentDisposition = new ContentDispositionHeaderValue("form-data") { Name = "\"fileUp\"", FileName = "\"" + name + "\"" };
			form.Add(content);
			form.Add(new StringContent("上传"), "btnUpFile");
			return http.PostAsync(site.BaseUrl + "upFile.aspx", form).Result.Content.ReadAsStringAsync().Result;
		}

		[Fact]
		public void CategoriesAndSubCategoriesAreAddedRenamedAndDeletedWithTheirGoods()
		{
			Browser b = Admin();
			// ad_addsort1 handles top categories and ad_addsort2 subcategories, each with an
			// options value of new, rename or del; psubject names the parent.
			b.Post("ad_addsort1.aspx", "options", "new", "newTitle", U("树大类"));
			string sort = SiteFixture.Sql("select sort_id from sort where sort_name='" + U("树大类") + "';");
			b.Post("ad_addsort2.aspx", "options", "new", "newTitle", U("树小类"), "psubject", sort);
			string nsort = SiteFixture.Sql("select Nsort_id from nsort where Nsort_name='" + U("树小类") + "' and sort_id=" + sort + ";");
			b.Post("ad_addsort1.aspx", "options", "rename", "subject", sort, "reTitle", U("新大类"));
			b.Post("ad_addsort2.aspx", "options", "rename", "subject", nsort, "reTitle", U("新小类"));
			b.Get("ad_addsort.aspx");
			Assert.Contains("<option value='" + sort + "'>" + U("新大类") + "</option>", b.Html);
			Assert.Contains("<option value='" + nsort + "'>" + U("新小类") + "</option>", b.Html);
			string nsort2 = NewNsort(U("树小类二"), sort);
			string[] goods = { NewGoods(U("树书一"), sort, nsort), NewGoods(U("树书二"), sort, nsort2) };
			b.Post("ad_addsort2.aspx", "options", "del", "subject", nsort);
			// Deleting a subcategory removes it and its product goods[0], but keeps goods[1] in
			// the other subcategory.
			Assert.Equal("0|1", SiteFixture.Sql("select count(*) from nsort where Nsort_id=" + nsort + "; select count(*) from hw where hw_id=" + goods[1] + ";")
				.Replace("\n", "|"));
			Assert.Equal("0", SiteFixture.Sql("select count(*) from hw where hw_id=" + goods[0] + ";"));
			b.Post("ad_addsort1.aspx", "options", "del", "subject", sort);
			// Deleting the category then removes the category, its remaining subcategory and that
			// subcategory's product.
			Assert.Equal("0|0|0", SiteFixture.Sql("select count(*) from sort where sort_id=" + sort + "; select count(*) from nsort where sort_id="
				+ sort + "; select count(*) from hw where hw_id=" + goods[1] + ";").Replace("\n", "|"));
		}

		[Fact]
		public void BannersAreSavedAndShownOnTheHomePage()
		{
			Browser b = Admin();
			Assert.Contains("action=\"ad_adsave.aspx\"", b.Get("ad_ad.aspx"));
			string u = Browser.Unique;
			// Three banner and url pairs are saved to banner/url, banner1/url1 and banner2/url2 of
			// logo; the equality below holds only if logo has exactly one row.
			b.Post("ad_adsave.aspx", "banner", "pic/b" + u + ".gif", "url", "http://a" + u + ".test/", "banner1", "pic/b1" + u + ".gif",
				"url1", "http://b" + u + ".test/", "banner2", "pic/b2" + u + ".gif", "url2", "http://c" + u + ".test/");
			Assert.Contains("首页中部广告修改成功<br><br>大类顶部广告修改成功<br><br>小类顶部广告修改成功", b.Html);
			Assert.Equal("pic/b" + u + ".gif|http://a" + u + ".test/|pic/b1" + u + ".gif|http://b" + u + ".test/|pic/b2" + u + ".gif|http://c" + u + ".test/",
				SiteFixture.Sql("select banner,url,banner1,url1,banner2,url2 from logo;"));
			// The home page shows the first pair as a linked image.
			Assert.Contains("<a href='http://a" + u + ".test/'><img src='pic/b" + u + ".gif'></a>", b.Get("index.aspx"));
		}

		[Fact]
		public void SiteSettingsAreSaved()
		{
			Browser b = Admin();
			b.Get("ad_upsystem.aspx");
			string[] names = { "name", "tel", "fax", "mail", "oicq", "sitename", "web", "logo", "ymaddr", "ymname", "code" };
			// Eleven name and value pairs plus the button pair give 11 * 2 + 2 = 24 entries.
			string[] fields = new string[names.Length * 2 + 2];
			for (int i = 0; i < names.Length; i++)
			{
				fields[2 * i] = names[i];
				fields[2 * i + 1] = names[i] + Browser.Unique;
			}
			fields[names.Length * 2] = "mybutton";
			fields[names.Length * 2 + 1] = "保存";
			b.PostBack("ad_upsystem.aspx", fields);
			Assert.Contains("系统更新成功", b.Html);
			Assert.Equal("sitename" + Browser.Unique + "|code" + Browser.Unique, SiteFixture.Sql("select sitename,code from system;"));
			// Reloading the form shows the saved tel value, so the page reads the settings back.
			Assert.Contains("value=\"tel" + Browser.Unique + "\" name=\"tel\"", b.Get("ad_upsystem.aspx"));
		}

		[Fact]
		public void MembersAgreementIsSavedEncodedAndShownForEditing()
		{
			Browser b = Admin();
			b.Get("ad_xieyi.aspx");
			b.PostBack("ad_xieyi.aspx", "reg", "第一条" + Browser.Unique + "\r\n\"遵守\"", "mybutton", "保存");
			Assert.Contains("注册协议修改成功", b.Html);
			// The posted CRLF is stored as <br> and the quotes as &quot;, matching
			// Functions.Encode.
			Assert.Equal("第一条" + Browser.Unique + "<br>&quot;遵守&quot;", SiteFixture.Sql("select reg from system;"));
			// The edit page turns <br> back into CRLF inside the textarea while the quotes stay
			// escaped as HTML, and reg.aspx shows the stored form to a visitor who is not logged
			// in.
			Assert.Contains("第一条" + Browser.Unique + "\r\n&quot;遵守&quot;</textarea>", b.Get("ad_xieyi.aspx"));
			Assert.Contains("第一条" + Browser.Unique + "<br>&quot;遵守&quot;", new Browser(site).Get("reg.aspx"));
		}

		[Fact]
		public void AdministratorsAreAddedAndDeleted()
		{
			Browser b = Admin();
			string name = U("管理员");
			b.Get("ad_admin.aspx");
			b.PostBack("ad_admin.aspx", "adminname", name, "adminpass", "pw", "mybutton", "添加");
			Assert.Contains("管理员添加成功", b.Html);
			string id = SiteFixture.Sql("select admin_id from admin where admin_name='" + name + "';");
			b.Get("ad_admin.aspx");
			// Finds this admin's grid row by id and name and takes the __doPostBack target of the
			// first link after it, the row's delete control.
			Match m = Regex.Match(b.Html, ">" + id + "</span>\\s*</td><td>" + name + "</td>.*?__doPostBack\\(&#39;(dgCustomPage\\$ctl\\d+\\$ctl01)&#39;", RegexOptions.Singleline);
			Assert.True(m.Success);
			// Posting that target with an empty argument raises the delete, as a click would.
			b.PostBack("ad_admin.aspx", "__EVENTTARGET", m.Groups[1].Value, "__EVENTARGUMENT", "");
			Assert.DoesNotContain(name, b.Html);
			Assert.Equal("0", SiteFixture.Sql("select count(*) from admin where admin_name='" + name + "';"));
		}
	}
}
