using System.Linq;
using OblaLio.Annotations;
using OblaLio.Geometry;
using OblaLio.Xml.Serialization;

namespace OblaLio.Drawing
{
    /// <summary>
    /// Frame of the index bubble on a detail view boundary, positioned relative to the model
    /// boundary curve.
    /// </summary>
    public interface IDetailViewBoundaryFrame : IEvaluatedAnnotationFrame 
    {
        /// <summary>
        /// fractional coordinate along the segment (0..1), stored 
        /// </summary>
        double Proportion { get; }
        /// <summary>
        /// Tracks which trimmed curve in the model boundary makes up this frame to aide in recomputing the position of the frame (because the smoothed view region boundary may change its curve count)
        /// </summary>
        int TrimmedCurveIndex { get; }
        /// <summary>
        /// perpendicular distance (positive inside) (set along tangent normal) from Proportion-ed position on model boundary to index annotation position 
        /// </summary>
        double DistanceFromBoundaryCurve { get; }
        /// <summary>
        /// Tracks whether, upon moving this detail view boundary index bubble on the view, we have gone outside tangent.
        /// If so, convert to outside frame and store this parameter to remember the tangent point from the boundary curve
        /// We set the outside frame to the value of Proportion and use the stored value here to regenerate the point along the tangent as the view moves around
        /// </summary>
        double? OutsideParameterAlongTangent { get; }
    }
}
