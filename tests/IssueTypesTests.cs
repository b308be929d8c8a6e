/*
 * Tests issue types over HTTP, each test in its own session so it starts from the three seeded
 * types, and directly against the repository classes. The HTTP tests read the table back with a
 * regex; the repository tests call AddFakeData, then check how Persist, Insert and Update choose
 * an Id and a picture.
 */
using System.Linq;
using System.Text.RegularExpressions;
using DORRERA.Web.Models;
using Xunit;

namespace DORRERA.Web.Tests
{
    [Collection("app")]
    public class IssueTypesTests
    {
        readonly AppServer _app;

        public IssueTypesTests(AppServer app)
        {
            _app = app;
        }

        /// <summary>
        /// The listed types as "Id Title picture", in page order.
        /// </summary>
        static string[] Types(string page)
        {
            // A row matches only as an Id cell, then a title cell, then a cell opening with an img
            // tag; a title containing '<' would not match.
            return Regex.Matches(page, "<td>(\\d+)</td>\\s*<td>([^<]*)</td>\\s*<td><img src=\"([^\"]*)\"")
                .Cast<Match>().Select(m => m.Groups[1].Value + " " + m.Groups[2].Value + " " + m.Groups[3].Value).ToArray();
        }

        [Fact]
        public void NewSessionListsTheSeededTypesNewestFirst()
        {
            var page = AppServer.Get(_app.NewSession(), "IssueTypes");

            Assert.Equal(new[] { "3 Help Files ../images/helpfiles.png", "2 Debugging ../images/debugging.png", "1 User Interaction ../images/userinteraction.png" }, Types(page));
        }

        [Fact]
        public void AddingListsTheTypeFirstAndEditingKeepsThePicture()
        {
            var client = _app.NewSession();

            // With no Id, the type is inserted after the seeded Ids 1 to 3, so it gets Id 4, and a
            // blank ImageUrl becomes the placeholder picture.
            var added = AppServer.Post(client, "IssueTypes/Persist", "Title", "Performance", "ImageUrl", "");
            Assert.Equal("4 Performance ../images/noimage.png", Types(added)[0]);

            // Id 2 is stored, so this renames it and keeps its picture despite the blank ImageUrl;
            // the count staying at 4 shows nothing was inserted.
            var edited = AppServer.Post(client, "IssueTypes/Persist", "Id", "2", "Title", "Debugger", "ImageUrl", "");
            Assert.Contains("2 Debugger ../images/debugging.png", Types(edited));
            Assert.Equal(4, Types(edited).Length);
        }

        [Fact]
        public void DeletingRemovesTheTypeAndAnUnknownIdChangesNothing()
        {
            var client = _app.NewSession();

            var deleted = AppServer.Post(client, "IssueTypes/Delete/3");
            Assert.Equal(new[] { "2 Debugging ../images/debugging.png", "1 User Interaction ../images/userinteraction.png" }, Types(deleted));

            // Id 99 is not stored, so the listing after it must equal the one before.
            Assert.Equal(Types(deleted), Types(AppServer.Post(client, "IssueTypes/Delete/99")));
        }

        [Fact]
        public void PersistInsertsWithTheNextIdUnlessTheIdIsStored()
        {
            var types = new IssueTypeRepository();
            types.AddFakeData();

            foreach (var id in new[] { 0, -1, 50 })
            {
                types.Persist(new IssueType { Id = id, Title = "New" });
            }
            types.Persist(new IssueType { Id = 1, Title = "Replaced" });

            // Seeded Ids are 1 to 3; 0, -1 and 50 are not stored, so each is inserted with the
            // next Id: 4, 5, 6, with 50 discarded. Id 1 is stored, so it is replaced and nothing
            // is added.
            Assert.Equal(new[] { 6, 5, 4, 3, 2, 1 }, types.GetAll().Select(t => t.Id));
            Assert.Equal("Replaced", types.GetById(1).Title);

            var fakes = new FakeRepository<IssueType>().Add(2);
            // Persisting with the last listed item's Id edits that item in place, so the list
            // still has two entries.
            fakes.Persist(new IssueType { Id = fakes.GetAll().Last().Id, Title = "Edited" });
            Assert.Equal(new[] { "Title 2", "Edited" }, fakes.GetAll().Select(t => t.Title));
        }

        [Fact]
        public void InsertGivesThePlaceholderPictureAndUpdateKeepsTheStoredOne()
        {
            var types = new IssueTypeRepository();
            types.AddFakeData();

            types.Insert(new IssueType { Title = "Performance" });
            types.Update(new IssueType { Id = 2, Title = "Debugger" });

            Assert.Equal("../images/noimage.png", types.GetById(4).ImageUrl);
            Assert.Equal("../images/debugging.png", types.GetById(2).ImageUrl);
        }
    }
}
