/*
 * Surface kinds numbered implicitly from zero: Unknown is 0, Plane 1, and so on up to
 * kABrCapSurface at 12.
 */
namespace Melmedex.Common.Interop.MelmedexBRepTypes
{
    public enum eABrSurfaceType
    {
        /// <summary>
        /// Inserting or reordering members shifts every later value and changes what an integer
        /// exchanged with native code maps to.
        /// </summary>
        kABrSurfaceUnknown,
        kABrSurfacePlane,
        kABrSurfaceCylinder,
        kABrSurfaceEllipticalCylinder,
        kABrSurfaceCone,
        kABrSurfaceEllipticalCone,
        kABrSurfaceTorus,
        kABrSurfaceSphere,
        kABrSurfaceBSpline,
        kABrSurfaceFaceted,
        kABrSurfaceNoGeometry,
        kABrSurfaceExternal,
        kABrCapSurface
    }
}
