using System.Collections.Generic;
using OblaLio.Geometry;
namespace OblaLio{
    /// <summary>
    /// A bounded curve-like evaluation (an edge, a sketch curve, a beam) with points along it.
    /// </summary>
    public interface ISegment : IBoundedGeometric, IHasMoniker<ISegment> {
        new IMoniker<ISegment> Moniker { get; }
        new IMoniker<ISegment> GetTargetMoniker(IEvalContext sourceContext);

        /// <summary>
        /// The point of this segment at the given position, or null if there is none there.
        /// </summary>
        ISegmentPoint GetCurvePoint(Point3D point);
        /// <summary>
        /// The point of this segment that the curve evaluation designates.
        /// </summary>
        ISegmentPoint GetCurvePoint(ITrimmedCurveEvaluation curveEval);
        ICollection<ISegmentPoint> GetEndPoints();
        /// <summary>
        /// The trimmed curve of the segment, where it has one.
        /// </summary>
        bool TryGetTrimmedCurve(out ITrimmedCurve trimmedCurve);
    }
}
