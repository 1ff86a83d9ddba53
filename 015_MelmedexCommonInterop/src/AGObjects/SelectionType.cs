/*
 * Lists kinds of selectable geometry; each nonzero value is a distinct power of two, and eNone is
 * zero.
 */
namespace Melmedex.Common.Interop.AGObjects
{
    public enum SelectionType
    {
        e2DEdge = 2,
        e2DPoint = 1,
        e3DEdge = 4,
        eBody = 0x40,
        eFace = 8,
        eLineBody = 0x200,
        eLineEdge = 0x100,
        eModel = 0x10,
        eNone = 0,
        eSheetBody = 0x400,
        eSpot = 0x80,
        eVertex = 0x20
    }
}
