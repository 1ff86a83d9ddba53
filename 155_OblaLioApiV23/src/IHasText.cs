using System.Collections.Generic;
using OblaLio.Api.V23.Geometry;

namespace OblaLio.Api.V23 {
    /// <summary>
    /// Text laid out on a plane; the polylines are tessellated within the given curve and angle
    /// tolerances.
    /// </summary>
    public interface IHasText {
        string Text { get; }
        Plane Plane { get; }
        ICollection<ITrimmedCurve> TextOutline { get; }
        ICollection<Point[]> GetTextPolylines(double curveDeviation, double angleDeviation);
    }
}
