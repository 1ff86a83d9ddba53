using OblaLio.Geometry;
using System;

namespace OblaLio.Display
{
    /// <summary>
    /// A pair of end points, as line primitives store and yield their segments.
    /// </summary>
    [Serializable]
    public struct LineSegment
    {
        readonly Point3D start;
        readonly Point3D end;

        public LineSegment(Point3D start, Point3D end)
        {
            this.start = start;
            this.end = end;
        }

        public Point3D Start { get { return start; } }

        public Point3D End { get { return end; } }
    }
}
