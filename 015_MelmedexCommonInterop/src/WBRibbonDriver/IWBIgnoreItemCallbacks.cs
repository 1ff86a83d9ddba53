namespace Melmedex.Common.Interop.WBRibbonDriver
{
    public interface IWBIgnoreItemCallbacks
    {
    }
}
