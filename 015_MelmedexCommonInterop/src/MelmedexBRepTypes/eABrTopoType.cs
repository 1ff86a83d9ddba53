/*
 * Topology and geometry kinds where most members are single bits, but several are composite
 * values.
 */
namespace Melmedex.Common.Interop.MelmedexBRepTypes
{
    public enum eABrTopoType
    {
        kABrUnknown = 0,
        kABrVertex = 1,
        kABrEdge = 2,
        kABrFace = 4,
        kABrVolume = 8,
        kABrSheet = 16,
        /// <summary>
        /// Wire (17) shares bit 1 with Vertex, so a test like value &amp; kABrVertex is nonzero for
        /// Wire too; UntrimmedNurbSurf (1025) overlaps NurbSurf in the same way.
        /// </summary>
        kABrWire = 17,
        kABrPlane = 32,
        kABrCirCyl = 64,
        kABrCirCone = 128,
        kABrSphere = 256,
        kABrTorus = 512,
        kABrNurbSurf = 1024,
        kABrUntrimmedNurbSurf = 1025,
        kABrLine = 2048,
        kABrCircle = 4096,
        kABrEllipse = 8192,
        kABrNurbCurve = 16384,
        kABrFacetedSurface = 32768,
        /// <summary>
        /// This value and the four after it each set several bits held by other members, so testing
        /// with HasFlag or a bit mask against them matches more than one kind.
        /// </summary>
        kABrFacetedCurve = 90112,
        kABrNoGeometrySurface = 12800,
        kABrNoGeometryCurve = 25600,
        kABrExternalSurface = 4736,
        kABrExternalCurve = 9568
    }
}
