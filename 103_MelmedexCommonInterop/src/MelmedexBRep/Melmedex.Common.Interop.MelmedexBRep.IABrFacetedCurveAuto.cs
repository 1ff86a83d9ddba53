/*
 * Declares a dual, automation-friendly view of a faceted curve that reports its vertex and
 * topology-id counts and evaluates a point at a parameter value.
 */
using Melmedex.Common.Interop.AnsCoreObjects;

namespace Melmedex.Common.Interop.MelmedexBRep;

[System.Runtime.InteropServices.ComImport]
[System.Runtime.InteropServices.Guid("d903358b-9c58-41b7-a8a7-bcb20190e5a7")]
[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
public interface IABrFacetedCurveAuto
{
    [System.Runtime.InteropServices.DispId(1)]
    uint NumberOfVertices { get; }

    [System.Runtime.InteropServices.DispId(2)]
    uint NumberOfTopoIds { get; }

    /// <summary>
    /// dParamVal goes in by value, and the point comes back as an interface reference rather than
    /// in a caller-filled array.
    /// </summary>
    [System.Runtime.InteropServices.DispId(3)]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    IAnsXYZ Evaluate([System.Runtime.InteropServices.In()] double dParamVal);
}
