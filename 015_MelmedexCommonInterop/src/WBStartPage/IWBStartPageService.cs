namespace Melmedex.Common.Interop.WBUnitTypes
{
    public interface IWBStartPageService
    {
    }
}
