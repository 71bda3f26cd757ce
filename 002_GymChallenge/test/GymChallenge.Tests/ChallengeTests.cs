/*
 * Drives the Challenge page for one group through the storage service. Each test seeds a key, one
 * group, two profiles and two exercises, renders the page, then works its dialogs, tabs and rows
 * with clicks and typed values. Exercise groups become tabs, profile groups become rows in every
 * tab, and scores fill a row. After each action the tests read back what the page shows and what
 * the storage service returns, and they re-render the page to see that the change survived.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AngleSharp.Dom;
using Bunit;
using ClientModel;
using GymChallenge.Pages;
using Xunit;

namespace GymChallenge.Tests
{
    public class ChallengeTests : AppTestContext
    {
        /// <summary>
        /// Storage is filled before Render, so the page finds the group, profiles and exercises
        /// when it first loads. groupId defaults to 1, the one group stored.
        /// </summary>
        private async Task<IRenderedComponent<Challenge>> Open(int groupId = 1)
        {
            await StorageService.InitAppKey();
            await StorageService.UpdateHttpGroups(new List<Group> { new() { GroupId = 1, Name = "Team" } });
            await StorageService.UpdateHttpProfiles(new List<Profile> { new() { ProfileId = 1, Name = "Anna" }, new() { ProfileId = 2, Name = "Ben" } });
            await StorageService.UpdateHttpExercises(new List<Exercise> { new() { ExerciseId = 1, Name = "Squat" }, new() { ExerciseId = 2, Name = "Bench" } });
            return Render<Challenge>(p => p.Add(x => x.GroupId, groupId));
        }

        /// <summary>
        /// Takes the last dialog label whose text contains the word, so a label with extra text
        /// still resolves to a single input.
        /// </summary>
        private static IElement Field(IRenderedComponent<Challenge> page, string label) =>
            page.FindAll(".e-dialog label").Last(x => x.TextContent.Contains(label)).QuerySelector("input")!;

        /// <summary>
        /// Opens the exercise dialog, picks the exercise by using its id as the select's value,
        /// sets the percentage and saves.
        /// </summary>
        private static async Task AddExercise(IRenderedComponent<Challenge> page, int exerciseId, double percentage)
        {
            await Click(page, "Add exercise");
            await page.Find(".e-dialog select").ChangeAsync(new() { Value = exerciseId.ToString() });
            await Type(Field(page, "Percentage"), percentage);
            await Click(page, "Save");
        }

        private static async Task AddProfile(IRenderedComponent<Challenge> page, int profileId, double weight)
        {
            await Click(page, "Add profile");
            await page.Find(".e-dialog select").ChangeAsync(new() { Value = profileId.ToString() });
            await Type(Field(page, "Age"), 30);
            await Type(Field(page, "Weight"), weight);
            await Type(Field(page, "Height"), 180);
            await Click(page, "Save");
        }

        private static string[] Tabs(IRenderedComponent<Challenge> page) =>
            page.FindAll(".e-toolbar-item").Select(x => x.TextContent.Trim()).ToArray();

        /// <summary>
        /// Collapses each row's text to single spaces so that assertions can compare it as one
        /// line, such as "1 Anna 30 y 80 kg 180 cm".
        /// </summary>
        private static string[] Rows(IRenderedComponent<Challenge> page) =>
            page.FindAll(".e-content tbody tr").Select(x => string.Join(" ", x.TextContent.Split((char[])null, System.StringSplitOptions.RemoveEmptyEntries))).ToArray();

        [Fact]
        public async Task LoadsTheGroupFromTheStorageService()
        {
            var page = await Open();

            Assert.Equal("Challenge Team", page.Find("h3").TextContent);
        }

        [Theory]
        [InlineData(0)]
        [InlineData(9)]
        public async Task AnIdOfZeroOrAnUnknownGroupShowsTheErrorAlert(int groupId)
        {
            // Only group 1 is stored, so both 0 and 9 fail to load.
            var page = await Open(groupId);

            Assert.Equal("Error! Could not load data.", page.Find(".alert-danger").TextContent);
        }

        [Fact]
        public async Task AddedExerciseGetsATabHeadedWithItsName()
        {
            var page = await Open();
            await AddExercise(page, 1, 50);

            Assert.Equal(new[] { "Squat" }, Tabs(page));
            Assert.Equal(50, (await StorageService.GetHttpExerciseGroups()).Single().ProcentageWeight);
            // A fresh render reads the exercise group back from storage and still shows its tab.
            Assert.Equal(new[] { "Squat" }, Tabs(Render<Challenge>(p => p.Add(x => x.GroupId, 1))));
        }

        [Fact]
        public async Task AnExerciseGroupWithNoExerciseChosenIsNotSaved()
        {
            var page = await Open();
            await Click(page, "Add exercise");
            await Click(page, "Save");

            // Without a chosen exercise the dialog stays open with its message, and neither
            // storage nor the tabs change.
            Assert.Contains("Select an exercise.", page.Find(".e-dialog").TextContent);
            Assert.Empty(await StorageService.GetHttpExerciseGroups());
            Assert.Empty(Tabs(page));
        }

        [Fact]
        public async Task AddedProfileShowsInEveryTabWithItsAgeWeightAndHeight()
        {
            var page = await Open();
            await AddExercise(page, 1, 50);
            await AddExercise(page, 2, 75);
            await AddProfile(page, 1, 80);

            Assert.StartsWith("1 Anna 30 y 80 kg 180 cm", Rows(page).Single());
            // Switching to the first tab shows the same profile row, since each profile appears
            // under every exercise.
            await page.Find(".e-toolbar-item").MouseDownAsync(new());
            Assert.StartsWith("1 Anna 30 y 80 kg 180 cm", Rows(page).Single());
        }

        [Fact]
        public async Task RowShowsTheRequiredWeightWithThePlatesAsItsTooltip()
        {
            var page = await Open();
            await AddExercise(page, 1, 75);
            await AddProfile(page, 2, 100);

            var badge = page.Find(".e-content .badge");
            // 75 % of Ben's 100 kg gives 75 kg. The listed plates add up to 25 + 10 + 2.5 = 37.5
            // kg, which is half of that, one side's share.
            Assert.Equal("Required weight: 75 kg", badge.TextContent);
            Assert.Equal("On both sides: |25kg| |10kg| |2.5kg|", badge.GetAttribute("title"));
        }

        [Fact]
        public async Task SavedScoreShowsInItsRowIsStoredAndTheFormStaysClosed()
        {
            var page = await Open();
            await AddExercise(page, 1, 50);
            await AddProfile(page, 1, 80);
            await Click(page, "Add score");
            await Type(Field(page, "Duration"), 45);
            await Type(Field(page, "Repetitions"), 10);
            await Type(Field(page, "Weight (kg)"), 60);
            await Click(page, "Save");

            // The row ends with the score, and the score is read back through both GetHttpScores
            // and GetScores.
            Assert.EndsWith("45 sec 10 x 60 kg", Rows(page).Single());
            Assert.Equal(10, (await StorageService.GetHttpScores()).Single().Repetitions);
            Assert.Equal(60, (await StorageService.GetScores()).Single().Weight);

            // Re-rendering after another profile is added must not reopen the saved score's
            // dialog.
            await AddProfile(page, 2, 100);
            Assert.Empty(page.FindAll(".e-dialog"));
        }

        [Fact]
        public async Task ClosedScoreFormStaysClosed()
        {
            var page = await Open();
            await AddExercise(page, 1, 50);
            await AddProfile(page, 1, 80);
            await Click(page, "Add score");
            await Click(page, "Close");
            await AddProfile(page, 2, 100);

            Assert.Empty(page.FindAll(".e-dialog"));
            // There is one Add score button for each profile row.
            Assert.Equal(2, page.FindAll("button").Count(b => b.TextContent.Trim() == "Add score"));
        }

        [Fact]
        public async Task TheXInARowRemovesThatProfileAndTheXInATabHeaderItsExercise()
        {
            var page = await Open();
            await AddExercise(page, 1, 50);
            await AddExercise(page, 2, 75);
            await AddProfile(page, 1, 80);
            await AddProfile(page, 2, 100);

            // The first row's header button removes Anna's profile group, which leaves Ben.
            await page.FindAll(".e-content tbody th button")[0].ClickAsync(new());
            Assert.StartsWith("2 Ben", Rows(page).Single());

            // The tab is selected with a mouse down before its own X is clicked, which removes
            // Squat.
            await page.FindAll(".e-toolbar-item")[1].MouseDownAsync(new());
            await page.FindAll(".e-toolbar-item")[1].QuerySelector("button")!.ClickAsync(new());
            Assert.Equal(new[] { "Bench" }, Tabs(page));

            var reloaded = Render<Challenge>(p => p.Add(x => x.GroupId, 1));
            Assert.Equal(new[] { "Bench" }, Tabs(reloaded));
            Assert.StartsWith("2 Ben", Rows(reloaded).Single());

            // Added after a removal: a new id, so removing the tab again removes that exercise, not another.
            await AddProfile(page, 1, 70);
            await AddExercise(page, 1, 60);
            await page.FindAll(".e-toolbar-item")[0].MouseDownAsync(new());
            await page.FindAll(".e-toolbar-item")[0].QuerySelector("button")!.ClickAsync(new());
            // Ben keeps id 2 and the re-added Anna gets 3, not the freed 1.
            Assert.Equal(new[] { 2, 3 }, (await StorageService.GetHttpProfileGroups()).Select(x => x.ProfileGroupId));
            Assert.Equal(new[] { "Bench" }, Tabs(Render<Challenge>(p => p.Add(x => x.GroupId, 1))));
        }
    }
}
