/*
 * Renders the FetchData page with a bare bUnit context and no storage. Its one tab, Grid, lists 14
 * rows, and its first button adds a Schedule tab ahead of Grid.
 */
using System.Linq;
using Bunit;
using GymChallenge.Pages;
using Xunit;

namespace GymChallenge.Tests
{
    public class FetchDataTests : BunitContext
    {
        [Fact]
        public void GridTabShowsTheOrdersAndAddTabAddsASchedule()
        {
            var page = Render<FetchData>();

            Assert.Equal("Grid", page.Find(".e-tab-header").TextContent.Trim());
            Assert.Equal(14, page.FindAll(".e-grid tbody tr").Count);

            page.Find("button").Click();

            Assert.Equal(new[] { "Schedule", "Grid" }, page.FindAll(".e-toolbar-item").Select(x => x.TextContent.Trim()));
        }
    }
}
