/*
 * Declares explicit shape codes from -2 to 9. kAnsNoShape is 0, so it is what
 * default(_eAnsElementShape) yields.
 */
namespace Melmedex.Common.Interop.VelmeLia;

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
