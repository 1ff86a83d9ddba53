/*
 * Declares a vtable-only COM interface for reading a faceted curve in two steps, counts first and
 * then data, plus a set/get pair for a projection flag.
 */
namespace Melmedex.Common.Interop.MelmedexBRep;

[System.Runtime.InteropServices.ComImport]
[System.Runtime.InteropServices.Guid("3c8a56ab-9554-4014-8760-8ecacad07fba")]
[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
public interface IABrFacetedCurve
{
    void GetFacetedCurveInfo(out int numVertices, out int numTopoIds);

    /// <summary>
    /// numVertices and numTopoIds are the counts that GetFacetedCurveInfo reports, so that call
    /// comes first.
    /// </summary>
    void GetFacetedCurveData([System.Runtime.InteropServices.In()] int numVertices, [System.Runtime.InteropServices.In()] int numTopoIds, out double pVertices, out double pTangents, out uint pTopoIds, out int pNumTopoIds);

    void SetProjectToUnderlyingGeometry([System.Runtime.InteropServices.In()] int bVal);

    void GetProjectToUnderlyingGeometry(out int pbVal);
}
