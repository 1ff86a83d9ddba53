namespace Melmedex.Common.Interop.AnsMeshingDriver
{
    public enum _MeshingStateEngine
    {
    }
}
