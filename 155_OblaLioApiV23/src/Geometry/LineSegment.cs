using System;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Geometry;

namespace OblaLio.Api.V23.Geometry
{
    /// <summary>
    /// An immutable pair of end points; transforming it yields a new segment.
    /// </summary>
    [Serializable]
    public struct LineSegment
    {
        readonly Point start;
        readonly Point end;
        public LineSegment(Point start, Point end)
        {
            this.start = start;
            this.end = end;
        }

        public Point Start
        {
            get { return this.start; }
        }

        public Point End
        {
            get { return this.end; }
        }

        /// <summary>
        /// Each end point is transformed separately, so the result is the segment between the
        /// mapped end points.
        /// </summary>
        public static LineSegment operator *(Matrix trans, LineSegment segment)
        {
            return new LineSegment(trans * segment.Start, trans * segment.End);
        }
    }
}
