/*
 * Declares element type codes starting at -2 for kAnsGeneral, so kAnsAll is -1 and kAnsTet10 is 0.
 */
namespace Melmedex.Common.Interop.VelmeLia;

public enum _eElementType
{
    kAnsGeneral = -2,
    kAnsAll,
    kAnsTet10,
    kAnsHex20,
    kAnsWedge15,
    kAnsPyramid13,
    kAnsTri6,
    kAnsTriShell6,
    kAnsQuad8,
    kAnsQuadShell8,
    kAnsLine3,
    kAnsPoint1,
    kAnsTet4,
    kAnsHex8,
    kAnsWedge6,
    kAnsPyramid5,
    kAnsTri3,
    kAnsTriShell3,
    kAnsQuad4,
    kAnsQuadShell4,
    kAnsLine2,
    /// <summary>
    /// Equals 19, the count of members from kAnsTet10 to kAnsLine2; adding a type before it raises
    /// this count.
    /// </summary>
    kAnsNumElementTypes,
    kAnsUnknown,
    kAnsEMagLine,
    kAnsEMagArc,
    kAnsEMagCircle,
    kAnsSurface3,
    kAnsSurface4,
    kAnsSurface6,
    kAnsSurface8,
    kAnsEdge2,
    kAnsEdge3,
    kAnsBeam3,
    kAnsBeam4,
    kAnsGeneralPlaceholder,
    kAnsPolygon,
    /// <summary>
    /// Equals 34, one past kAnsPolygon at 33, so it counts every member from 0 upward,
    /// kAnsNumElementTypes and kAnsUnknown included.
    /// </summary>
    kAnsActualNumElementTypes
}
