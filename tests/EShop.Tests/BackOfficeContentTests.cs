/*
 * Drives the back-office content pages as an admin and checks both the returned HTML and the
 * stored rows through SiteFixture.Sql, whose result joins columns with "|". Texts built from
 * Browser.Unique keep each test's rows apart from those of other tests sharing the "site" fixture.
 * Field and Click read b.Row from the last loaded page, so a Get, a LastPage call or an earlier
 * postback must load the row first. Submit posts only field names that the current page contains.
 */
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace EShop.Tests
{
	// 后台内容管理：信息类别、网站信息、新闻、评论、留言板、公告、友情链接
	[Collection("site")]
	public class BackOfficeContentTests
	{
		private readonly SiteFixture site;

		public BackOfficeContentTests(SiteFixture site)
		{
			this.site = site;
		}

		// 点击含 text 的那一行中的链接按钮（编辑、删除、回复……）
		private static void Click(Browser b, string path, string text, string link, params string[] fields)
		{
			// Decoding first turns the href's encoded quotes into plain ones. The pattern then
			// takes the first argument of __doPostBack('target','') from the link whose text is
			// exactly link, and Groups[1] is "" when there is no such link.
			string target = Regex.Match(WebUtility.HtmlDecode(b.Row(text)), "__doPostBack\\('([^']*)',''\\)\">" + link + "<").Groups[1].Value;
			// An empty target means the row or the link is not on the loaded page, so the test
			// stops here.
			Assert.NotEqual("", target);
			// fields are name/value pairs placed after the event pair, so an 更新 click carries the
			// edited grid textboxes in the same postback.
			b.PostBack(path, new string[] { "__EVENTTARGET", target, "__EVENTARGUMENT", "" }.Concat(fields).ToArray());
		}

		// 该行中某个控件的名字（复选框、编辑框）
		private static string Field(Browser b, string text, string id)
		{
			// Matches a name attribute ending in "$" plus id, giving the control's full prefixed
			// name within that row, or "" if the row has no such control.
			return Regex.Match(b.Row(text), "name=\"([^\"]*\\$" + id + ")\"").Groups[1].Value;
		}

		// 像人一样填写页面上的表单：每个字段都须是页面给出的
		private static void Submit(Browser b, string path, params string[] fields)
		{
			// Names sit at the even indexes, and each must be a name attribute on the current
			// page, which catches a field the real form would never send.
			for (int i = 0; i < fields.Length; i += 2)
				Assert.Contains("name=\"" + fields[i] + "\"", b.Html);
			b.PostBack(path, fields);
		}

		/// <summary>
		/// Returns the HTML of the last grid page; the tests call it before looking for a row they
		/// have just inserted.
		/// </summary>
		private static string LastPage(Browser b, string path)
		{
			b.Get(path);
			return b.PostBack(path, "__EVENTTARGET", "btnLast", "__EVENTARGUMENT", "");
		}

		[Fact]
		public void EveryPageSendsAVisitorWithoutTheAdminSessionToTheLogin()
		{
			Browser b = new Browser(site);
			foreach (string page in new string[] { "ad_type", "ad_typesave", "ad_content", "ad_contentsave", "ad_booktype", "ad_edit", "ad_editsave",
				"ad_addnews", "ad_delnews", "ad_editnews", "ad_editnewssave", "ad_mly", "ad_fuly", "ad_fulysave", "ad_guestm", "ad_gg", "ad_links", "ad_linkssave" })
			{
				// id=1 is added to every page alike, and each page must end on ad_login.aspx.
				b.Get(page + ".aspx?id=1");
				Assert.EndsWith("ad_login.aspx", b.Url.AbsolutePath);
			}
		}

		[Fact]
		public void ArticleTypesAreAddedRenamedAndDeletedWithTheirArticles()
		{
			Browser b = new Browser(site);
			b.AdminLogin();
			string name = "类别" + Browser.Unique;
			b.Get("ad_type.aspx");
			Submit(b, "ad_type.aspx", "typename", name, "mybutton", "添加");
			Assert.Contains("网站信息分类添加成功", b.Html);
			string id = SiteFixture.Sql("select id from type where typename='" + name + "';");
			Assert.Contains("ad_booktype.aspx?id=" + id + "'", b.Get("ad_left.aspx"));
			// An article is put into the new type directly, so the delete below shows that the
			// type's articles go with it.
			SiteFixture.Sql("insert into book(title,typeid) values('类别文章" + Browser.Unique + "'," + id + ");");

			LastPage(b, "ad_type.aspx");
			// This click puts the row into edit mode; only after it does Field find the typename
			// textbox that the 更新 click posts.
			Click(b, "ad_type.aspx", name, "编辑");
			Click(b, "ad_type.aspx", name, "更新", Field(b, name, "typename"), name + "改");
			Assert.Equal(name + "改", SiteFixture.Sql("select typename from type where id=" + id + ";"));

			Click(b, "ad_type.aspx", name + "改", "删除");
			// name is a prefix of the renamed text, so this check also covers the renamed row.
			Assert.DoesNotContain(name, b.Html);
			Assert.Equal("0|0", SiteFixture.Sql("select (select count(*) from type where id=" + id + "),(select count(*) from book where typeid=" + id + ");"));
		}

		[Fact]
		public void ArticlesAreAddedListedByTypeEditedAndDeleted()
		{
			Browser b = new Browser(site);
			b.AdminLogin();
			// The insert and last_insert_rowid run in one Sql call, so tid is the new type's id.
			string tid = SiteFixture.Sql("insert into type(typename) values('文章类" + Browser.Unique + "'); select last_insert_rowid();");
			string title = "文章" + Browser.Unique;
			Assert.Contains("upFile.aspx", b.Get("ad_content.aspx"));
			// hw_pic is stored in the img1 column; nr holds a CRLF and angle brackets to check how
			// content is stored.
			Submit(b, "ad_content.aspx", "typeid", tid, "title", title, "key1", "关键", "from1", "来源", "author", "作者",
				"hw_pic", "pic/a.jpg", "img2", "pic/b.jpg", "nr", "第一行\r\n<第二行>", "mybutton", "添加");
			Assert.Contains("网站信息添加成功", b.Html);
			string id = SiteFixture.Sql("select id from book where title='" + title + "';");
			// Stored content has the line break as <br> and the brackets encoded: "第一行\r\n<第二行>"
			// becomes "第一行<br>&lt;第二行&gt;".
			Assert.Equal(tid + "|关键|来源|作者|pic/a.jpg|pic/b.jpg|第一行<br>&lt;第二行&gt;", SiteFixture.Sql("select typeid,key1,from1,author,img1,img2,nr from book where id=" + id + ";"));

			Assert.Contains("ad_edit.aspx?id=" + id + "'>" + title, b.Get("ad_booktype.aspx?id=" + tid));
			b.Get("ad_edit.aspx?id=" + id);
			Assert.Contains("name=\"hw_pic\" value=\"pic/a.jpg\"", b.Html);
			// The edit page turns <br> back into CRLF but keeps the brackets encoded inside the
			// textarea.
			Assert.Contains("第一行\r\n&lt;第二行&gt;</textarea>", b.Html);
			Submit(b, "ad_edit.aspx?id=" + id, "typeid", tid, "title", title + "改", "key1", "关键2", "from1", "来源2", "author", "作者2",
				"hw_pic", "pic/c.jpg", "img2", "pic/d.jpg", "nr", "新内容", "mybutton", "修改");
			Assert.Contains("网站信息修改成功", b.Html);
			Assert.Equal(title + "改|关键2|来源2|作者2|pic/c.jpg|pic/d.jpg|新内容", SiteFixture.Sql("select title,key1,from1,author,img1,img2,nr from book where id=" + id + ";"));

			b.Get("ad_booktype.aspx?id=" + tid);
			Click(b, "ad_booktype.aspx?id=" + tid, title, "删除");
			Assert.DoesNotContain(title, b.Html);
			Assert.Equal("0", SiteFixture.Sql("select count(*) from book where id=" + id + ";"));
		}

		[Fact]
		public void NewsIsAddedOnceEditedAndDeletedFromTheList()
		{
			Browser b = new Browser(site);
			b.AdminLogin();
			string title = "后台新闻" + Browser.Unique;
			Assert.Contains("upFile.aspx", b.Get("ad_addnews.aspx"));
			Submit(b, "ad_addnews.aspx", "title", title, "hw_pic", "pic/n.jpg", "content", "新闻<内容>", "mybutton", "添加");
			Assert.Contains("新闻添加成功", b.Html);
			// One submit must store exactly one row with this title.
			Assert.Equal("1", SiteFixture.Sql("select count(*) from news where news_title='" + title + "';"));
			string id = SiteFixture.Sql("select news_id from news where news_title='" + title + "';");
			Assert.Equal("新闻&lt;内容&gt;|pic/n.jpg", SiteFixture.Sql("select news_content,news_pic from news where news_id=" + id + ";"));

			b.Get("ad_delnews.aspx");
			Click(b, "ad_delnews.aspx", title, "修改");
			Assert.EndsWith("ad_editnews.aspx?news_id=" + id, b.Url.PathAndQuery);
			Assert.Contains("新闻&lt;内容&gt;</textarea>", b.Html);
			// Substring(1) drops the leading "/" of PathAndQuery, so the path has the same
			// relative form as in the other calls.
			Submit(b, b.Url.PathAndQuery.Substring(1), "news_title", title + "改", "hw_pic", "pic/m.jpg", "news_content", "改后", "mybutton", "修改");
			Assert.Contains("新闻修改成功", b.Html);
			Assert.Equal(title + "改|改后|pic/m.jpg", SiteFixture.Sql("select news_title,news_content,news_pic from news where news_id=" + id + ";"));

			b.Get("ad_delnews.aspx");
			// Checks the row's chkExport box, posted as "on", and presses the delete-selected
			// button.
			Submit(b, "ad_delnews.aspx", Field(b, title, "chkExport"), "on", "cmdFindSelected", "删除所选");
			Assert.DoesNotContain(title, b.Html);
			Assert.Equal("0", SiteFixture.Sql("select count(*) from news where news_id=" + id + ";"));
		}

		[Fact]
		public void CommentsAreAnsweredAndDeleted()
		{
			Browser b = new Browser(site);
			b.AdminLogin();
			string text = "评论" + Browser.Unique;
			// Adds goods and a comment on them in one batch: the comment's DataID takes the goods'
			// last_insert_rowid, and the final select returns the comment's id.
			string id = SiteFixture.Sql("insert into hw(hw_name,hw_cash,pifa,daili,isbn,sort_id,Nsort_id,tuijian,jia) values('评论书" + Browser.Unique + "',30,20,25,3,0,0,0,0);"
				+ "insert into comment(DataID,MailX,CommentX,dateX) values(last_insert_rowid(),'a@mail.test','" + text + "','2026-1-1'); select last_insert_rowid();");

			LastPage(b, "ad_mly.aspx");
			Assert.Contains("评论书" + Browser.Unique, b.Row(text));
			Click(b, "ad_mly.aspx", text, "回复");
			Assert.EndsWith("ad_fuly.aspx?id=" + id, b.Url.PathAndQuery);
			Assert.Contains(text, b.Html);
			Submit(b, "ad_fuly.aspx?id=" + id, "fu", "谢谢<支持>", "mybutton", "回复");
			Assert.Contains("回复添加成功", b.Html);
			Assert.Equal("谢谢&lt;支持&gt;", SiteFixture.Sql("select fu from comment where id=" + id + ";"));

			LastPage(b, "ad_mly.aspx");
			Click(b, "ad_mly.aspx", text, "删除");
			Assert.DoesNotContain(text, b.Html);
			Assert.Equal("0", SiteFixture.Sql("select count(*) from comment where id=" + id + ";"));
		}

		[Fact]
		public void GuestBookRowsAreDeletedBySelection()
		{
			Browser b = new Browser(site);
			b.AdminLogin();
			string gone = "留言删" + Browser.Unique, kept = "留言留" + Browser.Unique;
			// Two rows are inserted but only gone is checked, so the test shows that unchecked
			// rows stay.
			SiteFixture.Sql("insert into guest(title,body,name,email,submit_date) values('" + gone + "','内容','甲','a@mail.test','2026-1-1'),('" + kept + "','内容','乙','b@mail.test','2026-1-1');");
			b.Get("ad_guestm.aspx");
			Submit(b, "ad_guestm.aspx", Field(b, gone, "chkExport"), "on", "cmdFindSelected", "删除所选");
			Assert.DoesNotContain(gone, b.Html);
			Assert.Contains(kept, b.Html);
			Assert.Equal("0|1", SiteFixture.Sql("select (select count(*) from guest where title='" + gone + "'),(select count(*) from guest where title='" + kept + "');"));
		}

		[Fact]
		public void AnAnnouncementIsStoredOncePerClick()
		{
			Browser b = new Browser(site);
			b.AdminLogin();
			string title = "公告" + Browser.Unique;
			b.Get("ad_gg.aspx");
			Submit(b, "ad_gg.aspx", "title", title, "msg", "公告<内容>", "mybutton", "发布");
			Assert.Contains("公告添加成功", b.Html);
			Assert.Equal("1|公告&lt;内容&gt;", SiteFixture.Sql("select count(*),msg from pub where title='" + title + "';"));
		}

		[Fact]
		public void LinksAreAddedEditedInTheGridAndDeleted()
		{
			Browser b = new Browser(site);
			b.AdminLogin();
			string word = "链接" + Browser.Unique;
			b.Get("ad_links.aspx");
			Submit(b, "ad_links.aspx", "wordlink", word, "url", "http://a.test/", "bs", "1", "mybutton", "添加");
			Assert.Contains("链接添加成功", b.Html);
			string id = SiteFixture.Sql("select id from ad where wordlink='" + word + "';");
			Assert.Equal("http://a.test/|1", SiteFixture.Sql("select url,bs from ad where id=" + id + ";"));

			b.Get("ad_links.aspx");
			Click(b, "ad_links.aspx", word, "编辑");
			// Field is read after edit mode, when the three textboxes' prefixed names exist; the
			// 更新 postback carries the new wordlink, url and bs.
			Click(b, "ad_links.aspx", word, "更新", Field(b, word, "wordlink"), word + "改", Field(b, word, "url"), "http://b.test/", Field(b, word, "bs"), "2");
			Assert.Equal(word + "改|http://b.test/|2", SiteFixture.Sql("select wordlink,url,bs from ad where id=" + id + ";"));

			Click(b, "ad_links.aspx", word + "改", "删除");
			Assert.DoesNotContain(word, b.Html);
			Assert.Equal("0", SiteFixture.Sql("select count(*) from ad where id=" + id + ";"));
		}
	}
}
