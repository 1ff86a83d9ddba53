namespace Melmedex.Common.Interop.SolutionManagerItfs
{
    public class _WB2FEAppletHandlerClass
    {
    }
}
