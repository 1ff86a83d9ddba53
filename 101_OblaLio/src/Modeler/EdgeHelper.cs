using System;
using System.Linq;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio.Modeler
{
    /// <summary>
    /// Helpers that read an edge in its own direction, from its start vertex to its end vertex.
    /// Curve evaluations run along the curve, which is the other way when the edge is reversed
    /// (the same rule FinHelper applies to fins).
    /// </summary>
    public static class EdgeHelper
    {
        /// <summary>
        /// The point of the trimmed curve that is extreme along dir1 (dir2, then dir3, break ties), found by the
        /// geometry services with the given release's algorithm. The search keeps to the curve's bounds, the only
        /// search the services have, so trimmed (true at the loft's call) passes nothing further.
        /// </summary>
        public static bool TryGetExtremePoint(ITrimmedCurve curve, Direction dir1, Direction dir2, Direction dir3, ModelerBehavior modelerBehavior, bool trimmed, out Point3D extremePoint)
        {
            return GeometryServicesBinding.Services.TryGetExtremePoint(curve, dir1, dir2, dir3, modelerBehavior, out extremePoint);
        }

        /// <summary>
        /// The radius of a circular edge (a circle or an arc of one); false for an edge of any other
        /// curve.
        /// </summary>
        public static bool TryMeasureRadius(IEdge edge, out double radius)
        {
            radius = 0;
            ICircle circle = edge == null ? null : edge.GetGeometry<ICircle>();
            if (circle == null)
                return false;
            radius = circle.Radius;
            return true;
        }

        /// <summary>
        /// The parameter moved onto the edge's interval (by whole periods first when periodic).
        /// </summary>
        public static double Clamp(this IEdge edge, double param)
        {
            return TrimmedCurve.Clamp(edge, param);
        }

        /// <summary>
        /// The edge under the transformation (TransformedEdge.GetTransformedEdge): the edge itself for the identity.
        /// </summary>
        public static IEdge GetTransformedEdge(this IEdge edge, Matrix trans)
        {
            return TransformedEdge.GetTransformedEdge(edge, trans);
        }

        /// <summary>
        /// The location of the start vertex, read from the curve.
        /// </summary>
        public static Point3D Start(this IEdge edge)
        {
            return edge.IsReversed ? edge.EndPoint : edge.StartPoint;
        }

        public static Point3D End(this IEdge edge)
        {
            return edge.IsReversed ? edge.StartPoint : edge.EndPoint;
        }

        /// <summary>
        /// The point at the given proportion of the edge's length, measured from its start vertex.
        /// </summary>
        public static Point3D Point(this IEdge edge, double proportion)
        {
            return edge.EvalProportion(edge.IsReversed ? 1 - proportion : proportion).Point;
        }

        /// <summary>
        /// The edge tangent at the given proportion, pointing from the start vertex to the end
        /// vertex.
        /// </summary>
        public static Direction Tangent(this IEdge edge, double proportion)
        {
            Direction tangent = edge.EvalProportion(edge.IsReversed ? 1 - proportion : proportion).Tangent;
            return edge.IsReversed ? -tangent : tangent;
        }

        /// <summary>
        /// The edge tangent at the point of the edge nearest to point, in the edge's direction.
        /// </summary>
        public static Direction GetEdgeTangent(this IEdge edge, Point3D point)
        {
            Direction tangent = edge.ProjectPointToCurve(point).Tangent;
            return edge.IsReversed ? -tangent : tangent;
        }

        /// <summary>
        /// The tangent line through the point of the edge nearest to point.
        /// </summary>
        public static ILine TangentLine(this IEdge edge, Point3D point)
        {
            ICurveEvaluation eval = edge.ProjectPointToCurve(point);
            return new Line(eval.Point, edge.IsReversed ? -eval.Tangent : eval.Tangent);
        }

        public static ILine TangentLine(this IEdge edge, double proportion)
        {
            return new Line(Point(edge, proportion), Tangent(edge, proportion));
        }

        /// <summary>
        /// The direction leaving the start vertex along the edge.
        /// </summary>
        public static Direction StartTangentOut(this IEdge edge)
        {
            return Tangent(edge, 0);
        }

        /// <summary>
        /// The direction leaving the end vertex along the edge, back towards the start.
        /// </summary>
        public static Direction EndTangentOut(this IEdge edge)
        {
            return -Tangent(edge, 1);
        }

        /// <summary>
        /// The direction leaving the given end vertex along the edge.
        /// </summary>
        public static Direction TangentOut(this IEdge edge, IVertex vertex)
        {
            return vertex == edge.Start ? StartTangentOut(edge) : EndTangentOut(edge);
        }

        /// <summary>
        /// The precision of the edge widened to that of its vertices, so a point within it of the
        /// edge counts as on the edge at either end too.
        /// </summary>
        public static double PrecisionWithVertices(this IEdge edge)
        {
            double precision = edge.Precision;
            foreach (IVertex vertex in GetVertices(edge))
            {
                if (vertex.Precision > precision)
                    precision = vertex.Precision;
            }
            return precision;
        }

        /// <summary>
        /// True when point lies within the edge's precision (with its vertices) of the edge.
        /// </summary>
        public static bool IsPointOnEdgeImplyingTolerance(this IEdge edge, Point3D point)
        {
            return (edge.ProjectPointToCurve(point).Point - point).Magnitude <= PrecisionWithVertices(edge);
        }

        /// <summary>
        /// The start and end vertex, once each (a closed edge has one).
        /// </summary>
        public static ICollection<IVertex> GetVertices(this IEdge edge)
        {
            var vertices = new List<IVertex>(2);
            if (edge.Start != null)
                vertices.Add(edge.Start);
            if (edge.End != null && edge.End != edge.Start)
                vertices.Add(edge.End);
            return vertices;
        }

        /// <summary>
        /// The fin of the edge that lies on face, or null when the edge does not bound face.
        /// </summary>
        public static IFin GetFin(this IEdge edge, IFace face)
        {
            foreach (IFin fin in edge.Fins)
            {
                if (fin.Face == face)
                    return fin;
            }
            return null;
        }

        /// <summary>
        /// The face on the other side of the edge from face, or null when there is none (an open
        /// edge, or one with face on both sides).
        /// </summary>
        public static IFace GetNeighborFace(this IEdge edge, IFace face)
        {
            foreach (IFace other in edge.Faces)
            {
                if (other != face)
                    return other;
            }
            return null;
        }

        /// <summary>
        /// The faces on the left and right of the edge, standing outside and looking along it from
        /// its start vertex to its end vertex: a face's fin that runs with the edge has the face on
        /// its left. When the same face is on both sides it is given as left, with right null.
        /// False when the edge is null, a seam, or has no curve.
        /// </summary>
        public static bool GetLeftAndRightFace(IEdge edge, out IFace left, out IFace right)
        {
            left = right = null;
            if (edge == null || edge.IsSeam || !edge.HasCurve)
                return false;

            foreach (IFin fin in edge.Fins)
            {
                if (!fin.IsReversed && left == null)
                    left = fin.Face;
                else if (fin.IsReversed && right == null)
                    right = fin.Face;
            }
            if (right == left)
                right = null;
            return true;
        }

        /// <summary>
        /// The faces on the two sides of a regular edge, one that has exactly two fins (the same face on both sides
        /// for a seam). False for an open or non-manifold edge.
        /// </summary>
        public static bool GetRegularEdgeSideFaces(IEdge edge, out IFace face1, out IFace face2)
        {
            face1 = face2 = null;
            if (edge.Fins.Count != 2)
                return false;

            foreach (IFin fin in edge.Fins)
            {
                if (face1 == null)
                    face1 = fin.Face;
                else
                    face2 = fin.Face;
            }
            return true;
        }

        /// <summary>
        /// The faces that every one of the edges bounds.
        /// </summary>
        public static Set<IFace> GetCommonFaces(IEnumerable<IEdge> edges)
        {
            Set<IFace> common = null;
            foreach (IEdge edge in edges)
            {
                if (common == null)
                    common = new Set<IFace>(edge.Faces);
                else
                    common.IntersectWith(edge.Faces);
            }
            return common ?? new Set<IFace>();
        }

        /// <summary>
        /// The single face that every one of the edges bounds; false when there is none or more
        /// than one.
        /// </summary>
        public static bool GetSingleCommonFace(IEnumerable<IEdge> edges, out IFace face)
        {
            return GetCommonFaces(edges).TryGetSingleMember(out face);
        }

        /// <summary>
        /// The vertices the two edges share; false when they share none.
        /// </summary>
        public static bool TryGetCommonVertices(IEdge edge1, IEdge edge2, out IList<IVertex> commonVertices)
        {
            commonVertices = new List<IVertex>();
            ICollection<IVertex> others = GetVertices(edge2);
            foreach (IVertex vertex in GetVertices(edge1))
            {
                if (others.Contains(vertex))
                    commonVertices.Add(vertex);
            }
            return commonVertices.Count > 0;
        }

        /// <summary>
        /// Splits the edges into groups connected through shared vertices; false when no edge is given.
        /// </summary>
        public static bool GetConnectedGroup(IEnumerable<IEdge> edges, out ICollection<Set<IEdge>> groups)
        {
            groups = new List<Set<IEdge>>();
            var remaining = new List<IEdge>(edges);
            while (remaining.Count > 0)
            {
                var group = new Set<IEdge>();
                var vertices = new Set<IVertex>();
                group.Add(remaining[0]);
                vertices.AddRange(GetVertices(remaining[0]));
                remaining.RemoveAt(0);
                bool grown = true;
                while (grown)
                {
                    grown = false;
                    for (int i = remaining.Count - 1; i >= 0; i--)
                    {
                        ICollection<IVertex> ends = GetVertices(remaining[i]);
                        foreach (IVertex vertex in ends)
                        {
                            if (vertices.Contains(vertex))
                            {
                                group.Add(remaining[i]);
                                vertices.AddRange(ends);
                                remaining.RemoveAt(i);
                                grown = true;
                                break;
                            }
                        }
                    }
                }
                groups.Add(group);
            }
            return groups.Count > 0;
        }

        /// <summary>
        /// The edge after this one in the loop of face that holds it, or null when the edge does
        /// not bound face.
        /// </summary>
        public static IEdge GetNextEdge(this IEdge edge, IFace face)
        {
            IFin fin = GetFin(edge, face);
            return fin?.Next.Edge;
        }

        public static IEdge GetPreviousEdge(this IEdge edge, IFace face)
        {
            IFin fin = GetFin(edge, face);
            return fin?.Previous.Edge;
        }

        /// <summary>
        /// The direction in face, across the edge and away from face, at the given proportion of
        /// the edge.
        /// </summary>
        public static Direction OutwardNormal(this IFace face, IEdge edge, double proportion)
        {
            return FinHelper.OutwardNormal(GetFin(edge, face), Point(edge, proportion));
        }

        public static Direction OutwardNormal(IFace face, IEdge edge, Point3D location)
        {
            return FinHelper.OutwardNormal(GetFin(edge, face), location);
        }

        /// <summary>
        /// The cross-boundary tangents of face at the given proportion of edge: tangentOut lies in
        /// the face, across the edge and away from the face; tangentIn is its opposite. Fails when
        /// the edge does not bound the face or the face gives no such direction there.
        /// </summary>
        public static bool TryGetCrossBoundaryTangent(IFace face, IEdge edge, double proportion, out Direction tangentOut, out Direction tangentIn)
        {
            return TryGetCrossBoundaryTangent(face, edge, Point(edge, proportion), out tangentOut, out tangentIn);
        }

        /// <summary>
        /// As above, at the point of edge nearest to point.
        /// </summary>
        public static bool TryGetCrossBoundaryTangent(IFace face, IEdge edge, Point3D point, out Direction tangentOut, out Direction tangentIn)
        {
            tangentOut = tangentIn = Direction.Zero;
            IFin fin = GetFin(edge, face);
            if (fin == null)
                return false;
            tangentOut = FinHelper.OutwardNormal(fin, point);
            if (tangentOut.IsZero)
                return false;
            tangentIn = -tangentOut;
            return true;
        }

        /// <summary>
        /// The direction halfway between the normals of the edge's two faces at the point of the
        /// edge nearest to point: the way the edge faces. False, with a zero direction, unless the
        /// edge has two faces whose normals are not opposite there.
        /// </summary>
        public static bool BisectorDirection(IEdge edge, Point3D point, out Direction bisector)
        {
            bisector = Direction.Zero;
            List<IFace> faces = new List<IFace>(edge.Faces);
            if (faces.Count != 2)
                return false;
            Point3D onEdge = edge.ProjectPointToCurve(point).Point;
            Direction normal1 = FaceGeometry.Normal(faces[0], onEdge), normal2 = FaceGeometry.Normal(faces[1], onEdge);
            if (normal1.IsZero || normal2.IsZero)
                return false;
            bisector = (normal1.UnitVector + normal2.UnitVector).Direction;
            return !bisector.IsZero;
        }

        public static bool EdgeIsSmooth(this IEdge edge)
        {
            return edge.IsSmooth;
        }

        public static bool EdgeIsSeam(this IEdge edge)
        {
            return edge.IsSeam;
        }

        /// <summary>
        /// True for an edge inside one face: both its fins lie on the same face and it is not the
        /// seam of a closed surface.
        /// </summary>
        public static bool EdgeIsInterior(this IEdge edge)
        {
            return edge.Fins.Count == 2 && edge.Faces.Count == 1 && !edge.IsSeam;
        }

        /// <summary>
        /// True when the edge is straight; line is then the line it lies on.
        /// </summary>
        public static bool IsLinearEdge(this IEdge edge, out ILine line)
        {
            line = CurveSimplifyHelper.SimplifyCurveToLine(edge);
            return line != null;
        }

        /// <summary>
        /// The edge's curve in its simplest form (a line, arc... where the curve is one).
        /// </summary>
        public static ITrimmedCurve SimplifyCurve(this IEdge edge)
        {
            return CurveSimplifyHelper.SimplifyCurve(edge);
        }

        /// <summary>
        /// The line the edge lies on, or null when it is not straight.
        /// </summary>
        public static ILine SimplifyCurveToLine(this IEdge edge)
        {
            return CurveSimplifyHelper.SimplifyCurveToLine(edge);
        }

        /// <summary>
        /// Whether the edge's two faces meet smoothly (their normals within the angle accuracy) at
        /// one end of the edge at least; smoothAtProportion is the proportion of that end, 0 or 1
        /// (0.5 where neither is).
        /// </summary>
        public static bool IsEdgeSmoothAtOneVergeAtLeast(IEdge edge, out double smoothAtProportion)
        {
            smoothAtProportion = 0.5;
            List<IFace> faces = new List<IFace>(edge.Faces);
            if (faces.Count != 2)
                return false;

            foreach (double proportion in new[] { 0.0, 1.0 })
            {
                double angle;
                if (Vector.TryGetAngleBetween(FaceGeometry.Normal(faces[0], edge, proportion),
                        FaceGeometry.Normal(faces[1], edge, proportion), out angle) &&
                    System.Math.Abs(angle) < Accuracy.AngleAccuracy)
                {
                    smoothAtProportion = proportion;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// True when the normals of the edge's two faces are within angleDegrees of each other at
        /// each of the sample points spread evenly along the edge (ends included); false unless the
        /// edge has two faces.
        /// </summary>
        public static bool IsAlmostSmooth(this IEdge edge, double angleDegrees, int samples = 5)
        {
            List<IFace> faces = new List<IFace>(edge.Faces);
            if (faces.Count != 2)
                return false;

            double tolerance = AngleHelper.ToRadians(angleDegrees);
            for (int i = 0; i < samples; i++)
            {
                double proportion = samples == 1 ? 0.5 : i / (samples - 1.0), angle;
                if (Vector.TryGetAngleBetween(FaceGeometry.Normal(faces[0], edge, proportion),
                        FaceGeometry.Normal(faces[1], edge, proportion), out angle) && angle > tolerance)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// The least and greatest angle between the normals of the edge's two faces, sampled along
        /// the edge; with signed, negative where the faces meet concave. Fails, giving zeros,
        /// unless the edge has two faces.
        /// </summary>
        public static bool TryGetAngleBetweenAdjacentFaces(IEdge edge, bool signed, out double minimum, out double maximum)
        {
            minimum = double.MaxValue;
            maximum = double.MinValue;
            List<IFace> faces = new List<IFace>(edge.Faces);
            for (int i = 0; faces.Count == 2 && i <= 10; i++)
            {
                double proportion = i / 10.0, angle;
                Direction normal = FaceGeometry.Normal(faces[1], edge, proportion);
                if (!Vector.TryGetAngleBetween(FaceGeometry.Normal(faces[0], edge, proportion), normal, out angle))
                    continue;
                if (signed && Vector.Dot(normal, OutwardNormal(faces[0], edge, proportion)) < 0)
                    angle = -angle;
                minimum = System.Math.Min(minimum, angle);
                maximum = System.Math.Max(maximum, angle);
            }
            if (minimum <= maximum)
                return true;
            minimum = maximum = 0;
            return false;
        }

        /// <summary>
        /// Samples an edge's dihedral angle every <paramref name="step"/> of its length, both ends included,
        /// for a dihedral comb: each sample is the point on the edge and the bisector of its two faces'
        /// normals there times the angle between those normals (radians; with signed, negative where the
        /// faces meet concave, so the comb turns the other way). <paramref name="minimum"/> and
        /// <paramref name="maximum"/> are the least and greatest angle sampled. False, with no samples,
        /// unless the edge has two faces and a length and the step is positive.
        /// </summary>
        public static bool TryGetDihedralBisectors(IEdge edge, double step, bool signed, out IList<Pair<Point3D, Vector>> bisectors, out double minimum, out double maximum)
        {
            bisectors = null;
            minimum = 0.0;
            maximum = 0.0;
            if (edge == null || !(step > 0.0))
                return false;
            List<IFace> faces = new List<IFace>(edge.Faces);
            if (faces.Count != 2)
                return false;
            double length = edge.Length;
            if (Accuracy.LengthIsZero(length))
                return false;

            int count = System.Math.Max(1, (int)System.Math.Ceiling(length / step));
            var samples = new List<Pair<Point3D, Vector>>(count + 1);
            double least = double.MaxValue, greatest = double.MinValue;
            for (int i = 0; i <= count; i++)
            {
                ICurveEvaluation eval = edge.EvalProportion((double)i / count);
                if (eval == null)
                    continue;
                Point3D point = eval.Point;
                Direction normal0 = FaceGeometry.Normal(faces[0], point), normal1 = FaceGeometry.Normal(faces[1], point);
                double angle;
                if (normal0.IsZero || normal1.IsZero || !Vector.TryGetAngleBetween(normal0, normal1, out angle))
                    continue;
                if (signed && Vector.Dot(normal1, OutwardNormal(faces[0], edge, point)) < 0)
                    angle = -angle;
                Vector bisector = normal0.UnitVector + normal1.UnitVector;
                Vector comb = bisector.IsZero ? Vector.Zero : (Vector)bisector.Direction * angle;
                samples.Add(new Pair<Point3D, Vector>(point, comb));
                least = System.Math.Min(least, angle);
                greatest = System.Math.Max(greatest, angle);
            }
            if (samples.Count == 0)
                return false;
            bisectors = samples;
            minimum = least;
            maximum = greatest;
            return true;
        }

        /// <summary>
        /// The angle in radians between face1 and face2 through the body at the given proportion
        /// of the edge they share: below pi where they meet convex, above where concave, pi where
        /// smooth.
        /// </summary>
        public static double GetFaceAngle(this IEdge edge, IFace face1, IFace face2, double proportion)
        {
            Direction normal = FaceGeometry.Normal(face2, edge, proportion);
            double angle;
            Vector.TryGetAngleBetween(FaceGeometry.Normal(face1, edge, proportion), normal, out angle);
            return Vector.Dot(normal, OutwardNormal(face1, edge, proportion)) < 0 ? System.Math.PI + angle : System.Math.PI - angle;
        }

        /// <summary>
        /// Samples a curve's curvature every <paramref name="step"/> of its length, both ends included, for a
        /// curvature comb: each sample is the point on the curve and its curvature vector (the curvature times
        /// the unit normal, pointing away from the centre of curvature; zero where the curve is straight).
        /// <paramref name="minimum"/> and <paramref name="maximum"/> are the least and greatest curvature sampled.
        /// False, with no samples, when there is no curve, it has no length or the step is not positive.
        /// </summary>
        public static bool TryGetCurvatures(ITrimmedCurve curve, double step, out IList<Pair<Point3D, Vector>> curvatures, out double minimum, out double maximum)
        {
            curvatures = null;
            minimum = 0.0;
            maximum = 0.0;
            if (curve == null || !(step > 0.0))
                return false;
            double length = curve.Length;
            if (Accuracy.LengthIsZero(length))
                return false;

            int count = Math.Max(1, (int)Math.Ceiling(length / step));
            var samples = new List<Pair<Point3D, Vector>>(count + 1);
            minimum = double.MaxValue;
            for (int i = 0; i <= count; i++)
            {
                ICurveEvaluation eval = curve.EvalProportion((double)i / count);
                double curvature = Math.Abs(eval.Curvature);
                Vector tangent = (Vector)eval.Tangent;
                Vector normal = eval.Derivative2 - tangent * Vector.Dot(eval.Derivative2, tangent);
                Vector comb = normal.IsZero ? Vector.Zero : -((Vector)normal.Direction * curvature);
                samples.Add(new Pair<Point3D, Vector>(eval.Point, comb));
                minimum = Math.Min(minimum, curvature);
                maximum = Math.Max(maximum, curvature);
            }
            curvatures = samples;
            return true;
        }

        /// <summary>
        /// Each curve with its precision: an edge's widened to its vertices, else the length accuracy.
        /// </summary>
        public static IList<Pair<ITrimmedCurve, double>> GetEdgesWithPrec(IEnumerable<ITrimmedCurve> curves)
        {
            return curves.Select(curve => new Pair<ITrimmedCurve, double>(curve,
                curve is IEdge edge ? PrecisionWithVertices(edge) : Accuracy.LengthAccuracy)).ToList();
        }

        /// <summary>
        /// Splits a chain, ordered end to end from verges.First to verges.Second, where two curves
        /// meet at an angle; the pieces and their ends in chain order (a closed chain is not split
        /// where it closes tangentially). Fails when a curve does not start where the one before ends.
        /// </summary>
        public static bool TrySplitChainByTangency(IList<Pair<ITrimmedCurve, double>> chain, Pair<Point3D, Point3D> verges,
            out IList<IList<ITrimmedCurve>> chains, out IList<Pair<Point3D, Point3D>> chainVerges)
        {
            chains = new List<IList<ITrimmedCurve>>();
            chainVerges = new List<Pair<Point3D, Point3D>>();
            Func<ITrimmedCurve, ITrimmedCurve, Point3D, bool> tangent = (a, b, at) =>
                Vector.TryGetAngleBetween(a.ProjectPointToCurve(at).Tangent, b.ProjectPointToCurve(at).Tangent, out double angle) &&
                (angle < Accuracy.AngleAccuracy || angle > System.Math.PI - Accuracy.AngleAccuracy);
            Point3D start = verges.First, point = verges.First;
            IList<ITrimmedCurve> current = new List<ITrimmedCurve>();
            foreach (Pair<ITrimmedCurve, double> pair in chain)
            {
                double precision = System.Math.Max(pair.Second, Accuracy.LengthAccuracy);
                bool forward = (pair.First.StartPoint - point).Magnitude <= precision;
                if (!forward && (pair.First.EndPoint - point).Magnitude > precision)
                    return false;
                if (current.Count > 0 && !tangent(current[current.Count - 1], pair.First, point))
                {
                    chains.Add(current);
                    chainVerges.Add(new Pair<Point3D, Point3D>(start, point));
                    current = new List<ITrimmedCurve>();
                    start = point;
                }
                current.Add(pair.First);
                point = forward ? pair.First.EndPoint : pair.First.StartPoint;
            }
            if (chains.Count > 0 && (verges.First - verges.Second).Magnitude <= Accuracy.LengthAccuracy &&
                tangent(current[current.Count - 1], chains[0][0], verges.First))
            {
                foreach (ITrimmedCurve curve in chains[0])
                    current.Add(curve);
                chains[0] = current;
                chainVerges[0] = new Pair<Point3D, Point3D>(start, chainVerges[0].Second);
                return true;
            }
            chains.Add(current);
            chainVerges.Add(new Pair<Point3D, Point3D>(start, point));
            return true;
        }

        /// <summary>
        /// Sorts the curves into chains joined end to end, each ordered from one free end to the
        /// other; chainEnds holds each chain's first and last point (the same point for a closed
        /// chain). A chain goes on only through points where exactly two curve ends meet, so where
        /// more meet, chains end there. Fails, leaving both lists empty, when there are no curves.
        /// </summary>
        public static bool TryAssortByChains<T>(IEnumerable<T> curves, out IList<IList<T>> chains,
            out IList<Pair<Point3D, Point3D>> chainEnds) where T : ITrimmedCurve
        {
            chains = new List<IList<T>>();
            chainEnds = new List<Pair<Point3D, Point3D>>();
            List<T> all = new List<T>(curves);
            if (all.Count == 0)
                return false;

            Func<Point3D, int> endsMeetingAt = point =>
                all.Count(c => c.StartPoint == point) + all.Count(c => c.EndPoint == point);

            List<T> remaining = new List<T>(all);
            while (remaining.Count > 0)
            {
                T first = remaining[0];
                remaining.RemoveAt(0);
                List<T> chain = new List<T> { first };
                Point3D start = first.StartPoint;
                Point3D end = first.EndPoint;

                // Forward from the end, then backward from the start, until the chain closes or
                // its free end is not met by exactly one other curve.
                int next;
                while (start != end && endsMeetingAt(end) == 2 &&
                       (next = remaining.FindIndex(c => c.StartPoint == end || c.EndPoint == end)) >= 0)
                {
                    T curve = remaining[next];
                    remaining.RemoveAt(next);
                    chain.Add(curve);
                    end = curve.StartPoint == end ? curve.EndPoint : curve.StartPoint;
                }
                while (start != end && endsMeetingAt(start) == 2 &&
                       (next = remaining.FindIndex(c => c.StartPoint == start || c.EndPoint == start)) >= 0)
                {
                    T curve = remaining[next];
                    remaining.RemoveAt(next);
                    chain.Insert(0, curve);
                    start = curve.EndPoint == start ? curve.StartPoint : curve.EndPoint;
                }

                chains.Add(chain);
                chainEnds.Add(new Pair<Point3D, Point3D>(start, end));
            }
            return true;
        }

        /// <summary>
        /// As the generic form, for curves that come with their precision (GetEdgesWithPrec): two
        /// ends meet where they lie within the larger precision of their curves (at least the
        /// length accuracy).
        /// </summary>
        public static bool TryAssortByChains(IEnumerable<Pair<ITrimmedCurve, double>> curvesWithPrecision, out IList<IList<ITrimmedCurve>> chains,
            out IList<Pair<Point3D, Point3D>> chainEnds)
        {
            chains = new List<IList<ITrimmedCurve>>();
            chainEnds = new List<Pair<Point3D, Point3D>>();
            List<Pair<ITrimmedCurve, double>> all = new List<Pair<ITrimmedCurve, double>>(curvesWithPrecision);
            if (all.Count == 0)
                return false;

            Func<Point3D, Point3D, double, bool> meet = (a, b, precision) =>
                (a - b).Magnitude <= Math.Max(precision, Accuracy.LengthAccuracy);
            Func<Pair<ITrimmedCurve, double>, Point3D, double, bool> touches = (c, point, precision) =>
                meet(c.First.StartPoint, point, Math.Max(c.Second, precision)) || meet(c.First.EndPoint, point, Math.Max(c.Second, precision));
            Func<Point3D, double, int> endsMeetingAt = (point, precision) =>
                all.Count(c => meet(c.First.StartPoint, point, Math.Max(c.Second, precision))) +
                all.Count(c => meet(c.First.EndPoint, point, Math.Max(c.Second, precision)));

            List<Pair<ITrimmedCurve, double>> remaining = new List<Pair<ITrimmedCurve, double>>(all);
            while (remaining.Count > 0)
            {
                Pair<ITrimmedCurve, double> first = remaining[0];
                remaining.RemoveAt(0);
                List<ITrimmedCurve> chain = new List<ITrimmedCurve> { first.First };
                Point3D start = first.First.StartPoint;
                Point3D end = first.First.EndPoint;
                double startPrecision = first.Second, endPrecision = first.Second;

                // Forward from the end, then backward from the start, until the chain closes or
                // its free end is not met by exactly one other curve.
                int next;
                while (!meet(start, end, Math.Max(startPrecision, endPrecision)) && endsMeetingAt(end, endPrecision) == 2 &&
                       (next = remaining.FindIndex(c => touches(c, end, endPrecision))) >= 0)
                {
                    Pair<ITrimmedCurve, double> curve = remaining[next];
                    remaining.RemoveAt(next);
                    chain.Add(curve.First);
                    end = meet(curve.First.StartPoint, end, Math.Max(curve.Second, endPrecision)) ? curve.First.EndPoint : curve.First.StartPoint;
                    endPrecision = curve.Second;
                }
                while (!meet(start, end, Math.Max(startPrecision, endPrecision)) && endsMeetingAt(start, startPrecision) == 2 &&
                       (next = remaining.FindIndex(c => touches(c, start, startPrecision))) >= 0)
                {
                    Pair<ITrimmedCurve, double> curve = remaining[next];
                    remaining.RemoveAt(next);
                    chain.Insert(0, curve.First);
                    start = meet(curve.First.EndPoint, start, Math.Max(curve.Second, startPrecision)) ? curve.First.StartPoint : curve.First.EndPoint;
                    startPrecision = curve.Second;
                }

                chains.Add(chain);
                chainEnds.Add(new Pair<Point3D, Point3D>(start, end));
            }
            return true;
        }

        /// <summary>
        /// Sorts the edges into closed loops, each ordered around the loop; the edges of open chains
        /// go to otherEdges. Fails when there are no edges.
        /// </summary>
        public static bool TryGetClosedLoops(ICollection<IEdge> edges, out Set<IList<IEdge>> closedLoops, out Set<IEdge> otherEdges)
        {
            closedLoops = new Set<IList<IEdge>>();
            otherEdges = new Set<IEdge>();
            IList<IList<IEdge>> chains;
            IList<Pair<Point3D, Point3D>> chainEnds;
            if (!TryAssortByChains(edges, out chains, out chainEnds))
                return false;

            for (int i = 0; i < chains.Count; i++)
            {
                if (chainEnds[i].First == chainEnds[i].Second)
                    closedLoops.Add(chains[i]);
                else
                    otherEdges.AddRange(chains[i]);
            }
            return true;
        }

        /// <summary>
        /// The faces reached from face without crossing the edges of closedLoop; false when there is
        /// no face, or when the loop does not cut them off (both faces of a loop edge are reached).
        /// </summary>
        public static bool TryGetConnectedFacesByClosedLoop(IFace face, IList<IEdge> closedLoop, out ICollection<IFace> connectedFaces)
        {
            var faces = new Set<IFace>();
            connectedFaces = faces;
            if (face == null || closedLoop == null)
                return false;
            var loopEdges = new Set<IEdge>(closedLoop);
            var toVisit = new Stack<IFace>();
            faces.Add(face);
            toVisit.Push(face);
            while (toVisit.Count > 0)
            {
                foreach (IEdge edge in toVisit.Pop().Edges)
                {
                    if (loopEdges.Contains(edge))
                        continue;
                    foreach (IFace neighbor in edge.Faces)
                    {
                        if (faces.Add(neighbor))
                            toVisit.Push(neighbor);
                    }
                }
            }
            foreach (IEdge edge in loopEdges)
            {
                if (edge.Faces.All(faces.Contains))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// A frame at the given proportion of the edge: X along the edge, Z the normal of face
        /// there, Y = Z x X in the face.
        /// </summary>
        public static IFrame GetFrame(this IEdge edge, IFace face, double proportion)
        {
            Point3D point = Point(edge, proportion);
            Direction tangent = Tangent(edge, proportion);
            Direction normal = FaceGeometry.Normal(face, point);
            return new Frame(point, tangent, Direction.Cross(normal, tangent));
        }

        /// <summary>
        /// The points where the two curves meet; when the modeler finds none, a closest approach
        /// of two trimmed curves within tolerance counts as one point.
        /// </summary>
        public static ICollection<ICurveCurveIntPoint> IntersectCurves(IHasCurve curve1, IHasCurve curve2, double tolerance)
        {
            ICollection<ICurveCurveIntPoint> intersections = TrimHelper.IntersectCurves(curve1, curve2);
            if (intersections.Count > 0)
                return intersections;
            ICurveEvaluation eval1, eval2;
            if (curve1 is ITrimmedCurve trimmed1 && curve2 is ITrimmedCurve trimmed2 &&
                DefaultModeler.Modeler.ClosestPointsOfTwoCurves(trimmed1, trimmed2, out eval1, out eval2) &&
                (eval1.Point - eval2.Point).Magnitude <= tolerance)
                return new List<ICurveCurveIntPoint> { new CurveCurveIntPoint(eval1, eval2) };
            return intersections;
        }

        /// <summary>
        /// Cuts each loop at the split edges into runs of consecutive edges in loop order; a loop
        /// without split edges stays whole. The split edges themselves go into no run.
        /// </summary>
        public static void SubdivideLoops(IEnumerable<ILoop> loops, ICollection<IEdge> splitEdges, out IList<IList<IEdge>> subLoops)
        {
            subLoops = new List<IList<IEdge>>();
            foreach (ILoop loop in loops)
            {
                var edges = new List<IEdge>(loop.Edges);
                // The walk starts just after a split edge, so a run across the loop's first edge
                // stays in one piece.
                int start = edges.FindIndex(splitEdges.Contains);
                if (start < 0)
                {
                    if (edges.Count > 0)
                        subLoops.Add(edges);
                    continue;
                }
                IList<IEdge> run = null;
                for (int i = 1; i <= edges.Count; i++)
                {
                    IEdge edge = edges[(start + i) % edges.Count];
                    if (splitEdges.Contains(edge))
                    {
                        if (run != null)
                            subLoops.Add(run);
                        run = null;
                    }
                    else
                        (run ?? (run = new List<IEdge>())).Add(edge);
                }
            }
        }

        /// <summary>
        /// Whether two of the curves meet at a vertex: an end point of one lies on an end point
        /// of another.
        /// </summary>
        public static bool AreCurvesHaveSameVertice(ICollection<ITrimmedCurve> curves)
        {
            List<ITrimmedCurve> list = new List<ITrimmedCurve>(curves);
            for (int i = 0; i < list.Count; i++)
            {
                for (int j = i + 1; j < list.Count; j++)
                {
                    ITrimmedCurve a = list[i];
                    ITrimmedCurve b = list[j];
                    if (a.StartPoint == b.StartPoint || a.StartPoint == b.EndPoint ||
                        a.EndPoint == b.StartPoint || a.EndPoint == b.EndPoint)
                        return true;
                }
            }
            return false;
        }
    }
}
