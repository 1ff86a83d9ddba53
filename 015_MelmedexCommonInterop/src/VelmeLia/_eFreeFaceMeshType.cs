/*
 * Free face mesh types: all tri is 0, quad-tri is 1, all quad is 2.
 */
namespace Melmedex.Common.Interop.VelmeLia
{
    public enum _eFreeFaceMeshType
    {
        kFreeFaceMeshTypeAllTri = 0,
        kFreeFaceMeshTypeQuadTri = 1,
        kFreeFaceMeshTypeAllQuad = 2
    }
}
