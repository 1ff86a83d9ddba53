using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Geometry of the skin surface tool: the refined cursor hit, the model edges points share,
    /// the curve segments and fitted curves between the points, the control points sampled from
    /// edges, faces and pick box outlines, and the grid of the preview patch.
    /// </summary>
    internal static class SkinSurfaceHelper
    {
        /// <summary>
        /// The edges a point snapped to a corner or edge point lies on: its own edge and the edges
        /// adjacent to it.
        /// </summary>
        public static ICollection<INominalEdge> GetAdjacentEdges(IEdgePoint edgePoint)
        {
            var edges = new List<INominalEdge>();
            if (edgePoint == null)
                return edges;
            var parent = edgePoint.Parent as INominalEdge;
            if (parent != null)
                edges.Add(parent);
            foreach (var edge in edgePoint.AdjacentEdges.OfType<INominalEdge>())
            {
                if (!edges.Contains(edge))
                    edges.Add(edge);
            }
            return edges;
        }

        public static Tuple<Point3D?, IGeometric> GetRefinedHit(IInteractionWindow window, IList<SelectionHit> hits, bool freehand)
        {
            IMeshPoint meshPoint;
            IEdgePoint edgePoint;
            INominalEdge edge;
            return GetRefinedHit(window, hits, freehand, out meshPoint, out edgePoint, out edge);
        }

        /// <summary>
        /// Refines the hit under the cursor: the first mesh point hit gives the point on the mesh; a
        /// hit corner (only in freehand mode; in geometry mode whole edges are picked) gives its own
        /// point, and else a hit edge gives the mesh point projected onto the edge's curve. The
        /// geometry is the corner or edge snapped to, null for a bare mesh point.
        /// </summary>
        public static Tuple<Point3D?, IGeometric> GetRefinedHit(IInteractionWindow window, IList<SelectionHit> hits, bool freehand,
            out IMeshPoint meshPoint, out IEdgePoint edgePoint, out INominalEdge edge)
        {
            meshPoint = null;
            edgePoint = null;
            edge = null;
            if (hits == null)
                return new Tuple<Point3D?, IGeometric>(null, null);

            SelectionHit meshHit = hits.FirstOrDefault(h => h.Target is IMeshPoint);
            SelectionHit edgePointHit = freehand ? hits.FirstOrDefault(h => h.Target is IEdgePoint && !((IGeometric) h.Target).IsDeleted) : null;
            SelectionHit edgeHit = hits.FirstOrDefault(h => h.Target is INominalEdge && !((IGeometric) h.Target).IsDeleted);
            if (meshHit != null)
                meshPoint = (IMeshPoint) meshHit.Target;

            if (edgePointHit != null)
            {
                edgePoint = (IEdgePoint) edgePointHit.Target;
                edge = edgePoint.Parent as INominalEdge;
                return new Tuple<Point3D?, IGeometric>(edgePoint.Point, edgePoint);
            }
            if (edgeHit != null)
            {
                edge = (INominalEdge) edgeHit.Target;
                Point3D basePoint = meshHit != null ? meshHit.RefinedPoint : edgeHit.RefinedPoint;
                return new Tuple<Point3D?, IGeometric>(edge.TrimmedCurve.ProjectPointToCurve(basePoint).Point, edge);
            }
            if (meshHit != null)
                return new Tuple<Point3D?, IGeometric>(meshHit.RefinedPoint, null);
            return new Tuple<Point3D?, IGeometric>(null, null);
        }

        /// <summary>
        /// The one edge all the points lie on (a point lies on an edge when its geometry is that edge
        /// or a corner or point of it). Null for fewer than two points or when there is none.
        /// </summary>
        public static INominalEdge GetCommonEdge(IList<Tuple<Point3D, IGeometric>> points)
        {
            if (points == null || points.Count < 2)
                return null;
            List<INominalEdge> common = null;
            foreach (var point in points)
            {
                var edges = GetEdges(point.Item2);
                common = common == null ? edges.ToList() : common.Where(edges.Contains).ToList();
                if (!common.Any())
                    return null;
            }
            return common.FirstOrDefault(e => !e.IsDeleted);
        }

        /// <summary>
        /// The part of the edge's curve between the first and the last point, running from the
        /// first to the last.
        /// </summary>
        public static ITrimmedCurve GetCurveSegment(INominalEdge edge, IList<Point3D> points)
        {
            ITrimmedCurve edgeCurve = edge.TrimmedCurve;
            double start = edgeCurve.ProjectPointToCurve(points.First()).Param;
            double end = edgeCurve.ProjectPointToCurve(points.Last()).Param;
            if (start <= end)
                return TrimmedCurve.Create(edgeCurve.Curve, new Interval(start, end));
            return TrimmedCurve.ReverseTrimmedCurve(TrimmedCurve.Create(edgeCurve.Curve, new Interval(end, start)));
        }

        /// <summary>
        /// A cubic spline through the points (repeated points taken once); a single point gives a
        /// point curve. Whether the ends lie on edges does not change the fit.
        /// </summary>
        public static ITrimmedCurve ComputeCurve(IList<Point3D> points, IMesh constraint, bool startOnEdge, bool endOnEdge)
        {
            var distinct = new List<Point3D>();
            foreach (var point in points)
            {
                if (!distinct.Any() || !Accuracy.LengthIsZero((point - distinct.Last()).Magnitude))
                    distinct.Add(point);
            }
            if (distinct.Count < 2)
                return TrimmedCurve.Create(new PointGeometryCurve(distinct.First()));
            ISpline spline = SplineCurve.InterpolateCubic(distinct);
            return spline == null ? null : TrimmedCurve.Create(spline);
        }

        /// <summary>
        /// A chain of at most maxPoints corners leading from one point's edges to the other's, along
        /// edges not among usedEdges. Null when there is none.
        /// </summary>
        public static ICollection<IEdgePoint> GetChain(IGeometric from, IGeometric to, int maxPoints, ICollection<INominalEdge> usedEdges)
        {
            if (from == null || to == null || maxPoints <= 0)
                return null;
            var paths = new Queue<Tuple<List<IEdgePoint>, List<INominalEdge>>>();
            foreach (var edge in GetEdges(from).Where(e => !usedEdges.Contains(e)))
            {
                foreach (var corner in edge.GetEndPoints())
                {
                    if (corner != from)
                        paths.Enqueue(Tuple.Create(new List<IEdgePoint> { corner }, new List<INominalEdge> { edge }));
                }
            }
            while (paths.Any())
            {
                var path = paths.Dequeue();
                IEdgePoint last = path.Item1.Last();
                var toEdges = GetEdges(to);
                if (GetEdges(last).Any(e => toEdges.Contains(e) && !usedEdges.Contains(e) && !path.Item2.Contains(e)))
                    return path.Item1;
                if (path.Item1.Count >= maxPoints)
                    continue;
                foreach (var edge in GetEdges(last).Where(e => !usedEdges.Contains(e) && !path.Item2.Contains(e)))
                {
                    foreach (var corner in edge.GetEndPoints())
                    {
                        if (path.Item1.Any(p => SamePoint(p, corner)))
                            continue;
                        paths.Enqueue(Tuple.Create(path.Item1.Concat(new[] { corner }).ToList(),
                                                   path.Item2.Concat(new[] { edge }).ToList()));
                    }
                }
            }
            return null;
        }

        public static ICollection<Tuple<Point3D, bool>> CreateControlPointsForEdgeCurve(INominalEdge edge, IMesh mesh)
        {
            return CreateControlPointsForEdgeCurve(edge, mesh, Accuracy.FitTolerance * 5.0);
        }

        /// <summary>
        /// Control points along the edge: its polyline thinned to the tolerance, from start to end;
        /// the two ends are vertices.
        /// </summary>
        public static ICollection<Tuple<Point3D, bool>> CreateControlPointsForEdgeCurve(INominalEdge edge, IMesh mesh, double tolerance)
        {
            IList<Point3D> points = Thin(edge.TrimmedCurve.GetPolyline(), tolerance);
            return points.Select((p, i) => new Tuple<Point3D, bool>(p, i == 0 || i == points.Count - 1)).ToList();
        }

        /// <summary>
        /// Control points around a closed curve, its end (equal to its start) left out; only the
        /// first is a vertex.
        /// </summary>
        public static IList<Tuple<Point3D, bool>> CreateControlPointsForTrimmedcurve(ITrimmedCurve curve, IMesh mesh)
        {
            var points = Thin(curve.GetPolyline(), Accuracy.FitTolerance * 5.0).ToList();
            if (points.Count > 1 && Accuracy.LengthIsZero((points.First() - points.Last()).Magnitude))
                points.RemoveAt(points.Count - 1);
            return points.Select((p, i) => new Tuple<Point3D, bool>(p, i == 0)).ToList();
        }

        /// <summary>
        /// Control points around the face's boundary: its edges chained end to end, each edge's
        /// corners vertices; the loop closes on its first point. Null for a face without edges.
        /// </summary>
        public static ICollection<Tuple<Point3D, bool>> CreateControlPointsForFace(INominalFace face, IMesh mesh)
        {
            var remaining = face.Edges.Where(e => !e.IsDeleted).ToList();
            if (!remaining.Any())
                return null;
            var result = new List<Tuple<Point3D, bool>>();
            INominalEdge edge = remaining.First();
            Point3D? current = null;
            while (edge != null)
            {
                remaining.Remove(edge);
                var points = CreateControlPointsForEdgeCurve(edge, mesh).ToList();
                if (current.HasValue && (points.Last().Item1 - current.Value).Magnitude < (points.First().Item1 - current.Value).Magnitude)
                    points.Reverse();
                // Each edge's first point is the previous edge's last.
                result.AddRange(result.Any() ? points.Skip(1) : points);
                current = points.Last().Item1;
                Point3D end = current.Value;
                edge = remaining.OrderBy(e => Math.Min((e.TrimmedCurve.StartPoint - end).Magnitude, (e.TrimmedCurve.EndPoint - end).Magnitude)).FirstOrDefault();
            }
            if (result.Count > 1 && !Accuracy.LengthIsZero((result.First().Item1 - result.Last().Item1).Magnitude))
                result.Add(result.First());
            return result;
        }

        /// <summary>
        /// Lays a pick box outline onto the mesh: each outline point is moved along the normal onto
        /// the plane of the facet under the centroid. Each outline point is a vertex.
        /// </summary>
        public static ICollection<Tuple<Point3D, bool>> CreateControlPoints(Point3D[] outline, Direction normal, IMeshPoint centroid, HitTestClipInfo clip)
        {
            if (outline == null || outline.Length < 2 || centroid == null)
                return null;
            Direction facetNormal = centroid.Plane.Frame.DirZ;
            Point3D origin = centroid.HitPoint;
            double along = Vector.Dot(normal, facetNormal);
            var result = new List<Tuple<Point3D, bool>>();
            foreach (var point in outline)
            {
                Point3D laid = point;
                if (!Accuracy.LengthIsZero(Math.Abs(along)))
                    laid = point + normal * (Vector.Dot(origin - point, facetNormal) / along);
                result.Add(new Tuple<Point3D, bool>(laid, true));
            }
            return result;
        }

        /// <summary>
        /// Fills the grid (uCount by vCount, row after row) with points of the patch the boundary
        /// curves enclose: two curves give the ruled patch between them, three or four curves
        /// chained end to end a Coons patch (three: the fourth side shrinks to the first curve's
        /// start). False for any other count, a grid of the wrong size, or when cancelled.
        /// </summary>
        public static bool GetGridPointsFromSurfacePatch(ICollection<ITrimmedCurve> curves, ICollection<INominalEdge> edges, IMesh target,
            ref Point3D[] grid, int uCount, int vCount, int quality, double tolerance, Func<bool> isCancelled)
        {
            if (curves == null || uCount < 2 || vCount < 2)
                return false;
            var list = curves.Where(c => c != null).ToList();
            if (list.Count != curves.Count || list.Count < 2 || list.Count > 4)
                return false;
            if (grid == null || grid.Length != uCount * vCount)
                grid = new Point3D[uCount * vCount];

            // Each curve is read in the direction that continues the previous one.
            var reversed = new bool[list.Count];
            Point3D end = list[0].EndPoint;
            for (int i = 1; i < list.Count; i++)
            {
                reversed[i] = (list[i].EndPoint - end).Magnitude < (list[i].StartPoint - end).Magnitude;
                end = reversed[i] ? list[i].StartPoint : list[i].EndPoint;
            }
            Func<int, double, Vector> at = (i, t) => list[i].EvalProportion(reversed[i] ? 1.0 - t : t).Point.Vector;

            for (int j = 0; j < vCount; j++)
            {
                if (isCancelled != null && isCancelled())
                    return false;
                double v = (double) j / (vCount - 1);
                for (int i = 0; i < uCount; i++)
                {
                    double u = (double) i / (uCount - 1);
                    Vector point;
                    if (list.Count == 2)
                    {
                        // Two closed loops run the same way; two open curves close a loop, so the
                        // second runs back.
                        bool loops = TrimmedCurve.IsClosed(list[0]) && TrimmedCurve.IsClosed(list[1]);
                        Vector top = loops ? list[1].EvalProportion(u).Point.Vector : at(1, 1.0 - u);
                        point = (1.0 - v) * at(0, u) + v * top;
                    }
                    else
                    {
                        Vector bottom = at(0, u);
                        Vector right = at(1, v);
                        Vector top = at(2, 1.0 - u);
                        Vector left = list.Count == 4 ? at(3, 1.0 - v) : at(0, 0.0);
                        Vector p00 = at(0, 0.0), p10 = at(0, 1.0), p11 = at(2, 0.0), p01 = at(2, 1.0);
                        point = (1.0 - v) * bottom + v * top + (1.0 - u) * left + u * right
                                - ((1.0 - u) * (1.0 - v) * p00 + u * (1.0 - v) * p10 + u * v * p11 + (1.0 - u) * v * p01);
                    }
                    grid[j * uCount + i] = Point3D.Origin + point;
                }
            }
            return true;
        }

        private static ICollection<INominalEdge> GetEdges(IGeometric geometry)
        {
            if (geometry == null || geometry.IsDeleted)
                return new List<INominalEdge>();
            var edge = geometry as INominalEdge;
            if (edge != null)
                return new List<INominalEdge> { edge };
            var edgePoint = geometry as IEdgePoint;
            if (edgePoint != null)
                return GetAdjacentEdges(edgePoint);
            return new List<INominalEdge>();
        }

        private static bool SamePoint(IEdgePoint first, IEdgePoint second)
        {
            return first == second || Accuracy.LengthIsZero((first.Point - second.Point).Magnitude);
        }

        /// <summary>
        /// Drops the polyline points that lie within the tolerance of the line through their
        /// neighbours kept (Douglas-Peucker); the ends are kept.
        /// </summary>
        private static IList<Point3D> Thin(IList<Point3D> polyline, double tolerance)
        {
            if (polyline.Count < 3)
                return polyline.ToList();
            var keep = new bool[polyline.Count];
            keep[0] = keep[polyline.Count - 1] = true;
            var ranges = new Stack<Tuple<int, int>>();
            ranges.Push(Tuple.Create(0, polyline.Count - 1));
            while (ranges.Any())
            {
                var range = ranges.Pop();
                int farthest = -1;
                double distance = tolerance;
                for (int i = range.Item1 + 1; i < range.Item2; i++)
                {
                    double d = DistanceToSegment(polyline[i], polyline[range.Item1], polyline[range.Item2]);
                    if (d > distance)
                    {
                        distance = d;
                        farthest = i;
                    }
                }
                if (farthest < 0)
                    continue;
                keep[farthest] = true;
                ranges.Push(Tuple.Create(range.Item1, farthest));
                ranges.Push(Tuple.Create(farthest, range.Item2));
            }
            return polyline.Where((p, i) => keep[i]).ToList();
        }

        private static double DistanceToSegment(Point3D point, Point3D start, Point3D end)
        {
            Vector segment = end - start;
            double length2 = segment.MagnitudeSquared;
            if (Accuracy.LengthIsZero(length2))
                return (point - start).Magnitude;
            double t = Math.Max(0.0, Math.Min(1.0, Vector.Dot(point - start, segment) / length2));
            return (point - (start + segment * t)).Magnitude;
        }
    }
}
