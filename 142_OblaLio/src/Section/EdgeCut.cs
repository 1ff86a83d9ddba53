using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio.Section
{
    /// <summary>
    /// Where a section plane meets one edge of the master body: point curves where the edge
    /// crosses the plane, or the edge's own curve when the edge lies in the plane.
    /// </summary>
    public sealed class EdgeCut
    {
        private readonly ICollection<ITrimmedCurve> trimmedCurves;
        private readonly bool hasOutOfPlaneFaces;

        internal EdgeCut(ICollection<ITrimmedCurve> trimmedCurves, bool hasOutOfPlaneFaces)
        {
            this.trimmedCurves = trimmedCurves;
            this.hasOutOfPlaneFaces = hasOutOfPlaneFaces;
        }

        /// <summary>
        /// Point curves (IPointCurve) for crossings, the edge curve for an edge in the plane.
        /// </summary>
        public ICollection<ITrimmedCurve> TrimmedCurves
        {
            get { return trimmedCurves; }
        }

        /// <summary>
        /// True when at least one face of the edge does not lie in the section plane.
        /// </summary>
        public bool HasOutOfPlaneFaces
        {
            get { return hasOutOfPlaneFaces; }
        }
    }
}
