namespace Melmedex.Common.Interop.SimulationUIHandlers
{
    public interface IDSBranchAuto
    {
    }
}
