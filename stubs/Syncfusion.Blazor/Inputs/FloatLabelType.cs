// Stand-in for Syncfusion's FloatLabelType: where an input's label floats.
namespace Syncfusion.Blazor.Inputs
{
    public enum FloatLabelType
    {
        Always
    }
}
