namespace Melmedex.Common.Interop.AAPWBAddin
{
    public class _AAPSolverClass
    {
    }
}
