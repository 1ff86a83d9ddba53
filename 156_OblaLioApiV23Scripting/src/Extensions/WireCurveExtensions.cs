using System.Collections.Generic;
using System.Linq;
using ScriptFoundation.Source;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Scripting.Extensions;

namespace OblaLio.Api.V23.Scripting.Extensions
{
    /// <summary>
    /// Extension methods that can be used with the <see cref="IWireCurve"/> interface.
    /// </summary>
    [ScriptIntellisenseUsage(UsageFilter.Hidden)]
    public static class WireCurveExtensions
    {

        /// <summary>
        /// Gets the points on the curve at the end of the curve.
        /// </summary>
        public static ICollection<ICurvePoint> GetCurveEndPoints(this IWireCurve curve)
        {
            // Only end points that are segment points are kept; any others are dropped silently.
            return CurvePointGeneral.Wrap(
                WireCurveGeneral.Unwrap("Curve", curve).GetEndPoints().OfType<OblaLio.ISegmentPoint>().ToList());
        }

        /// <summary>
        /// Gets the point on the curve closest to the given input point.
        /// </summary>
        public static ICurvePoint GetCurvePoints(this IWireCurve curve, Point point)
        {
            // The given point is projected onto the curve, and the result is the closest curve
            // point, not the input point.
            return CurvePointGeneral.Wrap(
                WireCurveGeneral.Unwrap("Curve",curve).GetCurvePoint(Point.Unwrap("point", point)));
        }
    }
}
