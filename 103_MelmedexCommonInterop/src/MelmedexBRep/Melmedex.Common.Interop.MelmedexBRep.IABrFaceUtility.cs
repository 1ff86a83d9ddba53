/*
 * Declares a vtable-only COM helper for a face cell with calls for a tessellation-based centroid,
 * a point on an axis near that centroid, and neighbouring faces.
 */
namespace Melmedex.Common.Interop.MelmedexBRep;

[System.Runtime.InteropServices.ComImport]
[System.Runtime.InteropServices.Guid("a5e240ce-c2de-4af4-b3eb-8f0530e72b81")]
[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
public interface IABrFaceUtility
{
    void CalculateCentroidPointForThisFaceCellBaseOnTesselation(out double pdCentroid);

    void FindPointOnAxisCloseToCentroidOfThisFaceCell(out int pbPointFound, out double ppdPointOnAxis);

    /// <summary>
    /// The C# compiler applies the default of 1 for considerVertices at each call site that omits
    /// it.
    /// </summary>
    void GetNeighboringFaces([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out IABrTopoCellColl faceColl, [System.Runtime.InteropServices.In()] int considerVertices = 1);
}
