using System.Collections.Generic;

namespace OblaLio.Api.V16.Geometry
{
    /// <summary>A curve bounded by a parameter interval.</summary>
    public interface ITrimmedCurve
    {
        /// <summary>The unbounded curve that this one trims.</summary>
        Curve Geometry { get; }

        /// <summary>The parameter range of the trimmed curve.</summary>
        Interval Bounds { get; }

        /// <summary>The start point.</summary>
        Point StartPoint { get; }

        /// <summary>The end point.</summary>
        Point EndPoint { get; }

        /// <summary>Points along the curve, from start to end, within the given deviations.</summary>
        IList<Point> GetPolyline(PolylineOptions options);

        /// <summary>
        /// The evaluation of the curve at the foot of the perpendicular from the point.
        /// </summary>
        CurveEvaluation ProjectPoint(Point point);

        /// <summary>
        /// Whether the point lies on the curve segment.
        /// </summary>
        bool ContainsPoint(Point point);
    }
}
