/*
 * Builds trimmed sheets and edge and vertex geometry for patching faces of a model. One path turns
 * four corner points on a periodic surface into a four-sided loop of curves on that surface. Any
 * side that matches a circle, or can be extended from a given composite curve, is replaced before
 * the surface is trimmed. Another path reduces a chain of fins to one shared curve and appends the
 * resulting edge and vertex geometries to lists the caller owns; the shorter overload works out
 * whether the chain is closed and passes that on. A third path joins edges with projected or
 * fitted curves into one closed loop, then trims the surface with it or covers the loop if
 * trimming fails.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.Commands
{
    public sealed partial class PatchHelper
    {
        /// <summary>
        /// Returns null unless there are exactly two extend curves, the surface is not null, the
        /// surface is periodic in U or V, and there are exactly four corners. Corners are taken in
        /// loop order: c1 runs p1→p2, c2 runs p2→p3, c3 runs p3→p4 and c4 runs p4→p1, and the
        /// boundary list passed to CreateTrimmedSheet keeps that order.
        /// </summary>
        public static ISolidBody CreatePatchFromSurfaceAndCornerPoints(ISurface surface, ICollection<CompositeCurve> needExtendCurves, IList<Point3D> cornerPnts, double tol)
        {
            if (needExtendCurves.Count != 2 || surface == null) return null;
            // Because && binds tighter than ||, this returns null when neither direction is
            // periodic or when the corner count is not four.
            if (!surface.ParameterizationU.IsPeriodic && !surface.ParameterizationV.IsPeriodic ||
                cornerPnts.Count != 4) return null;
            var p1 = cornerPnts[0];
            var p2 = cornerPnts[1];
            var p3 = cornerPnts[2];
            var p4 = cornerPnts[3];

            // A corner that is not on the surface is replaced by its projection, so each side
            // curve is built between points on the surface; the cornerPnts list itself is not
            // written to.
            if (!surface.ContainsPoint(p1))
                p1 = surface.ProjectPoint(p1).Point;
            if (!surface.ContainsPoint(p2))
                p2 = surface.ProjectPoint(p2).Point;
            ICurve L1, L2, L3, L4;
            var dir = (p2 - p1).Direction;
            L1 = GeometryHelper.CreateCurveInSurface(surface, p1, p2, dir);

            if (!surface.ContainsPoint(p3))
                p3 = surface.ProjectPoint(p3).Point;
            if (!surface.ContainsPoint(p4))
                p4 = surface.ProjectPoint(p4).Point;
            dir = (p4 - p3).Direction;
            L3 = GeometryHelper.CreateCurveInSurface(surface, p3, p4, dir);

            dir = (p3 - p2).Direction;
            L2 = GeometryHelper.CreateCurveInSurface(surface, p2, p3, dir);

            dir = (p1 - p4).Direction;
            L4 = GeometryHelper.CreateCurveInSurface(surface, p4, p1, dir);

            // Each side is trimmed to the parameters of its two corners projected back onto that
            // side's own curve, so c1 spans from the parameter of p1 to the parameter of p2 on L1.
            var I1 = new Interval(L1.ProjectPoint(p1).Param, L1.ProjectPoint(p2).Param);
            var I3 = new Interval(L3.ProjectPoint(p3).Param, L3.ProjectPoint(p4).Param);
            var I2 = new Interval(L2.ProjectPoint(p2).Param, L2.ProjectPoint(p3).Param);
            var I4 = new Interval(L4.ProjectPoint(p4).Param, L4.ProjectPoint(p1).Param);

            ITrimmedCurve c1 = new TrimmedCurve(L1, I1);
            ITrimmedCurve c2 = new TrimmedCurve(L2, I2);
            ITrimmedCurve c3 = new TrimmedCurve(L3, I3);
            ITrimmedCurve c4 = new TrimmedCurve(L4, I4);

            var modifyL2 = false;
            var modifyL4 = false;
            ICollection<ICircle> coverCircles = new List<ICircle>();
            // A composite curve counts as a cover circle only if every one of its trimmed curves
            // has circle geometry and IsSameCircle returns a circle for the set; a single
            // non-circular piece excludes the whole composite.
            foreach (var ccurve in needExtendCurves)
            {
                var bGeomCircle = true;
                IList<ICircle> circles = new List<ICircle>();
                foreach (var curve in ccurve.TrimmedCurves)
                {
                    var c = curve.GetGeometry<ICircle>();
                    if (c == null)
                    {
                        bGeomCircle = false;
                        break;
                    }
                    circles.Add(c);
                }

                if (bGeomCircle)
                {
                    var circle = IsSameCircle(circles);
                    if (circle != null)
                    {
                        coverCircles.Add(circle);
                    }
                }
            }

            // When both p2 and p3 lie within tol of a cover circle, c2 becomes the minor arc of
            // that circle between them; failing that, when p1 and p4 do, c4 becomes the arc from
            // p4 to p1. Each circle changes at most one side, but a later circle can overwrite a
            // side that an earlier one set.
            foreach (var circle in coverCircles)
            {
                var projectPntOnP2 = circle.ProjectPoint(p2).Point;
                var projectPntOnP3 = circle.ProjectPoint(p3).Point;
                var projectPntOnP1 = circle.ProjectPoint(p1).Point;
                var projectPntOnP4 = circle.ProjectPoint(p4).Point;
                var len1 = (p2 - projectPntOnP2).Magnitude;
                var len2 = (p3 - projectPntOnP3).Magnitude;
                var len3 = (p1 - projectPntOnP1).Magnitude;
                var len4 = (p4 - projectPntOnP4).Magnitude;
                if (len1 < tol && len2 < tol)
                {
                    c2 = CreateMinorArcFromPeriodicCurveEndPoints(circle, p2, p3);
                    modifyL2 = true;
                }
                else if (len3 < tol && len4 < tol)
                {
                    c4 = CreateMinorArcFromPeriodicCurveEndPoints(circle, p4, p1);
                    modifyL4 = true;
                }
            }

            // reverse stays true unless the first extend curve's ends match p2 and p3 within tol,
            // in either order. When false, head is used for side c2 and tail for c4; when true,
            // the pairing swaps.
            var reverse = true;
            var head = needExtendCurves.GetFirstMember();
            var tail = needExtendCurves.GetLastMember();
            if ((p2 - head.StartPoint).Magnitude < tol && (p3 - head.EndPoint).Magnitude < tol ||
                (p2 - head.EndPoint).Magnitude < tol && (p3 - head.StartPoint).Magnitude < tol)
            {
                reverse = false;
            }

            // Combine L1 and L2 with headTC or tailTC
            if (!modifyL2)
            {
                var extendTC = reverse ? tail : head;
                // This runs only if no arc replaced c2. A non-null extension result replaces the
                // side built from L2, and a null result leaves that side as it was.
                var L2TC =ExtendPlanarCurveUsingSurfIntersectSurf(surface, extendTC, p2, p3, tol);
                if (L2TC != null)
                    c2 = L2TC;
            }

            // Combine L3 and L4 with headTC or tailTC
            if (!modifyL4)
            {
                var extendTC = reverse ? head : tail;
                // The same rule applies to c4: an arc set earlier is kept, and a null extension
                // leaves the side built from L4.
                var L4TC =ExtendPlanarCurveUsingSurfIntersectSurf(surface, extendTC, p4, p1, tol);
                if (L4TC != null)
                    c4 = L4TC;
            }

            IList<ITrimmedCurve> curves = new List<ITrimmedCurve>();
            curves.Add(c1);
            curves.Add(c2);
            curves.Add(c3);
            curves.Add(c4);
            // The tolerance used for trimming is tol widened by Accuracy.DoubleAccuracy.
            return DefaultModeler.Modeler.CreateModel().CreateTrimmedSheet(surface, curves, tol + Accuracy.DoubleAccuracy);
        }

        /// <summary>
        /// Appends one edge geometry per fin, all sharing one curve, and geometries for the chain's
        /// head and tail vertices. Returns false before appending anything if the surface count is
        /// not 1 or 2, if the open or closed state disagrees with closed while bIntersectCurve is
        /// false, or if no curve is built.
        /// </summary>
        public static bool CreateEdgeVertexGeometryList(IList<IFin> finChain, IList<ISurface> surfaces, IList<IEdgeGeometry> edgeGeomList, IList<IVertexGeometry> vertexGeomList, bool closed, bool bIntersectCurve, int attemptTimes)
        {
            var surfacesCnt = surfaces.Count;
            if (surfacesCnt > 2 || surfacesCnt == 0) return false;
            // precision is the largest ComputePrecision over the start and end vertices of the
            // chain's edges. It stays 0.0 when no edge has a vertex.
            var precision = 0.0;
            foreach (var fin in finChain)
            {
                if (fin.Edge.Start != null)
                    precision = Math.Max(fin.Edge.Start.ComputePrecision(), precision);
                if (fin.Edge.End != null)
                    precision = Math.Max(fin.Edge.End.ComputePrecision(), precision);
            }
            var finFirst = finChain.GetHead();
            var finLast = finChain.GetTail();
            var ptStart = FinHelper.Start(finFirst);
            var ptEnd = FinHelper.End(finLast);

            // The chain is connected when the start of the first fin and the end of the last fin
            // lie within that precision of each other.
            var bConnected = ptStart.IsInVicinity(ptEnd, precision);

            if (!bIntersectCurve)
            {
                // Without bIntersectCurve, a connected chain needs closed true and a disconnected
                // chain needs closed false; any other combination returns false.
                if ((bConnected && !closed) || (!bConnected && closed)) return false;
            }

            var preSurf = surfaces.GetHead();
            var nextSurf = surfaces.GetTail();
            // With one surface, the chain's end points are projected onto it when they are off it.
            // These points are used only to build a curve on that surface.
            if (surfacesCnt == 1 && preSurf != null)
            {
                if (!preSurf.ContainsPoint(ptStart))
                    ptStart = preSurf.ProjectPoint(ptStart).Point;
                if (!preSurf.ContainsPoint(ptEnd))
                    ptEnd = preSurf.ProjectPoint(ptEnd).Point;
            }

            ICollection<IEdge> edges = new List<IEdge>();
            foreach (var fin in finChain)
            {
                edges.Add(fin.Edge);
            }

            ICurve common;
            // bIntersectCurve or two surfaces use the intersection of the head and tail surfaces
            // at a fixed 1e-5 precision, and the parameter from that call is not used. Otherwise a
            // curve on the single surface is built from the edges between the two end points.
            if (bIntersectCurve || surfacesCnt == 2)
            {
                var precise = 1e-5;
                double param;
                common = CreateSurfaceIntersectSurface(preSurf, nextSurf, finChain, precise, out param);
            }
            else
            {
                common =CreateCurveOnSurface(preSurf, edges, ptStart, ptEnd);
            }
            if (common == null) return false;
            // Any positive attemptTimes reverses the shared curve; 0 keeps the direction it was
            // built with.
            if (attemptTimes > 0)
            {
                common = common.Reverse;
            }
            // In the intersection case each geometry takes its sense from the edge's IsReversed;
            // in the on-surface case it takes it from the fin's IsReversed.
            if (bIntersectCurve || surfacesCnt == 2)
            {
                foreach (var fin in finChain)
                {
                    edgeGeomList.Add(new EdgeGeometry(fin.Edge, common, fin.Edge.IsReversed));
                }
            }
            else
            {
                foreach (var fin in finChain)
                {
                    edgeGeomList.Add(new EdgeGeometry(fin.Edge, common, fin.IsReversed));
                }
            }

            var vertexHead = FinHelper.StartVertex(finFirst);
            var vertexTail = FinHelper.EndVertex(finLast);
            // For a closed chain whose head vertex lies farther from the curve than its own
            // precision, the first chain vertex found that lies on the curve is used as both head
            // and tail. If none does, the original head and tail are kept.
            if (closed && vertexHead != null)
            {
                if ((common.ProjectPoint(vertexHead.Position).Point - vertexHead.Position).Magnitude >
                    vertexHead.ComputePrecision())
                {
                    Set<IVertex> vertices = new Set<IVertex>();
                    foreach (var edge in edges)
                    {
                        if (edge.Start != null)
                            vertices.Add(edge.Start);
                        if (edge.End != null)
                            vertices.Add(edge.End);
                    }
                    foreach (var vertex in vertices)
                    {
                        if ((common.ProjectPoint(vertex.Position).Point - vertex.Position).Magnitude <
                            vertex.ComputePrecision())
                        {
                            vertexHead = vertex;
                            vertexTail = vertex;
                            break;
                        }
                    }
                }
            }
            // Each vertex is added with its current position, and only when no entry already has
            // the same Key. So a closed chain whose head and tail are one vertex, or repeated
            // calls that share the list, add that vertex once.
            if (vertexHead != null && vertexTail != null)
            {
                var tmpPt = vertexHead.Position;
                var tmpPt1 = vertexTail.Position;

                bool bContain = false;
                foreach (var vg in vertexGeomList)
                {
                    if (vg.Vertex.Key == vertexHead.Key)
                    {
                        bContain = true;
                        break;
                    }
                }
                if (!bContain)
                    vertexGeomList.Add(new VertexGeometry(vertexHead, tmpPt));
                bContain = false;
                foreach (var vg in vertexGeomList)
                {
                    if (vg.Vertex.Key == vertexTail.Key)
                    {
                        bContain = true;
                        break;
                    }
                }
                if (!bContain)
                    vertexGeomList.Add(new VertexGeometry(vertexTail, tmpPt1));
            }
            return true;
        }

        /// <summary>
        /// The form above for a chain on its own surfaces, with no intersection curve and no retry:
        /// the chain counts as closed when its ends meet within the largest vertex precision, as
        /// that form tests. That form neither tracks nominal edges nor offsets the start, which is
        /// what trackNomEdges and allowOffsetStart false ask for.
        /// </summary>
        public static bool CreateEdgeVertexGeometryList(IList<IFin> finChain, IList<ISurface> surfaces, IList<IEdgeGeometry> edgeGeomList, IList<IVertexGeometry> vertexGeomList, bool trackNomEdges, bool allowOffsetStart)
        {
            var precision = 0.0;
            foreach (var fin in finChain)
            {
                if (fin.Edge.Start != null)
                    precision = Math.Max(fin.Edge.Start.ComputePrecision(), precision);
                if (fin.Edge.End != null)
                    precision = Math.Max(fin.Edge.End.ComputePrecision(), precision);
            }
            // The call below repeats the same precision and end-point test, so its open or closed
            // check always passes. It can still return false on the surface count or when no curve
            // is built.
            var closed = FinHelper.Start(finChain.GetHead()).IsInVicinity(FinHelper.End(finChain.GetTail()), precision);
            return CreateEdgeVertexGeometryList(finChain, surfaces, edgeGeomList, vertexGeomList, closed, false, 0);
        }

        /// <summary>
        /// Builds one composite loop from undeleted edges and extra curves and trims surf with it.
        /// Returns null when the chosen curves do not form exactly one composite, when an extra
        /// curve cannot be added to it, or when the loop is open; if trimming returns null,
        /// covering is tried instead.
        /// </summary>
        public static ISolidBody CreatePatchSheet(ISurface surf, ICollection<IEdge> edges, ICollection<ITrimmedCurve> trimmedCurves)
        {
            var precise = Accuracy.LengthAccuracy;
            ICollection<ITrimmedCurve> curves = new List<ITrimmedCurve>();
            if (edges != null)
            {
                foreach (var edge in edges)
                {
                    if (!edge.IsDeleted)
                        curves.Add(edge);
                }
            }

            Set<ITrimmedCurve> newTCList = new Set<ITrimmedCurve>();
            if (surf != null)
            {
                // Each given trimmed curve is projected onto the single face of a temporary sheet
                // built from a clone of surf, and every resulting piece is collected. The
                // temporary sheet is disposed afterwards unless it is already deleted.
                if (trimmedCurves != null && trimmedCurves.Count > 0)
                {
                    var surfClone = surf.Clone();
                    var clonedSheet = DefaultModeler.Modeler.CreateModel().CreateSheet(surfClone);
                    foreach (var trimmedCurve in trimmedCurves)
                    {
                        var tcList = clonedSheet.Faces.GetFirstMember().ProjectCurveToSurface(trimmedCurve, null);
                        if (tcList != null)
                            newTCList.AddRange(tcList);
                    }
                    if (!clonedSheet.IsDeleted)
                        clonedSheet.Dispose();
                }
                else
                {
                    // With no trimmedCurves, edges that join into exactly one open composite get a
                    // closing curve between its two ends. On a plane this is a straight segment;
                    // on other surfaces it is a UV spline through points computed on surf, and it
                    // is skipped if spline creation returns null.
                    var cubList = CompositeCurveHelper.Create(curves, precise * precise);
                    if (cubList.Count == 1)
                    {
                        var cub = cubList.GetFirstMember();
                        if (!cub.IsClosed)
                        {
                            if (surf is IPlane)
                                newTCList.Add(new LineSegment(cub.StartPoint, cub.EndPoint));
                            else
                            {
                                var pt2dList = ComputeUVPoints(surf, cub);
                                var curve = DefaultModeler.Modeler.CreateSplineUV(pt2dList, surf);
                                if (curve != null)
                                    newTCList.Add(curve);
                            }
                        }
                    }
                }
            }
            else if (trimmedCurves != null)
            {
                // Without a surface, the given trimmed curves are used as they are.
                newTCList.AddRange(trimmedCurves);
            }

            // When there are no undeleted edges, the extra curves alone must form the loop.
            // Otherwise the loop starts from the edges, and every extra curve must attach through
            // Add or the method returns null.
            bool needSkip = curves.Count == 0;
            var tcs = needSkip ? newTCList : curves;
            var cubs = CompositeCurveHelper.Create(tcs, precise * precise);
            if (cubs.Count == 1)
            {
                var cub = cubs.GetFirstMember();
                if (!needSkip)
                {
                    foreach (var trimmedCurve in newTCList)
                    {
                        if (!cub.Add(trimmedCurve))
                            return null;
                    }
                }
                if (!cub.IsClosed)
                    return null;
                var sheet = DefaultModeler.Modeler.CreateModel().CreateTrimmedSheet(surf, precise, ListHelper.Create<ICollection<ITrimmedCurve>>(cub.TrimmedCurves), true);
                if (sheet == null)
                {
                    // The fallback covers only curves that are not point curves. It first uses
                    // plain boundary constraints and, if that returns null, retries with
                    // constraints carrying 10000 times LengthAccuracy.
                    var forcingCoverScale = 10000 * Accuracy.LengthAccuracy;
                    ICollection<BoundaryConstraint> constraints = new List<BoundaryConstraint>();
                    ICollection<BoundaryConstraint> boundConstraints = new List<BoundaryConstraint>();
                    foreach (var tCurve in cub.TrimmedCurves)
                    {
                        if (!(tCurve.Curve is IPointCurve))
                        {
                            constraints.Add(new BoundaryConstraint(tCurve, false));
                            boundConstraints.Add(new BoundaryConstraint(tCurve, forcingCoverScale));
                        }
                    }

                    sheet = DefaultModeler.Modeler.CoverCurves(constraints, EmptyCollection<GuideConstraint>.Default, null);
                    if (sheet == null)
                        sheet = DefaultModeler.Modeler.CoverCurves(boundConstraints, EmptyCollection<GuideConstraint>.Default, null);
                }
                return sheet;
            }
            return null;
        }

        /// <summary>
        /// Does nothing when either collection is empty. Otherwise it finds a neighbour edge around
        /// the first fin of the first edge and another around the first fin of the last edge. It
        /// appends a neighbour's geometry, with that neighbour's own curve and sense, only when
        /// both the end edge and the neighbour are circles.
        /// </summary>
        public static void CheckIfNeedToExpendEdgeGeomList(ICollection<IEdge> edges, List<IEdgeGeometry> edgeGeomList)
        {
            if (edges.Count < 1 || edgeGeomList.Count < 1)
                return;
            var firstEdge = edges.GetFirstMember();
            var lastEdge = edges.GetLastMember();
            var firstFin = firstEdge.Fins.GetFirstMember();
            var lastFin = lastEdge.Fins.GetFirstMember();
            var expandedFirstEdge = firstFin.Previous.Edge;
            var expandedLastEdge = firstFin.Next.Edge;
            // With one edge, the two candidates are the previous and next neighbours of its first
            // fin. With more edges, a previous neighbour that is itself in edges is replaced by
            // the next neighbour, and a last-edge next neighbour that is in edges is replaced by
            // its previous neighbour.
            if (edges.Count > 1)
            {
                if (edges.Contains(expandedFirstEdge))
                    expandedFirstEdge = expandedLastEdge;
                expandedLastEdge = lastFin.Next.Edge;
                if (edges.Contains(expandedLastEdge))
                    expandedLastEdge = lastFin.Previous.Edge;

            }
            if (firstEdge.Curve.IsType<ICircle>() && expandedFirstEdge.Curve.IsType<ICircle>())
                edgeGeomList.Add(new EdgeGeometry(expandedFirstEdge, expandedFirstEdge.Curve, expandedFirstEdge.IsReversed));
            // The second neighbour is skipped when it is the same edge as the first, so one edge
            // is not added twice.
            if (lastEdge.Curve.IsType<ICircle>() && expandedLastEdge.Curve.IsType<ICircle>() && expandedLastEdge != expandedFirstEdge)
                edgeGeomList.Add(new EdgeGeometry(expandedLastEdge, expandedLastEdge.Curve, expandedLastEdge.IsReversed));
        }
    }
}
