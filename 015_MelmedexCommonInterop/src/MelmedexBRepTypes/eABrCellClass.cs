/*
 * Cell kinds grouped by tens: 11 to 14 vertex kinds, 21 to 24 edge kinds, 31 to 34 face kinds and
 * 41 body, with Entity at 0. Dividing a value by 10 gives 1, 2, 3 or 4 for those groups.
 */
namespace Melmedex.Common.Interop.MelmedexBRepTypes;

public enum eABrCellClass
{
    kABrCellClass_Entity = 0,
    kABrCellClass_Vertex = 11,
    kABrCellClass_HardVertex = 12,
    kABrCellClass_HardPoint = 13,
    kABrCellClass_VVertex = 14,
    kABrCellClass_Edge = 21,
    kABrCellClass_VEdge = 22,
    kABrCellClass_EdgeOnEdge = 23,
    kABrCellClass_EdgeOnFace = 24,
    kABrCellClass_Face = 31,
    kABrCellClass_VFace = 32,
    kABrCellClass_FaceOnFace = 33,
    kABrCellClass_VirtualHardEntityRemoval = 34,
    kABrCellClass_Body = 41,
}
