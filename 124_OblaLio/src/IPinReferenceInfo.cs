using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// Remembers where a pinned datum point lies on the objects it is pinned to (a spot on a face,
    /// a proportion along a segment), so the point can be found again when they change.
    /// </summary>
    public interface IPinReferenceInfo
    {
        /// <summary>
        /// The point on the references, or null when it cannot be found.
        /// </summary>
        Point3D? CalculatePoint(ICollection<IEvaluation> references, Point3D? originalLocation);
    }
}
