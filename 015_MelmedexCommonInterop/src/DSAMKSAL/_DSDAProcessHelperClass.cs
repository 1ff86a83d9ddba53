namespace Melmedex.Common.Interop.DSAMKSAL
{
    public class _DSDAProcessHelperClass
    {
    }
}
