// Stand-in for the electronics layout database library's PolygonData: the points of a polygon or polyline of the
// layout plane (an arc kept as its height point, Y = double.MaxValue, before its end point) and its holes. Its
// measures (area, bounding box, convex hull) are computed from the points, arcs taken as their chords.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melmedex.Prireza.Edb.Geometry
{
    public class PolygonData
    {
        private readonly List<PointData> points;
        private readonly List<PolygonData> holes = new List<PolygonData>();
        private readonly bool closed;

        public PolygonData(IList<PointData> points, bool closed)
        {
            this.points = points == null ? new List<PointData>() : points.ToList();
            this.closed = closed;
        }

        /// <summary>
        /// The rectangle from its lower left to its upper right corner.
        /// </summary>
        public PolygonData(double llx, double lly, double urx, double ury)
            : this(new List<PointData> { new PointData(llx, lly), new PointData(urx, lly), new PointData(urx, ury), new PointData(llx, ury) }, true)
        {
        }

        public IEnumerable<PointData> Points => points;

        public bool IsNull()
        {
            return points.Count == 0;
        }

        public bool IsClosed()
        {
            return closed;
        }

        public void AddHole(PolygonData hole)
        {
            holes.Add(hole);
        }

        /// <summary>
        /// The enclosed area less the holes' (shoelace formula over the corner points).
        /// </summary>
        public double Area()
        {
            if (!closed)
            {
                return 0;
            }
            return Math.Abs(SignedArea(Corners())) - holes.Sum(h => Math.Abs(SignedArea(h.Corners())));
        }

        public Tuple<PointData, PointData> GetBBox()
        {
            var corners = Corners();
            if (corners.Count == 0)
            {
                return null;
            }
            return new Tuple<PointData, PointData>(
                new PointData(corners.Min(p => p.X.ToDouble()), corners.Min(p => p.Y.ToDouble())),
                new PointData(corners.Max(p => p.X.ToDouble()), corners.Max(p => p.Y.ToDouble())));
        }

        public static Tuple<PointData, PointData> GetBBoxOfBoxes(IEnumerable<Tuple<PointData, PointData>> boxes)
        {
            var all = boxes.Where(b => b != null).ToList();
            if (all.Count == 0)
            {
                return null;
            }
            return new Tuple<PointData, PointData>(
                new PointData(all.Min(b => b.Item1.X.ToDouble()), all.Min(b => b.Item1.Y.ToDouble())),
                new PointData(all.Max(b => b.Item2.X.ToDouble()), all.Max(b => b.Item2.Y.ToDouble())));
        }

        /// <summary>
        /// The convex hull of the points (monotone chain), counter-clockwise.
        /// </summary>
        public static PolygonData GetConvexHull(List<PointData> pts)
        {
            var sorted = pts.Where(p => !p.IsArcHeight())
                .OrderBy(p => p.X.ToDouble()).ThenBy(p => p.Y.ToDouble()).ToList();
            if (sorted.Count < 3)
            {
                return new PolygonData(sorted, true);
            }
            var hull = new List<PointData>();
            for (int pass = 0; pass < 2; pass++)
            {
                int start = hull.Count;
                foreach (var p in sorted)
                {
                    while (hull.Count >= start + 2 && Cross(hull[hull.Count - 2], hull[hull.Count - 1], p) <= 0)
                    {
                        hull.RemoveAt(hull.Count - 1);
                    }
                    hull.Add(p);
                }
                hull.RemoveAt(hull.Count - 1);
                sorted.Reverse();
            }
            return new PolygonData(hull, true);
        }

        // The points that are corners, arc height points left out.
        private List<PointData> Corners()
        {
            return points.Where(p => !p.IsArcHeight()).ToList();
        }

        private static double SignedArea(List<PointData> pts)
        {
            double sum = 0;
            for (int i = 0; i < pts.Count; i++)
            {
                var a = pts[i];
                var b = pts[(i + 1) % pts.Count];
                sum += a.X.ToDouble() * b.Y.ToDouble() - b.X.ToDouble() * a.Y.ToDouble();
            }
            return sum / 2;
        }

        private static double Cross(PointData o, PointData a, PointData b)
        {
            return (a.X.ToDouble() - o.X.ToDouble()) * (b.Y.ToDouble() - o.Y.ToDouble())
                - (a.Y.ToDouble() - o.Y.ToDouble()) * (b.X.ToDouble() - o.X.ToDouble());
        }
    }
}
