namespace Melmedex.Common.Interop.MeshingController
{
    public interface IFractureMeshingController
    {
    }
}
