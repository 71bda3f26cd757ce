/*
 * Generic base for modal edit forms over a model type T. The parent supplies the model and a
 * visibility flag, bound two-way through IsVisableChanged, and a successful submit raises OnSave
 * with the model and then closes the form. Closing clears the flag, tells the parent, and swaps in
 * a fresh T, which is why T needs new().
 */
using Microsoft.AspNetCore.Components;
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components.Forms;

namespace GymChallenge.Components
{
    public class BaseForm<T> : ComponentBase where T : class, new()
    {
        [Parameter]
        public T PropModel { get; set; }
        [Parameter]
        public bool IsVisable { get; set; }
        [Parameter]
        public EventCallback<bool> IsVisableChanged { get; set; }
        [Parameter]
        public EventCallback<T> OnSave { get; set; }

        protected async Task HandleValidSubmit()
        {
            await OnSave.InvokeAsync(PropModel).ConfigureAwait(false);
            await CloseForm().ConfigureAwait(false);
        }

        protected async Task HandleValidSubmit(EditContext formContext)
        {
            var isValid = formContext.Validate();
            if (isValid)
            {
                await OnSave.InvokeAsync(PropModel).ConfigureAwait(false);
                await CloseForm().ConfigureAwait(false);
            }
        }

        protected async Task CloseForm()
        {
            IsVisable = false;
            await IsVisableChanged.InvokeAsync(IsVisable).ConfigureAwait(false);
            PropModel = new T();
        }
    }
}
