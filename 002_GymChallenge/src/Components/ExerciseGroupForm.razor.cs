/*
 * Partial code-behind for a form that edits an ExerciseGroup; it adds only the exercise list to
 * the generic base form.
 */
namespace GymChallenge.Components
{
    using System.Collections.Generic;
    using Microsoft.AspNetCore.Components;
    using Microsoft.AspNetCore.Components.Forms;
    using Syncfusion.Blazor.DropDowns;
    using Syncfusion.Blazor.Inputs;
    using Syncfusion.Blazor.Popups;
    using ClientModel;

    public partial class ExerciseGroupForm : BaseForm<ExerciseGroup>
    {
        /// <summary>
        /// Set by the parent component; nothing here assigns or changes it.
        /// </summary>
        [Parameter]
        public List<Exercise> Exercises { get; set; }
    }
}
