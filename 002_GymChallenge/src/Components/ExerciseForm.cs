/*
 * Modal dialog for editing an Exercise's name, built directly as a render tree: an EditForm wraps
 * a Syncfusion dialog whose content holds a validated text box and whose footer holds Save and
 * Close buttons. The parent passes in the Exercise and a visibility flag. Save validates through
 * the form's EditContext and, only when the model is valid, hands the Exercise to OnSave before
 * closing. Every way of closing goes through CloseForm, which hides the dialog, reports false to
 * the parent and replaces the Exercise with a new empty one.
 */
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;
using ClientModel;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Syncfusion.Blazor.Inputs;
using Syncfusion.Blazor.Popups;

namespace GymChallenge.Components
{
    public class ExerciseForm : ComponentBase
    {
        [Parameter]
        public Exercise Exercise { get; set; }
        [Parameter]
        public bool IsVisable { get; set; }
        [Parameter]
        public EventCallback<bool> IsVisableChanged { get; set; }
        [Parameter]
        public EventCallback<Exercise> OnSave { get; set; }

        /// <summary>
        /// Saves without running validation; the dialog's Save button uses the overload that takes
        /// the EditContext instead.
        /// </summary>
        private async Task HandleValidSubmit()
        {
            await OnSave.InvokeAsync(Exercise).ConfigureAwait(false);
            await CloseForm().ConfigureAwait(false);
        }

        /// <summary>
        /// OnSave runs before CloseForm so the parent receives the edited Exercise before the field
        /// is replaced; when Validate() fails nothing is raised and the dialog stays open with its
        /// messages shown.
        /// </summary>
        private async Task HandleValidSubmit(EditContext formContext)
        {
            var isValid = formContext.Validate();
            if (isValid)
            {
                await OnSave.InvokeAsync(Exercise).ConfigureAwait(false);
                await CloseForm().ConfigureAwait(false);
            }
        }

        /// <summary>
        /// The flag is cleared and reported first, then the field is reset, so the next opening
        /// starts from an empty Exercise unless the parent passes another.
        /// </summary>
        private async Task CloseForm()
        {
            IsVisable = false;
            await IsVisableChanged.InvokeAsync(IsVisable).ConfigureAwait(false);
            Exercise = new Exercise();
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Sequence numbers are fixed literals that the renderer uses to diff successive
            // renders, so keep each one unchanged and unique when editing this tree.
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", IsVisable ? "modal-open" : "");
            builder.OpenComponent<EditForm>(3);
            // Once CloseForm swaps in a new Exercise, EditForm receives a different model and
            // builds a fresh EditContext, so old validation messages do not carry over.
            builder.AddAttribute(4, "Model", Exercise);
            // ChildContent is typed RenderFragment<EditContext>, which exposes formContext to the
            // Save button below.
            builder.AddAttribute(5, "ChildContent", (RenderFragment<EditContext>)(formContext => formBuilder =>
            {
                formBuilder.OpenComponent<SfDialog>(7);
                formBuilder.AddAttribute(8, "IsModal", true);
                formBuilder.AddAttribute(9, "ShowCloseIcon", true);
                formBuilder.AddAttribute(10, "CssClass", "modal-responsive");
                formBuilder.AddAttribute(11, "Visible", IsVisable);
                // The dialog's own visibility changes update only the local flag; the parent hears
                // about closing only through CloseForm.
                formBuilder.AddAttribute(12, "VisibleChanged", EventCallback.Factory.Create<bool>(this, value => IsVisable = value));
                formBuilder.AddAttribute(13, "VisibleExpression", (Expression<Func<bool>>)(() => IsVisable));
                formBuilder.AddAttribute(14, "ChildContent", (RenderFragment)(dialogBuilder =>
                {
                    dialogBuilder.OpenComponent<DialogEvents>(16);
                    // Closing from the dialog itself, such as through the close icon, also runs
                    // CloseForm, so the parent is notified and the model is reset.
                    dialogBuilder.AddAttribute(17, "OnClose", EventCallback.Factory.Create<BeforeCloseEventArgs>(this, CloseForm));
                    dialogBuilder.CloseComponent();

                    dialogBuilder.OpenComponent<DialogTemplates>(19);
                    dialogBuilder.AddAttribute(20, "Header", (RenderFragment)(headerBuilder =>
                    {
                        headerBuilder.AddMarkupContent(22, "<div class=\"row\"><div class=\"col\"><h5 class=\"modal-title\">Exercise</h5></div></div>");
                    }));
                    dialogBuilder.AddAttribute(23, "Content", (RenderFragment)(contentBuilder =>
                    {
                        contentBuilder.OpenElement(25, "div");
                        contentBuilder.AddAttribute(26, "class", "modal-body");

                        // The validator attaches data-annotation checks to the EditContext, which
                        // is what formContext.Validate() evaluates; the summary lists the
                        // resulting messages.
                        contentBuilder.OpenComponent<DataAnnotationsValidator>(28);
                        contentBuilder.CloseComponent();
                        contentBuilder.OpenComponent<ValidationSummary>(30);
                        contentBuilder.CloseComponent();

                        contentBuilder.OpenElement(32, "div");
                        contentBuilder.AddAttribute(33, "class", "form-row");
                        contentBuilder.OpenElement(35, "div");
                        contentBuilder.AddAttribute(36, "class", "col-md-12 mb-3");

                        contentBuilder.OpenComponent<SfMaskedTextBox>(38);
                        contentBuilder.AddAttribute(39, "Placeholder", "Name");
                        contentBuilder.AddAttribute(40, "Value", Exercise.Name);
                        // Value, ValueChanged and ValueExpression form a two-way binding to
                        // Exercise.Name; the expression identifies the field for validation.
                        contentBuilder.AddAttribute(41, "ValueChanged", EventCallback.Factory.Create<string>(this, value => Exercise.Name = value));
                        contentBuilder.AddAttribute(42, "ValueExpression", (Expression<Func<string>>)(() => Exercise.Name));
                        contentBuilder.CloseComponent();

                        contentBuilder.OpenElement(44, "div");
                        contentBuilder.AddAttribute(45, "class", "invalid-feedback");
                        // Shows only the messages that belong to Exercise.Name.
                        contentBuilder.OpenComponent<ValidationMessage<string>>(47);
                        contentBuilder.AddAttribute(48, "For", (Expression<Func<string>>)(() => Exercise.Name));
                        contentBuilder.CloseComponent();
                        contentBuilder.CloseElement();

                        contentBuilder.CloseElement();
                        contentBuilder.CloseElement();
                        contentBuilder.CloseElement();
                    }));
                    dialogBuilder.CloseComponent();

                    dialogBuilder.OpenComponent<DialogButtons>(55);
                    dialogBuilder.AddAttribute(56, "ChildContent", (RenderFragment)(buttonsBuilder =>
                    {
                        buttonsBuilder.OpenComponent<DialogButton>(58);
                        // Save goes through the validating overload, using the EditContext
                        // captured by the enclosing fragment.
                        buttonsBuilder.AddAttribute(59, "OnClick", EventCallback.Factory.Create<object>(this, () => HandleValidSubmit(formContext)));
                        buttonsBuilder.AddAttribute(60, "ChildContent", (RenderFragment)(saveBuilder =>
                        {
                            saveBuilder.OpenComponent<DialogButtonModel>(62);
                            saveBuilder.AddAttribute(63, "Content", "Save");
                            saveBuilder.AddAttribute(64, "IsPrimary", true);
                            saveBuilder.CloseComponent();
                        }));
                        buttonsBuilder.CloseComponent();

                        buttonsBuilder.OpenComponent<DialogButton>(67);
                        // Close calls CloseForm without raising OnSave.
                        buttonsBuilder.AddAttribute(68, "OnClick", EventCallback.Factory.Create<object>(this, CloseForm));
                        buttonsBuilder.AddAttribute(69, "ChildContent", (RenderFragment)(closeBuilder =>
                        {
                            closeBuilder.OpenComponent<DialogButtonModel>(71);
                            closeBuilder.AddAttribute(72, "Content", "Close");
                            closeBuilder.CloseComponent();
                        }));
                        buttonsBuilder.CloseComponent();
                    }));
                    dialogBuilder.CloseComponent();
                }));
                formBuilder.CloseComponent();
            }));
            builder.CloseComponent();
            builder.CloseElement();
        }
    }
}
