/*
 * Checks the sample pages against the seeded employees: a repeater paged by a Page query value,
 * and a grid footer with a sum and an average. It also checks a parent page that opens a dialog
 * page and takes back the value typed in it.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace EShop.Tests
{
	// CommonFunction 的示例页面（员工数据来自 App_Data/northwind.sql 的12名虚构员工）
	[Collection("site")]
	public class CommonFunctionTests
	{
		private readonly SiteFixture site;

		public CommonFunctionTests(SiteFixture site)
		{
			this.site = site;
		}

		[Fact]
		public void RepeaterPagesTheEmployeesFiveAPage()
		{
			Browser b = new Browser(site);
			b.Get("RepeaterCommand.aspx");
			Assert.Contains("Mr. Ardent Quillby", b.Html);
			Assert.Contains("Mr. Eskil Embervale", b.Html);
			Assert.DoesNotContain("Pomarine", b.Html);
			Assert.Contains("当前页：第1页", b.Html);
			// On page 1 the previous link has no href.
			Assert.Contains("<a id=\"lnkPrev\">", b.Html);
			// The next link's href loses its leading "/" so it can be passed to Get.
			string next = Regex.Match(b.Html, "id=\"lnkNext\" href=\"/([^\"]*)\"").Groups[1].Value;
			Assert.Equal("RepeaterCommand.aspx?Page=2", next);

			b.Get(next);
			Assert.Contains("当前页：第2页", b.Html);
			Assert.Contains("Ms. Fenna Pomarine", b.Html);
			Assert.Contains("Ms. Jolka Juniperro", b.Html);
			Assert.DoesNotContain("Quillby", b.Html);
			Assert.Contains("id=\"lnkPrev\" href=\"/RepeaterCommand.aspx?Page=1\"", b.Html);
			Assert.Contains("id=\"lnkNext\" href=\"/RepeaterCommand.aspx?Page=3\"", b.Html);

			b.Get("RepeaterCommand.aspx?Page=3");
			Assert.Contains("Mrs. Liora Lumbrey", b.Html);
			// On the last page the next link has no href.
			Assert.Contains("<a id=\"lnkNext\">", b.Html);
		}

		[Fact]
		public void DataGridFooterShowsSumAndAverageOfExtension()
		{
			Browser b = new Browser(site);
			b.Get("AddSumOnFooter.aspx");
			Assert.Contains("<td>Lumbrey</td><td>Liora</td><td>Mrs.</td><td>2220</td>", b.Html);
			// The twelve employees' extensions sum to 25980, so the average is 25980/12=2165.
			Assert.Contains("<td>总和为: </td><td>25980</td><td>平均值为:</td><td>2165</td>", b.Html);
		}

		[Fact]
		public void ParentPageOpensCommonPageWhichReturnsTheTypedValue()
		{
			Browser b = new Browser(site);
			b.Get("parentPage.aspx");
			Assert.Contains("id=\"parentPage\"", b.Html);
			Assert.Contains("var str=window.showModalDialog('commonPage.aspx',document.parentPage.txtValue.value)", b.Html);
			Assert.Contains("if(str!=null)  document.parentPage.txtValue.value=str", b.Html);
			Assert.Contains("onclick=\"OpenWin();\"", b.Html);

			b.Get("commonPage.aspx");
			Assert.Contains("id=\"childPage\"", b.Html);
			Assert.Contains("onload=\"document.childPage.txtNewValue.value=window.parent.dialogArguments\"", b.Html);
			Assert.DoesNotContain("returnValue", b.Html);
			// The apostrophe in the value checks that the returned script escapes it as \'.
			b.PostBack("commonPage.aspx", "txtNewValue", "O'Neil 新值", "btnSubmit", "确定");
			Assert.Contains("window.parent.returnValue='O\\'Neil 新值'\r\nwindow.parent.close()", b.Html);
		}
	}
}
