/*
 * Lists element shapes as ints: -2 to 0 are general, unknown and none, and 1 to 9 are the actual
 * shapes.
 */
namespace Melmedex.Common.Interop.VelmeLia
{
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
}
