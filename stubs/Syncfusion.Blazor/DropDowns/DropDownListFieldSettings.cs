// Stand-in for Syncfusion's DropDownListFieldSettings: names the items' text and value properties for its list.
using Microsoft.AspNetCore.Components;

namespace Syncfusion.Blazor.DropDowns
{
    public class DropDownListFieldSettings : ComponentBase
    {
        [Parameter] public string Text { get; set; }
        [Parameter] public string Value { get; set; }
        [CascadingParameter] private IDropDownList List { get; set; }

        protected override void OnInitialized() => List.SetFields(this);
    }

    internal interface IDropDownList
    {
        void SetFields(DropDownListFieldSettings settings);
    }
}
