// Stand-in for the electronics layout database library's ArcData: the segment between two points of the layout
// plane (an arc of height zero), or the arc through three points of it (its centre the circle's through them).
namespace Melmedex.Prireza.Edb.Geometry
{
    public class ArcData
    {
        public ArcData(PointData start, PointData end)
        {
            Start = start;
            End = end;
        }

        /// <summary>
        /// The arc from start through mid to end.
        /// </summary>
        public ArcData(PointData start, PointData mid, PointData end)
            : this(start, end)
        {
            Mid = mid;
        }

        public PointData Start { get; }

        /// <summary>
        /// A point on the arc between its ends; null for a segment.
        /// </summary>
        public PointData Mid { get; }

        public PointData End { get; }

        /// <summary>
        /// The centre of the circle through the start, middle and end points; the chord's middle for a
        /// segment or three points on a line.
        /// </summary>
        public PointData GetCenter()
        {
            double ax = Start.X.ToDouble(), ay = Start.Y.ToDouble();
            double cx = End.X.ToDouble(), cy = End.Y.ToDouble();
            if (Mid == null)
            {
                return new PointData((ax + cx) / 2, (ay + cy) / 2);
            }
            double bx = Mid.X.ToDouble(), by = Mid.Y.ToDouble();
            double d = 2 * (ax * (by - cy) + bx * (cy - ay) + cx * (ay - by));
            if (d == 0)
            {
                return new PointData((ax + cx) / 2, (ay + cy) / 2);
            }
            double a2 = ax * ax + ay * ay, b2 = bx * bx + by * by, c2 = cx * cx + cy * cy;
            return new PointData((a2 * (by - cy) + b2 * (cy - ay) + c2 * (ay - by)) / d,
                (a2 * (cx - bx) + b2 * (ax - cx) + c2 * (bx - ax)) / d);
        }

        public double GetLength()
        {
            return Start.Distance(End);
        }
    }
}
