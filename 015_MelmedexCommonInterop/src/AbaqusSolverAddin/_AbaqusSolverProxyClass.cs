namespace Melmedex.Common.Interop.AbaqusSolverAddin
{
    public class _AbaqusSolverProxyClass
    {
    }
}
