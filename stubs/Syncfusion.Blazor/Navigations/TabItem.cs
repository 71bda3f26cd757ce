// Stand-in for Syncfusion's TabItem: written in markup it joins its SfTab; made with new it is handed to SfTab.AddTab.
using Microsoft.AspNetCore.Components;

namespace Syncfusion.Blazor.Navigations
{
    public class TabItem : ComponentBase
    {
        [Parameter] public TabHeader Header { get; set; }
        [Parameter] public RenderFragment HeaderTemplate { get; set; }
        [Parameter] public RenderFragment ContentTemplate { get; set; }
        [CascadingParameter] private SfTab Tab { get; set; }

        protected override void OnInitialized() => Tab?.Register(this);
    }
}
