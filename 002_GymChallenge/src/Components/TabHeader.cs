/*
 * Renders a tab title made of the ExerciseGroup's exercise name and a remove button. The name is
 * found in Exercises by ExerciseId, and clicking the button sends the group's ExerciseGroupId to
 * the parent through OnRemoveExercise.
 */
using ClientModel;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Syncfusion.Blazor.Buttons;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace GymChallenge.Components
{
    public class TabHeader : ComponentBase
    {
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "span");
            builder.AddAttribute(1, "class", "p-2 mr-1");
            builder.AddContent(2, GetExerciseToGroup(ExerciseGroup).Name);
            builder.CloseElement();
            builder.AddMarkupContent(3, "\n");
            builder.OpenComponent<SfButton>(4);
            builder.AddAttribute(5, "CssClass", "e-flat e-danger");
            builder.AddAttribute(6, "IconCss", "e-icons e-close");
            builder.AddAttribute(7, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => RemoveExercise(ExerciseGroup.ExerciseGroupId)));
            builder.CloseComponent();
        }

        [Parameter]
        public ExerciseGroup ExerciseGroup { get; set; }

        [Parameter]
        public List<Exercise> Exercises { get; set; }

        [Parameter]
        public EventCallback<int> OnRemoveExercise { get; set; }

        private Exercise GetExerciseToGroup(ExerciseGroup exerciseGroup)
        {
            // First throws when no exercise matches, so rendering fails without a matching entry.
            return Exercises.Where(x => x.ExerciseId == exerciseGroup.ExerciseId).First();
        }

        private async Task RemoveExercise(int exerciseGroupId)
        {
            await OnRemoveExercise.InvokeAsync(exerciseGroupId);
            // Re-renders this header after the parent has handled the removal.
            StateHasChanged();
        }
    }
}
