namespace Melmedex.Common.Interop.VelmeLia;

public enum _eElementType
{
    kAnsGeneral = -2,
    kAnsAll = -1,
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
    /// Takes the value 19, the count of members from kAnsTet10 through kAnsLine2; adding a member
    /// above it raises this value and shifts all later ones.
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
    /// Takes the value 34, one past kAnsPolygon.
    /// </summary>
    kAnsActualNumElementTypes
}
