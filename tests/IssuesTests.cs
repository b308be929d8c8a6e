/*
 * Tests the issue screens over HTTP, each test with a new session so the list starts from the
 * fourteen seeded issues, and tests the repository's severity counts and the form binder directly.
 * The binder tests wrap a form in a minimal HttpContextBase whose only supplied member is
 * Request.Form, run IssueRichBinder on it and inspect the bound Issue.
 */
using System.Collections.Specialized;
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using DORRERA.Web.Models;
using Xunit;

namespace DORRERA.Web.Tests
{
    [Collection("app")]
    public class IssuesTests
    {
        readonly AppServer _app;

        public IssuesTests(AppServer app)
        {
            _app = app;
        }

        /// <summary>
        /// The Ids of the listed issues, in page order.
        /// </summary>
        static int[] Ids(string page)
        {
            // Only cells directly after an opening tr count, so other numeric cells in a row are
            // not taken as Ids.
            return Regex.Matches(page, "<tr>\\s*<td>(\\d+)</td>").Cast<Match>().Select(m => int.Parse(m.Groups[1].Value)).ToArray();
        }

        static int PagerLinks(string page)
        {
            return Regex.Matches(page, "href=\"/Issues/List\\?pg=\\d+\"").Count;
        }

        static string PostIssue(HttpClient client, string title)
        {
            // Uses the field name "Severity:i" and an HTML description, which the list must show
            // unescaped.
            return AppServer.Post(client, "Issues/Persist", "Title", title, "IssueTypeId", "2", "Description", "<b>crash</b> on save", "Severity:i", "4");
        }

        [Fact]
        public void EnteredIssueIsListedFirst()
        {
            var client = _app.NewSession();

            var form = AppServer.Get(client, "Issues");
            Assert.Contains("<option value=\"2\">Debugging</option>", form);
            Assert.Contains("min=\"1\" max=\"5\"", form);

            var list = PostIssue(client, "Crash on save");
            // Fourteen issues are seeded, so the new one gets Id 15 and shows on page one with
            // type 2 and severity 4.
            Assert.Matches("<td>15</td>\\s*<td>Crash on save</td>\\s*<td>2</td>\\s*<td><b>crash</b> on save</td>\\s*<td>4\\b", list);
        }

        [Fact]
        public async Task ListShowsPagesOfFiveWithPagerChartAndGauges()
        {
            var client = _app.NewSession();

            var page = AppServer.Get(client, "Issues/List");
            // Five issues per page, newest first. Fourteen issues give ceil(14 / 5) = 3 pager
            // links.
            Assert.Equal(new[] { 14, 13, 12, 11, 10 }, Ids(page));
            Assert.Equal(3, PagerLinks(page));

            var images = Regex.Matches(page, "<img src=\"([^\"]+)\"").Cast<Match>().Select(m => m.Groups[1].Value).ToList();
            Assert.Equal(6, images.Count);
            Assert.Single(images, url => url.EndsWith(".jpg"));
            foreach (var url in images)
            {
                var bytes = await client.GetByteArrayAsync(url);
                // Every image must start with FF D8 FF, the JPEG start marker, including the five
                // whose URLs do not end in .jpg.
                Assert.Equal(new byte[] { 0xFF, 0xD8, 0xFF }, bytes.Take(3));
            }

            // Page 1 holds 14–10, page 2 holds 9–5, and page 3 holds the remaining 4–1.
            Assert.Equal(new[] { 4, 3, 2, 1 }, Ids(AppServer.Get(client, "Issues/List?pg=3")));
        }

        [Fact]
        public void PageCountIsTheCountOverFiveRoundedUp()
        {
            var client = _app.NewSession();

            // Fifteen issues still fit in 3 pages; the sixteenth needs a fourth.
            Assert.Equal(3, PagerLinks(PostIssue(client, "Fifteenth")));
            Assert.Equal(4, PagerLinks(PostIssue(client, "Sixteenth")));
        }

        [Fact]
        public void EachSeverityCountCountsItsOneLevel()
        {
            var issues = new IssueRepository();
            issues.AddFakeData();

            // The five counts add up to 14, so each seeded issue falls in exactly one level.
            Assert.Equal(5, issues.GetExtremelySevereIssueCount());
            Assert.Equal(2, issues.GetSomewhatSevereIssueCount());
            Assert.Equal(2, issues.GetModeratelySevereIssueCount());
            Assert.Equal(3, issues.GetLowSevereIssueCount());
            Assert.Equal(2, issues.GetNotSevereIssueCount());
        }

        /// <summary>
        /// The other virtual members of HttpRequestBase and HttpContextBase throw
        /// NotImplementedException, so the binder may only read Request.Form.
        /// </summary>
        class PostedRequest : HttpRequestBase
        {
            readonly NameValueCollection _form;

            public PostedRequest(NameValueCollection form)
            {
                _form = form;
            }

            public override NameValueCollection Form
            {
                get { return _form; }
            }
        }

        class PostedContext : HttpContextBase
        {
            readonly HttpRequestBase _request;

            public PostedContext(NameValueCollection form)
            {
                _request = new PostedRequest(form);
            }

            public override HttpRequestBase Request
            {
                get { return _request; }
            }
        }

        static Issue Bind(NameValueCollection form)
        {
            var context = new ControllerContext { RequestContext = new RequestContext(new PostedContext(form), new RouteData()) };
            return (Issue)new IssueRichBinder().BindModel(context, new ModelBindingContext());
        }

        [Fact]
        public void BinderFindsFieldsBySubstringAndCutsTheSliderAtTheBar()
        {
            // Keys are matched by substring: "editor$Description$text" supplies Description, and
            // "slider_Severity:input" supplies Severity. Its "3.6|x" is cut at the bar to 3.6,
            // which binds as 4.
            var issue = Bind(new NameValueCollection { { "Title", "Crash" }, { "IssueTypeId", "3" }, { "editor$Description$text", "<b>crash</b>" }, { "slider_Severity:input", "3.6|x" } });

            Assert.Equal("Crash", issue.Title);
            Assert.Equal(3, issue.IssueTypeId);
            Assert.Equal("<b>crash</b>", issue.Description);
            Assert.Equal(4, issue.Severity);
        }

        [Fact]
        public void BinderLeavesAMissingOrNonNumericTypeAtZero()
        {
            // A missing IssueTypeId, and one that does not parse, both leave the default 0.
            Assert.Equal(0, Bind(new NameValueCollection { { "Severity:i", "2" } }).IssueTypeId);
            Assert.Equal(0, Bind(new NameValueCollection { { "IssueTypeId", "abc" }, { "Severity:i", "2" } }).IssueTypeId);
        }
    }
}
