namespace Melmedex.Common.Interop.WBControls
{
    public class _WBSliderClass
    {
    }
}
