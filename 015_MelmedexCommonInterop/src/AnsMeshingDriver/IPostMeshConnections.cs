namespace Melmedex.Common.Interop.AnsMeshingDriver
{
    public interface IPostMeshConnections
    {
    }
}
