/*
 * Passed to both IDSGeometryTessellationHelpers methods; BoundingBox is 0, the default.
 */
namespace Melmedex.Common.Interop.Gfx
{
    public enum GeometryTessellationType
    {
        enum_GeometryTessellationType_BoundingBox = 0,
        enum_GeometryTessellationType_Full = 1,
    }
}
