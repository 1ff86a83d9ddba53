namespace Melmedex.Common.Interop.WBUtils
{
    public interface IWBAnsRegHelper
    {
    }
}
