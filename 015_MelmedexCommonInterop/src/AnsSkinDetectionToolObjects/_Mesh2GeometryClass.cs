namespace Melmedex.Common.Interop.AnsSkinDetectionToolObjects
{
    public class _Mesh2GeometryClass
    {
    }
}
