/*
 * Declares one glyph of circular text as an origin point and a flat array of vertex coordinates.
 */
namespace OblaLio.Annotations
{
    public interface ICircularTextGlyph
    {
        Geometry.Point3D Origin { get; }

        double[] Vertices { get; }
    }
}
