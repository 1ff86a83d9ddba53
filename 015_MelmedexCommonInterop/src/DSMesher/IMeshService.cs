namespace Melmedex.Common.Interop.DSMesher
{
    public interface IMeshService
    {
    }
}
