/*
 * Renders a modal dialog for editing a ProfileGroup: a profile picked from the Profiles list, plus
 * age, weight and height. BuildRenderTree wraps a Syncfusion dialog in an EditForm over PropModel,
 * so every input binds two ways to a PropModel field and reports to the same EditContext for
 * data-annotation validation. Dialog visibility follows IsVisable in both directions. Both the
 * close icon and the Close button route to CloseForm. The Save button hands the form's EditContext
 * to HandleValidSubmit, which therefore sees whatever the bound inputs have already written into
 * PropModel.
 */
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Syncfusion.Blazor.Popups;
using Blazored.LocalStorage;
using ClientModel;
using Syncfusion.Blazor.Cards;
using Syncfusion.Blazor.Grids;
using Syncfusion.Blazor.DropDowns;
using Syncfusion.Blazor.Inputs;

namespace GymChallenge.Components
{
    /// <summary>
    /// Uses PropModel, IsVisable, CloseForm and HandleValidSubmit, which it does not declare,
    /// through BaseForm&lt;ProfileGroup&gt;; this class adds only the profile list and the markup.
    /// </summary>
    public class ProfileGroupForm : BaseForm<ProfileGroup>
    {
        /// <summary>
        /// Set by the parent as a component parameter, it supplies the options for the profile
        /// drop-down: each Profile's Name is shown and its ProfileId becomes the selected value.
        /// </summary>
        [Parameter] public List<Profile> Profiles { get; set; }

        /// <summary>
        /// The first integer in each builder call is a sequence number that Blazor's diffing uses
        /// to match frames between renders, so each must stay constant for its call site and
        /// increase in source order when calls are added or moved.
        /// </summary>
        protected override void BuildRenderTree(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
__builder.OpenElement(0, "div");
// Recomputed on every render, so the wrapper carries modal-open only while IsVisable is true and
// gets an empty class otherwise.
__builder.AddAttribute(1, "class", IsVisable ? "modal-open" : "");
__builder.AddMarkupContent(2, "\r\n    ");
__builder.OpenComponent<global::Microsoft.AspNetCore.Components.Forms.EditForm>(3);
// Model creates the EditContext that all nested inputs and validators share; the ChildContent
// lambda receives it as formContext, which the Save button later passes on.
__builder.AddAttribute(4, "Model", PropModel);
__builder.AddAttribute(5, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment<global::Microsoft.AspNetCore.Components.Forms.EditContext>)((formContext) => (__builder2) => {
__builder2.AddMarkupContent(6, "\r\n        ");
__builder2.OpenComponent<global::Syncfusion.Blazor.Popups.SfDialog>(7);
__builder2.AddAttribute(8, "IsModal", true);
__builder2.AddAttribute(9, "ShowCloseIcon", true);
__builder2.AddAttribute(10, "CssClass", "modal-responsive");
// Visible, VisibleChanged and VisibleExpression together bind visibility two ways: when the dialog
// hides itself, for example from the close icon, VisibleChanged writes false back into IsVisable
// so the next render does not show it again.
__builder2.AddAttribute(11, "Visible", IsVisable);
__builder2.AddAttribute(12, "VisibleChanged", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.Boolean>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => IsVisable = __value, IsVisable)));
__builder2.AddAttribute(13, "VisibleExpression", (global::System.Linq.Expressions.Expression<global::System.Func<System.Boolean>>)(() => IsVisable));
__builder2.AddAttribute(14, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
__builder3.AddMarkupContent(15, "\r\n            ");
__builder3.OpenComponent<global::Syncfusion.Blazor.Popups.DialogEvents>(16);
// OnClose fires with BeforeCloseEventArgs when the dialog closes, and CloseForm handles it, so the
// same close logic runs when the dialog is dismissed by the close icon.
__builder3.AddAttribute(17, "OnClose", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::Syncfusion.Blazor.Popups.BeforeCloseEventArgs>(this, CloseForm));
__builder3.CloseComponent();
__builder3.AddMarkupContent(18, "\r\n            ");
__builder3.OpenComponent<global::Syncfusion.Blazor.Popups.DialogTemplates>(19);
__builder3.AddAttribute(20, "Header", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder4) => {
__builder4.AddMarkupContent(21, "\r\n                    ");
// The header is fixed markup with no bindings, so it is emitted as one content block that does not
// change between renders.
__builder4.AddMarkupContent(22, "<div class=\"row\">\r\n                        <div class=\"col\">\r\n                            <h5 class=\"modal-title\">Profile</h5>\r\n                        </div>\r\n                    </div>\r\n                ");
}
));
__builder3.AddAttribute(23, "Content", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder4) => {
__builder4.AddMarkupContent(24, "\r\n\r\n                    ");
__builder4.OpenElement(25, "div");
__builder4.AddAttribute(26, "class", "modal-body");
__builder4.AddMarkupContent(27, "\r\n\r\n                        ");
// DataAnnotationsValidator attaches the model's data-annotation attributes to the EditContext, and
// ValidationSummary lists every message it produces, in addition to the per-field messages further
// down.
__builder4.OpenComponent<global::Microsoft.AspNetCore.Components.Forms.DataAnnotationsValidator>(28);
__builder4.CloseComponent();
__builder4.AddMarkupContent(29, "\r\n                        ");
__builder4.OpenComponent<global::Microsoft.AspNetCore.Components.Forms.ValidationSummary>(30);
__builder4.CloseComponent();
__builder4.AddMarkupContent(31, @"


                        ");
__builder4.OpenElement(32, "div");
__builder4.AddAttribute(33, "class", "form-row mb-5");
__builder4.AddMarkupContent(34, "\r\n                            ");
__builder4.OpenElement(35, "div");
__builder4.AddAttribute(36, "class", "col-md-6 pt-3");
__builder4.AddMarkupContent(37, "\r\n                                ");
// TValue is int and TItem is Profile: picking an item writes its ProfileId into
// PropModel.ProfileId, and the current PropModel.ProfileId is passed back in as Value on every
// render.
__builder4.OpenComponent<global::Syncfusion.Blazor.DropDowns.SfDropDownList<System.Int32, global::ClientModel.Profile>>(38);
__builder4.AddAttribute(39, "Placeholder", "Select profile...");
__builder4.AddAttribute(40, "DataSource", Profiles);
__builder4.AddAttribute(41, "Value", PropModel.ProfileId);
__builder4.AddAttribute(42, "ValueChanged", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.Int32>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => PropModel.ProfileId = __value, PropModel.ProfileId)));
// ValueExpression names PropModel.ProfileId as the bound field, so the input's validation state
// and the ValidationMessage below refer to the same model property.
__builder4.AddAttribute(43, "ValueExpression", (global::System.Linq.Expressions.Expression<global::System.Func<System.Int32>>)(() => PropModel.ProfileId));
__builder4.AddAttribute(44, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder5) => {
__builder5.AddMarkupContent(45, "\r\n                                    ");
// Text and Value are property names on Profile, looked up by name at runtime, so renaming Name or
// ProfileId on that type breaks the list without a compile error.
__builder5.OpenComponent<global::Syncfusion.Blazor.DropDowns.DropDownListFieldSettings>(46);
__builder5.AddAttribute(47, "Text", "Name");
__builder5.AddAttribute(48, "Value", "ProfileId");
__builder5.CloseComponent();
__builder5.AddMarkupContent(49, "\r\n                                ");
}
));
__builder4.CloseComponent();
__builder4.AddMarkupContent(50, "\r\n                                ");
__builder4.OpenElement(51, "div");
// This wrapper holds the field's validation message; the For expression must name the same
// property as the input's ValueExpression, or the field's errors will not appear here.
__builder4.AddAttribute(52, "class", "invalid-feedback");
__builder4.AddMarkupContent(53, "\r\n                                    ");
__builder4.OpenComponent<global::Microsoft.AspNetCore.Components.Forms.ValidationMessage<System.Int32>>(54);
__builder4.AddAttribute(55, "For", (global::System.Linq.Expressions.Expression<global::System.Func<System.Int32>>)(() => PropModel.ProfileId));
__builder4.CloseComponent();
__builder4.AddMarkupContent(56, "\r\n                                ");
__builder4.CloseElement();
__builder4.AddMarkupContent(57, "\r\n                            ");
__builder4.CloseElement();
__builder4.AddMarkupContent(58, "\r\n                            ");
__builder4.OpenElement(59, "div");
__builder4.AddAttribute(60, "class", "col-md-6");
__builder4.AddMarkupContent(61, "\r\n                                ");
// Age binds as int, so the box yields whole numbers only; FloatLabelType.Always keeps the
// placeholder visible as a label above the box even once a value is entered.
__builder4.OpenComponent<global::Syncfusion.Blazor.Inputs.SfNumericTextBox<System.Int32>>(62);
__builder4.AddAttribute(63, "Placeholder", "Age");
__builder4.AddAttribute(64, "FloatLabelType", FloatLabelType.Always);
__builder4.AddAttribute(65, "Value", PropModel.Age);
__builder4.AddAttribute(66, "ValueChanged", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.Int32>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => PropModel.Age = __value, PropModel.Age)));
__builder4.AddAttribute(67, "ValueExpression", (global::System.Linq.Expressions.Expression<global::System.Func<System.Int32>>)(() => PropModel.Age));
__builder4.CloseComponent();
__builder4.AddMarkupContent(68, "\r\n                                ");
__builder4.OpenElement(69, "div");
__builder4.AddAttribute(70, "class", "invalid-feedback");
__builder4.AddMarkupContent(71, "\r\n                                    ");
__builder4.OpenComponent<global::Microsoft.AspNetCore.Components.Forms.ValidationMessage<System.Int32>>(72);
__builder4.AddAttribute(73, "For", (global::System.Linq.Expressions.Expression<global::System.Func<System.Int32>>)(() => PropModel.Age));
__builder4.CloseComponent();
__builder4.AddMarkupContent(74, "\r\n                                ");
__builder4.CloseElement();
__builder4.AddMarkupContent(75, "\r\n                            ");
__builder4.CloseElement();
__builder4.AddMarkupContent(76, "\r\n                        ");
__builder4.CloseElement();
__builder4.AddMarkupContent(77, "\r\n\r\n                        ");
__builder4.OpenElement(78, "div");
__builder4.AddAttribute(79, "class", "form-row");
__builder4.AddMarkupContent(80, "\r\n                            ");
__builder4.OpenElement(81, "div");
__builder4.AddAttribute(82, "class", "col-md-6 mb-3");
__builder4.AddMarkupContent(83, "\r\n                                ");
// Weight and Height bind as double, so a fractional entry such as 72.5 reaches PropModel as 72.5,
// unlike Age, which takes whole numbers only.
__builder4.OpenComponent<global::Syncfusion.Blazor.Inputs.SfNumericTextBox<System.Double>>(84);
__builder4.AddAttribute(85, "Placeholder", "Weight (ks)");
__builder4.AddAttribute(86, "FloatLabelType", FloatLabelType.Always);
__builder4.AddAttribute(87, "Value", PropModel.Weight);
__builder4.AddAttribute(88, "ValueChanged", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.Double>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => PropModel.Weight = __value, PropModel.Weight)));
__builder4.AddAttribute(89, "ValueExpression", (global::System.Linq.Expressions.Expression<global::System.Func<System.Double>>)(() => PropModel.Weight));
__builder4.CloseComponent();
__builder4.AddMarkupContent(90, "\r\n                                ");
__builder4.OpenElement(91, "div");
__builder4.AddAttribute(92, "class", "invalid-feedback");
__builder4.AddMarkupContent(93, "\r\n                                    ");
__builder4.OpenComponent<global::Microsoft.AspNetCore.Components.Forms.ValidationMessage<System.Double>>(94);
__builder4.AddAttribute(95, "For", (global::System.Linq.Expressions.Expression<global::System.Func<System.Double>>)(() => PropModel.Weight));
__builder4.CloseComponent();
__builder4.AddMarkupContent(96, "\r\n                                ");
__builder4.CloseElement();
__builder4.AddMarkupContent(97, "\r\n                            ");
__builder4.CloseElement();
__builder4.AddMarkupContent(98, "\r\n                            ");
__builder4.OpenElement(99, "div");
__builder4.AddAttribute(100, "class", "col-md-6 mb-3");
__builder4.AddMarkupContent(101, "\r\n                                ");
__builder4.OpenComponent<global::Syncfusion.Blazor.Inputs.SfNumericTextBox<System.Double>>(102);
__builder4.AddAttribute(103, "Placeholder", "Height (cm)");
__builder4.AddAttribute(104, "FloatLabelType", FloatLabelType.Always);
__builder4.AddAttribute(105, "Value", PropModel.Height);
__builder4.AddAttribute(106, "ValueChanged", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.Double>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => PropModel.Height = __value, PropModel.Height)));
__builder4.AddAttribute(107, "ValueExpression", (global::System.Linq.Expressions.Expression<global::System.Func<System.Double>>)(() => PropModel.Height));
__builder4.CloseComponent();
__builder4.AddMarkupContent(108, "\r\n                                ");
__builder4.OpenElement(109, "div");
__builder4.AddAttribute(110, "class", "invalid-feedback");
__builder4.AddMarkupContent(111, "\r\n                                    ");
__builder4.OpenComponent<global::Microsoft.AspNetCore.Components.Forms.ValidationMessage<System.Double>>(112);
__builder4.AddAttribute(113, "For", (global::System.Linq.Expressions.Expression<global::System.Func<System.Double>>)(() => PropModel.Height));
__builder4.CloseComponent();
__builder4.AddMarkupContent(114, "\r\n                                ");
__builder4.CloseElement();
__builder4.AddMarkupContent(115, "\r\n                            ");
__builder4.CloseElement();
__builder4.AddMarkupContent(116, "\r\n                        ");
__builder4.CloseElement();
__builder4.AddMarkupContent(117, "\r\n\r\n                    ");
__builder4.CloseElement();
__builder4.AddMarkupContent(118, "\r\n\r\n                ");
}
));
__builder3.CloseComponent();
__builder3.AddMarkupContent(119, "\r\n            ");
__builder3.OpenComponent<global::Syncfusion.Blazor.Popups.DialogButtons>(120);
__builder3.AddAttribute(121, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder4) => {
__builder4.AddMarkupContent(122, "\r\n                ");
__builder4.OpenComponent<global::Syncfusion.Blazor.Popups.DialogButton>(123);
// Save calls HandleValidSubmit directly with the EditContext, and the EditForm declares no submit
// handler, so any validation before saving is up to that method; if it returns a Task, the
// EventCallback awaits it before re-rendering.
__builder4.AddAttribute(124, "OnClick", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.Object>(this, () => {
                                return HandleValidSubmit(formContext);
                            }));
__builder4.AddAttribute(125, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder5) => {
__builder5.AddMarkupContent(126, "\r\n                    ");
// DialogButtonModel supplies only the label and primary styling; the click behaviour comes from
// the OnClick of the enclosing DialogButton.
__builder5.OpenComponent<global::Syncfusion.Blazor.Popups.DialogButtonModel>(127);
__builder5.AddAttribute(128, "Content", "Save");
__builder5.AddAttribute(129, "IsPrimary", true);
__builder5.CloseComponent();
__builder5.AddMarkupContent(130, "\r\n                ");
}
));
__builder4.CloseComponent();
__builder4.AddMarkupContent(131, "\r\n                ");
__builder4.OpenComponent<global::Syncfusion.Blazor.Popups.DialogButton>(132);
// Close calls CloseForm and never HandleValidSubmit; edits already bound into PropModel stay there
// unless CloseForm resets them.
__builder4.AddAttribute(133, "OnClick", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.Object>(this, CloseForm));
__builder4.AddAttribute(134, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder5) => {
__builder5.AddMarkupContent(135, "\r\n                    ");
__builder5.OpenComponent<global::Syncfusion.Blazor.Popups.DialogButtonModel>(136);
__builder5.AddAttribute(137, "Content", "Close");
__builder5.CloseComponent();
__builder5.AddMarkupContent(138, "\r\n                ");
}
));
__builder4.CloseComponent();
__builder4.AddMarkupContent(139, "\r\n            ");
}
));
__builder3.CloseComponent();
__builder3.AddMarkupContent(140, "\r\n        ");
}
));
__builder2.CloseComponent();
__builder2.AddMarkupContent(141, "\r\n\r\n    ");
}
));
__builder.CloseComponent();
__builder.AddMarkupContent(142, "\r\n");
// Closes the outer div opened first; each Open call above has a matching Close, and any added
// markup must keep that nesting balanced.
__builder.CloseElement();
        }
    }
}
