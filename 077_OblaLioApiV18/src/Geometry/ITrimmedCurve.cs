using System.Collections.Generic;

namespace OblaLio.Api.V18.Geometry
{
    /// <summary>
    /// A curve bounded by an interval of its parameter.
    /// </summary>
    public interface ITrimmedCurve
    {
        /// <summary>Gets the points of a polyline that follows the curve within the given options.</summary>
        IList<Point> GetPolyline(PolylineOptions options);

        /// <summary>Gets the bounding box of the curve after the given transformation.</summary>
        Box GetBoundingBox(Matrix trans);
    }
}
