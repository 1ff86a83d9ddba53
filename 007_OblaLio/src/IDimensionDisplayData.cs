/*
 * Base display contract giving validity, the underlying geometry and a draw-through point.
 */
using OblaLio.Geometry;

namespace OblaLio
{
    public interface IDimensionDisplayData
    {
        bool IsValid { get; }
        IDimensionGeometryData Geometry { get; }
        Point3D DrawThroughPoint { get; }
    }
}
