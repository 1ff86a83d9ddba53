// Stand-in for the electronics layout database library's PolygonData: the points of a polygon or polyline of the
// layout plane (an arc kept as its height point, Y = double.MaxValue, before its end point) and its holes. Its
// measures (area, bounding box, convex hull) are computed from the points, arcs taken as their chords; its region
// operations (unite, intersect, subtract, expand, self-intersection removal) are Clipper2's, on the arcs' polylines
// with coordinates in steps of a nanometre (the layout's unit is the metre).
using System;
using System.Collections.Generic;
using System.Linq;
using Clipper2Lib;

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

        public IEnumerable<PolygonData> Holes => holes;

        /// <summary>
        /// The centre of the polygon's bounding circle: the middle of its bounding box.
        /// </summary>
        public PointData GetBoundingCircleCenter()
        {
            var box = GetBBox();
            if (box == null)
            {
                return new PointData(0.0, 0.0);
            }
            return new PointData((box.Item1.X.ToDouble() + box.Item2.X.ToDouble()) / 2, (box.Item1.Y.ToDouble() + box.Item2.Y.ToDouble()) / 2);
        }

        /// <summary>
        /// The radius of the polygon's bounding circle about GetBoundingCircleCenter: its farthest corner.
        /// </summary>
        public double GetBoundingCircleRadius()
        {
            var c = GetBoundingCircleCenter();
            return Corners().Select(p => p.Distance(c)).DefaultIfEmpty(0.0).Max();
        }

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

        // Coordinates are given to Clipper2 in nanometres.
        private const double ClipperScale = 1e9;

        public int Count => points.Count;

        /// <summary>
        /// The same polygon with each arc replaced by points on it: an arc's height point (X the height, the signed
        /// distance from the chord's middle to the arc's, positive to the left of the chord's direction) is replaced
        /// by points at most astep radians apart along the arc, at most numSteps steps an arc (astep 0: numSteps
        /// steps); a point closer than s_tol to the one kept before it is left out. Holes likewise.
        /// </summary>
        public PolygonData GetPolygonWithoutArcs(double s_tol = 0, double astep = Math.PI / 6, int numSteps = 8)
        {
            var flat = new List<PointData>();
            for (int i = 0; i < points.Count; i++)
            {
                var p = points[i];
                if (!p.IsArcHeight())
                {
                    AddFlat(flat, p, s_tol);
                    continue;
                }
                if (flat.Count == 0)
                {
                    continue;
                }
                var next = points.Skip(i + 1).FirstOrDefault(q => !q.IsArcHeight())
                    ?? (closed ? points.FirstOrDefault(q => !q.IsArcHeight()) : null);
                if (next == null)
                {
                    continue;
                }
                foreach (var q in ArcPoints(flat[flat.Count - 1], next, p.X.ToDouble(), astep, numSteps))
                {
                    AddFlat(flat, q, s_tol);
                }
            }
            var result = new PolygonData(flat, closed);
            foreach (var h in holes)
            {
                result.AddHole(h.GetPolygonWithoutArcs(s_tol, astep, numSteps));
            }
            return result;
        }

        /// <summary>
        /// The polygon moved out by offset (in by a negative offset): its corners rounded when roundCorners (arcs
        /// kept within tol of the true circle), else mitred, a mitre cut where it would reach farther than
        /// maxCornerExt from the corner. Empty when nothing is left.
        /// </summary>
        public IList<PolygonData> Expand(double offset, double tol, bool roundCorners, double maxCornerExt)
        {
            double miterLimit = offset != 0 && maxCornerExt > 0 ? Math.Max(1.0, maxCornerExt / Math.Abs(offset)) : 2.0;
            var inflated = Clipper.InflatePaths(ToPaths(), offset * ClipperScale,
                roundCorners ? JoinType.Round : JoinType.Miter, EndType.Polygon, miterLimit, Math.Max(tol, 0) * ClipperScale);
            return Run(ClipType.Union, inflated, new Paths64());
        }

        /// <summary>
        /// The union of this polygon and the other: one polygon when they overlap or touch, both when apart.
        /// </summary>
        public IList<PolygonData> Unite(PolygonData other)
        {
            return Unite(new List<PolygonData> { this, other });
        }

        public static IList<PolygonData> Unite(IEnumerable<PolygonData> polys)
        {
            return Run(ClipType.Union, ToPaths(polys), new Paths64());
        }

        /// <summary>
        /// The regions this polygon and the other have in common; empty when none.
        /// </summary>
        public IList<PolygonData> Intersect(PolygonData other)
        {
            return Intersect(new List<PolygonData> { this }, new List<PolygonData> { other });
        }

        /// <summary>
        /// The regions that the union of the first polygons and the union of the second have in common.
        /// </summary>
        public static IList<PolygonData> Intersect(IEnumerable<PolygonData> polys1, IEnumerable<PolygonData> polys2)
        {
            return Run(ClipType.Intersection, ToPaths(polys1), ToPaths(polys2));
        }

        /// <summary>
        /// What is left of the union of the first polygons after taking away the union of the second.
        /// </summary>
        public static IList<PolygonData> Subtract(IEnumerable<PolygonData> polys1, IEnumerable<PolygonData> polys2)
        {
            return Run(ClipType.Difference, ToPaths(polys1), ToPaths(polys2));
        }

        /// <summary>
        /// Whether two edges of the boundary (or of a hole's) that are not neighbours come within tol of each other.
        /// </summary>
        public bool HasSelfIntersections(double tol)
        {
            var flat = GetPolygonWithoutArcs();
            return CrossesItself(flat.Corners(), closed, tol) || flat.holes.Any(h => CrossesItself(h.Corners(), true, tol));
        }

        /// <summary>
        /// The simple polygons that cover what this one covers, split where its boundary crosses itself; points
        /// closer than tol are merged.
        /// </summary>
        public IList<PolygonData> RemoveSelfIntersections(double tol)
        {
            var paths = Clipper.SimplifyPaths(ToPaths(), Math.Max(tol, 0) * ClipperScale, true);
            return Run(ClipType.Union, paths, new Paths64());
        }

        /// <summary>
        /// How the other polygon lies against this one, boundaries within tol taken as touching: 0 apart, 1 this
        /// inside the other, 2 overlapping or touching (neither inside the other), 3 the other inside this one,
        /// 4 both inside each other (the same region). A polygon of one point or a line is inside when all its points
        /// are inside or on the boundary.
        /// </summary>
        public int GetIntersectionType(PolygonData other, double tol)
        {
            bool otherInThis = Encloses(this, other, tol);
            bool thisInOther = Encloses(other, this, tol);
            if (otherInThis && thisInOther)
            {
                return 4;
            }
            if (otherInThis)
            {
                return 3;
            }
            if (thisInOther)
            {
                return 1;
            }
            var a = GetPolygonWithoutArcs();
            var b = other.GetPolygonWithoutArcs();
            bool touch = a.Corners().Any(p => b.Locate(p, tol) >= 0) || b.Corners().Any(p => a.Locate(p, tol) >= 0)
                || EdgesMeet(a.Corners(), a.closed, b.Corners(), b.closed, tol);
            return touch ? 2 : 0;
        }

        // Whether inner lies in outer: its points inside or on the boundary, and, for a region, no part of it out.
        private static bool Encloses(PolygonData outer, PolygonData inner, double tol)
        {
            if (outer.IsNull() || inner.IsNull() || !outer.closed)
            {
                return false;
            }
            var o = outer.GetPolygonWithoutArcs();
            var i = inner.GetPolygonWithoutArcs();
            if (!i.Corners().All(p => o.Locate(p, tol) >= 0))
            {
                return false;
            }
            double area = i.Area();
            if (area <= 0)
            {
                return true;
            }
            double outside = Subtract(new List<PolygonData> { i }, new List<PolygonData> { o }).Sum(p => p.Area());
            return outside <= Math.Max(tol, 1.0 / ClipperScale) * Math.Sqrt(area) * 4;
        }

        // -1 outside, 0 on the boundary (within tol), 1 inside, holes taken out; arcs as they are given (flatten first).
        private int Locate(PointData p, double tol)
        {
            int outer = LocateIn(Corners(), p, tol);
            if (outer <= 0)
            {
                return outer;
            }
            foreach (var h in holes)
            {
                int inHole = LocateIn(h.GetPolygonWithoutArcs().Corners(), p, tol);
                if (inHole == 0)
                {
                    return 0;
                }
                if (inHole > 0)
                {
                    return -1;
                }
            }
            return 1;
        }

        private static int LocateIn(List<PointData> ring, PointData p, double tol)
        {
            if (ring.Count == 0)
            {
                return -1;
            }
            double x = p.X.ToDouble(), y = p.Y.ToDouble();
            bool inside = false;
            for (int i = 0, j = ring.Count - 1; i < ring.Count; j = i++)
            {
                if (SegmentDistance(p, ring[j], ring[i]) <= tol)
                {
                    return 0;
                }
                double xi = ring[i].X.ToDouble(), yi = ring[i].Y.ToDouble();
                double xj = ring[j].X.ToDouble(), yj = ring[j].Y.ToDouble();
                if ((yi > y) != (yj > y) && x < (xj - xi) * (y - yi) / (yj - yi) + xi)
                {
                    inside = !inside;
                }
            }
            return inside ? 1 : -1;
        }

        private static bool CrossesItself(List<PointData> ring, bool isClosed, double tol)
        {
            int n = ring.Count;
            int edges = isClosed ? n : n - 1;
            for (int i = 0; i < edges; i++)
            {
                for (int j = i + 2; j < edges; j++)
                {
                    if (isClosed && i == 0 && j == n - 1)
                    {
                        continue;
                    }
                    if (SegmentsMeet(ring[i], ring[(i + 1) % n], ring[j], ring[(j + 1) % n], tol))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        private static bool EdgesMeet(List<PointData> a, bool aClosed, List<PointData> b, bool bClosed, double tol)
        {
            int ea = aClosed ? a.Count : a.Count - 1;
            int eb = bClosed ? b.Count : b.Count - 1;
            for (int i = 0; i < ea; i++)
            {
                for (int j = 0; j < eb; j++)
                {
                    if (SegmentsMeet(a[i], a[(i + 1) % a.Count], b[j], b[(j + 1) % b.Count], tol))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        private static bool SegmentsMeet(PointData a, PointData b, PointData c, PointData d, double tol)
        {
            double d1 = Cross(c, d, a), d2 = Cross(c, d, b), d3 = Cross(a, b, c), d4 = Cross(a, b, d);
            if (((d1 > 0 && d2 < 0) || (d1 < 0 && d2 > 0)) && ((d3 > 0 && d4 < 0) || (d3 < 0 && d4 > 0)))
            {
                return true;
            }
            return SegmentDistance(a, c, d) <= tol || SegmentDistance(b, c, d) <= tol
                || SegmentDistance(c, a, b) <= tol || SegmentDistance(d, a, b) <= tol;
        }

        private static double SegmentDistance(PointData p, PointData a, PointData b)
        {
            double ax = a.X.ToDouble(), ay = a.Y.ToDouble();
            double dx = b.X.ToDouble() - ax, dy = b.Y.ToDouble() - ay;
            double px = p.X.ToDouble() - ax, py = p.Y.ToDouble() - ay;
            double len2 = dx * dx + dy * dy;
            double t = len2 > 0 ? Math.Max(0, Math.Min(1, (px * dx + py * dy) / len2)) : 0;
            double ex = px - t * dx, ey = py - t * dy;
            return Math.Sqrt(ex * ex + ey * ey);
        }

        private static void AddFlat(List<PointData> flat, PointData p, double s_tol)
        {
            if (flat.Count > 0)
            {
                double d = flat[flat.Count - 1].Distance(p);
                if (d == 0 || d < s_tol)
                {
                    return;
                }
            }
            flat.Add(new PointData(p.X.ToDouble(), p.Y.ToDouble()));
        }

        // The points strictly between a and b on the arc of that height over the chord ab.
        private static IEnumerable<PointData> ArcPoints(PointData a, PointData b, double height, double astep, int numSteps)
        {
            double ax = a.X.ToDouble(), ay = a.Y.ToDouble(), bx = b.X.ToDouble(), by = b.Y.ToDouble();
            double chord = Math.Sqrt((bx - ax) * (bx - ax) + (by - ay) * (by - ay));
            double h = Math.Abs(height);
            if (chord == 0 || h == 0)
            {
                yield break;
            }
            double side = Math.Sign(height);
            double r = (chord * chord / 4 + h * h) / (2 * h);
            double sweep = 4 * Math.Atan(2 * h / chord);
            double nx = -(by - ay) / chord, ny = (bx - ax) / chord;   // the chord's left normal
            double cx = (ax + bx) / 2 - nx * side * (r - h), cy = (ay + by) / 2 - ny * side * (r - h);
            int steps = Math.Max(1, astep > 0 ? (int)Math.Ceiling(sweep / astep) : numSteps);
            if (numSteps > 0)
            {
                steps = Math.Min(steps, numSteps);
            }
            double start = Math.Atan2(ay - cy, ax - cx);
            double dir = -side;   // an arc bulging to the left of a->b runs clockwise
            for (int k = 1; k < steps; k++)
            {
                double ang = start + dir * sweep * k / steps;
                yield return new PointData(cx + r * Math.Cos(ang), cy + r * Math.Sin(ang));
            }
        }

        // The polygon and its holes for Clipper2: the boundary counter-clockwise, the holes clockwise (non-zero fill).
        private Paths64 ToPaths()
        {
            var paths = new Paths64();
            if (!closed || IsNull())
            {
                return paths;
            }
            var flat = GetPolygonWithoutArcs();
            paths.Add(ToPath(flat.Corners(), true));
            foreach (var h in flat.holes)
            {
                paths.Add(ToPath(h.Corners(), false));
            }
            return paths;
        }

        private static Paths64 ToPaths(IEnumerable<PolygonData> polys)
        {
            var paths = new Paths64();
            foreach (var p in polys.Where(p => p != null))
            {
                paths.AddRange(p.ToPaths());
            }
            return paths;
        }

        private static Path64 ToPath(List<PointData> ring, bool counterClockwise)
        {
            var path = new Path64(ring.Select(p => new Point64(
                (long)Math.Round(p.X.ToDouble() * ClipperScale), (long)Math.Round(p.Y.ToDouble() * ClipperScale))));
            if ((Clipper.Area(path) > 0) != counterClockwise)
            {
                path.Reverse();
            }
            return path;
        }

        private static IList<PolygonData> Run(ClipType op, Paths64 subject, Paths64 clip)
        {
            var clipper = new Clipper64();
            clipper.AddSubject(subject);
            clipper.AddClip(clip);
            var tree = new PolyTree64();
            clipper.Execute(op, FillRule.NonZero, tree);
            var result = new List<PolygonData>();
            AddOuters(tree, result);
            return result;
        }

        // Each child of a hole (or of the tree) is a polygon; its children are its holes, whose children are islands.
        private static void AddOuters(PolyPathBase parent, List<PolygonData> result)
        {
            foreach (PolyPath64 outer in parent)
            {
                var poly = FromPath(outer.Polygon);
                foreach (PolyPath64 hole in outer)
                {
                    poly.AddHole(FromPath(hole.Polygon));
                    AddOuters(hole, result);
                }
                result.Add(poly);
            }
        }

        private static PolygonData FromPath(Path64 path)
        {
            return new PolygonData(path.Select(p => new PointData(p.X / ClipperScale, p.Y / ClipperScale)).ToList(), true);
        }
    }
}
