using System;

namespace OblaLio.Api.V16.Geometry
{
    /// <summary>
    /// An immutable pair of end points (as V19's), which SketchLine.Create sketches as a line.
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
    }
}
