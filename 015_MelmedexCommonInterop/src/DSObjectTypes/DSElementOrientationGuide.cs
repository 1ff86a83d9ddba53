/*
 * Orientation guide: 0 undefined, 1 surface edge, 2 coordinate system.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
    public enum DSElementOrientationGuide
    {
        kUndefinedGuide = 0,
        kSurfaceEdgeGuide,
        kCoordinateSystem
    }
}
