/*
 * Checks, in fresh sessions, that both the site root and Default.aspx serve a page linking to the
 * Issues, issue list and issue types screens.
 */
using Xunit;

namespace DORRERA.Web.Tests
{
    [Collection("app")]
    public class HomeTests
    {
        readonly AppServer _app;

        public HomeTests(AppServer app)
        {
            _app = app;
        }

        [Theory]
        [InlineData("")]
        [InlineData("Default.aspx")]
        public void HomePageLinksToTheThreeScreens(string url)
        {
            var page = AppServer.Get(_app.NewSession(), url);

            Assert.Contains("href=\"/Issues\"", page);
            Assert.Contains("href=\"/Issues/List\"", page);
            Assert.Contains("href=\"/IssueTypes\"", page);
        }
    }
}
