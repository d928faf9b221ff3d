/*
 * Runs one private copy of the site for all HTTP tests and gives them a cookie-keeping client.
 * SiteFixture copies start.sh and src/EShop into a temp folder named after a free port, leaving
 * out obj, pic and any .db files. It then runs start.sh there and polls index.aspx until the site
 * answers. From then on Root points at the copy, so Sql and AddMember write to the database the
 * running site uses. Browser keeps the last response's URL and HTML for Row, PostBack and the
 * login helpers, so a PostBack needs an earlier Get of the same form.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace EShop.Tests
{
	// 用 start.sh 在空闲端口上启动网站的一个副本（数据库由 eshop.sql 新建，不动开发用的数据库），所有 HTTP 测试共用
	public class SiteFixture : IDisposable
	{
		/// <summary>
		/// Starts as the repository root found by FindRoot and is reassigned to the temp copy by
		/// the constructor. Because it is static, Sql and DbFixture read whichever value is
		/// current.
		/// </summary>
		public static string Root = FindRoot();
		public readonly string BaseUrl;
		private Process process;

		public SiteFixture()
		{
			// The same port names both the site URL and the copy's folder.
			int port = FreePort();
			BaseUrl = "http://127.0.0.1:" + port + "/";
			string copy = Path.Combine(Path.GetTempPath(), "eshop-site-" + port);
			Process.Start("bash", "-c \"rm -rf " + copy + " && mkdir -p " + copy + "/src && cp " + Root + "/start.sh " + copy
				+ " && cp -r " + Root + "/src/EShop " + copy + "/src/ && rm -rf " + copy + "/src/EShop/obj " + copy + "/src/EShop/pic "
				+ copy + "/src/EShop/App_Data/*.db\"").WaitForExit();
			// Reassigned only after the copy has finished, so the Root + "/start.sh" above still
			// refers to the repository.
			Root = copy;
			process = Process.Start(new ProcessStartInfo("bash", "start.sh " + port)
			{
				WorkingDirectory = Root,
				UseShellExecute = false,
				RedirectStandardOutput = true,
				RedirectStandardError = true
			});
			// Both redirected streams are read and discarded, which keeps the pipes drained while
			// the site runs.
			process.OutputDataReceived += delegate { };
			process.ErrorDataReceived += delegate { };
			process.BeginOutputReadLine();
			process.BeginErrorReadLine();
			using (HttpClient http = new HttpClient())
			{
				// Up to 240 tries half a second apart, about two minutes. Connection errors during
				// startup are swallowed and retried, and a 200 reply returns from the constructor.
				for (int i = 0; i < 240; i++)
				{
					try
					{
						if (http.GetAsync(BaseUrl + "index.aspx").Result.StatusCode == HttpStatusCode.OK)
							return;
					}
					catch (Exception)
					{
					}
					Thread.Sleep(500);
				}
			}
			throw new Exception("the site did not start at " + BaseUrl);
		}

		private static string FindRoot()
		{
			string dir = AppDomain.CurrentDomain.BaseDirectory;
			// Walks up from the test binary folder until a folder holds start.sh. TrimEnd('/')
			// makes GetDirectoryName drop a whole folder, not only the trailing slash.
			while (!File.Exists(Path.Combine(dir, "start.sh")))
				dir = Path.GetDirectoryName(dir.TrimEnd('/'));
			return dir;
		}

		private static int FreePort()
		{
			// Port 0 lets the system choose a free loopback port. The listener is stopped before
			// the port is handed to start.sh.
			TcpListener l = new TcpListener(IPAddress.Loopback, 0);
			l.Start();
			int port = ((IPEndPoint)l.LocalEndpoint).Port;
			l.Stop();
			// Any port above 60000 is rejected and another is drawn by recursion.
			return port > 60000 ? FreePort() : port;
		}

		// 直接在网站的数据库上执行 SQL，返回 sqlite3 的输出
		public static string Sql(string sql)
		{
			Process p = Process.Start(new ProcessStartInfo("sqlite3", "src/EShop/App_Data/eshop.db")
			{
				WorkingDirectory = Root,
				UseShellExecute = false,
				RedirectStandardInput = true,
				RedirectStandardOutput = true
			});
			// Makes sqlite3 wait up to 5000 ms on a locked database instead of failing while the
			// site holds it.
			p.StandardInput.WriteLine(".timeout 5000");
			p.StandardInput.WriteLine(sql);
			// Closing stdin ends sqlite3's input so it exits. Output is read to the end before
			// WaitForExit. Rows come back one per line with columns joined by '|', which is the
			// shape the tests compare against.
			p.StandardInput.Close();
			string output = p.StandardOutput.ReadToEnd().Trim();
			p.WaitForExit();
			return output;
		}

		// 直接在数据库中加一个会员（密码按 login.aspx 的方式存 MD5）
		public static void AddMember(string name, string pass, string type)
		{
			// Uses the same FormsAuthentication MD5 hash that the tests compare stored passwords
			// with.
			string md5 = System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(pass, "md5");
			Sql("insert into users(username,userpass,usermail,usertel,user_postcode,user_adds,user_namec,user_type,regtime) values('"
				+ name + "','" + md5 + "','" + name + "@mail.test','0101234','100000','地址" + name + "','真名" + name + "','" + type + "','2026-1-1');");
		}

		public void Dispose()
		{
			try
			{
				// Sends TERM to the start.sh process and waits up to ten seconds. It then removes
				// the copy and the /tmp/eshop- folder named after the same port, and ignores any
				// failure.
				Process.Start("kill", "-TERM " + process.Id).WaitForExit();
				process.WaitForExit(10000);
				Directory.Delete(Root, true);
				Directory.Delete("/tmp/eshop-" + new Uri(BaseUrl).Port, true);
			}
			catch (Exception)
			{
			}
		}
	}

	[CollectionDefinition("site")]
	public class SiteCollection : ICollectionFixture<SiteFixture>
	{
	}

	// 一个浏览者：带 cookie 的 HTTP 客户端
	public class Browser
	{
		/// <summary>
		/// The clock ticks with the first eight digits cut off. There is one value per test run,
		/// shared by every test, and each test adds its own prefix.
		/// </summary>
		public static readonly string Unique = DateTime.Now.Ticks.ToString().Substring(8);
		private readonly string baseUrl;
		private readonly HttpClient http;
		public string Html = "";
		public Uri Url;

		public Browser(SiteFixture site)
		{
			baseUrl = site.BaseUrl;
			HttpClientHandler handler = new HttpClientHandler();
			handler.CookieContainer = new CookieContainer();
			http = new HttpClient(handler);
			http.Timeout = TimeSpan.FromSeconds(60);
		}

		private string Read(HttpResponseMessage r)
		{
			// RequestMessage is the last request made, so after redirects Url is the page the
			// browser finally landed on. The tests check it to detect redirects.
			Url = r.RequestMessage.RequestUri;
			Html = r.Content.ReadAsStringAsync().Result;
			return Html;
		}

		public string Get(string path)
		{
			return Read(http.GetAsync(baseUrl + path).Result);
		}

		// 当前页面表格中含 text 的那一行
		public string Row(string text)
		{
			// Singleline lets a row span several lines, and the lazy match takes each row on its
			// own. It returns the first row containing text, or "" when none does.
			foreach (Match m in Regex.Matches(Html, "<tr[^>]*>.*?</tr>", RegexOptions.Singleline))
				if (m.Value.Contains(text))
					return m.Value;
			return "";
		}

		public byte[] GetBytes(string path)
		{
			return http.GetByteArrayAsync(baseUrl + path).Result;
		}

		// 提交表单，fields 为 名字,值,名字,值...
		public string Post(string path, params string[] fields)
		{
			List<KeyValuePair<string, string>> form = new List<KeyValuePair<string, string>>();
			// Pairs are read two at a time, so a trailing name without a value is dropped.
			for (int i = 0; i + 1 < fields.Length; i += 2)
				form.Add(new KeyValuePair<string, string>(fields[i], fields[i + 1]));
			return Read(http.PostAsync(baseUrl + path, new FormUrlEncodedContent(form)).Result);
		}

		// WebForms 回发：带回当前页面的隐藏字段
		public string PostBack(string path, params string[] fields)
		{
			List<string> all = new List<string>();
			foreach (string name in new string[] { "__VIEWSTATE", "__EVENTVALIDATION", "__VIEWSTATEGENERATOR" })
			{
				// Expects name before value inside the tag. The captured value is HTML-decoded
				// because the page holds it entity-encoded, and any field that is missing is
				// skipped.
				Match m = Regex.Match(Html, "name=\"" + name + "\"[^>]*value=\"([^\"]*)\"");
				if (m.Success)
				{
					all.Add(name);
					all.Add(WebUtility.HtmlDecode(m.Groups[1].Value));
				}
			}
			// Hidden fields go first and the caller's fields follow them.
			all.AddRange(fields);
			return Post(path, all.ToArray());
		}

		// 像人一样看验证码图片：用 tesseract 识别4位数字
		public string ReadCode()
		{
			// Makes ten attempts, each downloading code.aspx again. --psm 7 reads the image as one
			// line, and the whitelist allows only digits. Only exactly four digits count as a
			// read.
			for (int i = 0; i < 10; i++)
			{
				string file = Path.GetTempFileName() + ".png";
				File.WriteAllBytes(file, GetBytes("code.aspx"));
				Process p = Process.Start(new ProcessStartInfo("tesseract",
					file + " stdout --psm 7 -c tessedit_char_whitelist=0123456789")
				{
					UseShellExecute = false,
					RedirectStandardOutput = true,
					RedirectStandardError = true
				});
				string text = p.StandardOutput.ReadToEnd().Trim();
				p.WaitForExit();
				File.Delete(file);
				if (Regex.IsMatch(text, "^[0-9]{4}$"))
					return text;
			}
			throw new Exception("the code image could not be read");
		}

		public void MemberLogin(string name, string pass)
		{
			// Posts at most three times, each time with a freshly read code, and stops once the
			// final URL ends in index.aspx.
			for (int i = 0; i < 3 && (Url == null || !Url.AbsolutePath.EndsWith("index.aspx")); i++)
				Post("login.aspx", "user_name", name, "user_pass", pass, "yz", ReadCode());
			Assert.EndsWith("index.aspx", Url.AbsolutePath);
		}

		public void AdminLogin()
		{
			// Each try first gets ad_login.aspx, so PostBack has current hidden fields and the
			// code image belongs to the same session.
			for (int i = 0; i < 3 && (Url == null || !Url.AbsolutePath.EndsWith("ad_manage.aspx")); i++)
			{
				Get("ad_login.aspx");
				PostBack("ad_login.aspx", "Username", "admin", "Password", "admin", "VerifyCode", ReadCode(), "myButton2", "登录");
			}
			Assert.EndsWith("ad_manage.aspx", Url.AbsolutePath);
		}
	}
}
