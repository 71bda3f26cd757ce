// Stand-in for Syncfusion's DialogEvents: hands OnClose to its SfDialog.
using Microsoft.AspNetCore.Components;

namespace Syncfusion.Blazor.Popups
{
    public class DialogEvents : ComponentBase
    {
        [Parameter] public EventCallback<BeforeCloseEventArgs> OnClose { get; set; }
        [CascadingParameter] private SfDialog Dialog { get; set; }

        protected override void OnParametersSet() => Dialog.OnClose = OnClose;
    }

    public class BeforeCloseEventArgs
    {
    }
}
