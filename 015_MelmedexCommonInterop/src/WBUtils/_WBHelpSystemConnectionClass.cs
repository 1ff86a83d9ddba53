namespace Melmedex.Common.Interop.WBUtils
{
    public class _WBHelpSystemConnectionClass
    {
    }
}
