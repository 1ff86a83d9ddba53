namespace Melmedex.Common.Interop.WBRibbonDriver
{
    public interface IWBGroupInfo
    {
    }
}
