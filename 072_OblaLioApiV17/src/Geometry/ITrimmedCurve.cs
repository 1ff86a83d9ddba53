namespace OblaLio.Api.V17.Geometry
{
    /// <summary>
    /// A curve bounded by an interval of its parameter (as V16's is written): its parameter range
    /// and end points.
    /// </summary>
    public interface ITrimmedCurve
    {
        /// <summary>The parameter range of the trimmed curve.</summary>
        Interval Bounds { get; }

        /// <summary>The start point.</summary>
        Point StartPoint { get; }

        /// <summary>The end point.</summary>
        Point EndPoint { get; }

        /// <summary>The evaluation of the curve at its point nearest to the given point.</summary>
        CurveEvaluation ProjectPoint(Point point);

        /// <summary>Whether the point lies on the trimmed curve.</summary>
        bool ContainsPoint(Point point);

        /// <summary>
        /// The unbounded curve the trimmed curve lies on.
        /// </summary>
        Curve Geometry { get; }

        /// <summary>
        /// The box around the trimmed curve, taken in the space the transformation maps it to.
        /// </summary>
        Box GetBoundingBox(Matrix trans);

        /// <summary>
        /// Points along the trimmed curve within the options' deviations.
        /// </summary>
        System.Collections.Generic.IList<Point> GetPolyline(PolylineOptions options);
    }
}
