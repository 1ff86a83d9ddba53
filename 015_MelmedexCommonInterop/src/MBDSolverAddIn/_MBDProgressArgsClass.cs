namespace Melmedex.Common.Interop.MBDSolverAddIn
{
    public class _MBDProgressArgsClass
    {
    }
}
