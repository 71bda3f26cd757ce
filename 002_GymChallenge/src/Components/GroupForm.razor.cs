/*
 * Edits a Group in a popup form: a valid submit passes the group to OnSave, then hides the form
 * and tells the parent.
 */
namespace GymChallenge.Components
{
    using System;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Components;
    using Microsoft.AspNetCore.Components.Forms;
    using Syncfusion.Blazor.Popups;
    using ClientModel;
    using Syncfusion.Blazor.Inputs;

    public partial class GroupForm : ComponentBase
    {
        [Parameter]
        public Group Group { get; set; }

        [Parameter]
        public bool IsVisable { get; set; }

        /// <summary>
        /// Paired with IsVisable so a parent can bind the form's visibility both ways.
        /// </summary>
        [Parameter]
        public EventCallback<bool> IsVisableChanged { get; set; }


        [Parameter]
        public EventCallback<Group> OnSave { get; set; }


        private async Task HandleValidSubmit(EditContext formGroupContext)
        {
            var isValid = formGroupContext.Validate();

            // An invalid model returns early, so the form neither saves nor closes.
            if (!isValid)
            {
                return;
            }

            // Saving runs before closing, so the callback receives the edited Group before it is
            // replaced.
            await OnSave.InvokeAsync(Group).ConfigureAwait(false);
            await CloseForm().ConfigureAwait(false);
        }

        private async Task CloseForm()
        {
            IsVisable = false;
            await this.IsVisableChanged.InvokeAsync(IsVisable).ConfigureAwait(false);
            // A fresh Group is set only after the parent has been told the form closed.
            this.Group = new Group();
        }
    }
}
