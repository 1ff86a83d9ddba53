/*
 * Mesh body mixes from -1 to 14; each value plus one reads as a bit set of solid 1, sheet 2, wire
 * 4 and point 8, e.g. kMixedSolidWire is 4, and 4 + 1 = 5 = 1 | 4.
 */
namespace Melmedex.Common.Interop.VelmeLia
{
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
        kMixedSolidSheetWirePoint,
    }
}
