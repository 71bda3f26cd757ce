/*
 * Renders the profile editor as a modal Syncfusion dialog inside a Blazor EditForm bound to
 * PropModel, with a single Name field and Save and Close buttons. BuildRenderTree opens the form,
 * and the form's child content hands its EditContext to BuildDialog, which passes it on to
 * BuildButtons so Save works with the same context the validators use. Visibility is read from and
 * written back to IsVisable. Each render fragment numbers its own sequence from zero.
 */
using ClientModel;
using GymChallenge.Helpers;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Syncfusion.Blazor.Buttons;
using Syncfusion.Blazor.DropDowns;
using Syncfusion.Blazor.Inputs;
using Syncfusion.Blazor.Popups;
using System;
using System.Linq.Expressions;

namespace GymChallenge.Components
{
    public class ProfileForm : BaseForm<Profile>
    {
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            // While the dialog is shown the wrapper gets "modal-open"; otherwise the class
            // attribute is an empty string.
            builder.AddAttribute(1, "class", IsVisable ? "modal-open" : "");
            builder.OpenComponent<EditForm>(2);
            builder.AddAttribute(3, "Model", PropModel);
            // EditForm calls this template with its EditContext, and the inner lambda is the
            // builder for that content, so BuildDialog receives both.
            builder.AddAttribute(4, "ChildContent", (RenderFragment<EditContext>)(formContext => dialog => BuildDialog(dialog, formContext)));
            builder.CloseComponent();
            builder.CloseElement();
        }

        private void BuildDialog(RenderTreeBuilder builder, EditContext formContext)
        {
            builder.OpenComponent<SfDialog>(0);
            builder.AddAttribute(1, "IsModal", true);
            builder.AddAttribute(2, "ShowCloseIcon", true);
            builder.AddAttribute(3, "CssClass", "modal-responsive");
            builder.AddAttribute(4, "Visible", IsVisable);
            // Together with Visible and VisibleExpression this forms a two-way binding, so closing
            // through the close icon writes false back into IsVisable.
            builder.AddAttribute(5, "VisibleChanged", EventCallback.Factory.Create<bool>(this, (bool value) => { IsVisable = value; }));
            builder.AddAttribute(6, "VisibleExpression", (Expression<Func<bool>>)(() => IsVisable));
            builder.AddAttribute(7, "ChildContent", (RenderFragment)(content =>
            {
                // DialogEvents routes the dialog's close event to CloseForm.
                content.OpenComponent<DialogEvents>(0);
                content.AddAttribute(1, "OnClose", EventCallback.Factory.Create<BeforeCloseEventArgs>(this, CloseForm));
                content.CloseComponent();

                content.OpenComponent<DialogTemplates>(2);
                // Header and body are built by separate methods given to the dialog as templates.
                content.AddAttribute(3, "Header", (RenderFragment)BuildHeader);
                content.AddAttribute(4, "Content", (RenderFragment)BuildBody);
                content.CloseComponent();

                content.OpenComponent<DialogButtons>(5);
                content.AddAttribute(6, "ChildContent", (RenderFragment)(buttons => BuildButtons(buttons, formContext)));
                content.CloseComponent();
            }));
            builder.CloseComponent();
        }

        private void BuildHeader(RenderTreeBuilder builder)
        {
            builder.AddMarkupContent(0, "<div class=\"row\">\r\n                        <div class=\"col\">\r\n                            <h5 class=\"modal-title\">Profile</h5>\r\n                        </div>\r\n                    </div>");
        }

        private void BuildBody(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "modal-body");

            // The validator and summary take the EditContext cascaded by the enclosing EditForm
            // and check the data annotations on the model.
            builder.OpenComponent<DataAnnotationsValidator>(2);
            builder.CloseComponent();
            builder.OpenComponent<ValidationSummary>(3);
            builder.CloseComponent();

            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "form-row");
            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", "col-md-12 mb-3");

            // No mask is set, so this behaves as a plain text box bound to PropModel.Name.
            builder.OpenComponent<SfMaskedTextBox>(8);
            builder.AddAttribute(9, "Placeholder", "Name");
            builder.AddAttribute(10, "Value", PropModel.Name);
            builder.AddAttribute(11, "ValueChanged", EventCallback.Factory.Create<string>(this, (string value) => { PropModel.Name = value; }));
            // ValueExpression tells the input which model field it edits, so validation state can
            // be tied to Name.
            builder.AddAttribute(12, "ValueExpression", (Expression<Func<string>>)(() => PropModel.Name));
            builder.CloseComponent();

            builder.OpenElement(13, "div");
            builder.AddAttribute(14, "class", "invalid-feedback");
            builder.OpenComponent<ValidationMessage<string>>(15);
            // Shows only the messages for Name, inside Bootstrap's invalid-feedback wrapper.
            builder.AddAttribute(16, "For", (Expression<Func<string>>)(() => PropModel.Name));
            builder.CloseComponent();
            builder.CloseElement();

            // These three closes end, in order, the column div, the form-row div and the
            // modal-body div.
            builder.CloseElement();
            builder.CloseElement();

            builder.CloseElement();
        }

        private void BuildButtons(RenderTreeBuilder builder, EditContext formContext)
        {
            builder.OpenComponent<DialogButton>(0);
            builder.AddAttribute(1, "OnClick", EventCallback.Factory.Create<object>(this, () => HandleValidSubmit(formContext)));
            builder.AddAttribute(2, "ChildContent", (RenderFragment)(save =>
            {
                save.OpenComponent<DialogButtonModel>(0);
                save.AddAttribute(1, "Content", "Save");
                save.AddAttribute(2, "IsPrimary", true);
                save.CloseComponent();
            }));
            builder.CloseComponent();

            builder.OpenComponent<DialogButton>(3);
            // Close calls the same CloseForm used by the dialog's close event.
            builder.AddAttribute(4, "OnClick", EventCallback.Factory.Create<object>(this, CloseForm));
            builder.AddAttribute(5, "ChildContent", (RenderFragment)(close =>
            {
                close.OpenComponent<DialogButtonModel>(0);
                close.AddAttribute(1, "Content", "Close");
                close.CloseComponent();
            }));
            builder.CloseComponent();
        }
    }
}
