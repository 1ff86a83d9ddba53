namespace Melmedex.Common.Interop.WBStartPage
{
    public interface IWBStartPageObject
    {
    }
}
