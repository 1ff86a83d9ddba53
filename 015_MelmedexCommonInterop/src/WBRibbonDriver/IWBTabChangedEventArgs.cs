namespace Melmedex.Common.Interop.WBRibbonDriver
{
    public interface IWBTabChangedEventArgs
    {
    }
}
