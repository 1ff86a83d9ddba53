namespace Melmedex.Common.Interop.WBRibbonDriver
{
    public interface IWBObjectMap
    {
    }
}
