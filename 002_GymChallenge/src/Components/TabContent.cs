/*
 * Renders one tab of the gym challenge as a striped table with one row per profile that belongs to
 * the current Group. Each row shows the profile's id and name with a remove button, its age,
 * weight and height entries for this group, and a score cell for the tab's ExerciseGroup. All
 * lists arrive as parameters and are only filtered here, never changed. Removing a profile,
 * starting a score and saving a score are handed to the parent through EventCallbacks. For each
 * row, scores and the required weight are computed before any markup is written, and the required
 * weight drives a per-side plate breakdown shown as a tooltip.
 */
using ClientModel;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Syncfusion.Blazor.Buttons;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace GymChallenge.Components
{
    public class TabContent : ComponentBase
    {
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Sequence numbers are fixed constants tied to each source position, so repeating them
            // on every loop iteration is what Blazor's diffing expects.
            builder.OpenElement(0, "table");
            builder.AddAttribute(1, "class", "table table-striped mt-4");
            builder.AddMarkupContent(2, "\n");
            builder.AddMarkupContent(3, "<thead class>\n<tr>\n<th scope=\"col\">Name</th>\n<th scope=\"col\">Age | Weight | Height</th>\n<th scope=\"col\">Score</th>\n</tr>\n</thead>\n");
            builder.OpenElement(4, "tbody");

            // Rows keep the order of Profiles, limited to profiles that have a ProfileGroup entry
            // for Group.
            foreach (var person in GetProfilesToGroup())
            {
                // GetExerciseToGroup uses First, so it throws when no Exercise has the group's
                // ExerciseId, and the whole render fails.
                var exerciseForGroup = GetExerciseToGroup(ExerciseGroup);
                var scores = GetScore(person, ExerciseGroup, Group);
                // This is 0 when the profile has no matching ProfileGroup, so the badge then reads
                // "Required weight: 0 kg".
                double requiredWeight = GetRequiredWeight(person, ExerciseGroup);

                builder.OpenElement(7, "tr");

                builder.OpenElement(9, "th");
                builder.AddContent(11, person.ProfileId.ToString());
                builder.AddContent(12, " ");
                builder.AddContent(13, person.Name);
                builder.AddMarkupContent(14, "\n");
                builder.OpenComponent<SfButton>(15);
                builder.AddAttribute(16, "CssClass", "e-outline e-danger");
                builder.AddAttribute(17, "IconCss", "e-icons e-close");
                // The foreach variable is fresh on each iteration, so each row's button removes
                // its own profile id.
                builder.AddAttribute(18, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => RemoveProfile(person.ProfileId)));
                builder.CloseComponent();
                builder.CloseElement();

                builder.OpenElement(21, "td");
                // A profile with several ProfileGroup entries in this group gets one set of three
                // spans per entry, and a profile with none gets an empty cell.
                foreach (var info in GetProfileInfo(person.ProfileId))
                {
                    builder.OpenElement(24, "span");
                    builder.AddAttribute(25, "class", "p-2 mr-1");
                    builder.AddContent(26, info.Age);
                    builder.AddContent(27, " y");
                    builder.CloseElement();
                    builder.AddMarkupContent(28, "\n");
                    builder.OpenElement(29, "span");
                    builder.AddAttribute(30, "class", "p-2 mr-1");
                    builder.AddContent(31, info.Weight);
                    builder.AddContent(32, " kg");
                    builder.CloseElement();
                    builder.AddMarkupContent(33, "\n");
                    builder.OpenElement(34, "span");
                    builder.AddAttribute(35, "class", "p-2");
                    builder.AddContent(36, info.Height);
                    builder.AddContent(37, " cm");
                    builder.CloseElement();
                    builder.AddMarkupContent(38, "\n");
                }
                builder.CloseElement();

                builder.OpenElement(41, "td");
                // Rows that already have scores list them, and rows without scores offer the score
                // form or an "Add score" button instead.
                if (scores.Any())
                {
                    builder.OpenElement(44, "p");
                    builder.AddAttribute(45, "class", "badge badge-secondary");
                    builder.AddAttribute(46, "data-toggle", "tooltip");
                    // The tooltip shows the plate breakdown produced by GetWeightDistribution, for
                    // example "On both sides: |25kg| |5kg|" for 60 kg.
                    builder.AddAttribute(47, "title", GetWeightDistribution(requiredWeight));
                    builder.AddContent(48, "Required weight: ");
                    builder.AddContent(49, requiredWeight);
                    builder.AddContent(50, " kg");
                    builder.CloseElement();

                    builder.OpenElement(52, "p");
                    foreach (var score in scores)
                    {
                        builder.OpenElement(55, "span");
                        builder.AddContent(56, score.Duration);
                        builder.AddContent(57, " sec");
                        builder.CloseElement();
                        builder.AddMarkupContent(58, "\n");
                        builder.OpenElement(59, "span");
                        builder.AddContent(60, score.Repetitions);
                        builder.AddContent(61, " x");
                        builder.CloseElement();
                        builder.AddMarkupContent(62, "\n");
                        builder.OpenElement(63, "span");
                        builder.AddContent(64, score.Weight);
                        builder.AddContent(65, " kg");
                        builder.CloseElement();
                        builder.AddMarkupContent(66, "\n");
                    }
                    builder.CloseElement();
                }
                else
                {
                    builder.OpenElement(70, "div");
                    builder.AddAttribute(71, "class", "row");

                    builder.OpenElement(73, "div");
                    builder.AddAttribute(74, "class", "col");
                    builder.OpenElement(76, "p");
                    builder.AddAttribute(77, "class", "badge badge-secondary");
                    builder.AddAttribute(78, "data-toggle", "tooltip");
                    builder.AddAttribute(79, "title", GetWeightDistribution(requiredWeight));
                    builder.AddContent(80, "Required weight: ");
                    builder.AddContent(81, requiredWeight);
                    builder.AddContent(82, " kg");
                    builder.CloseElement();
                    builder.CloseElement();

                    // IsScoreFormVisible is one flag for the whole component, so while it is true,
                    // the form appears in every row that has no scores.
                    if (IsScoreFormVisible)
                    {
                        builder.OpenComponent<ScoreForm>(86);
                        builder.AddAttribute(87, "PropModel", Score);
                        // SaveScore takes no argument, so whatever value ScoreForm passes is
                        // dropped, and the Score parameter is forwarded instead.
                        builder.AddAttribute(88, "OnSave", EventCallback.Factory.Create<Score>(this, SaveScore));
                        builder.AddAttribute(89, "IsVisable", IsScoreFormVisible);
                        // The new value is stored locally before being passed on, so this
                        // component stays in step even before the parent re-renders.
                        builder.AddAttribute(90, "IsVisableChanged", EventCallback.Factory.Create<bool>(this, value => OnIsScoreFormVisibleChanged.InvokeAsync(IsScoreFormVisible = value)));
                        builder.CloseComponent();
                    }
                    else
                    {
                        builder.OpenElement(93, "div");
                        builder.AddAttribute(94, "class", "col");
                        builder.OpenComponent<SfButton>(96);
                        builder.AddAttribute(97, "CssClass", "e-primary");
                        // The parent receives this row's profile, the exercise resolved for the
                        // tab, and the current group as one tuple.
                        builder.AddAttribute(98, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => CreateScore(person, exerciseForGroup, Group)));
                        builder.AddAttribute(99, "ChildContent", (RenderFragment)(content => content.AddContent(100, "Add score")));
                        builder.CloseComponent();
                        builder.CloseElement();
                    }

                    builder.CloseElement();
                }
                builder.CloseElement();

                builder.CloseElement();
            }

            // These two closes end tbody and then table.
            builder.CloseElement();
            builder.CloseElement();
        }

        [Parameter]
        public ExerciseGroup ExerciseGroup { get; set; }

        [Parameter]
        public List<Profile> Profiles { get; set; }

        [Parameter]
        public List<ProfileGroup> ProfileGroups { get; set; }

        [Parameter]
        public Group Group { get; set; }

        [Parameter]
        public List<Exercise> Exercises { get; set; }

        [Parameter]
        public List<ExerciseGroup> ExerciseGroups { get; set; }

        [Parameter]
        public List<Score> Scores { get; set; }

        [Parameter]
        public Score Score { get; set; }

        [Parameter]
        public EventCallback<Score> OnScoreChanged { get; set; }

        [Parameter]
        public bool IsScoreFormVisible { get; set; } = false;

        [Parameter]
        public EventCallback<bool> OnIsScoreFormVisibleChanged { get; set; }

        [Parameter]
        public EventCallback<Score> OnScoreSave { get; set; }

        private async Task SaveScore()
        {
            await OnScoreSave.InvokeAsync(Score);
        }

        [Parameter]
        public EventCallback<int> OnRemoveProfile { get; set; }

        private async Task RemoveProfile(int profileId)
        {
            await OnRemoveProfile.InvokeAsync(profileId);
        }

        /// <summary>
        /// The callback carries three values as a named tuple because EventCallback takes a single
        /// argument.
        /// </summary>
        [Parameter]
        public EventCallback<(Profile person, Exercise exer, Group gro)> OnCreateScore { get; set; }

        private async Task CreateScore(Profile person, Exercise exer, Group gro)
        {
            await OnCreateScore.InvokeAsync((person, exer, gro));
        }

        private List<Profile> GetProfilesToGroup()
        {
            // For each profile, the id list of the group's ProfileGroups is rebuilt, and a profile
            // is kept when its id appears in that list.
            return Profiles.Where(x => GetProfileGroupToGroup().Select(p => p.ProfileId).ToArray().Contains(x.ProfileId)).ToList();
        }

        public Exercise GetExerciseToGroup(ExerciseGroup exerciseGroup)
        {
            // This throws InvalidOperationException when no exercise matches.
            return Exercises.Where(x => x.ExerciseId == exerciseGroup.ExerciseId).First();
        }

        private List<ProfileGroup> GetProfileGroupToGroup()
        {
            return ProfileGroups.Where(x => x.GroupId == Group.GroupId).ToList();
        }

        private List<ProfileGroup> GetProfileInfo(int profileId)
        {
            // Filtering by both group and profile limits the info to this tab's group.
            return ProfileGroups.Where(x => x.GroupId == Group.GroupId && x.ProfileId == profileId).ToList();
        }
        private List<Score> GetScore(Profile person, ExerciseGroup exer, Group gro)
        {
            // A score counts only when group, profile, exercise and exercise group all match.
            return Scores.Where(x => x.GroupId == gro.GroupId && x.ProfileId == person.ProfileId && x.ExerciseId == exer.ExerciseId && x.ExerciseGroupId == exer.ExerciseGroupId).ToList();
        }

        private double GetRequiredWeight(Profile preson, ExerciseGroup eg)
        {
            // This match uses the ExerciseGroup's GroupId rather than the Group parameter.
            var profileGroup = ProfileGroups.Where(x => x.ProfileId == preson.ProfileId && x.GroupId == eg.GroupId).FirstOrDefault();

            if (profileGroup == null)
            {
                Console.WriteLine($"ProfileGroup not found for Person: {preson.ProfileId} - {preson.Name} && ExerciseGroup: {eg.GroupId}");
            }

            // A missing profileGroup makes the expression null, which gives 0. For example, a
            // weight of 80 with ProcentageWeight 75 gives 60.
            return (profileGroup?.Weight * eg.ProcentageWeight / 100).GetValueOrDefault();
        }

        /// <summary>
        /// Greedily splits half of the required weight into discs for one side of the bar and
        /// formats them as text.
        /// </summary>
        private string GetWeightDistribution(double requiredWeight)
        {
            // Item1 is how many discs of weight Item2 may be used on one side.
            Tuple<int, double>[] discList = new Tuple<int, double>[]
            {
                Tuple.Create(2, 25d),
                Tuple.Create(1, 20d),
                Tuple.Create(2, 15d),
                Tuple.Create(4, 10d),
                Tuple.Create(4, 5d),
                Tuple.Create(4, 2.5d),
                Tuple.Create(4, 1.25d),
                Tuple.Create(4, 1d),
                Tuple.Create(6, 0.5d),
                Tuple.Create(6, 0.33d)
            };

            List<double> usedDiscs = new List<double>();

            // Only half is planned because the same discs go on both sides.
            double halfReqW = requiredWeight / 2;


            // A required weight of 0 or less skips the loop, leaving just the "On both sides:"
            // prefix.
            while (halfReqW > 0)
            {
                // Picks the heaviest disc that still fits and has not reached its count. For 30,
                // that is 25, then 5 for the remaining 5.
                var selectedD = discList.Where(x => x.Item2 <= halfReqW & usedDiscs.Where(u => u == x.Item2).Count() < x.Item1).OrderByDescending(x => x.Item2).FirstOrDefault();
                if (selectedD != null)
                {
                    usedDiscs.Add(selectedD.Item2);
                    halfReqW -= selectedD.Item2;
                }
                else
                {
                    // When no disc fits or all are used up, the leftover amount is added as a
                    // final entry, which ends the loop.
                    usedDiscs.Add(halfReqW);
                    halfReqW = 0;
                }
            }

            string result = "On both sides:";

            if (usedDiscs.Any())
            {
                foreach (var disc in usedDiscs)
                {
                    result += $" |{disc}kg|";
                }
            }
            return result;
        }
    }
}
