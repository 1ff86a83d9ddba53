namespace Melmedex.Common.Interop.SolutionManagerItfs
{
    public class _DSDAProcessHelperClass
    {
    }
}
