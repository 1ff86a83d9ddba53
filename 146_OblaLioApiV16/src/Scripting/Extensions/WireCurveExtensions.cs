#pragma warning disable 1591

namespace OblaLio.Api.V16.Scripting.Extensions
{
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// General extension methods for API Copies of WireCurve
    /// </summary>
    public static class WireCurveExtensions
    {
        /// <summary>
        /// Get a collection of the curve segment ends that form a curve
        /// </summary>
        /// <param name="curve">The straight line wire frame curve</param>
        /// <returns>A collection of points</returns>
        public static ICollection<ICurvePoint> GetCurveEndPoints(this IWireCurve curve)
        {
            // End points that are not segment points are dropped by OfType rather than failing.
            return CurvePointGeneral.Wrap(WireCurveGeneral.Unwrap("Curve", curve).GetEndPoints().OfType<OblaLio.ISegmentPoint>().ToList());
        }

        /// <summary>
        /// Get the curve segments points that are on a curve
        /// </summary>
        /// <param name="curve">The straight line wire frame curve</param>
        /// <param name="point">a point on the curve</param>
        /// <returns>a polyline point</returns>
        public static ICurvePoint GetCurvePoints(this IWireCurve curve, Geometry.Point point)
        {
            OblaLio.Geometry.Point3D spacePoint = Geometry.Point.Unwrap("point", point);
            // The hard cast throws if the point found is not a segment point.
            return CurvePointGeneral.Wrap((OblaLio.ISegmentPoint)WireCurveGeneral.Unwrap("Curve", curve).GetCurvePoint(spacePoint));
        }
    }
}
