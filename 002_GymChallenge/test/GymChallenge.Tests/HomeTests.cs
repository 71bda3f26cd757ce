/*
 * Drives the Home page, where a browser creates or imports a storage key and then adds groups,
 * profiles and exercises through dialogs. The tests check what the page lists, what a fresh render
 * reads back from localStorage and what the storage service returns. A second AppTestContext plays
 * another browser that shares the same storage server.
 */
using System;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Bunit;
using GymChallenge.Pages;
using Xunit;

namespace GymChallenge.Tests
{
    public class HomeTests : AppTestContext
    {
        /// <summary>
        /// Renders Home and clicks Create storage for each test that needs a key, which leaves the
        /// new key shown in .storage-key.
        /// </summary>
        private async Task<IRenderedComponent<Home>> CreateStorage()
        {
            var page = Render<Home>();
            await Click(page, "Create storage");
            return page;
        }

        /// <summary>
        /// Reads the item texts of the list with the given class, such as groups.
        /// </summary>
        private static string[] Items(IRenderedComponent<Home> page, string list) =>
            page.FindAll($".{list} li").Select(x => x.TextContent).ToArray();

        [Fact]
        public async Task CreatedKeyIsExportedAndImportedIntoAnEmptyBrowser()
        {
            var page = await CreateStorage();
            var key = page.Find(".storage-key").TextContent;
            Assert.NotEmpty(key);
            await Click(page, "Add group");
            await Type(page.Find(".e-dialog input"), "Monday");
            await Click(page, "Save");

            await Click(page, "Export key");
            var export = JSInterop.Invocations["saveAsFile"].Single();
            // The exported file's content is the key, passed as base64-encoded UTF-8 text in the
            // second saveAsFile argument.
            Assert.Equal(key, Encoding.UTF8.GetString(Convert.FromBase64String((string)export.Arguments[1]!)));

            // A second context has its own localStorage record, so its Home starts with no key and
            // no group list.
            using var other = new AppTestContext();
            var otherPage = other.Render<Home>();
            Assert.Empty(otherPage.FindAll(".groups"));
            await Type(otherPage.Find("input"), key);
            await Click(otherPage, "Import");

            Assert.Equal(key, otherPage.Find(".storage-key").TextContent);
            // Importing the key fetches the group that was added in the first browser.
            Assert.Equal(new[] { "Monday" }, Items(otherPage, "groups"));
            Assert.Empty(otherPage.FindAll(".alert"));
        }

        [Fact]
        public async Task ImportWithAnUnknownKeyFails()
        {
            var page = Render<Home>();
            await Type(page.Find("input"), "unknown");
            await Click(page, "Import");

            // A failed import shows the alert and leaves no Add group button.
            Assert.Equal("The import failed.", page.Find(".alert").TextContent);
            Assert.DoesNotContain(page.FindAll("button"), b => b.TextContent.Trim() == "Add group");
        }

        [Fact]
        public async Task ImportWithAnUnknownKeyKeepsTheStorageOfThisBrowser()
        {
            var page = await CreateStorage();
            var key = page.Find(".storage-key").TextContent;
            await Type(page.Find("input"), "unknown");
            await Click(page, "Import");

            Assert.Equal(key, page.Find(".storage-key").TextContent);
            // The failed import keeps this browser's key, both on screen and in localStorage,
            // which a new render reads.
            Assert.Equal(key, Render<Home>().Find(".storage-key").TextContent);
        }

        [Theory]
        [InlineData("Add group", "groups")]
        [InlineData("Add profile", "profiles")]
        [InlineData("Add exercise", "exercises")]
        public async Task AddedItemIsListedAndStoredLocallyAndRemotely(string button, string list)
        {
            var page = await CreateStorage();
            await Click(page, button);
            await Type(page.Find(".e-dialog input"), "First");
            await Click(page, "Save");
            await Click(page, button);
            await Type(page.Find(".e-dialog input"), "Second");
            await Click(page, "Save");

            // Both dialogs closed after Save, and the items keep the order in which they were
            // added.
            Assert.Empty(page.FindAll(".e-dialog"));
            Assert.Equal(new[] { "First", "Second" }, Items(page, list));
            Assert.Equal(new[] { "First", "Second" }, Items(Render<Home>(), list));
            // Re-importing the same key succeeds, and the render afterwards lists the items
            // fetched back from storage.
            Assert.True(await StorageService.ImportAppKey(page.Find(".storage-key").TextContent));
            Assert.Equal(new[] { "First", "Second" }, Items(Render<Home>(), list));
        }

        [Fact]
        public async Task EachGroupLinksToItsChallenge()
        {
            var page = await CreateStorage();
            await Click(page, "Add group");
            await Type(page.Find(".e-dialog input"), "Monday");
            await Click(page, "Save");

            // The first group gets id 1, so its link is challenge/1.
            Assert.Equal("challenge/1", page.Find(".groups a").GetAttribute("href"));
        }

        [Fact]
        public async Task AnEmptyNameIsRefused()
        {
            var page = await CreateStorage();
            await Click(page, "Add group");
            await Click(page, "Save");

            // The form's required-field rule rejects the empty name, so nothing is listed or
            // stored.
            Assert.Contains("The Name field is required.", page.Find(".e-dialog").TextContent);
            Assert.Empty(Items(page, "groups"));
            Assert.Empty(await StorageService.GetHttpGroups());
        }
    }
}
