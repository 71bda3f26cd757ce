// Stand-in for Syncfusion's navigation types: a tab header's text, toolbar item kinds and click arguments.
namespace Syncfusion.Blazor.Navigations
{
    public class TabHeader
    {
        public string Text { get; set; }
    }

    public enum ItemType
    {
        Button,
        Separator
    }

    public class ClickEventArgs
    {
    }
}
