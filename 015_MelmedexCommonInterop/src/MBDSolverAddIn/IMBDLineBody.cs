namespace Melmedex.Common.Interop.MBDSolverAddIn
{
    public interface IMBDLineBody
    {
    }
}
