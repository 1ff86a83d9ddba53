/*
 * Numbers element types: -2 and -1 are general and all, 0 to 18 are the core types, and the rest
 * are derived from kAnsNumElementTypes.
 */
namespace Melmedex.Common.Interop.VelmeLia
{
    public enum _eElementType
    {
        kAnsGeneral = -2,
        kAnsAll = -1,
        kAnsTet10 = 0,
        kAnsHex20 = 1,
        kAnsWedge15 = 2,
        kAnsPyramid13 = 3,
        kAnsTri6 = 4,
        kAnsTriShell6 = 5,
        kAnsQuad8 = 6,
        kAnsQuadShell8 = 7,
        kAnsLine3 = 8,
        kAnsPoint1 = 9,
        kAnsTet4 = 10,
        kAnsHex8 = 11,
        kAnsWedge6 = 12,
        kAnsPyramid5 = 13,
        kAnsTri3 = 14,
        kAnsTriShell3 = 15,
        kAnsQuad4 = 16,
        kAnsQuadShell4 = 17,
        kAnsLine2 = 18,
        /// <summary>
        /// Equals 19, one past kAnsLine2, so it counts the core types 0 to 18.
        /// </summary>
        kAnsNumElementTypes = kAnsLine2 + 1,
        kAnsUnknown = kAnsNumElementTypes + 1,
        kAnsEMagLine = kAnsNumElementTypes + 2,
        kAnsEMagArc = kAnsNumElementTypes + 3,
        kAnsEMagCircle = kAnsNumElementTypes + 4,
        /// <summary>
        /// Value 24; the unvalued members after it continue from 25 to 33, so
        /// kAnsActualNumElementTypes ends at 34.
        /// </summary>
        kAnsSurface3 = kAnsNumElementTypes + 5,
        kAnsSurface4,
        kAnsSurface6,
        kAnsSurface8,
        kAnsEdge2,
        kAnsEdge3,
        kAnsBeam3,
        kAnsBeam4,
        kAnsGeneralPlaceholder,
        kAnsPolygon,
        kAnsActualNumElementTypes
    }
}
