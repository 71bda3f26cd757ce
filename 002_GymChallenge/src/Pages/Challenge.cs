/*
 * Serves the route /challenge/{GroupId} as a hand-built Blazor page for one challenge group.
 * OnInitializedAsync finds that group among the storage service's groups and loads profiles,
 * exercises, their group links and scores into in-memory lists. BuildRenderTree shows a loading
 * component, an error alert or a card with a toolbar and an initially empty SfTab; OnAfterRender
 * then fills the tabs once the tab reference is captured. Create methods prepare a draft model and
 * show its form, and Save and Remove methods edit the shared lists in place before pushing the
 * whole list to both storage calls.
 */
using GymChallenge.Services;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ClientModel;
using Syncfusion.Blazor.Cards;
using Syncfusion.Blazor.Navigations;
using Group = ClientModel.Group;

namespace GymChallenge.Pages
{
    /// <summary>
    /// The int route constraint means GroupId always arrives as an integer; 0 is later treated as
    /// no group.
    /// </summary>
    [Route("/challenge/{GroupId:int}")]
    public class Challenge : ComponentBase
    {
        /// <summary>
        /// Bound from the route segment and compared with Group.GroupId when the page initializes.
        /// </summary>
        [Parameter] public int GroupId { get; set; }
        [Inject] public AppStorageService? storageService { get; set; }

        /// <summary>
        /// Set once in OnInitializedAsync; every lookup filtered to this challenge reads its
        /// GroupId, so those methods need a successful load first.
        /// </summary>
        private Group? group { get; set; }

        /// <summary>
        /// These lists are loaded once, then mutated in place by the Save and Remove methods, and
        /// the same instances are handed to child components, so changes are shared by reference.
        /// </summary>
        private List<Profile>? profiles { get; set; }
        private List<ProfileGroup>? profileGroups { get; set; }

        private List<Exercise>? exercises { get; set; }
        private List<ExerciseGroup>? exerciseGroups { get; set; }
        private List<Score>? scores { get; set; }

        /// <summary>
        /// Draft score and its form flag, filled by CreateScore and passed into every tab's content
        /// component, which writes them back through change callbacks.
        /// </summary>
        private bool IsScoreFormVissable { get; set; }
        private Score? score { get; set; }






        /// <summary>
        /// Each form flag controls whether BuildCardContent renders the form and disables the
        /// matching toolbar button.
        /// </summary>
        private bool IsProfileGroupFormVissable { get; set; }
        protected ProfileGroup? profileGroup { get; set; }

        private bool IsExerciseGroupFormVissable { get; set; }
        protected ExerciseGroup? exerciseGroup { get; set; }




        /// <summary>
        /// isReady plus isError select one of three render states: loading, error, or content.
        /// SetError sets both, so the error state counts as ready.
        /// </summary>
        private bool isReady { get; set; }
        /// <summary>
        /// Guards OnAfterRender so tabs are added to the SfTab only once.
        /// </summary>
        bool isTabsRendered { get; set; } = false;
        private bool isError { get; set; }


        public double[] CellSpacing = new double[] { 10, 10 };
        public int Columns = 1;

        /// <summary>
        /// Captured by AddComponentReferenceCapture in BuildCardContent; it stays null until the
        /// tab component has rendered.
        /// </summary>
        public SfTab TabsObj { get; set; }


        /// <summary>
        /// Any failed lookup sets the error state and returns early, leaving the remaining lists
        /// unloaded.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            if (GroupId == 0)
            {
                SetError();
                return;
            }
            // An empty result goes to the error state, the same as a missing group.
            List<Group>? groups = await storageService.GetHttpGroups().ConfigureAwait(false);
            if (!groups.Any())
            {
                SetError();
                return;
            }

            // If several groups share the id, the first one in the returned order wins.
            group = groups.Where(x => x.GroupId == GroupId).FirstOrDefault();
            if (group is null)
            {
                SetError();
                return;
            }

            // Loads run one after another. isReady is set only after all three finish, so
            // rendering never reads a list that is still null.
            await LoadProfiles().ConfigureAwait(false);
            await LoadExercises().ConfigureAwait(false);
            await LoadScores().ConfigureAwait(false);
            isReady = true;

            Console.WriteLine("OnInitializedAsync End");
        }

        /// <summary>
        /// Tabs can't be added during initialization because TabsObj is only captured after the
        /// content branch renders. This runs after every render, so the flags, not firstRender,
        /// decide when the one-time RenderTabs call happens.
        /// </summary>
        protected override void OnAfterRender(bool firstRender)
        {
            if (isReady && !isError && !isTabsRendered)
            {
                RenderTabs();
                isTabsRendered = true;
            }
        }


        /// <summary>
        /// Fetches both the link records and the full profile list; the *ToGroup helpers join them
        /// by ProfileId.
        /// </summary>
        private async Task LoadProfiles()
        {
            profileGroups = await storageService.GetHttpProfileGroups().ConfigureAwait(false);

            profiles = await storageService.GetHttpProfiles().ConfigureAwait(false);

        }

        private async Task LoadExercises()
        {
            exerciseGroups = await storageService.GetHttpExerciseGroups().ConfigureAwait(false);

            exercises = await storageService.GetHttpExercises().ConfigureAwait(false);
        }

        private async Task LoadScores()
        {
            scores = await storageService.GetHttpScores().ConfigureAwait(false);
        }

        /// <summary>
        /// Marks the page as ready too, so BuildRenderTree shows the error alert rather than the
        /// loading component.
        /// </summary>
        void SetError()
        {
            isReady = true;
            isError = true;
        }

        #region Profiles

        /// <summary>
        /// The new id is one above the largest existing id. DefaultIfEmpty makes an empty list give
        /// 0, so the first id is 1; ids {1, 4} give 5. Needs profileGroups and group already
        /// loaded.
        /// </summary>
        void CreateProfileGroup()
        {
            profileGroup = new ProfileGroup { ProfileGroupId = profileGroups.Select(x => x.ProfileGroupId).DefaultIfEmpty().Max() + 1, GroupId = group.GroupId };
            IsProfileGroupFormVissable = true;
        }

        /// <summary>
        /// Appends the draft held in profileGroup. The form's OnSave value is ignored because the
        /// callback is built from this parameterless method, so the form must edit that same
        /// instance. The full list is then sent to both storage calls in order.
        /// </summary>
        async Task SaveProfileGroup()
        {
            profileGroups.Add(profileGroup);
            await storageService.UpdateHttpProfileGroups(profileGroups).ConfigureAwait(false);
            await storageService.SetProfileGroups(profileGroups).ConfigureAwait(false);
        }        

        #endregion




        #region Exercges


        /// <summary>
        /// Same id rule as CreateProfileGroup: max ExerciseGroupId plus one, or 1 when the list is
        /// empty.
        /// </summary>
        void CreateExerciseGroup()
        {
            exerciseGroup = new ExerciseGroup { ExerciseGroupId = exerciseGroups.Select(x => x.ExerciseGroupId).DefaultIfEmpty().Max() + 1, GroupId = group.GroupId };
            IsExerciseGroupFormVissable = true;
        }

        /// <summary>
        /// After storing, this adds a tab for the new exercise group directly, because RenderTabs
        /// only runs once.
        /// </summary>
        async Task SaveExerciseGroup()
        {
            exerciseGroups.Add(exerciseGroup);
            await storageService.UpdateHttpExerciseGroups(exerciseGroups).ConfigureAwait(false);
            await storageService.SetExerciseGroups(exerciseGroups).ConfigureAwait(false);
            AddTab(exerciseGroup);
        }

        #endregion

        #region SCORE

        /// <summary>
        /// Returns every score for the given profile, exercise and group; the list is empty when
        /// there is no match.
        /// </summary>
        List<Score> GetScore(Profile person, Exercise exer, Group gro)
        {
            return scores.Where(x => x.GroupId == gro.GroupId && x.ProfileId == person.ProfileId && x.ExerciseId == exer.ExerciseId).ToList();
        }



        /// <summary>
        /// Link records whose GroupId matches the loaded challenge group.
        /// </summary>
        List<ProfileGroup> GetProfileGroupToGroup()
        {
            return profileGroups.Where(x => x.GroupId == group.GroupId).ToList();
        }

        List<ProfileGroup> GetProfileInfo(int profileId)
        {
            return profileGroups.Where(x => x.GroupId == group.GroupId && x.ProfileId == profileId).ToList();
        }

        List<ExerciseGroup> GetExerciseGroupToGroup()
        {
            return exerciseGroups.Where(x => x.GroupId == group.GroupId).ToList();
        }

        /// <summary>
        /// The group's profile ids are recomputed for every profile checked, so cost grows with
        /// profiles times links.
        /// </summary>
        List<Profile> GetProfilesToGroup()
        {
            return profiles.Where(x => GetProfileGroupToGroup().Select(p => p.ProfileId).ToArray().Contains(x.ProfileId)).ToList();
        }

        List<Exercise> GetExercisesToGroup()
        {
            // Same join as GetProfilesToGroup, but for exercises through their ExerciseGroup
            // links.
            return exercises.Where(x => GetExerciseGroupToGroup().Select(p => p.ExerciseId).ToArray().Contains(x.ExerciseId)).ToList();
        }

        public Exercise GetExerciseToGroup(ExerciseGroup exerciseGroup)
        {
            // First throws InvalidOperationException if no exercise has the group's ExerciseId.
            return exercises.Where(x => x.ExerciseId == exerciseGroup.ExerciseId).First();
        }


        /// <summary>
        /// Target weight is the profile's Weight in this group times the exercise's percentage,
        /// divided by 100. For example, 80 and 75 give 60. With no matching link it logs a line and
        /// returns 0, because the null-propagated product falls through to ?? 0.
        /// </summary>
        double GetRequiredWeight(Profile preson, ExerciseGroup eg)
        {
            var pg = profileGroups.Where(x => x.ProfileId == preson.ProfileId && x.GroupId == eg.GroupId).FirstOrDefault();
            if (pg == null)
            {
                Console.WriteLine($"ProfileGroup not found for Person: {preson.ProfileId} - {preson.Name} && ExerciseGroup: {eg.GroupId}");
            }
            return (pg?.Weight * eg.ProcentageWeight) / 100 ?? 0;
        }

        /// <summary>
        /// Adapter so a child component can raise a single tuple value through an EventCallback.
        /// </summary>
        void CreateScore((Profile, Exercise, Group) values)
        {
            CreateScore(values.Item1, values.Item2, values.Item3);
        }
        void CreateScore(Profile person, Exercise exer, Group gro)
        {
            // Both lookups use First, so they throw InvalidOperationException when the profile or
            // exercise isn't linked to the group.
            ProfileGroup pg = profileGroups.Where(x => x.GroupId == gro.GroupId && x.ProfileId == person.ProfileId).First();
            ExerciseGroup eg = exerciseGroups.Where(x => x.GroupId == gro.GroupId && x.ExerciseId == exer.ExerciseId).First();
            // ScoreId is the list count plus one rather than a maximum, so 3 scores give id 4
            // whatever ids already exist.
            score = new Score { ScoreId = scores.Count + 1, GroupId = gro.GroupId, ProfileId = person.ProfileId, ProfileGroupId = pg.ProfileGroupId, ExerciseId = exer.ExerciseId, ExerciseGroupId = eg.ExerciseGroupId };
            IsScoreFormVissable = true;
        }



        /// <summary>
        /// Appends the score passed by the tab's callback, then sends the whole list to both
        /// storage calls in order.
        /// </summary>
        async Task SaveScore(Score score)
        {
            scores.Add(score);
            await storageService.UpdateHttpScores(scores).ConfigureAwait(false);
            await storageService.SetScores(scores).ConfigureAwait(false);
        }


        /// <summary>
        /// Builds a per-side plate list for a barbell: half the required weight is filled greedily
        /// from the table below. Zero or a negative weight skips the loop and returns just the
        /// prefix.
        /// </summary>
        private string GetWeightDistribution(double requiredWeight)
        {
            // Each pair is (count allowed per side, disc weight in kg), listed from heaviest to
            // lightest.
            Tuple<int, double>[] weights = {
                Tuple.Create(2, 25.0),
                Tuple.Create(1, 20.0),
                Tuple.Create(2, 15.0),
                Tuple.Create(4, 10.0),
                Tuple.Create(4, 5.0),
                Tuple.Create(4, 2.5),
                Tuple.Create(4, 1.25),
                Tuple.Create(4, 1.0),
                Tuple.Create(6, 0.5),
                 Tuple.Create(6, 0.33)
            };

            List<double> usedDiscs = new List<double>();
            double halfReqW = requiredWeight / 2;

            // Each pass takes the heaviest disc that still fits and has not reached its count. For
            // example, 60 gives a half of 30, which takes 25 and then 5. For 100, the half of 50
            // takes 25 twice.
            while (halfReqW > 0.0)
            {
                var disc = weights.Where(x => x.Item2 <= halfReqW && usedDiscs.Where(u => u == x.Item2).Count() < x.Item1).OrderByDescending(x => x.Item2).FirstOrDefault();
                if (disc != null)
                {
                    usedDiscs.Add(disc.Item2);
                    halfReqW = halfReqW - disc.Item2;
                }
                else
                {
                    usedDiscs.Add(halfReqW);
                    halfReqW = 0;
                }



            }


            // The result looks like "On both sides: |25kg| |5kg|", one entry per disc in the order
            // chosen.
            string ret = $"On both sides:";

            if (usedDiscs.Any())
            {
                foreach (double d in usedDiscs)
                {
                    ret += $" |{d}kg|";
                }

            }

            return ret;
        }
        #endregion

        /// <summary>
        /// Filters by the route GroupId, which equals group.GroupId after a successful load. Only
        /// the first matching link is removed, and storage is untouched when none matches.
        /// </summary>
        async Task RemoveProfile(int profileId)
        {
            ProfileGroup? pgToRemove = profileGroups.Where(x => x.GroupId == GroupId).Where(x => x.ProfileId == profileId).FirstOrDefault();
            if (pgToRemove != null)
            {
                profileGroups.Remove(pgToRemove);
                await storageService.UpdateHttpProfileGroups(profileGroups).ConfigureAwait(false);
                await storageService.SetProfileGroups(profileGroups).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// After storing, the tab removed is whichever one SfTab currently has selected, not one
        /// looked up by exerciseGroupId.
        /// </summary>
        async Task RemoveExercise(int exerciseGroupId)
        {
            ExerciseGroup? egToRemove = exerciseGroups.Where(x => x.GroupId == GroupId).Where(x => x.ExerciseGroupId == exerciseGroupId).FirstOrDefault();
            if (egToRemove != null)
            {
                exerciseGroups.Remove(egToRemove);
                await storageService.UpdateHttpExerciseGroups(exerciseGroups).ConfigureAwait(false);
                await storageService.SetExerciseGroups(exerciseGroups).ConfigureAwait(false);
                await TabsObj.RemoveTab(TabsObj.SelectedItem).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Sequence numbers are fixed per call site so Blazor can diff renders. The three branches
        /// are mutually exclusive given how the flags are set.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            if (isReady && !isError)
            {
                builder.OpenElement(0, "div");
                builder.AddAttribute(1, "class", "row");
                builder.OpenElement(2, "div");
                builder.AddAttribute(3, "class", "col-12 control-section");
                builder.OpenElement(4, "div");
                builder.AddAttribute(5, "class", "content-wrapper");
                builder.AddAttribute(6, "style", "max-width: 100%");
                builder.OpenComponent<SfCard>(7);
                builder.AddAttribute(8, "ID", "BasicCard");
                // Card header shows the group name, the body is BuildCardContent and the footer
                // content is empty.
                builder.AddAttribute(9, "ChildContent", (RenderFragment)(cardBuilder =>
                {
                    cardBuilder.OpenComponent<CardHeader>(10);
                    cardBuilder.AddAttribute(11, "ChildContent", (RenderFragment)(headerBuilder =>
                    {
                        headerBuilder.OpenElement(12, "div");
                        headerBuilder.OpenElement(13, "h3");
                        headerBuilder.AddContent(14, "Challenge ");
                        headerBuilder.OpenElement(15, "strong");
                        headerBuilder.AddContent(16, group.Name);
                        headerBuilder.CloseElement();
                        headerBuilder.CloseElement();
                        headerBuilder.CloseElement();
                    }));
                    cardBuilder.CloseComponent();

                    cardBuilder.OpenComponent<CardContent>(17);
                    cardBuilder.AddAttribute(18, "ChildContent", (RenderFragment)BuildCardContent);
                    cardBuilder.CloseComponent();

                    cardBuilder.OpenComponent<CardFooter>(19);
                    cardBuilder.AddAttribute(20, "ChildContent", (RenderFragment)(footerBuilder =>
                    {
                        footerBuilder.OpenComponent<CardFooterContent>(21);
                        footerBuilder.AddAttribute(22, "ChildContent", (RenderFragment)(footerContentBuilder => { }));
                        footerBuilder.CloseComponent();
                    }));
                    cardBuilder.CloseComponent();
                }));
                builder.CloseComponent();
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
            }

            if (isReady && isError)
            {
                builder.AddMarkupContent(23, "<div class=\"alert alert-danger\" role=\"alert\">Error! Could not load data.</div>");
            }

            if (!isReady && !isError)
            {
                builder.OpenComponent<GymChallenge.Components.Loading>(24);
                builder.CloseComponent();
            }
        }

        /// <summary>
        /// Forms render above the toolbar only while their flag is set. The SfTab starts with no
        /// items, and tabs are inserted later through TabsObj.
        /// </summary>
        private void BuildCardContent(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "mt-4");

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "row mb-3");

            if (IsProfileGroupFormVissable)
            {
                builder.OpenComponent<GymChallenge.Components.ProfileGroupForm>(4);
                builder.AddAttribute(5, "PropModel", profileGroup);
                // EventCallback.Factory picks the overload that ignores the ProfileGroup argument,
                // so SaveProfileGroup works from the profileGroup field.
                builder.AddAttribute(6, "OnSave", EventCallback.Factory.Create<ProfileGroup>(this, SaveProfileGroup));
                builder.AddAttribute(7, "Profiles", profiles);
                builder.AddAttribute(8, "IsVisable", IsProfileGroupFormVissable);
                // Lets the form close itself by setting the flag false, which also re-enables the
                // toolbar button.
                builder.AddAttribute(9, "IsVisableChanged", EventCallback.Factory.Create<bool>(this, value => { IsProfileGroupFormVissable = value; }));
                builder.CloseComponent();
            }

            if (IsExerciseGroupFormVissable)
            {
                builder.OpenComponent<GymChallenge.Components.ExerciseGroupForm>(10);
                builder.AddAttribute(11, "PropModel", exerciseGroup);
                builder.AddAttribute(12, "OnSave", EventCallback.Factory.Create<ExerciseGroup>(this, SaveExerciseGroup));
                builder.AddAttribute(13, "Exercises", exercises);
                builder.AddAttribute(14, "IsVisable", IsExerciseGroupFormVissable);
                builder.AddAttribute(15, "IsVisableChanged", EventCallback.Factory.Create<bool>(this, value => { IsExerciseGroupFormVissable = value; }));
                builder.CloseComponent();
            }

            builder.OpenElement(16, "div");
            builder.AddAttribute(17, "class", "col-12");
            builder.OpenComponent<SfToolbar>(18);
            builder.AddAttribute(19, "ChildContent", (RenderFragment)(toolbarBuilder =>
            {
                toolbarBuilder.OpenComponent<ToolbarItems>(20);
                toolbarBuilder.AddAttribute(21, "ChildContent", (RenderFragment)(itemsBuilder =>
                {
                    itemsBuilder.OpenComponent<ToolbarItem>(22);
                    itemsBuilder.AddAttribute(23, "Type", ItemType.Button);
                    itemsBuilder.AddAttribute(24, "Text", "Add exercise");
                    itemsBuilder.AddAttribute(25, "PrefixIcon", "e-icons e-insert-tab");
                    // Clicking opens the matching form with a freshly numbered draft, and the item
                    // is disabled while that form is open.
                    itemsBuilder.AddAttribute(26, "OnClick", EventCallback.Factory.Create<ClickEventArgs>(this, CreateExerciseGroup));
                    itemsBuilder.AddAttribute(27, "Disabled", IsExerciseGroupFormVissable);
                    itemsBuilder.CloseComponent();

                    itemsBuilder.OpenComponent<ToolbarItem>(28);
                    itemsBuilder.AddAttribute(29, "Type", ItemType.Separator);
                    itemsBuilder.CloseComponent();

                    itemsBuilder.OpenComponent<ToolbarItem>(30);
                    itemsBuilder.AddAttribute(31, "Type", ItemType.Button);
                    itemsBuilder.AddAttribute(32, "Text", "Add profile");
                    itemsBuilder.AddAttribute(33, "PrefixIcon", "e-icons e-people");
                    itemsBuilder.AddAttribute(34, "OnClick", EventCallback.Factory.Create<ClickEventArgs>(this, CreateProfileGroup));
                    itemsBuilder.AddAttribute(35, "Disabled", IsProfileGroupFormVissable);
                    itemsBuilder.CloseComponent();
                }));
                toolbarBuilder.CloseComponent();
            }));
            builder.CloseComponent();
            builder.CloseElement();

            builder.CloseElement();

            builder.OpenElement(36, "div");
            builder.AddAttribute(37, "class", "row mb-3");
            builder.OpenElement(38, "div");
            builder.AddAttribute(39, "class", "col-12");
            builder.OpenComponent<SfTab>(40);
            builder.AddAttribute(41, "ChildContent", (RenderFragment)(tabBuilder =>
            {
                tabBuilder.OpenComponent<TabItems>(42);
                tabBuilder.AddAttribute(43, "ChildContent", (RenderFragment)(tabItemsBuilder => { }));
                tabBuilder.CloseComponent();
            }));
            // Stores the SfTab instance so RenderTabs, AddTab and RemoveExercise can add or remove
            // tabs in code.
            builder.AddComponentReferenceCapture(44, value => TabsObj = (SfTab)value);
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();

            builder.CloseElement();
        }


        /// <summary>
        /// Builds one tab per exercise group linked to this challenge and inserts them all at index
        /// 0. TabsObj must already be captured.
        /// </summary>
        public void RenderTabs()
        {
            List<TabItem> items = new List<TabItem>();
            // The foreach variable is fresh on each iteration, so each template keeps its own
            // exercise group.
            foreach (ExerciseGroup workExer in GetExerciseGroupToGroup())
            {
                items.Add(new TabItem
                {
                    Header = new TabHeader(),
#pragma warning disable BL0005 // Component parameter should not be set outside of its component.
                    HeaderTemplate = (builder) =>
                    {
                        builder.AddContent(1, (RenderFragment)(headerBuilder =>
                        {
                            headerBuilder.OpenComponent<GymChallenge.Components.TabHeader>(0);
                            headerBuilder.AddAttribute(1, "ExerciseGroup", workExer);
                            headerBuilder.AddAttribute(2, "Exercises", exercises);
                            headerBuilder.AddAttribute(3, "OnRemoveExercise", EventCallback.Factory.Create<int>(this, RemoveExercise));
                            headerBuilder.CloseComponent();
                        }));
                    },
                    ContentTemplate = (builder) =>
                    {
                        builder.AddContent(1, (RenderFragment)(contentBuilder =>
                        {
                            contentBuilder.OpenComponent<GymChallenge.Components.TabContent>(0);
                            contentBuilder.AddAttribute(1, "ExerciseGroup", workExer);
                            contentBuilder.AddAttribute(2, "Profiles", profiles);
                            contentBuilder.AddAttribute(3, "ProfileGroups", profileGroups);
                            contentBuilder.AddAttribute(4, "Group", group);
                            contentBuilder.AddAttribute(5, "Exercises", exercises);
                            contentBuilder.AddAttribute(6, "ExerciseGroups", exerciseGroups);
                            contentBuilder.AddAttribute(7, "Scores", scores);
                            // The lists are passed by reference, so the child sees in-place edits.
                            // score and IsScoreFormVissable are read whenever the template
                            // renders.
                            contentBuilder.AddAttribute(8, "OnScoreSave", EventCallback.Factory.Create<Score>(this, SaveScore));
                            contentBuilder.AddAttribute(9, "OnRemoveProfile", EventCallback.Factory.Create<int>(this, RemoveProfile));
                            contentBuilder.AddAttribute(10, "OnCreateScore", EventCallback.Factory.Create<(Profile, Exercise, Group)>(this, CreateScore));
                            contentBuilder.AddAttribute(11, "Score", score);
                            contentBuilder.AddAttribute(12, "OnScoreChanged", EventCallback.Factory.Create<Score>(this, value => { score = value; }));
                            contentBuilder.AddAttribute(13, "IsScoreFormVisible", IsScoreFormVissable);
                            contentBuilder.AddAttribute(14, "OnIsScoreFormVisibleChanged", EventCallback.Factory.Create<bool>(this, value => { IsScoreFormVissable = value; }));
                            contentBuilder.CloseComponent();
                        }));
                    }
#pragma warning restore BL0005 // Component parameter should not be set outside of its component.
                });
            }

            // Index 0 places these tabs before any that already exist.
            TabsObj.AddTab(items, 0);

        }

        /// <summary>
        /// Only refreshes the tab component; no tab is removed here.
        /// </summary>
        public void RemoveTab()
        {
            TabsObj.Refresh();
        }


        /// <summary>
        /// Builds the same header and content templates as RenderTabs for one exercise group and
        /// inserts the tab at index 0, so the newest exercise appears first.
        /// </summary>
        public void AddTab(ExerciseGroup workExer)
        {
            Console.WriteLine("called add tab");
            try
            {
                List<TabItem> items = new List<TabItem>();
                items.Add(new TabItem
                {
                    Header = new TabHeader(),
#pragma warning disable BL0005 // Component parameter should not be set outside of its component.
                    HeaderTemplate = (builder) =>
                    {
                        builder.AddContent(1, (RenderFragment)(headerBuilder =>
                        {
                            headerBuilder.OpenComponent<GymChallenge.Components.TabHeader>(0);
                            headerBuilder.AddAttribute(1, "ExerciseGroup", workExer);
                            headerBuilder.AddAttribute(2, "Exercises", exercises);
                            headerBuilder.AddAttribute(3, "OnRemoveExercise", EventCallback.Factory.Create<int>(this, RemoveExercise));
                            headerBuilder.CloseComponent();
                        }));
                    },
                    ContentTemplate = (builder) =>
                    {
                        builder.AddContent(1, (RenderFragment)(contentBuilder =>
                        {
                            contentBuilder.OpenComponent<GymChallenge.Components.TabContent>(0);
                            contentBuilder.AddAttribute(1, "ExerciseGroup", workExer);
                            contentBuilder.AddAttribute(2, "Profiles", profiles);
                            contentBuilder.AddAttribute(3, "ProfileGroups", profileGroups);
                            contentBuilder.AddAttribute(4, "Group", group);
                            contentBuilder.AddAttribute(5, "Exercises", exercises);
                            contentBuilder.AddAttribute(6, "ExerciseGroups", exerciseGroups);
                            contentBuilder.AddAttribute(7, "Scores", scores);
                            contentBuilder.AddAttribute(8, "OnScoreSave", EventCallback.Factory.Create<Score>(this, SaveScore));
                            contentBuilder.AddAttribute(9, "OnRemoveProfile", EventCallback.Factory.Create<int>(this, RemoveProfile));
                            contentBuilder.AddAttribute(10, "OnCreateScore", EventCallback.Factory.Create<(Profile, Exercise, Group)>(this, CreateScore));
                            contentBuilder.AddAttribute(11, "Score", score);
                            contentBuilder.AddAttribute(12, "OnScoreChanged", EventCallback.Factory.Create<Score>(this, value => { score = value; }));
                            contentBuilder.AddAttribute(13, "IsScoreFormVisible", IsScoreFormVissable);
                            contentBuilder.AddAttribute(14, "OnIsScoreFormVisibleChanged", EventCallback.Factory.Create<bool>(this, value => { IsScoreFormVissable = value; }));
                            contentBuilder.CloseComponent();
                        }));
                    }
#pragma warning restore BL0005 // Component parameter should not be set outside of its component.
                });

                TabsObj.AddTab(items, 0);
            }
            catch (Exception ex)
            {
                // Logs the failure, then rethrows so the caller's await still sees the exception.
                Console.WriteLine("Error add tab");
                Console.WriteLine(ex.Message);
                throw;
            }
        }
    }
}
