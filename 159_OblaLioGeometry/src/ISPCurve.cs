/*
 * Declares a trimmed-curve contract that also exposes an underlying curve, a surface, and
 * conversion to a 3D curve at a given accuracy.
 */
using OblaLio.Geometry;

namespace OblaLio.Geometry
{
    public interface ISPCurve : ITrimmedCurve, IBoundedGeometry, IBoundedSpatial, IBounded, ISpatial, IHasExtremePoints, IHasGeometry, IBoundedSpatialWithExtremePointsAndSpan, IHasCurve
    {
        ITrimmedCurve GetCurve();

        ISurface GetSurface();

        ITrimmedCurve ToCurve3D(double accuracy);
    }
}
