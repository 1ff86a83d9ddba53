namespace Melmedex.Common.Interop.DSMesher
{
    public interface IMeshConnectionService
    {
    }
}
