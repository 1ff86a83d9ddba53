/*
 * This is passed to both IDSGeometryTessellationHelpers methods, and BoundingBox is 0 and so the
 * default.
 */
namespace Melmedex.Common.Interop.Gfx
{
    public enum GeometryTessellationType
    {
        enum_GeometryTessellationType_BoundingBox = 0,
        enum_GeometryTessellationType_Full = 1
    }
}
