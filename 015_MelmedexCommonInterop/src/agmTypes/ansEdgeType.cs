/*
 * Curve geometry kinds reported by edge queries, numbered 0 to 11 without gaps; AGP_UNKNOWN, 0, is
 * the default for an unset field.
 */
namespace Melmedex.Common.Interop.agmTypes
{
    /// <summary>
    /// Edge types used in queries
    /// </summary>
    public enum ansEdgeType
    {
        AGP_UNKNOWN = 0,
        AGP_POINT = 1,
        AGP_LINE = 2,
        AGP_CIRCLE = 3,
        AGP_ELLIPSE = 4,
        AGP_SPLINE = 5,
        AGP_EDGESET = 6,
        AGP_ICURVE = 7,
        AGP_SPCURVE = 8,
        AGP_FOREIGN_CURVE = 9,
        AGP_FACETED_CURVE = 10,
        AGP_NOGEOM_CURVE = 11,
    }
}
