namespace Melmedex.Common.Interop.VelmeLia;

/// <summary>
/// Zero means no shape, and the negative values mark a general or an unknown shape, so a valid
/// shape is always positive.
/// </summary>
public enum _eAnsElementShape
{
    kAnsGeneralShape = -2,
    kAnsUnknownShape = -1,
    kAnsNoShape = 0,
    kAnsTetrahedra = 1,
    kAnsHexahedra = 2,
    kAnsWedge = 3,
    kAnsPyramid = 4,
    kAnsTriangle = 5,
    kAnsQuadrilateral = 6,
    kAnsLine = 7,
    kAnsPoint = 8,
    kAnsOLine = 9
}
