namespace Melmedex.Common.Interop.WBUtils
{
    public class _WBTryCatchErrorClass
    {
    }
}
