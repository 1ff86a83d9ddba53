namespace Melmedex.Common.Interop.MBDSolverAddIn
{
    public interface IMBDLoadFunction
    {
    }
}
