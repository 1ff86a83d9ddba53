namespace Melmedex.Common.Interop.WBGfxControls
{
    public interface IWBLegend
    {
    }
}
