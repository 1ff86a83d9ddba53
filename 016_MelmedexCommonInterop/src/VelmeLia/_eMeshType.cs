namespace Melmedex.Common.Interop.VelmeLia;

/// <summary>
/// Declares mesh type codes numbered in sequence from -1, not as bit flags, so kPureSolid |
/// kPureSheet gives 1, which is kPureSheet and not kMixedSolidSheet at 2.
/// </summary>
public enum _eMeshType
{
    kUnknownMeshType = -1,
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
