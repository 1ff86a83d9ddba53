namespace Melmedex.Common.Interop.WBPostServer
{
    public interface IWBPostSubdomainMesh
    {
    }
}
