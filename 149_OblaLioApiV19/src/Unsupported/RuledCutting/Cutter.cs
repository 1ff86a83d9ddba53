/*
 * Defines the shared cutting contract and the factory that picks a cutter for a face. GetCutter
 * chooses between the planar cutters, a NonPlanarCutter on the face's own ruled surface, and an
 * ApproximateRuledCutter built on a lofted surface. Every cutter turns a sweep proportion or a
 * point into a cut line through the abstract members. The shared GetLineSegments overloads then
 * imprint that line on the face to produce segments ordered by Z. FitTolerance is static, so one
 * setting applies to all cutters.
 */
namespace OblaLio.Api.V19.Unsupported.RuledCutting
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using Geometry;
    using JetBrains.Annotations;
    using Modeler;

    public abstract class Cutter
    {
        /// <summary>
        /// Null until set; FitTolerance then returns the default value below.
        /// </summary>
        private static double? fitTolerance;
        internal readonly Face face;

        protected Cutter(Face face)
        {
            this.face = face;
        }

        public static double FitTolerance
        {
            get { return fitTolerance ?? 2.54e-05; }
            set { fitTolerance = value; }
        }

        public abstract Line GetCutLine(double proportion);

        [NotNull]
        public abstract Direction GetCutDirection([NotNull] Point point);

        public abstract bool IsPeriodic { get; }

        public abstract bool IsClosed { get; }

        public abstract double GetProportion([NotNull] Point point);

        /// <summary>
        /// Imprinted segments come first. An edge coincident within FitTolerance is appended only
        /// if no segment's midpoint lies on it, so an edge already covered by an imprint is not
        /// added twice.
        /// </summary>
        [NotNull]
        public virtual ICollection<LineSegment> GetLineSegments(double proportion)
        {
            Line cutLine = GetCutLine(proportion);
            var linesegments = GetLineSegments(cutLine).ToList();

            foreach (Edge edge in face.GetCoincidentEdges(cutLine, FitTolerance))
            {
                if (linesegments.Any(segment => edge.ContainsPoint(segment.Start + 0.5 * (segment.End - segment.Start))))
                    continue;

                linesegments.Add(new LineSegment(edge.StartVertex.Position, edge.EndVertex.Position));
            }

            return linesegments;
        }

        [NotNull]
        public ICollection<LineSegment> GetLineSegments([NotNull] Point point)
        {
            Line line = Line.Create(point, GetCutDirection(point));
            return GetLineSegments(line);
        }

        [NotNull]
        private ICollection<LineSegment> GetLineSegments([NotNull] Line line)
        {
            // The line is extended to a long segment before imprinting, and each returned curve
            // becomes one segment.
            ICollection<ITrimmedCurve> curves = face.GetImprintedCurves(new ITrimmedCurve[] { CurveSegmentHelper.CreateLongSegment(line) });
            if (!curves.Any())
            {
                // With no imprint on a cone, the code retries along a line through the first point
                // where an edge meets the original line, projected onto the face, and a point on
                // the cone's axis.
                if (face.Geometry is Cone)
                {
                    var lineSegment = CurveSegmentHelper.CreateLongSegment(line);
                    // If no edge meets the line, there is no point to retry from and the empty
                    // result is returned.
                    var hits = face.Edges.SelectMany(e => e.IntersectCurve(lineSegment)).ToList();
                    if (hits.Count == 0)
                        return new List<LineSegment>();

                    var pnt = hits[0].Point;

                    pnt = face.ProjectPoint(pnt).Point;

                    var cone = (Cone)face.Geometry;
                    // The axis point lies at -|radius|/tan(halfAngle) along DirZ from the frame
                    // origin; radius 2 and a 45° half angle put it 2 units behind the origin.
                    double baseDistance = -System.Math.Abs(cone.Radius) / System.Math.Tan(cone.HalfAngle);
                    Point basePoint = cone.Frame.Origin + (baseDistance) * cone.Frame.DirZ;

                    var rlin = Line.CreateThroughPoints(pnt, basePoint);

                    curves = face.GetImprintedCurves(new ITrimmedCurve[] { CurveSegmentHelper.CreateLongSegment(rlin) });
                }
                else
                {
                    // On other surfaces, one point is collected for each edge that meets the line
                    // exactly once. An edge is skipped when its midpoint lies within FitTolerance
                    // of the line and its tangent there is parallel to it, since such an edge runs
                    // along the line.
                    var lineSegment = CurveSegmentHelper.CreateLongSegment(line);
                    var closePnts = new List<Point>();
                    foreach (Edge edge in face.Edges)
                    {
                        var closePnt = TrimmedCurveMethods.GetMidPoint(edge);

                        var param = lineSegment.ProjectPoint(closePnt);
                        if ((closePnt - param.Point).Magnitude < FitTolerance)
                        {
                            var tan = edge.ProjectPoint(param.Point).Tangent;
                            if (System.Math.Abs(Vector.Dot(tan.UnitVector, param.Tangent.UnitVector)) > 1 - Accuracy.AngularResolution)
                                continue;
                        }

                        var inter = edge.IntersectCurve(lineSegment);
                        if (inter.Count == 1)
                            closePnts.Add(inter.FirstOrDefault().Point);
                    }

                    // Exactly two hits form the segment; any other count falls through and returns
                    // the empty imprint result.
                    if (closePnts.Count() == 2)
                    {
                        Point start = closePnts[0];
                        Point end = closePnts[1];
                        if (start.Z > end.Z)
                            VariablesHelper.Swap(ref start, ref end);

                        return new[] { new LineSegment(start, end) };
                    }
                }
            }

            // Each segment starts at its lower Z end; when both ends have equal Z, the curve's end
            // point comes first.
            return curves.Select(seg =>
            {
                if (seg.StartPoint.Z < seg.EndPoint.Z)
                    return new LineSegment(seg.StartPoint, seg.EndPoint);

                return new LineSegment(seg.EndPoint, seg.StartPoint);
            }).ToList();
        }

        /// <summary>
        /// On a non-plane, the face's own surface is used only when it passes CheckRuled within
        /// maxAngle, both cut lines share one iso-parametric direction, and the surface is ruled in
        /// that direction. Otherwise a lofted approximation is tried, and then NonPlanarCutter on
        /// the original surface. A plane gets the parallel cutter when both Down directions are
        /// equal, and the angular one otherwise.
        /// </summary>
        [NotNull]
        public static Cutter GetCutter(Bounds<CutLine> cutBounds, [NotNull] Face face, double maxAngle)
        {
            Surface surface = face.Geometry;
            var plane = surface as Plane;
            if (plane == null)
            {
                if (CutPathHelper.CheckRuled(surface, face.BoxUV, maxAngle))
                {
                    DirectionUV uStart = cutBounds.Start.GetIsoParametricDirection(surface);
                    DirectionUV uEnd = cutBounds.End.GetIsoParametricDirection(surface);
                    if (uStart.Equals(uEnd))
                    {
                        UV<bool> ruled = surface.IsRuled;
                        if (ruled.U && uStart.Equals(DirectionUV.DirU))
                            return new NonPlanarCutter(cutBounds, face, surface);

                        if (ruled.V && uStart.Equals(DirectionUV.DirV))
                            return new NonPlanarCutter(cutBounds, face, surface);
                    }
                }

                ApproximateRuledCutter approxCutter;
                if (ApproximateRuledCutter.TryCreate(cutBounds, face, surface, out approxCutter))
                    return approxCutter;

                return new NonPlanarCutter(cutBounds, face, surface);
            }

            if (cutBounds.Start.Down == cutBounds.End.Down)
                return new PlanarParallelCutter(cutBounds, face, plane);

            return new PlanarAngularCutter(cutBounds, face, plane);
        }

        /// <summary>
        /// Sums the lengths of the start rail approximated at curveApproximationTolerance, from the
        /// end line's top to the start line's top. The rails come from desFace.Shape rather than
        /// from this cutter's face.
        /// </summary>
        public double GetCutLength(Bounds<CutLine> cutBounds, DesignFace desFace,
            double curveApproximationTolerance)
        {
            Bounds<IList<Fin>> bounds = CutPathHelper.GetRails(cutBounds, desFace.Shape);
            IList<Fin> rail = bounds.Start;
            IEnumerable<ITrimmedCurve> trCurves = CutPathHelper.ApproximateChain(rail,
                cutBounds.End.Top, cutBounds.Start.Top, true, curveApproximationTolerance);
            return trCurves.Sum(x => x.Length);
        }
    }
}
