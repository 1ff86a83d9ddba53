/*
 * Topology kinds that differ numerically from eABrTopoType for several same-named kinds, so
 * casting an integer between the two enums changes its meaning.
 */
namespace Melmedex.Common.Interop.MelmedexBRepTypes
{
    public enum eAnsABrTopoType
    {
        kAnsABrUnknown = 0,
        kAnsABrVertex = 1,
        kAnsABrEdge = 2,
        /// <summary>
        /// Face is 5 rather than 4, so it overlaps the Vertex bit; casting kABrFace (4) across
        /// gives a value with no named member here.
        /// </summary>
        kAnsABrFace = 5,
        kAnsABrVolume = 8,
        kAnsABrSheet = 16,
        kAnsABrPlane = 32,
        kAnsABrCirCyl = 64,
        kAnsABrCirCone = 128,
        kAnsABrSphere = 256,
        kAnsABrTorus = 512,
        kAnsABrNurbSurf = 1024,
        kAnsABrLine = 2048,
        kAnsABrCircle = 4096,
        kAnsABrEllipse = 8192,
        kAnsABrNurbCurve = 16384,
        kAnsABrFacetedSurface = 32768,
        /// <summary>
        /// From here on each member is a single bit, up to Solid at 8388608, which is bit 23.
        /// </summary>
        kAnsABrFacetedCurve = 65536,
        kAnsABrNoGeometrySurface = 131072,
        kAnsABrNoGeometryCurve = 262144,
        kAnsABrExternalSurface = 524288,
        kAnsABrExternalCurve = 1048576,
        kAnsABrWire = 2097152,
        kAnsABrUntrimmedNurbSurf = 4194304,
        kAnsABrSolid = 8388608
    }
}
