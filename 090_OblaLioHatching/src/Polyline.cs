using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Hatching
{
    /// <summary>
    /// Points joined by straight edges; closed when the last point repeats the first.
    /// </summary>
    public class Polyline
    {
        private readonly Point[] points;

        public Polyline(IEnumerable<Point> points)
        {
            this.points = points.ToArray();
        }

        public Point[] Points => points;

        public bool IsClosed => points.Length > 1 && points[0] == points[points.Length - 1];

        public Box Box => new Box(points);

        /// <summary>
        /// The edge from point index to point index + 1.
        /// </summary>
        public Line Edge(int index)
        {
            return new Line(points[index], points[index + 1]);
        }

        /// <summary>
        /// The same points in the opposite order.
        /// </summary>
        public Polyline GetReverse()
        {
            return new Polyline(points.Reverse());
        }

        /// <summary>
        /// Drops each point closer than distanceThreshold to the point kept before it and ends the
        /// result on its first point; true when at least three distinct points remain, so the
        /// result closes around an area.
        /// </summary>
        public static bool IsPointArrayAbleToFormClosedPolyline(Point[] pointArray, double distanceThreshold, out Point[] points)
        {
            var kept = new List<Point>();
            foreach (Point point in pointArray)
            {
                if (kept.Count == 0 || (point - kept[kept.Count - 1]).Length >= distanceThreshold)
                    kept.Add(point);
            }
            while (kept.Count > 1 && (kept[kept.Count - 1] - kept[0]).Length < distanceThreshold)
                kept.RemoveAt(kept.Count - 1);
            if (kept.Count < 3)
            {
                points = null;
                return false;
            }
            kept.Add(kept[0]);
            points = kept.ToArray();
            return true;
        }
    }
}
