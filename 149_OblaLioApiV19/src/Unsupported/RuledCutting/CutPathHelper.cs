using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using OblaLio.Api.V19.Unsupported.Internal;
using OblaLio.Api.V19.Geometry;
using OblaLio.Api.V19.Modeler;

namespace OblaLio.Api.V19.Unsupported.RuledCutting
{
    using OblaLio.Api.V19.Modeler;

    /// <summary>
    /// Creates the patch boundaries from the two rail chains and cut lines. Periodic
    /// circles may be split into arcs, so that the profiles can align with the grid
    /// of patches on periodic faces.
    /// </summary>
    public static class CutPathHelper
    {
        private const int numPatchesForPeriodicFaces = 4;

        /// <summary>
        /// Convert a chain of fins into lines and arcs that run from the start point to the end point.
        /// The first and last segments are trimmed or extended with the closest segments of the chain
        /// so that they match the start and end points as well as possible.
        /// </summary>
        public static IList<ITrimmedCurve> ApproximateChain(IList<Fin> chain, Point start, Point end, bool splitPeriodicCircles, double approxTol)
        {
            // Handle the special case where the face is a single seam.
            // The start and end points should be the same, but this code
            // explicitly returns a zero length segment at the same point.
            if (start == end && chain.Count == 0)
            {
                var pointCurve = CurveSegment.Create(PointCurve.Create(start));

                return new ITrimmedCurve[] { pointCurve };
            }

            // Lines and circles can be used directly. All other curves must be approximated
            // as lines and/or arcs.
            var curves = GetLinesAndArcs(chain);
            if (curves.Count == 0)
            {
                curves = Unsupported.FinMethods.ApproximateChain(approxTol, chain, FitMethod.LinesAndArcs);
                if (curves.Count > 0)
                {
                    var firstFin = chain[0];
                    var firstEval = firstFin.IsReversed ?
                        firstFin.Edge.EvalProportion(1) :
                        firstFin.Edge.EvalProportion(0);

                    // Apparently, there are some circles that end up not being parameterized
                    // on the seam, so they can't be identified as complete circles. Fix that
                    // here.
                    if (curves.Count == 1 && curves[0].IsCompleteCircle())
                    {
                        var circle = ((IShape)curves[0]).GetGeometry<Circle>();
                        if (circle != null)
                        {
                            var firstPointOnCircle = firstEval.Point;
                            // A complete circle whose parameter zero lies away from the first
                            // fin's start would make the chain start in the wrong place. It is
                            // rebuilt with its X axis pointing at that start point, so that
                            // parameter 0 falls there.
                            if ((firstEval.Point - circle.Evaluate(0).Point).Magnitude >= approxTol)
                            {
                                var plane = circle.Plane;
                                var frame = circle.Frame;
                                var pointOnPlane = plane.ProjectPoint(firstPointOnCircle).Point;
                                var origin = frame.Origin;
                                var dirX = (pointOnPlane - origin).Direction;
                                var dirY = Direction.Cross(frame.DirZ, dirX);
                                curves[0] = CurveSegment.Create(
                                    Circle.Create(Frame.Create(origin, dirX, dirY), circle.Radius),
                                    Interval.Create(0, Math.PI * 2));
                            }
                        }
                    }

                    // The chain must run in the same direction as the first fin. If the chain
                    // tangent at its start points against the fin tangent, the whole approximated
                    // chain is reversed.
                    var startDer = !curves[0].IsReversed ?
                        curves[0].Geometry.Evaluate(curves[0].Bounds.Start).Derivative :
                        -curves[0].Geometry.Evaluate(curves[0].Bounds.Start).Derivative;
                    var endDer = (firstFin.IsReversed == firstFin.Edge.IsReversed) ?
                        firstEval.Derivative :
                        -firstEval.Derivative;
                    if (Vector.Dot(startDer, endDer) < 0)
                    {
                        curves = ReverseChain(curves);
                    }
                }
            }

            // These adjustments are needed only when the approximated chain misses the requested
            // start or end by at least approxTol.
            var adjustStart = (curves.First().StartPoint - start).Magnitude >= approxTol;
            var adjustEnd = (curves.Last().EndPoint - end).Magnitude >= approxTol;

            // If the curves match up well with the chain start and end points, then no adjustments are needed.
            if (!adjustStart && !adjustEnd)
            {
                // If the entire chain is a single circle that isn't split along a periodic
                // face, then split it now, so that the profiles can align with the grid.
                if (splitPeriodicCircles && curves.Count == 1 && chain.Count == 1 && chain[0].Loop.Face.IsPeriodic())
                {
                    var testCircle = curves[0];
                    if (testCircle.IsCompleteCircle() || testCircle.IsCompleteEllipse())
                    {
                        var isCompleteEllipse = testCircle.IsCompleteEllipse();
                        // With numPatchesForPeriodicFaces at 4, a full circle is split into four
                        // quarter arcs.
                        testCircle.TrySplitSegment(numPatchesForPeriodicFaces, out var outputChain);
                        curves = outputChain.ToList();
                    }
                }

                return curves;
            }

            // Keep only the portion of the chain from the start curve through the end curve.
            var startSeg = GetNearestSegment(curves, start);
            var endSeg = GetNearestSegment(curves, end);
            // The walk starts at the segment after startSeg and stops before endSeg, so both are
            // excluded here; the adjustments below add them back, whole or trimmed, when they
            // touch the range.
            curves = curves.WalkAround(startSeg).SkipWhile(segment => segment == startSeg).TakeWhile(segment => segment != endSeg).ToList();

            // Adjust the curves to match the start and end point as well as possible.
            if (adjustStart && startSeg != null)
            {
                // If startSeg already begins at the start point, it is kept whole.
                if ((startSeg.StartPoint - start).Magnitude < approxTol)
                {
                    curves.Insert(0, startSeg);
                }
                else if ((startSeg.EndPoint - start).Magnitude >= approxTol)
                {
                    var param = startSeg.ProjectPoint(start).Param;
                    startSeg.TrySplitSegment(param, out var _, out var twigSeg);
                    curves.Insert(0, twigSeg);
                }
            }
            else if (startSeg != null && startSeg != endSeg)
            {
                curves.Insert(0, startSeg);
            }

            if (adjustEnd && endSeg != null)
            {
                if ((endSeg.EndPoint - end).Magnitude < approxTol)
                {
                    curves.Add(endSeg);
                }
                else if ((endSeg.StartPoint - end).Magnitude >= approxTol)
                {
                    var param = endSeg.ProjectPoint(end).Param;
                    endSeg.TrySplitSegment(param, out var twigSeg, out var _);
                    curves.Add(twigSeg);
                }
            }
            else if (endSeg != null && startSeg != endSeg)
            {
                curves.Add(endSeg);
            }

            return curves;
        }

        /// <summary>
        /// Make rails for left and right sides of patch boundaries, and orient left and 
        /// right appropriately with respect to this face.
        /// 
        /// The loop that is closest to the top of the start cut line is seen as the
        /// left rail.
        /// </summary>
        public static Bounds<IList<Fin>> GetRails(Bounds<CutLine> cutBounds, Face face)
        {
            IList<Fin> leftChain, rightChain;
            var loops = face.Loops.Where(loop => loop.IsOuter).ToList();
            // With two outer loops, as on a face with two separate boundaries, each loop becomes
            // one rail. The loop nearer to the top of the start cut line is chosen as the left
            // rail.
            if (loops.Count == 2)
            {
                // Set the test point to the top of the front cut line, which is on the left.
                var testPt = cutBounds.Start.Top;

                // Find the shortest distance between all vertices and edges.
                var minDistOfLoop0 = loops[0].Edges.Any() ?
                    loops[0].Edges.Select(edge => edge.ProjectPoint(testPt).Point).Select(p => (p - testPt).Magnitude).Min() :
                    loops[0].Vertices.Select(v => (v.Position - testPt).Magnitude).Min();
                var minDistOfLoop1 = loops[1].Edges.Any() ?
                    loops[1].Edges.Select(edge => edge.ProjectPoint(testPt).Point).Select(p => (p - testPt).Magnitude).Min() :
                    loops[1].Vertices.Select(v => (v.Position - testPt).Magnitude).Min();

                if (minDistOfLoop0 < minDistOfLoop1)
                {
                    // The left rail runs from the end cut line's top to the start cut line's top,
                    // and the right rail runs from the start bottom to the end bottom, so the
                    // rails go round the loop in opposite directions.
                    leftChain = GetChain(loops[0], cutBounds.End.Top, cutBounds.Start.Top);
                    rightChain = GetChain(loops[1], cutBounds.Start.Bottom, cutBounds.End.Bottom);
                }
                else
                {
                    leftChain = GetChain(loops[1], cutBounds.End.Top, cutBounds.Start.Top);
                    rightChain = GetChain(loops[0], cutBounds.Start.Bottom, cutBounds.End.Bottom);
                }
            }
            else
            {
                // For other cases, there is just one loop that represents
                // the whole side. Divide it into two chains.
                var loop = loops[0];
                leftChain = GetChain(loop, cutBounds.End.Top, cutBounds.Start.Top);
                rightChain = GetChain(loop, cutBounds.Start.Bottom, cutBounds.End.Bottom);
            }

            return new Bounds<IList<Fin>>(leftChain, rightChain);
        }

        /// <summary>
        /// Intersect curves on the left of the profile with curves on the right of the
        /// profile and create patches. 
        /// 
        /// Start from the top and go down, splitting segments where the cut lines of
        /// the other side separate them.
        /// </summary>
        public static IEnumerable<Bounds<ITrimmedCurve>> GetPatches(DesignFace desFace, Bounds<CutLine> cutBounds, bool splitPeriodicCircles, double maxMachineAngle, double approxTol)
        {
            // Rails are module curves intended as the left and right sides of a profile.
            var rails = GetRails(cutBounds, desFace.Shape);
            var topChain = ApproximateChain(rails.Start, cutBounds.End.Top, cutBounds.Start.Top, splitPeriodicCircles, approxTol);
            // The left chain was built running from end to start, so it is reversed to run from
            // the start cut line like the bottom chain. Both walks then advance in the same
            // direction.
            topChain = ReverseChain(topChain);
            var bottomChain = ApproximateChain(rails.End, cutBounds.Start.Bottom, cutBounds.End.Bottom, splitPeriodicCircles, approxTol);
            var shape = desFace.Shape;
            var cutter = Cutter.GetCutter(cutBounds, shape, maxMachineAngle);

            // Walk the two chains one segment at a time, yielding patch boundaries that pair
            // the interleaved edges on the left and right sides of the profile.
            using (var topWalker = topChain.GetEnumerator())
            using (var bottomWalker = bottomChain.GetEnumerator())
            {
                // Initialize the starting values for each chain.
                var topSegment = GetNextSegment(topWalker, cutter, out var topStartPoint, out var topEndPoint, out var topEndLine);
                // A single seam face gives a single zero length point curve, which would otherwise
                // be paired as a degenerate edge.
                if (topSegment.IsA<PointCurve>())
                {
                    // The top chain can start with a point, which is ignored here.
                    topSegment = null;
                }
                var bottomSegment = GetNextSegment(bottomWalker, cutter, out var bottomStartPoint, out var bottomEndPoint, out var bottomEndLine);
                if (bottomSegment.IsA<PointCurve>())
                {
                    // Since the bottom chain can start with a point, and also create a
                    // problem with cut lines in periodic cases, simply ignore point
                    // curves in this position.
                    bottomSegment = null;
                }

                while (topSegment != null && bottomSegment != null)
                {
                    // A pair is closed when the bottom end point lies within approxTol of the cut
                    // line through the top end point, meaning both sides reach the same cut line
                    // together.
                    if ((topEndLine.Value.ProjectPoint(bottomEndPoint).Point - bottomEndPoint).Magnitude <= approxTol)
                    {
                        // If the end points align, yield both curves and continue with the next segments.
                        yield return new Bounds<ITrimmedCurve>(topSegment, bottomSegment);
                        topSegment = GetNextSegment(topWalker, cutter, out topStartPoint, out topEndPoint, out topEndLine);
                        bottomSegment = GetNextSegment(bottomWalker, cutter, out bottomStartPoint, out bottomEndPoint, out bottomEndLine);
                    }
                    else
                    {
                        // Project each point onto the cutter's parameter space, actually an infinite line
                        // up the length of the body, so assume that the length is defined by [0,1], rather
                        // than the true length of the path.
                        var topStartProportion = cutter.GetProportion(topStartPoint);
                        var bottomStartProportion = cutter.GetProportion(bottomStartPoint);
                        var topEndProportion = cutter.GetProportion(topEndPoint);
                        var bottomEndProportion = cutter.GetProportion(bottomEndPoint);

                        // On periodic or closed cutters the proportion wraps at 1, so a start near
                        // 0.98 and one near 0.02 are really neighbours. Adding 1 to the smaller
                        // brings them within 0.5 of each other: 0.02 becomes 1.02 against 0.98.
                        if (cutter.IsPeriodic || cutter.IsClosed)
                        {
                            // The top or the bottom could start at 0 in a periodic or closed body, which would
                            // make the other proportion 1. To make sure that was the 0 (or number just under 1)
                            // I just add 1 to whichever proportion would be smaller.
                            if (topStartProportion - bottomStartProportion > 0.5)
                            {
                                while (topStartProportion - bottomStartProportion > 0.5)
                                    bottomStartProportion += 1;
                            }
                            else if (bottomStartProportion - topStartProportion > 0.5)
                            {
                                while (bottomStartProportion - topStartProportion > 0.5)
                                    topStartProportion += 1;
                            }

                            // Similarly, make sure that the paths across the cutter have
                            // increasing values of proportion.
                            if (topEndProportion <= topStartProportion && topSegment.Length > 0)
                            {
                                while (topEndProportion <= topStartProportion)
                                    topEndProportion += 1;
                            }
                            if (bottomEndProportion <= bottomStartProportion && bottomSegment.Length > 0)
                            {
                                while (bottomEndProportion <= bottomStartProportion)
                                    bottomEndProportion += 1;
                            }
                        }

                        // The side whose end comes first along the cutter stays whole, and the
                        // other side is split where the cut line through that end crosses it.
                        if (topEndProportion < bottomEndProportion)
                        {
                            // Cut the bottom segment where the top separates. Except when the separation point
                            // is before the bottom segment even starts.
                            var separation = bottomSegment.GetClosestSeparation(CurveSegmentHelper.CreateLongSegment(topEndLine.Value));
                            // The projection may return a parameter one period outside the segment
                            // bounds on periodic geometry, so it is shifted back before comparing
                            // against the bounds.
                            var splitParam = bottomSegment.AdjustParamForPeriodicity(bottomSegment.Geometry.ProjectPoint(separation.PointA).Param);

                            // A split at or before the segment start means the top segment ends
                            // before the bottom one begins, so the top is paired with a single
                            // point and the bottom waits for the next top segment.
                            if (splitParam <= bottomSegment.Bounds.Start)
                            {
                                yield return new Bounds<ITrimmedCurve>(topSegment, CurveSegment.Create(PointCurve.Create(separation.PointA)));

                                topSegment = GetNextSegment(topWalker, cutter, out topStartPoint, out topEndPoint, out topEndLine);
                            }
                            else
                            {
                                bottomSegment.TrySplitSegment(splitParam, out var head, out var twig);
                                // A split is used only when the remainder is longer than the
                                // linear resolution. Otherwise the whole bottom segment is paired
                                // with the top and both sides advance.
                                if (twig.Length > Accuracy.LinearResolution)
                                {
                                    // A head shorter than the linear resolution would give a
                                    // degenerate edge, so a point is paired with the top instead,
                                    // and the bottom segment is kept unsplit for the next round.
                                    if (head.Length < Accuracy.LinearResolution)
                                    {
                                        yield return new Bounds<ITrimmedCurve>(topSegment, CurveSegment.Create(PointCurve.Create(separation.PointA)));

                                        topSegment = GetNextSegment(topWalker, cutter, out topStartPoint, out topEndPoint, out topEndLine);
                                    }
                                    else
                                    {
                                        yield return new Bounds<ITrimmedCurve>(topSegment, head);

                                        topSegment = GetNextSegment(topWalker, cutter, out topStartPoint, out topEndPoint, out topEndLine);
                                        // The remainder becomes the current bottom segment, and
                                        // its end line is rebuilt for it, without advancing the
                                        // enumerator.
                                        bottomSegment = GetSegmentPoints(twig, cutter, out bottomStartPoint, out bottomEndPoint, out bottomEndLine);
                                    }
                                }
                                else
                                {
                                    yield return new Bounds<ITrimmedCurve>(topSegment, bottomSegment);

                                    // No split was possible because the difference is less than the linear resolution.
                                    topSegment = GetNextSegment(topWalker, cutter, out topStartPoint, out topEndPoint, out topEndLine);
                                    bottomSegment = GetNextSegment(bottomWalker, cutter, out bottomStartPoint, out bottomEndPoint, out bottomEndLine);
                                }
                            }
                        }
                        else
                        {
                            // Cut the top segment where the bottom separates.
                            var separation = topSegment.GetClosestSeparation(CurveSegmentHelper.CreateLongSegment(bottomEndLine.Value));
                            var splitParam = topSegment.AdjustParamForPeriodicity(topSegment.Geometry.ProjectPoint(separation.PointA).Param);

                            // This mirrors the bottom branch: the bottom ends before the top
                            // begins, so it is paired with a point on the top side.
                            if (splitParam <= topSegment.Bounds.Start)
                            {
                                yield return new Bounds<ITrimmedCurve>(CurveSegment.Create(PointCurve.Create(separation.PointA)), bottomSegment);

                                bottomSegment = GetNextSegment(bottomWalker, cutter, out bottomStartPoint, out bottomEndPoint, out bottomEndLine);
                            }
                            else
                            {
                                topSegment.TrySplitSegment(splitParam, out var head, out var twig);
                                if (twig.Length > Accuracy.LinearResolution)
                                {
                                    if (head.Length < Accuracy.LinearResolution)
                                    {
                                        yield return new Bounds<ITrimmedCurve>(CurveSegment.Create(PointCurve.Create(separation.PointA)), bottomSegment);

                                        bottomSegment = GetNextSegment(bottomWalker, cutter, out bottomStartPoint, out bottomEndPoint, out bottomEndLine);
                                    }
                                    else
                                    {
                                        yield return new Bounds<ITrimmedCurve>(head, bottomSegment);

                                        topSegment = GetSegmentPoints(twig, cutter, out topStartPoint, out topEndPoint, out topEndLine);
                                        bottomSegment = GetNextSegment(bottomWalker, cutter, out bottomStartPoint, out bottomEndPoint, out bottomEndLine);
                                    }
                                }
                                else
                                {
                                    yield return new Bounds<ITrimmedCurve>(topSegment, bottomSegment);

                                    // No split was possible because the difference is less than the linear resolution.
                                    topSegment = GetNextSegment(topWalker, cutter, out topStartPoint, out topEndPoint, out topEndLine);
                                    bottomSegment = GetNextSegment(bottomWalker, cutter, out bottomStartPoint, out bottomEndPoint, out bottomEndLine);
                                }
                            }
                        }
                    }
                }

                // Handle any remaining segments in case chains are slightly different due to tolerances.
                while (topSegment != null)
                {
                    var sharedPoint = PointCurve.Create(bottomChain.Last().EndPoint);

                    yield return new Bounds<ITrimmedCurve>(topSegment, CurveSegment.Create(sharedPoint));

                    topSegment = GetNextSegment(topWalker, cutter, out topStartPoint, out topEndPoint, out topEndLine);
                }

                while (bottomSegment != null)
                {
                    var sharedPoint = PointCurve.Create(topChain.Last().EndPoint);

                    yield return new Bounds<ITrimmedCurve>(CurveSegment.Create(sharedPoint), bottomSegment);

                    bottomSegment = GetNextSegment(bottomWalker, cutter, out bottomStartPoint, out bottomEndPoint, out bottomEndLine);
                }
            }
        }

        /// <summary>
        /// Try to create a downward cut line from the outer vertices of the face that lie
        /// on the line through the point in the down direction.
        /// </summary>
        public static bool TryCreateCutLine(Face face, Point point, Direction down, double maxAngle, out CutLine cutline)
        {
            // In this cut line code, downward cut lines are defined.
            if (down.Z >= 0 || !CheckCutAngle(down, maxAngle))
            {
                // The out value is always assigned, even on failure, as a zero length line at the
                // input point.
                cutline = new CutLine(point, point, down);

                return false;
            }

            var line = Line.Create(point, down);

            // Find the outer vertices that lie on the line.
            var intersections = face
                .OuterVertices()
                .Select(vertex => new { vertex, vtxPoint = vertex.Position })
                .Where(a => line.ContainsVertex(a.vertex, Cutter.FitTolerance))
                .Select(a => a.vtxPoint)
                .Cache();

            // If there are no intersections, no cut line can be made.
            if (intersections.Count == 0)
            {
                cutline = new CutLine(point, point, down);
                return false;
            }

            var downVec = down.UnitVector;

            // Find the top and bottom points.
            var bottom = intersections.MinBy(p => Vector.Dot(downVec, p.Vector));
            var top = intersections.MaxBy(p => Vector.Dot(downVec, p.Vector));

            cutline = new CutLine(bottom, top, down);

            return true;
        }

        /// <summary>
        /// If a surface is ruled in a direction, then that direction is a cut direction. If
        /// it's ruled in both directions, then it's a rectangle in parameter space.
        /// </summary>
        public static bool CheckRuled(Surface surface, BoxUV boxUV, double maxAngle)
        {
            var surfRuled = surface.IsRuled;

            // A surface ruled in neither direction offers no straight cut direction.
            if (!surfRuled.U && !surfRuled.V) { return false; }

            // A surface ruled in both directions is accepted without checking the cut angle.
            if (surfRuled.U && surfRuled.V) { return true; }

            // The cut direction is sampled only at the centre of the UV box, and is taken to hold
            // for the whole face.
            var eval = surface.Evaluate(boxUV.Center);

            var cutDirection = surfRuled.U ?
                eval.DerivativeU.Direction :
                eval.DerivativeV.Direction;

            return CheckCutAngle(cutDirection, maxAngle);
        }

        /// <summary>
        /// Use the angle of separation between the z axis and the cut line to
        /// determine if the cut direction is within the maximum angle.
        /// </summary>
        public static bool CheckCutAngle(Direction cutDir, double maxAngle)
        {
            // Measuring against -Z and folding angles above pi/2 makes up and down directions
            // equivalent. For example, 170 degrees becomes 10 degrees.
            var angle = Math.Abs(cutDir.GetAngle(-Direction.DirZ));

            if (angle > (Math.PI / 2)) { angle = Math.PI - angle; }

            return angle < maxAngle;
        }

        /// <summary>
        /// Create chains of contiguous patches, and add in cut lines on all terminating sides.
        /// Chains are in the order of the adjacent faces. Anything that could not be chained
        /// will be a chain of length 1.
        /// </summary>
        public static ICollection<List<CutFaceData>> CreateTerminatedChains(HashSet<DesignFace> desFaces, double maxAngle)
        {
            var chains = CreateChains(desFaces);

            foreach (var chain in chains)
            {
                TerminateChain(chain, maxAngle);
            }

            return chains;
        }

        /// <summary>
        /// These adjacentFaces will constitute a chain as specified above. Any face who doesn't
        /// have a partner ends up in a chain on it's own.
        /// </summary>
        public static ICollection<List<CutFaceData>> CreateChains(HashSet<DesignFace> desFaces)
        {
            var chains = new Dictionary<CutFaceData, List<CutFaceData>>();

            // A single face skips adjacency analysis and forms a chain with no cut lines assigned.
            if (desFaces.Count == 1)
            {
                var cutFaceData = CutFaceData.Create(desFaces.FirstOrDefault());

                return new List<List<CutFaceData>>() { new[] { cutFaceData }.ToList() };
            }

            // First create all pairs of cut face data, a design face and its cut lines
            var desFaceToCutFaceDataPair = desFaces.ToDictionary(desFace => desFace, CutFaceData.Create);

            // Create a collection of unplaced cutFaceData
            var unplacedCutFaceDataPairs = new HashSet<CutFaceData>(desFaceToCutFaceDataPair.Values);

            while (unplacedCutFaceDataPairs.Count > 0)
            {
                // Pull an unplaced pair from the pool of unplaced pairs.
                var currentCutFaceData = unplacedCutFaceDataPairs.First();

                // Start a new chain, keyed by its first entry.
                var desBody = currentCutFaceData.DesignFace.Parent;
                var chain = new List<CutFaceData>();
                // Chains are keyed by their first entry, so that a later chain reaching this face
                // can splice it onto its own end.
                chains[currentCutFaceData] = chain;

                // While we haven't run out of partners...
                while (true)
                {
                    // Remove the cutFaceData we are looking at from the pool of unplaced chains.
                    unplacedCutFaceDataPairs.Remove(currentCutFaceData);

                    // Add it to the end of the chain.
                    chain.Add(currentCutFaceData);

                    // First, we collect the adjacent faces, which we will know are useful when we
                    // encounter a vertex that we can intersect one or more faces at.
                    var face = currentCutFaceData.DesignFace.Shape;
                    var adjacentFaces = new HashSet<Face>(face.AdjacentFaces);

                    // Now, we collect ALL of the intersected faces, their DesignFaces, Vertices,
                    // and group them by the DesignFace.
                    var desFacesByNextVertex = (from vertex in face.OuterVertices()
                                                from otherFace in vertex.Faces

                                                // Don't want to reach the current design face again.
                                                where otherFace != face

                                                // Try to keep it adjacent.
                                                where adjacentFaces.Contains(otherFace)

                                                // Faster by getting only if needed.
                                                let otherDesFace = desBody.GetDesignFace(otherFace)

                                                // Only want selected faces.
                                                where desFaces.Contains(otherDesFace)

                                                // Want to know which ones intersect it.
                                                select new { vertex, next = otherDesFace }).ToList();

                    // Group the shared vertices by the design face that they lead to.
                    var entriesList = desFacesByNextVertex
                        .GroupBy(entry => entry.next, entry => entry.vertex)
                        .ToList();

                    // Split the vertices into contiguous runs, and keep the runs that have a
                    // negative z-share, together with that z-share.
                    var shareList = CreateVertexChains(face, entriesList)
                        .Select(entry => new { entry, zShare = ComputeZShare(entry) })
                        .Where(a => a.zShare < 0)
                        .Select(a => new KeyValuePair<IGrouping<KeyValuePair<int, DesignFace>, Vertex>, double>(a.entry, a.zShare))
                        .ToList();

                    // No vertices at which to continue chaining.
                    if (shareList.Count == 0) { break; }

                    // Of the remaining sections, we pick the one with the minimum z-share.
                    var entryPair = shareList.MinBy(item => item.Value).Key;

                    // Find its limiting points, the endpoints of the new cut lines, and sort them
                    // on height.
                    var sortedVtxs = entryPair.OrderBy(vertex => vertex.Position.Z).ToList();

                    // We need:
                    // cutline: endpoints A, B
                    // surface: endpoint(s) on cutline, vector from endpoint to other endpoint
                    // desFace: new current design face
                    // cutDir: direction of the cut line

                    // For a single shared vertex, sortedVtxs.Count == 1. Otherwise, sortedVtxs.Count >= 2.
                    CutLine cutline;
                    // A single shared vertex gives no second point, so the direction comes from
                    // the straight line where the two surfaces intersect through that vertex.
                    if (sortedVtxs.Count == 1)
                    {
                        // Take the point and intersect the two surfaces.
                        var vtx = sortedVtxs.First();
                        var vtxPt = vtx.Position;
                        var destShape = face.Geometry.IntersectSurface(entryPair.Key.Value.Shape.Geometry);

                        // Find the line of the intersection that contains the point.
                        var line = destShape.Curves.Select(segment => segment.Geometry).OfType<Line>()
                            .FirstOrDefault(curve => curve.ContainsPoint(vtxPt));

                        // If it can't be found, then everything is suspect.
                        if (line == null) { break; }

                        // Use the downward direction of the line as the cut direction.
                        var cutDir = line.Direction.GetDown();

                        cutline = new CutLine(vtxPt, vtxPt, cutDir);
                    }
                    else
                    {
                        // Get the two vertex positions.
                        var botPt = sortedVtxs.Last().Position;
                        var topPt = sortedVtxs.First().Position;

                        // Make sure the new cut lines are on both surfaces.
                        var cutMiddle = Point.Origin + ((botPt.Vector + topPt.Vector) / 2);
                        // The midpoint of the two vertices must lie on both surfaces within
                        // FitTolerance, or the segment between them is not a shared straight line
                        // and chaining stops.
                        if ((face.Geometry.ProjectPoint(cutMiddle).Point - cutMiddle).Magnitude > Cutter.FitTolerance) { break; }
                        if ((entryPair.Key.Value.Shape.Geometry.ProjectPoint(cutMiddle).Point - cutMiddle).Magnitude > Cutter.FitTolerance) { break; }

                        // Create the cut line already.
                        var cutDir = (topPt - botPt).Direction;
                        cutline = new CutLine(botPt, topPt, cutDir);
                    }

                    // Assign this cut line to the currentDesFace as the end and the entry as the beginning.
                    var nextDesFace = entryPair.Key.Value;
                    var nextCutFaceData = desFaceToCutFaceDataPair[nextDesFace];

                    currentCutFaceData.EndCut = cutline;
                    nextCutFaceData.StartCut = cutline;

                    // If it's gone full circle...
                    if (nextCutFaceData == chain[0])
                    {
                        break;
                    }
                    else
                    {
                        // If the next face starts an existing chain, append that chain to this one.
                        // Otherwise continue with the next face if it is still unplaced.
                        List<CutFaceData> entryChain;
                        // If the next face heads an earlier chain, that chain is spliced on and
                        // removed from the dictionary, so every face appears in only one chain.
                        if (chains.TryGetValue(nextCutFaceData, out entryChain))
                        {
                            chains.Remove(entryChain[0]);
                            chain.AddRange(entryChain);

                            break;
                        }
                        else if (unplacedCutFaceDataPairs.Contains(nextCutFaceData))
                        {
                            currentCutFaceData = nextCutFaceData;
                        }
                        else
                        {
                            break;
                        }
                    }
                } // While chained to any other DesignFace
            }

            // Return the chains.
            return chains.Values;
        }

        /// <summary>
        /// Terminate a chain at the first and last face in the chain by adding cut lines.
        /// </summary>
        public static void TerminateChain(List<CutFaceData> chain, double maxAngle)
        {
            var firstCutData = chain.First();
            var lastCutData = chain.Last();

            // Nothing to do if both ends already have cut lines.
            if (firstCutData.StartCut != null && lastCutData.EndCut != null) { return; }

            var face = firstCutData.DesignFace.Shape;
            var boxUV = face.BoxUV;
            var surface = face.Geometry;
            var reversed = face.IsReversed;

            // Look at the surface types and face params everywhere.
            var surfRuled = surface.IsRuled;

            // If the chain is a single face that wraps all the way around, then cut it along the seam.
            if (chain.Count == 1 &&
                surface.Parameterization.U.Form == ParamForm.Periodic &&
                surfRuled.V &&
                (face.IsPeriodic() || Accuracy.CompareAngles(boxUV.RangeU.Span, surface.Parameterization.U.GetPeriod()) >= 0))
            {
                var cutLine = CreateCutLine(face, PointUV.Create(0, boxUV.RangeV.Start), PointUV.Create(0, boxUV.RangeV.End));

                firstCutData.StartCut = cutLine;
                lastCutData.EndCut = cutLine;

                return;
            }

            if (chain.Count == 1 &&
                surface.Parameterization.V.Form == ParamForm.Periodic &&
                surfRuled.U &&
                (face.IsPeriodic() || Accuracy.CompareAngles(boxUV.RangeV.Span, surface.Parameterization.V.GetPeriod()) >= 0))
            {
                var cutLine = CreateCutLine(face, PointUV.Create(boxUV.RangeU.Start, 0), PointUV.Create(boxUV.RangeU.End, 0));

                firstCutData.StartCut = cutLine;
                lastCutData.EndCut = cutLine;

                return;
            }

            if (firstCutData.StartCut == null)
            {
                // For planar faces, e1 is horizontal within the plane and e2 is the in-plane
                // direction toward Z, used to find the highest extreme point.
                if (face.TryGetPlanarNormal(out var normal))
                {
                    // Use the normal to try to stay static.
                    var e1 = Direction.Cross(normal, Direction.DirZ);
                    var e2 = Direction.Cross(normal, e1);

                    // The north must favor the z-axis for boolean capping.
                    var north = face.GetExtremePoint(e1, e2, normal);

                    Point northEdge;
                    Direction downwardCutDir;
                    // If no edge direction is found at the extreme point, the cut runs along e2
                    // from the extreme point itself.
                    if (!TryGetEdgeDirection(face, e2, north, out northEdge, out downwardCutDir))
                    {
                        northEdge = north;
                        downwardCutDir = e2;
                    }

                    CutLine cutLine;
                    // If this fails, StartCut stays null and the chain start is left without a cut
                    // line.
                    if (TryCreateCutLine(face, northEdge, downwardCutDir, maxAngle, out cutLine))
                    {
                        firstCutData.StartCut = cutLine;
                    }
                }
                else
                {
                    // Surfaces whose ruled flags cannot tell what to do must do the tests with
                    // respect to some point on the surface, and assume that the point is
                    // representative of the collection.
                    var cutLines = GetCutLines(face, boxUV, surface, reversed, surfRuled, maxAngle);
                    firstCutData.StartCut = cutLines.Start;

                    // It's possible that the last data is the first data, and if so, the end
                    // can be assigned now as well.
                    if (chain.Count == 1)
                    {
                        lastCutData.EndCut = cutLines.End;

                        return;
                    }
                }
            }

            // Repeat for the end of the list.
            if (lastCutData.EndCut == null)
            {
                if (firstCutData != lastCutData)
                {
                    // Reset the data.
                    face = lastCutData.DesignFace.Shape;
                    boxUV = face.BoxUV;
                    surface = face.Geometry;
                    reversed = face.IsReversed;
                    surfRuled = surface.IsRuled;
                }

                if (face.TryGetPlanarNormal(out var normal))
                {
                    // Use the normal to try to stay static.
                    var e1 = Direction.Cross(Direction.DirZ, normal);
                    var e2 = Direction.Cross(e1, normal);

                    // The south must favor the z-axis for boolean capping.
                    var south = face.GetExtremePoint(e1, e2, normal);

                    Point southEdge;
                    Direction downwardCutDir;
                    if (!TryGetEdgeDirection(face, e2, south, out southEdge, out downwardCutDir))
                    {
                        southEdge = south;
                        downwardCutDir = e2;
                    }

                    CutLine cutLine;
                    if (TryCreateCutLine(face, southEdge, downwardCutDir, maxAngle, out cutLine))
                    {
                        lastCutData.EndCut = cutLine;
                    }
                }
                else
                {
                    var cutLines = GetCutLines(face, boxUV, surface, reversed, surfRuled, maxAngle);
                    lastCutData.EndCut = cutLines.End;
                }
            }
        }

        /// <summary>
        /// Create a cut line at the extreme limits of a face.
        /// </summary>
        private static bool TryCreateCutLienAtExtremePoint(Face face, Point point, Direction normal, double maxAngle, out CutLine cutLine)
        {
            cutLine = null;
            var yDir = Direction.Cross(normal, Direction.DirZ);
            Point endPoint;
            if (!face.MarchToExtremity(point, yDir, -Direction.DirZ, out endPoint))
                return false;

            Direction downDir;
            Point vtxPoint;
            if (!TryGetEdgeDirection(face, -Direction.DirZ, endPoint, out vtxPoint, out downDir))
                return false;

            return TryCreateCutLine(face, vtxPoint, downDir, maxAngle, out cutLine);
        }

        /// <summary>
        /// Returns the geometry as a line, circle, or an ellipse that is nearly circular.
        /// </summary>
        private static Curve GetLineOrCircle(Edge edge)
        {
            var curve = edge.Geometry;
            if (curve is Line line) { return line; }

            if (curve is Circle circle) { return circle; }

            if (curve is Ellipse ellipse)
            {
                // An ellipse whose radii differ by less than the linear resolution is treated as a
                // circle, using the mean radius. For example, radii of 10.0 and 10.0 minus 1e-9
                // give a radius of about 10.
                if (ellipse.MajorRadius - ellipse.MinorRadius < Accuracy.LinearResolution)
                {
                    return Circle.Create(ellipse.Frame, 0.5 * (ellipse.MajorRadius + ellipse.MinorRadius));
                }
            }

            return null;
        }

        /// <summary>
        /// Return just the lines and arcs from a chain, or an empty collection if any of the
        /// geometry are not lines, circles, or ellipses that are nearly circles.
        /// </summary>
        private static IList<ITrimmedCurve> GetLinesAndArcs(IList<Fin> fins)
        {
            var chain = new List<ITrimmedCurve>();

            foreach (var fin in fins)
            {
                var edge = fin.Edge;
                var curve = GetLineOrCircle(edge);

                if (curve == null) { return new List<ITrimmedCurve>(); }

                ITrimmedCurve segment;

                // An edge that starts and ends at the same vertex is a closed curve, and its whole
                // geometry is used.
                if (edge.StartVertex == edge.EndVertex)
                {
                    segment = CurveSegment.Create(curve);
                }
                else
                {
                    var start = curve.ProjectPoint(edge.IsReversed ? edge.EndVertex.Position : edge.StartVertex.Position).Param;
                    var end = curve.ProjectPoint(edge.IsReversed ? edge.StartVertex.Position : edge.EndVertex.Position).Param;

                    // Keep the interval increasing on periodic curves.
                    if (start > end && curve.Parameterization.Form == ParamForm.Periodic) { end += curve.Parameterization.GetPeriod(); }

                    segment = CurveSegment.Create(curve, Interval.Create(start, end));
                }

                // The segment is flipped when the fin's sense differs from the edge's, so the
                // chain follows the loop direction.
                chain.Add(fin.IsReversed == edge.IsReversed ? segment : segment.GetReverse());
            }

            return chain;
        }

        /// <summary>
        /// Find the segment that is closest to a point.
        /// </summary>
        private static ITrimmedCurve GetNearestSegment(IEnumerable<ITrimmedCurve> segments, Point pt)
        {
            var minPos = double.MaxValue;
            ITrimmedCurve nearest = null;

            foreach (var segment in segments)
            {
                var dist = (segment.ProjectPoint(pt).Point - pt).Magnitude;
                // With ties, the first segment found is kept. An empty list returns null.
                if (minPos > dist)
                {
                    minPos = dist;
                    nearest = segment;
                }
            }

            return nearest;
        }

        /// <summary>
        /// Advance the iterator and set up the cache for checking corner crossings.
        /// </summary>
        private static ITrimmedCurve GetNextSegment(IEnumerator<ITrimmedCurve> en, Cutter cutter, out Point stPoint, out Point enPoint, out Lazy<Line> enLine)
        {
            if (!en.MoveNext())
            {
                stPoint = Point.Origin;
                enPoint = Point.Origin;
                enLine = null;

                return null;
            }

            return GetSegmentPoints(en.Current, cutter, out stPoint, out enPoint, out enLine);
        }

        /// <summary>
        /// Cache the end point of a segment and compute a line at that point.
        /// </summary>
        private static ITrimmedCurve GetSegmentPoints(ITrimmedCurve segment, Cutter cutter, out Point stPoint, out Point enPoint, out Lazy<Line> enLine)
        {
            stPoint = segment.StartPoint;
            enPoint = segment.EndPoint;

            // Make sure the values are sticky for the lambda.
            var cutPoint = enPoint;
            enLine = new Lazy<Line>(() => Line.Create(cutPoint, cutter.GetCutDirection(cutPoint)), LazyThreadSafetyMode.None);

            return segment;
        }

        /// <summary>
        /// Flip the list of segments and each segment within it.
        /// </summary>
        private static IList<ITrimmedCurve> ReverseChain(IEnumerable<ITrimmedCurve> chain)
        {
            return chain.Select(entry => entry.GetReverse()).Reverse().ToList();
        }

        /// <summary>
        /// Determine if the split param is within the segment. If not, shift it by a period
        /// of its geometry.
        /// </summary>
        private static double AdjustParamForPeriodicity(this ITrimmedCurve segment, double t)
        {
            var param = segment.Geometry.Parameterization;
            if (param.Form == ParamForm.Periodic)
            {
                var period = param.GetPeriod();
                var bounds = segment.Bounds;

                // The parameter is shifted by one period only, so a value more than a period
                // outside the bounds stays outside.
                if (!bounds.Contains(t))
                {
                    if (t < bounds.Start) { t += period; }
                    else { t -= period; }
                }
            }

            return t;
        }

        /// <summary>
        /// If the edge has an approximate line, see if the point is within
        /// Cutter.FitTolerance of the line and inside the edge bounds. Otherwise
        /// use the edge's own ContainsPoint method.
        /// </summary>
        private static bool EdgeContainsPoint(Edge edge, Point point)
        {
            var line = edge.GetApproximateLine();
            if (line != null)
            {

                // For approximate lines, use our more permissive tolerance
                if (!line.ContainsPoint(point, Cutter.FitTolerance)) { return false; }

                var extents = edge.Bounds;
                var param = line.ProjectPoint(point).Param;

                // The bounds are exclusive, so a point at an edge end is left to the vertex test
                // instead.
                return extents.Start < param && param < extents.End;
            }

            return edge.ContainsPoint(point);
        }

        /// <summary>
        /// Get the fin's edge and reversed flag.
        /// </summary>
        private static KeyValuePair<ITrimmedCurve, bool> GetSegmentAndReversed(Fin fin)
        {
            var edge = fin.Edge;
            var reversed = fin.IsReversed != edge.IsReversed;

            return new KeyValuePair<ITrimmedCurve, bool>(edge, reversed);
        }

        /// <summary>
        /// Make a chain, which is an ordered list of Fins, from the start point to the end point.
        /// The start and end may each lie on a vertex or on an edge of the loop.
        /// </summary>
        private static IList<Fin> GetChain(Loop loop, Point start, Point end)
        {
            IList<Fin> fins = new List<Fin>();
            var seenEdges = new HashSet<Edge>();

            foreach (var fin in loop.Fins)
            {
                var edge = fin.Edge;

                // For some cases, the loop fins will be processed in such
                // a way as to remove the second fin, and just process the first
                // fin. This can happen at the seam of a periodic cylinder.
                if (seenEdges.Contains(edge))
                    fins.Remove(fin.GetOtherFin());
                else
                {
                    fins.Add(fin);
                    seenEdges.Add(edge);
                }
            }

            if (!fins.Any())
                return fins;

            // The loop is complete on periodic faces or when fins were removed at a seam.
            var isCompleteLoop = (loop.Face.IsPeriodic() || (fins.Count != seenEdges.Count));

            // Find the overlap.
            var stVertex = loop.Vertices.FirstOrDefault(v => v.ContainsPoint(start));
            // First throws if the point lies on neither a vertex nor any edge of the loop.
            var stFin = stVertex != null ? null : fins.First(fin => EdgeContainsPoint(fin.Edge, start));
            var enVertex = loop.Vertices.FirstOrDefault(v => v.ContainsPoint(end));
            var enFin = enVertex != null ? null : fins.First(fin => EdgeContainsPoint(fin.Edge, end));

            // The walking requires that a closed path be indicated with the same end vertex,
            // or else the full loop will be repeated twice.
            if (start == end)
            {
                // Handle closed loops here as closed periodic faces have the
                // first overlap situation as vertex-vertex, point-point, and
                // also as edge-edge.
                if (!isCompleteLoop)
                {
                    return new List<Fin>();
                }
                else if (stFin != null && stFin == enFin)
                {
                    if (stFin == fins.FirstOrDefault())
                    {
                        // Repeat the full chain again.
                        return fins;
                    }
                    else
                    {
                        // Walk through until the fin before the start fin is found.
                        foreach (var fin in fins.TakeWhile(fin => fin != stFin))
                        {
                            enFin = fin;
                        }
                    }
                }
                else if (stVertex != null && stVertex == enVertex)
                {
                    // The start and end are the same vertex.
                    stFin = fins.First(fin => fin.GetStartVertex() == stVertex);
                    enFin = fins.First(fin => fin.GetEndVertex() == enVertex);
                }
            }

            // Walk around the fins list twice to make sure that a wrap around case is caught.
            var chainsOfFins = fins.Concat(fins)
                .SkipWhile(fin => stFin != null ? fin != stFin : fin.GetStartVertex() != stVertex)
                .TakeWhile(fin => enFin != null ? fin != enFin : fin.GetStartVertex() != enVertex)
                .ToList();

            // Include the end fin.
            if (enFin != null)
                chainsOfFins.Add(enFin);

            return chainsOfFins;
        }

        /// <summary>
        /// Create a cut line on a face between two parameter points, running from the
        /// higher point to the lower one.
        /// </summary>
        private static CutLine CreateCutLine(Face face, PointUV topParam, PointUV bottomParam)
        {
            var surface = face.Geometry;
            var top = surface.Evaluate(topParam).Point;
            var bottom = surface.Evaluate(bottomParam).Point;

            // The order is normalised so that top is never lower than bottom, whichever parameter
            // point was given first.
            if (bottom.Z > top.Z) { VariablesHelper.Swap(ref top, ref bottom); }

            var cutLine = Line.CreateThroughPoints(top, bottom);

            // Imprint the line on the face and look for the segments over which the line crosses the surface.
            var segments = face.GetImprintedCurves(new ITrimmedCurve[] { CurveSegmentHelper.CreateLongSegment(cutLine) })
                .Select(seg => new LineSegment(seg.StartPoint, seg.EndPoint)).ToList();

            // Add the shared edge, if necessary, but only once.
            foreach (var edge in face.GetCoincidentEdges(cutLine, Cutter.FitTolerance))
            {
                // This tests the midpoint of each segment, so the duplicate check depends on that point.
                if (!segments.Any(segment => edge.ContainsPoint(segment.Start + (0.5 * (segment.End - segment.Start)))))
                {
                    segments.Add(new LineSegment(edge.StartVertex.Position, edge.EndVertex.Position));
                }
            }

            // For cases there conical sides (end and start) touch the wall or even
            // beyond the edges, an edge cannot be created. Just return it.
            if ((surface is Cone) && !segments.Any())
                return new CutLine(top, bottom, (bottom - top).Direction);

            var startSegment = LineSegmentHelper.GetContinuousLine(segments, cutLine);

            return new CutLine(startSegment.Start, startSegment.End, startSegment.GetDirection());
        }

        /// <summary>
        /// Find the start and end cut lines of a face. First try cut lines at the extreme points
        /// on either side of the surface normal at the center of the face, then, for surfaces
        /// ruled in V, cut lines along the V tangents at either end of the U range.
        /// </summary>
        private static Bounds<CutLine> GetCutLines(Face face, BoxUV boxUV, Surface surface, bool reversed, UV<bool> ruled, double maxAngle)
        {
            if (CheckSurfaceDeviation())
            {
                // Try to limit based on the point at the center of the surface.
                var surfaceNormal = surface.Evaluate(boxUV.Center).Normal;
                if (reversed) { surfaceNormal = -surfaceNormal; }

                var midPoint = face.GetMidPoint();

                if (TryCreateCutLienAtExtremePoint(face, midPoint, surfaceNormal, maxAngle, out var topCut) &&
                    TryCreateCutLienAtExtremePoint(face, midPoint, -surfaceNormal, maxAngle, out var botCut))
                {
                    return new Bounds<CutLine>(topCut, botCut);
                }
            }

            if (ruled.V)
            {
                // Cut the surface along the natural cut directions at either end.
                var v = boxUV.RangeV[0.5];

                // Take the extreme points and snap them to the edge of the outer loop.
                var val1U = reversed ? boxUV.RangeU.End : boxUV.RangeU.Start;
                var val2U = reversed ? boxUV.RangeU.Start : boxUV.RangeU.End;
                var eval1 = surface.Evaluate(PointUV.Create(val1U, v));
                var eval2 = surface.Evaluate(PointUV.Create(val2U, v));

                var p1 = surface.ProjectPoint(face.SnapToBoundary(eval1.Point));
                var p2 = surface.ProjectPoint(face.SnapToBoundary(eval2.Point));

                var tangent1 = p1.GetTangent(DirectionUV.DirV);
                var tangent2 = p2.GetTangent(DirectionUV.DirV);

                // The V tangent is flipped when needed so the cut runs downward. The start and end
                // then swap so that the start comes first in that direction.
                if (tangent1.Z > 0)
                {
                    if (TryCreateCutLine(face, p1.Point, -tangent1, maxAngle, out var startCut) &&
                        TryCreateCutLine(face, p2.Point, -tangent2, maxAngle, out var endCut))
                    {
                        return new Bounds<CutLine>(startCut, endCut);
                    }
                }
                else
                {
                    if (TryCreateCutLine(face, p2.Point, tangent2, maxAngle, out var startCut) &&
                        TryCreateCutLine(face, p1.Point, tangent1, maxAngle, out var endCut))
                    {
                        return new Bounds<CutLine>(startCut, endCut);
                    }
                }
            }

            // If the surface is not ruled in V, and normals are not representative
            // of the flat extremities, no cut lines can be found.
            throw new InvalidOperationException("Cut lines could not be created for the face.");
        }

        /// <summary>
        /// Whether cut lines at the extreme points of the face are tried first.
        /// </summary>
        private static bool CheckSurfaceDeviation()
        {
            return true;
        }

        /// <summary>
        /// Snap a point to the boundary of a face. May be one of the edges or one of
        /// the vertices.
        /// </summary>
        private static Point SnapToBoundary(this Face face, Point point)
        {
            var pointCurve = CurveSegment.Create(PointCurve.Create(point));
            // Find the closest edge.
            var edge = face.OuterEdges().MinBy(e => e.GetClosestSeparation(pointCurve).Distance);

            if (!edge.IsA<Line>())
            {
                // Revert to being the approximate line if one is available to have a better handle on the measurements
                // that are being made.
                var approx = edge.GetApproximateLine();

                if (approx != null) { return approx.ProjectPoint(point).Point; }
            }

            return edge.ProjectPoint(point).Point;
        }

        /// <summary>
        /// Look for a plane or a surface ruled in both directions and output the
        /// surface normal. If it can't be found, return false.
        /// </summary>
        private static bool TryGetPlanarNormal(this Face face, out Direction normal)
        {
            if (face.Geometry is Plane plane)
            {
                normal = plane.Frame.DirZ;
                if (face.IsReversed) { normal = -normal; }

                return true;
            }
            else
            {
                var surface = face.Geometry;
                var ruled = surface.IsRuled;
                if (ruled.U && ruled.V)
                {
                    normal = surface.Evaluate(face.BoxUV.Center).Normal;
                    if (face.IsReversed) { normal = -normal; }

                    return true;
                }
            }

            // This method is used for conical faces as well, so don't error out if
            // a normal cannot be found.
            return TryGetHelper.Failed(out normal);
        }

        /// <summary>
        /// If the vertex overlaps with the point, or is close, then yes, this contains
        /// the point.
        /// </summary>
        private static bool VertexContainsPoint(Vertex vtx, Point pt)
        {
            // If the precision of the vertex is tighter than the cutting tolerance, then
            // use the cutting tolerance.
            var precision = vtx.Precision;
            // The vertex precision is raised to at least FitTolerance, so points that are close
            // but not exact still match.
            if (precision < Cutter.FitTolerance) { precision = Cutter.FitTolerance; }

            return (vtx.Position - pt).Magnitude <= precision;
        }

        /// <summary>
        /// Given a point on a face that was used as a face extremity (e.g., found using
        /// GetExtremePoint), return the nearest point on the outer edge of a face
        /// and return either the edge direction or vertex direction as the edgeDir. 
        /// 
        /// Output the vertex point that was found. This vertex point must be extruded
        /// in the direction of the edge direction for sensible results elsewhere.
        /// </summary>
        private static bool TryGetEdgeDirection(Face face, Direction cutDir, Point point, out Point vertexPoint, out Direction edgeDir)
        {
            edgeDir = cutDir;
            vertexPoint = point;

            var vtx = face.OuterVertices().FirstOrDefault(v => VertexContainsPoint(v, point));
            if (vtx == null)
            {
                // Find the edge that contains it. The point might not be contained because the
                // spherical cap doesn't include the tangent part that goes up the wall.
                var approxEdges = face.OuterEdges().Where(edge => edge.ContainsPoint(point)).ToList();
                if (approxEdges.Count == 1)
                {
                    var approxLine = approxEdges[0].GetApproximateLine();
                    if (approxLine != null)
                    {
                        // The point coming in is on this straight edge.
                        var startPoint = approxLine.ProjectPoint(approxEdges[0].StartVertex.Position).Point;
                        var dir = (approxLine.ProjectPoint(approxEdges[0].EndVertex.Position).Point - startPoint).Direction;

                        // The edge is followed in the sense that agrees with cutDir, and the
                        // vertex at the far end of that direction becomes the cut start.
                        if (cutDir.IsOppositeTo(dir))
                        {
                            vertexPoint = approxEdges[0].StartVertex.Position;
                            edgeDir = -dir;
                        }
                        else
                        {
                            vertexPoint = approxEdges[0].EndVertex.Position;
                            edgeDir = dir;
                        }

                        return true;
                    }
                }

                return TryGetHelper.Failed(out edgeDir);
            }

            // To handle the case of hat handling, which is a partial torus, it is
            // necessary to instate the approximate lines. Those are not guaranteed
            // to exist, so the downward check must be done for non-line edges too,
            // or else the incorrect edge will be selected.
            var lines = vtx.Edges // Start with edges because the vtx were matched.
                .Where(edge => edge.Faces.Contains(face))
                .Select(edge => edge.GetApproximateLine()) // Convert to line, if possible.
                .Where(line => line != null)
                .Select(line => line.Direction.GetDown())
                .ToList();

            // It's possible that no lines can be found, so just return failure.
            if (lines.Count == 0) { return TryGetHelper.Failed(out edgeDir); }

            // Need the point out, even though it's not used.
            vertexPoint = point;

            // Might have both up and down, so grab the one pointing down.
            edgeDir = lines.MaxBy(dir => -dir.Z);

            return true;
        }

        /// <summary>
        /// Now we walk the chains using their vertices, which we can do easily given what has been computed so far.
        /// Each contiguous run of vertices along the outer fins of a face gets its own group.
        /// </summary>
        private static IEnumerable<IGrouping<KeyValuePair<int, DesignFace>, Vertex>> CreateVertexChains(Face curFace, IEnumerable<IGrouping<DesignFace, Vertex>> vertexGroupsPerFace)
        {
            var outerEdges = new HashSet<Edge>(curFace.OuterEdges());

            // Each run of vertices gets its own index, which together with the face
            // forms the key of the group.
            var idx = 0;

            var flattenedGrouping = new List<KeyValuePair<KeyValuePair<int, DesignFace>, Vertex>>();
            foreach (var faceGrouping in vertexGroupsPerFace)
            {
                var designFace = faceGrouping.Key;

                KeyValuePair<int, DesignFace>? latestKey = null;

                var keyValuePairList = new List<KeyValuePair<KeyValuePair<int, DesignFace>, Vertex>>();

                // We need to check the last one evaluated, so start out as null.
                Fin lastFin = null;

                foreach (var fin in designFace.Shape.OuterFins())
                {
                    var startVertex = fin.GetStartVertex();
                    if (faceGrouping.Contains(startVertex))
                    {
                        if (!latestKey.HasValue)
                        {
                            latestKey = new KeyValuePair<int, DesignFace>(idx++, designFace);
                        }

                        keyValuePairList.Add(new KeyValuePair<KeyValuePair<int, DesignFace>, Vertex>(latestKey.Value, startVertex));
                    }

                    // An inner or foreign edge breaks the run, so the next matching vertex starts
                    // a new group.
                    if (!outerEdges.Contains(fin.Edge))
                    {
                        // Signal that an odd edge appeared and then disappeared.
                        latestKey = null;
                    }
                    // Remember the last fin.
                    lastFin = fin;
                }

                if (lastFin != null && keyValuePairList.Count > 1)
                {
                    // We need to cover the case where the last part of the face is connected.
                    var firstVertex = keyValuePairList.First();
                    var lastVertex = keyValuePairList.Last();

                    var firstIdx = firstVertex.Key.Key;
                    var lastIdx = lastVertex.Key.Key;

                    // When the loop closes onto the first vertex, the vertices at the tail belong
                    // to the same run as the head. They are moved to the front under the first
                    // run's key until the tail index changes.
                    if (lastFin.GetEndVertex() == firstVertex.Value)
                    {
                        // Cover the case where the end and the start both point to the
                        // same face again (e.g., we've got a loop).
                        if (lastIdx != firstIdx && outerEdges.Contains(lastFin.Edge))
                        {
                            var endIdx = lastIdx;
                            do
                            {
                                firstVertex = new KeyValuePair<KeyValuePair<int, DesignFace>, Vertex>(firstVertex.Key, lastVertex.Value);
                                keyValuePairList.Insert(0, firstVertex);

                                keyValuePairList.Remove(lastVertex);

                                lastVertex = keyValuePairList.Last();

                                var lastKey = lastVertex.Key;
                                lastIdx = lastKey.Key;
                            }
                            while (lastIdx == endIdx);
                        }
                    }
                }

                flattenedGrouping.AddRange(keyValuePairList);
            }

            return flattenedGrouping
                .GroupBy(pair => pair.Key, pair => pair.Value)
                .ToList();
        }

        /// <summary>
        /// Find the sum of the unit tangent vectors of the outer edges at the
        /// vertices of the grouping, and return its z component.
        /// </summary>
        private static double ComputeZShare(IGrouping<KeyValuePair<int, DesignFace>, Vertex> grouping)
        {
            var pair = grouping.Key;
            var face = pair.Value.Shape;
            var partialDerSum = Vector.Zero;

            foreach (var fin in face.OuterFins())
            {
                var edge = fin.Edge;

                var startVertex = edge.StartVertex;
                if (grouping.Contains(startVertex))
                {
                    // Each tangent is oriented along the fin direction. At a vertex, the incoming
                    // and outgoing tangents add up, so their Z sum shows whether the run heads
                    // downward.
                    var reversed = fin.IsReversed != edge.IsReversed;
                    var param = reversed ? edge.Bounds.End : edge.Bounds.Start;
                    var eval = edge.Geometry.Evaluate(param);
                    var tangent = eval.Tangent.UnitVector;
                    partialDerSum += reversed ? -tangent : tangent;
                }

                var endVertex = edge.EndVertex;
                if (grouping.Contains(endVertex))
                {
                    var reversed = fin.IsReversed != edge.IsReversed;
                    var param = reversed ? edge.Bounds.Start : edge.Bounds.End;
                    var eval = edge.Geometry.Evaluate(param);
                    var tangent = eval.Tangent.UnitVector;
                    partialDerSum += reversed ? -tangent : tangent;
                }
            }

            return partialDerSum.Z;
        }
    }
}
