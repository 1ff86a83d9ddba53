/*
 * Declares three free face mesh types, from 0 for kFreeFaceMeshTypeAllTri to 2 for
 * kFreeFaceMeshTypeAllQuad.
 */
namespace Melmedex.Common.Interop.VelmeLia;

public enum _eFreeFaceMeshType
{
    kFreeFaceMeshTypeAllTri,
    kFreeFaceMeshTypeQuadTri,
    kFreeFaceMeshTypeAllQuad
}
