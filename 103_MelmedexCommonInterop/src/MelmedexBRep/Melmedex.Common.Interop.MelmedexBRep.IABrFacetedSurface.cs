/*
 * Declares a vtable-only COM interface for reading a faceted surface in two steps.
 * GetFacetedSurfInfo reports index, vertex and topology-id counts, and GetFacetedSurfData takes
 * those counts back as its first three arguments.
 */
namespace Melmedex.Common.Interop.MelmedexBRep;

[System.Runtime.InteropServices.ComImport]
[System.Runtime.InteropServices.Guid("ee621507-9cf5-4031-9765-f4a13ce398c0")]
[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
public interface IABrFacetedSurface
{
    void GetFacetedSurfInfo(out int numIndices, out int numVertices, out int numTopoIds);

    void GetFacetedSurfData([System.Runtime.InteropServices.In()] int numIndices, [System.Runtime.InteropServices.In()] int numVertices, [System.Runtime.InteropServices.In()] int numTopos, out int pIndices, out double pVertices, out double pNormals, out uint pTopoIds, out int pNumTopoIds);

    /// <summary>
    /// The projection flag is an int that is set and read through separate methods rather than a
    /// property.
    /// </summary>
    void SetProjectToUnderlyingGeometry([System.Runtime.InteropServices.In()] int bVal);

    void GetProjectToUnderlyingGeometry(out int pbVal);

    /// <summary>
    /// iNumSubdivision and dAngle go by value, and the call returns nothing.
    /// </summary>
    void SubdiviseLoops([System.Runtime.InteropServices.In()] int iNumSubdivision, [System.Runtime.InteropServices.In()] double dAngle);
}
