namespace Melmedex.Common.Interop.AnsMeshingDriver
{
    public interface _MeshingStateEngine
    {
    }
}
