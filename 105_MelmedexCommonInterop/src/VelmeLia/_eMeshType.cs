namespace Melmedex.Common.Interop.VelmeLia;

public enum _eMeshType
{
    kUnknownMeshType = -1,
    /// <summary>
    /// The values are sequential, not bit flags, so OR-ing members does not build a mixed type:
    /// kPureSolid | kPureSheet is 0 | 1 = 1, which is kPureSheet, not kMixedSolidSheet at 2.
    /// </summary>
    kPureSolid,
    kPureSheet,
    kMixedSolidSheet,
    kPureWire,
    kMixedSolidWire,
    kMixedSheetWire,
    kMixedSolidSheetWire,
    kPurePoint,
    kMixedSolidPoint,
    kMixedSheetPoint,
    kMixedWirePoint,
    kMixedSolidSheetPoint,
    kMixedSolidWirePoint,
    kMixedSheetWirePoint,
    kMixedSolidSheetWirePoint
}
