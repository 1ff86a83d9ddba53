namespace Melmedex.Common.Interop.VelmeLia;

/// <summary>
/// Zero stands for all-triangle faces.
/// </summary>
public enum _eFreeFaceMeshType
{
    kFreeFaceMeshTypeAllTri,
    kFreeFaceMeshTypeQuadTri,
    kFreeFaceMeshTypeAllQuad
}
