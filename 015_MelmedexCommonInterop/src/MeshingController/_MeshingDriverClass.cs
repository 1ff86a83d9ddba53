namespace Melmedex.Common.Interop.MeshingController
{
    public class _MeshingDriverClass
    {
    }
}
