/*
 * Builds a planar layout sheet body from sketch curves on a section plane, cut by the faces of
 * other bodies, and reports which edges each curve became and which parameter ranges of each curve
 * ended up on no edge. One path creates a sheet over a box, subtracts the affected faces, imprints
 * the curves and then trims faces. The other path imports one sheet per face arrangement from
 * PlanarCurveFaceTable, merges them and then subtracts the affected faces. Each topology change
 * runs with a split or merge tracker, and the curve↔edge maps and per-edge interval maps are
 * rekeyed from it before they are used again. Both paths finish with DeleteUnwantedLayoutFaces and
 * ComputeUnusedIntervals, and they return null rather than a sheet with no faces.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Xml.Serialization;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler.Properties;

namespace OblaLio.Modeler
{
    /// <summary>
    /// Holds no fields, so every method works only on the bodies, trackers and collections passed
    /// to it.
    /// </summary>
    public static class ModelerSubdivideSketchHelper
    {
        /// <summary>
        /// Returns the trimmed sheet, or null when imprinting throws or no face survives.
        /// curvesToEdges maps each imprinted curve to its edges. unusedIntervals maps every input
        /// curve, including curves not in the plane, to the parameter ranges no surviving edge
        /// covers.
        /// </summary>
        public static ISolidBody CreateModelerLayoutSurface(IPlane sectionPlane, Box box, ICollection<ITrimmedCurve> trimmedCurves,
                                                            IMultiValueDictionary<ISolidBody, IFace> affectedFaces, bool skipAffectedFaceInnerLoops,
                                                            out IMultiValueDictionary<ITrimmedCurve, IEdge> curvesToEdges,
                                                            out IDictionary<ITrimmedCurve, IntervalSet> unusedIntervals)
        {
            // When IsAcis is set and the old subdivide option is off, the import-based path is
            // used instead, and box is not used.
            if (DefaultModeler.IsAcis && !IncubatorOptions.UseOldSubdivide)
                return CreateModelerLayoutSurfaceNew(sectionPlane, trimmedCurves, affectedFaces, skipAffectedFaceInnerLoops, out curvesToEdges, out unusedIntervals);

            // The out parameter must be assigned before the early return in the catch block, which
            // leaves it null.
            unusedIntervals = null;
            // The sheet spans box on the plane, and its edges at this point are the outside
            // perimeter.
            ISolidBody sectionBody = DefaultModeler.Modeler.CreateModel().CreateSheet(sectionPlane, box);
            // Taking a separate list keeps the perimeter fixed while the body's own edge
            // collection changes through later operations.
            ICollection<IEdge> outsideEdgePerimeter = new List<IEdge>(sectionBody.Edges);

            // No tracker is passed here, so perimeter edges are not followed through this
            // subtraction. Holes cut by the affected faces become part of the body's edges
            // captured on the next line.
            SubtractAffectedFaces(affectedFaces, skipAffectedFaceInnerLoops, sectionBody, null);

            // Snapshot after subtraction: the perimeter plus any boundaries left by subtracted
            // faces. Later splits are folded in from the imprint tracker.
            var preservedEdges = new Set<IEdge>(sectionBody.Edges);

            // imprint the sketch curves onto the section surface
            SplitTracker tracker = new SplitTracker(TrackerOptions.TrackEdges);
            try
            {
                // Only curves the plane contains are imprinted. The tracker records each new edge
                // fragment against the edge it came from, so the perimeter and preserved sets can
                // follow splits. The face map is discarded.
                curvesToEdges = SplitSheetWithCurves(sectionBody, null, outsideEdgePerimeter, CollectionHelper.Filter(trimmedCurves, sectionPlane.ContainsCurve), tracker, true, true, out var _);
            }
            catch(Exception)
            {
                // Any imprint failure leaves an empty mapping and a disposed sheet, so the caller
                // only has to check for null.
                curvesToEdges = EmptyMultiValueDictionary<ITrimmedCurve, IEdge>.Default;
                sectionBody.Dispose();
                return null;
            }

            // Membership is inherited by fragments. A fragment of a perimeter edge joins both
            // sets, and a fragment of a preserved-only edge joins the preserved set. For example,
            // perimeter edge E split into E1 and E2 adds both E1 and E2 to each set.
            foreach (var pair in tracker.EdgeFragmentToOriginal)
            {
                if (outsideEdgePerimeter.Contains(pair.Value))
                {
                    outsideEdgePerimeter.Add(pair.Key);
                    preservedEdges.Add(pair.Key);
                }
                else if (preservedEdges.Contains(pair.Value))
                    preservedEdges.Add(pair.Key);
            }
            // Split originals are deleted by the modeler, so both sets are reduced to live edges
            // before they are compared.
            CollectionHelper.RemoveItems(outsideEdgePerimeter, (e) => e.IsDeleted);
            CollectionHelper.RemoveItems(preservedEdges, (e) => e.IsDeleted);
            // Face cleanup runs only when more preserved edges survive than perimeter edges. For
            // example, 4 perimeter edges plus a 3-edge hole gives 7 > 4.
            if (preservedEdges.Count > outsideEdgePerimeter.Count)
                DeleteUnwantedLayoutFaces(sectionPlane, sectionBody, preservedEdges, trimmedCurves, curvesToEdges);
            // Collects outer-loop edges of the affected faces (all loops unless
            // skipAffectedFaceInnerLoops is set) that are shared by exactly two faces and are not
            // smooth.
            HashSet<ITrimmedCurve> smoothedCurves = new HashSet<ITrimmedCurve>();
            if (affectedFaces != null)
            {
                foreach (IFace affectedFace in affectedFaces.Values)
                {
                    foreach (ILoop loop in affectedFace.Loops)
                    {
                        if (!skipAffectedFaceInnerLoops || loop.IsOuter)
                        {
                            foreach (IEdge edge in loop.Edges)
                            {
                                if (edge.Faces.Count == 2 && !edge.IsSmooth)
                                    smoothedCurves.Add(edge);
                            }
                        }
                    }
                }
            }
            // Records, for each live edge, the part of each curve's parameter range it covers. The
            // unused ranges are derived from that.
            IDictionary<IEdge, MultiValueDictionary<ITrimmedCurve, Interval>> usedIntervals = ComputeUsedIntervals(curvesToEdges);
            unusedIntervals = ComputeUnusedIntervals(trimmedCurves, usedIntervals);

            // A sheet with no faces is disposed, so the caller receives either null or a body that
            // has faces.
            if (sectionBody.Faces.Count == 0)
            {
                sectionBody.Dispose();
                sectionBody = null;
            }
            return sectionBody;
        }

        /// <summary>
        /// For each input curve, the result is its full interval minus every interval recorded for
        /// it on a non-deleted edge; a curve never recorded keeps its full interval. Each curve may
        /// occur only once in trimmedCurves because Dictionary.Add throws on a repeated key.
        /// </summary>
        private static IDictionary<ITrimmedCurve, IntervalSet> ComputeUnusedIntervals(IEnumerable<ITrimmedCurve> trimmedCurves, IDictionary<IEdge, MultiValueDictionary<ITrimmedCurve, Interval>> edgeIntervals)
        {
            IDictionary<ITrimmedCurve, IntervalSet> intervals = new Dictionary<ITrimmedCurve, IntervalSet>();
            MultiValueDictionary<ITrimmedCurve, Interval> usedIntervals = new MultiValueDictionary<ITrimmedCurve, Interval>();
            foreach (var pair in edgeIntervals)
            {
                // Edges deleted by later merges or face deletions no longer count as using any
                // curve.
                if (pair.Key.IsDeleted)
                    continue;

                var edgeCurvesAndIntervals = pair.Value;

                bool countedAsUsed = false;
                // An edge carrying exactly one curve with one interval, and coincident with that
                // curve, marks the curve's whole interval as used when the recorded interval
                // differs from it. For example, curve [0,10] recorded as [2,8] counts as [0,10],
                // so none of it is unused.
                if (edgeCurvesAndIntervals.KeyCount == 1 && edgeCurvesAndIntervals.ValueCount == 1)
                {
                    ITrimmedCurve usedCurve = CollectionHelper.GetFirstMember(edgeCurvesAndIntervals.Keys);
                    Interval usedInterval = CollectionHelper.GetFirstMember(edgeCurvesAndIntervals.Values);
                    if (TrimmedCurve.AreCoincident(pair.Key, usedCurve))
                    {
                        if (usedCurve.Interval != usedInterval)
                        {
                            countedAsUsed = true;
                            usedIntervals.Add(usedCurve, usedCurve.Interval);
                        }
                    }
                }
                // In every other case each recorded curve interval on the edge is added as used.
                if (!countedAsUsed)
                {
                    usedIntervals.AddRange(pair.Value);
                }
            }
            foreach (var trimmedCurve in trimmedCurves)
            {
                ICollection<Interval> used;
                // The subtraction uses the curve's parameterization. For example, a curve on
                // [0,10] used on [0,3] and [6,10] leaves the unused set [3,6].
                if (usedIntervals.TryGetValues(trimmedCurve, out used))
                    intervals.Add(trimmedCurve, new IntervalSet(trimmedCurve.Parameterization, trimmedCurve.Interval) - new IntervalSet(trimmedCurve.Parameterization, used));
                else
                    intervals.Add(trimmedCurve, new IntervalSet(trimmedCurve.Parameterization, trimmedCurve.Interval));
            }

            return intervals;
        }

        /// <summary>
        /// For each live edge produced from a curve, finds the curve parameter range that edge
        /// covers. There are three cases: a closed curve, an open curve no longer than the edge
        /// (the whole interval), and an open curve longer than the edge, whose edge endpoints are
        /// located on the curve.
        /// </summary>
        private static IDictionary<IEdge, MultiValueDictionary<ITrimmedCurve, Interval>> ComputeUsedIntervals(IMultiValueDictionary<ITrimmedCurve, IEdge> curvesToEdges)
        {
            var usedIntervals = new Dictionary<IEdge, MultiValueDictionary<ITrimmedCurve, Interval>>();
            foreach (var curve in curvesToEdges.Keys)
            {
                ICollection<IEdge> edges = curvesToEdges.GetValues(curve);
                // A curve that produced no edges contributes no entry.
                if (edges.Count==0)
                    continue;
                foreach (IEdge edge in edges)
                {
                    if (edge.IsDeleted)
                        continue;

                    MultiValueDictionary<ITrimmedCurve, Interval> intervals;
                    // The per-edge map is created before any interval is found, so an edge can end
                    // up with an empty map when no case below records anything.
                    if (!usedIntervals.TryGetValue(edge, out intervals))
                    {
                        intervals = new MultiValueDictionary<ITrimmedCurve, Interval>();
                        usedIntervals[edge] = intervals;
                    }
                    // For a closed curve without self-intersections the whole interval is used.
                    // Otherwise the piece whose midpoint exactly equals the midpoint of a closed
                    // edge is used, and if none matches nothing is recorded.
                    if (TrimmedCurve.IsClosed(curve))
                    {   // this can be complicated...
                        ICollection<ITrimmedCurve> curvesSplitAtOverlaps = TrimHelper.SplitAtSelfIntersections(curve);
                        if (curvesSplitAtOverlaps.Count == 1)
                        {
                            intervals.Add(curve, curve.Interval);
                        }
                        else
                        {
                            foreach (ITrimmedCurve split in curvesSplitAtOverlaps)
                            {
                                if (TrimmedCurve.IsClosed(edge) && edge.MidPoint == split.MidPoint)
                                {
                                    intervals.Add(curve, split.Interval);
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        // A curve no longer than its edge is taken to lie wholly on that edge.
                        if (curve.Length <= edge.Length)
                        {
                            intervals.Add(curve, curve.Interval);
                        }
                        else
                        {
                            // The longer curve is cut at its self-intersections and the pieces are
                            // chained. If they form a single chain, the chain is oriented to start
                            // at the curve's start.
                            ICollection<ITrimmedCurve> componentCurves = TrimHelper.SplitAtSelfIntersections(curve);

                            List<Pair<Point3D, List<double>>> otherEndParams = new List<Pair<Point3D, List<double>>>();
                            List<ITrimmedCurve> curveList = new List<ITrimmedCurve>(componentCurves);
                            ICollection<CompositeCurve> compCurves = CompositeCurveHelper.Create(componentCurves, Accuracy.LengthAccuracySquared);
                            if (compCurves.Count == 1)
                            {
                                CompositeCurve cc = CollectionHelper.GetFirstMember(compCurves);
                                if (!cc.StartPoint.IsInVicinity(curve.StartPoint, Accuracy.LengthAccuracy))
                                    cc.Reverse();
                                // Groups the start parameters of pieces 2..n by location. For
                                // example, a curve crossing itself at P at parameters 2 and 7
                                // yields the group (P, [2,7]), which lists every parameter at
                                // which the curve passes P.
                                for (int i = 1; i < cc.TrimmedCurves.Count; i++)
                                {
                                    var pt = cc.TrimmedCurves[i].StartPoint;
                                    // A break point at a new location opens a new group; later points
                                    // are appended to the group whose location is within length
                                    // accuracy.
                                    if (!otherEndParams.Any(p => pt.IsInVicinity(p.First, Accuracy.LengthAccuracy)))
                                    {
                                        otherEndParams.Add(new Pair<Point3D, List<double>>(pt,
                                            new List<double>(CollectionHelper.Create(cc.TrimmedCurves[i].Interval.Start))));
                                    }
                                    else
                                    {
                                        for (int j = 0; j < otherEndParams.Count; j++)
                                        {
                                            if (pt.IsInVicinity(otherEndParams[j].First, Accuracy.LengthAccuracy))
                                            {
                                                otherEndParams[j].Second.Add(cc.TrimmedCurves[i].Interval.Start);
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                            // startMid and endMid index the first group located at the edge's
                            // start and end points, and stay -1 when no group is there.
                            int startMid = -1;
                            int endMid = -1;
                            if (otherEndParams.Count > 0)
                            {
                                for (int i = 0; i < otherEndParams.Count; i++)
                                {
                                    if (startMid == -1)
                                    {
                                        if (otherEndParams[i].First.IsInVicinity(edge.StartPoint, Accuracy.LengthAccuracy))
                                            startMid = i;
                                    }
                                    if (endMid == -1)
                                    {
                                        if (otherEndParams[i].First.IsInVicinity(edge.EndPoint, Accuracy.LengthAccuracy))
                                            endMid = i;
                                    }
                                }
                            }
                            // These bounds remain 0.0 unless a branch below assigns them, for
                            // example when no candidate length matches.
                            double start = 0.0;
                            double end = 0.0;
                            // if this breakpoint is too close to either end, just do the old way
                            if (otherEndParams.Count == 0 || (startMid < 0 && endMid < 0))
                            {
                                start = curve.ProjectPointToCurve(edge.StartPoint).Param;
                                end = curve.ProjectPointToCurve(edge.EndPoint).Param;
                            }
                            else if (startMid < 0 && endMid >= 0)
                            {
                                // Only the end is at a break point. The start is projected, and
                                // the first candidate in the end group whose piece length equals
                                // the edge length is taken. For example, on a unit-speed curve
                                // with start 4, candidates 2 and 7, and edge length 3, only 7
                                // matches, giving [4,7].
                                start = curve.ProjectPointToCurve(edge.StartPoint).Param;
                                foreach (double endCandidate in otherEndParams[endMid].Second)
                                {
                                    ITrimmedCurve candidate = new TrimmedCurve(curve.Curve, new Interval(start, endCandidate));
                                    if (Accuracy.LengthIsZero(edge.Length - candidate.Length))
                                    {
                                        end = endCandidate;
                                        if (end < start)
                                            Variables.Swap(ref start, ref end);
                                        break;
                                    }
                                }
                            }
                            else if (startMid >= 0 && endMid < 0)
                            {
                                // This mirrors the previous case. The end is projected and the
                                // start is chosen from the group at the edge start by matching
                                // length.
                                end = curve.ProjectPointToCurve(edge.EndPoint).Param;
                                foreach (double startCandidate in otherEndParams[startMid].Second)
                                {
                                    ITrimmedCurve candidate = new TrimmedCurve(curve.Curve, new Interval(startCandidate, end));
                                    if (Accuracy.LengthIsZero(edge.Length - candidate.Length))
                                    {
                                        start = startCandidate;
                                        if (end < start)
                                            Variables.Swap(ref start, ref end);
                                        break;
                                    }
                                }
                            }

                            // the edge may be split due to direct modeling commands. Get the maximally contiguous curve(s).
                            else if (edge.StartPoint.IsInVicinity(edge.EndPoint, Accuracy.LengthAccuracy))
                            {
                                // if we have a closed curve, just grab the first one, otherwise we will never
                                // end up getting a curve as long as the target
                                var otherEndList = new List<double>(otherEndParams[startMid].Second);
                                // A closed edge has both ends at the same group. The first
                                // parameter is fixed as the start and the later ones are tried as
                                // the end. For example, group [2,7] with edge length 5 gives
                                // [2,7].
                                start = otherEndList[0];
                                for (int i = 1; i < otherEndList.Count; i++)
                                {
                                    ITrimmedCurve candidate = new TrimmedCurve(curve.Curve, new Interval(start, otherEndList[i]));
                                    if (Accuracy.LengthIsZero(edge.Length - candidate.Length))
                                    {
                                        end = otherEndList[i];
                                        if (end < start)
                                            Variables.Swap(ref start, ref end);
                                        break;
                                    }
                                }
                            }
                            // else if we start and end at distinct split points, try all combinations
                            else
                            {
                                // Both ends lie at distinct break points. Every start×end pair is
                                // tried and the first pair whose length matches the edge wins,
                                // with the bounds ordered ascending.
                                List<double> startList = otherEndParams[startMid].Second;
                                ICollection<double> endList = otherEndParams[endMid].Second;
                                // this actually happens when the edge is very long, but the overlapped curve is not closed
                                foreach (double startCandidate in startList)
                                {
                                    bool found = false;
                                    foreach (double endCandidate in endList)
                                    {
                                        ITrimmedCurve candidate = new TrimmedCurve(curve.Curve, new Interval(startCandidate, endCandidate));
                                        if (Accuracy.LengthIsZero(edge.Length - candidate.Length))
                                        {
                                            start = startCandidate;
                                            end = endCandidate;
                                            if (end < start)
                                                Variables.Swap(ref start, ref end);
                                            found = true;
                                            break;
                                        }
                                    }
                                    if (found)
                                        break;
                                }
                            }
                            // The interval is recorded even when no candidate matched, using
                            // whatever bounds were set.
                            Interval interval = new Interval(start, end);
                            intervals.Add(curve, interval);
                        }
                    }
                }
            }
            return usedIntervals;
        }

        /// <summary>
        /// Builds the sheet from planar face arrangements instead of imprinting onto a box-sized
        /// sheet. Sketch curves and affected-face boundary edges are arranged together, each
        /// fragment is imported as a body, sketch-bearing fragments are merged into one sheet,
        /// affected faces are subtracted, and then faces bounded only by boundary edges are cleaned
        /// up.
        /// </summary>
        private static ISolidBody CreateModelerLayoutSurfaceNew(IPlane sectionPlane, ICollection<ITrimmedCurve> trimmedCurves, IMultiValueDictionary<ISolidBody, IFace> affectedFaces,
            bool skipAffectedFaceInnerLoops,
            out IMultiValueDictionary<ITrimmedCurve, IEdge> curvesToEdges, out IDictionary<ITrimmedCurve, IntervalSet> unusedIntervals)
        {
            // Unlike the other path, every loop edge shared by two faces is included here, smooth
            // or not. These edges take part in the arrangement alongside the sketch curves.
            HashSet<ITrimmedCurve> smoothedCurves = new HashSet<ITrimmedCurve>();
            if (affectedFaces != null)
            {
                foreach (IFace affectedFace in affectedFaces.Values)
                {
                    foreach (ILoop loop in affectedFace.Loops)
                    {
                        if (!skipAffectedFaceInnerLoops || loop.IsOuter)
                        {
                            foreach (IEdge edge in loop.Edges)
                            {
                                if (edge.Faces.Count == 2)
                                    smoothedCurves.Add(edge);
                            }
                        }
                    }
                }
            }

            // The arrangement splits the plane along both the sketch curves and the boundary
            // edges. The returned circle is not used.
            ICollection<PlanarCurveFaceTable> fragments = PlanarCurveFaceTable.Create(sectionPlane, CompoundCollection<ITrimmedCurve>.Create(trimmedCurves, smoothedCurves), out ICircle outsideCircle);
            curvesToEdges = new MultiValueDictionary<ITrimmedCurve, IEdge>();
            MultiValueDictionary<IEdge, ITrimmedCurve> edgesToCurves = new MultiValueDictionary<IEdge, ITrimmedCurve>();
            Dictionary<IEdge, MultiValueDictionary<ITrimmedCurve, Interval>> edgeIntervals = new Dictionary<IEdge, MultiValueDictionary<ITrimmedCurve, Interval>>();
            Set<IEdge> interiorEdges = new Set<IEdge>();
            List<ISolidBody> goodBodies = new List<ISolidBody>();
            List<ISolidBody> badBodies = new List<ISolidBody>();
            foreach (PlanarCurveFaceTable fragment in fragments)
            {
                // Import fills these tables with the names of the table edges and faces and the
                // created topology, which is how table edges are matched to body edges below.
                ForeignBodyImporterOptions options = new ForeignBodyImporterOptions();
                options.EdgeTable = new Dictionary<string, IEdge>();
                options.FaceTable = new Dictionary<string, IFace>();

                ISolidBody fragmentBody = DefaultModeler.Modeler.CreateModel().ImportBody(fragment, null, options);

                if (fragmentBody == null)
                    continue;

                // A fragment needs at least two faces: the negative-area face that gets deleted
                // and at least one face to keep.
                if (fragmentBody.Faces.Count < 2)
                {
                    fragmentBody.Dispose();
                    continue;
                }

                // clean up interior faces
                HashSet<IFace> delFaces = new HashSet<IFace>();
                // The first face with negative area is deleted. A fragment without such a face is
                // discarded.
                IFace interiorFace = fragmentBody.Faces.FirstOrDefault(f => Accuracy.AreaIsNegative(f.Area));
                if (interiorFace == null)
                {
                    fragmentBody.Dispose();
                    continue;
                }
                delFaces.Add(interiorFace);
                fragmentBody.DeleteFaces(delFaces);
                MergeTracker edgeMergeTracker = new MergeTracker(TrackerOptions.TrackEdges);
                // The remaining faces are merged across all edges with no outside edges. The merge
                // tracker lets table edges be followed to their surviving edges.
                DeleteMergeableFaces(fragmentBody, new Set<IFace>(fragmentBody.Faces), fragmentBody.Edges, EmptyCollection<IEdge>.Default, true, true, edgeMergeTracker);

                bool usedEdges = false;
                foreach (KeyValuePair<string, IEdge> importEdgePair in options.EdgeTable)
                {   // for each of the edges in the mesh
                    PlanarCurveFaceTable.Edge edgeLook = fragment.GetEdge(importEdgePair.Key);
                    IEdge interiorEdge = importEdgePair.Value;
                    IEdge newEdge;
                    // The imported edge is replaced by its merged successor, and edges that are
                    // still deleted after that are skipped.
                    if (edgeMergeTracker.OriginalEdgeToMergedEdge.TryGetValue(interiorEdge, out newEdge))
                        interiorEdge = newEdge;
                    if (interiorEdge.IsDeleted)
                        continue;

                    List<IEdge> interiorEdgeCandidates = new List<IEdge>();
                    MultiValueDictionary<ITrimmedCurve, Interval> curvesAndIntervals;
                    if (!edgeIntervals.TryGetValue(interiorEdge, out curvesAndIntervals))
                    {
                        curvesAndIntervals = new MultiValueDictionary<ITrimmedCurve, Interval>();
                        edgeIntervals[interiorEdge] = curvesAndIntervals;
                    }
                    // A sketch-curve source records its interval and links curve and edge both
                    // ways. A boundary-edge source only makes the edge a candidate interior edge.
                    foreach (Pair<ITrimmedCurve, Interval> pair in edgeLook.SourceCurves)
                    {   // the original unimprinted curve on the edge
                        if (smoothedCurves.Contains(pair.First))
                        {   // a smoothed curve is handled differently
                            interiorEdgeCandidates.Add(interiorEdge);
                        }
                        else
                        {
                            usedEdges = true;
                            curvesAndIntervals.Add(pair.First, pair.Second);

                            curvesToEdges.Add(pair.First, interiorEdge);
                            edgesToCurves.Add(interiorEdge, pair.First);
                        }
                    }

                    // An edge counts as interior only when all of its sources are affected-face
                    // boundary edges, that is, no sketch curve lies on it.
                    if (interiorEdgeCandidates.Count == edgeLook.SourceCurves.Count)
                        interiorEdges.AddRange(interiorEdgeCandidates);
                }

                // A fragment is kept as good if any of its edges carries a sketch curve. Bad
                // fragments still take part in the merge and are disposed afterward.
                if (usedEdges)
                    goodBodies.Add(fragmentBody);
                else
                    badBodies.Add(fragmentBody);
            }

            // Every curve-to-edge entry comes from a good fragment, so curvesToEdges is empty
            // here. Clearing the intervals makes every curve fully unused before returning null.
            if (goodBodies.Count == 0)
            {
                foreach (ISolidBody body in badBodies)
                    body.Dispose();
                badBodies.Clear();
                edgeIntervals.Clear();
                unusedIntervals = ComputeUnusedIntervals(trimmedCurves, edgeIntervals);
                return null;
            }

            // The first good fragment becomes the sheet, and the rest are merged into it with
            // disjoint pieces allowed and mergeable entities left uncombined.
            ISolidBody sheetBody = goodBodies[0];
            goodBodies.RemoveAt(0);
            if (goodBodies.Count + badBodies.Count > 0)
            {
                MergeTracker mergeTracker = new MergeTracker(TrackerOptions.TrackFaces | TrackerOptions.TrackEdges);
                sheetBody.Merge(CompoundCollection<ISolidBody>.Create(goodBodies, badBodies), new MergeBodiesOptions() { AllowDisjoint = true, CombineMergeableEntities = false }, mergeTracker);
                // Each original edge's curves, intervals and interior mark are moved to its merged
                // edge. Intervals are combined when the merged edge already has some.
                foreach (var pair in mergeTracker.OriginalEdgeToMergedEdge)
                {
                    ICollection<ITrimmedCurve> curves = edgesToCurves.GetValues(pair.Key);
                    edgesToCurves.RemoveKey(pair.Key);
                    edgesToCurves.AddRange(pair.Value, curves);
                    MultiValueDictionary<ITrimmedCurve, Interval> edgeCurvesAndIntervals;
                    if (edgeIntervals.TryGetValue(pair.Key, out edgeCurvesAndIntervals))
                    {
                        MultiValueDictionary<ITrimmedCurve, Interval> newCurvesAndIntervals;
                        if (!edgeIntervals.TryGetValue(pair.Value, out newCurvesAndIntervals))
                        {
                            newCurvesAndIntervals = edgeCurvesAndIntervals;
                            edgeIntervals[pair.Value] = newCurvesAndIntervals;
                        }
                        else
                        {
                            newCurvesAndIntervals.AddRange(edgeCurvesAndIntervals);
                        }
                    }
                    foreach (ITrimmedCurve curve in curves)
                    {
                        curvesToEdges.Remove(curve, pair.Key);
                        curvesToEdges.Add(curve, pair.Value);
                    }
                    if (interiorEdges.Contains(pair.Key))
                    {
                        interiorEdges.Remove(pair.Key);
                        interiorEdges.Add(pair.Value);
                    }
                }
            }

            foreach (ISolidBody body in badBodies)
                body.Dispose();
            badBodies.Clear();

            // The tracker records the fragments that subtraction creates. SubtractAffectedFaces
            // prunes deleted fragments and fragments of the clone.
            SplitTracker tracker = new SplitTracker(TrackerOptions.TrackEdges);
            SubtractAffectedFaces(affectedFaces, skipAffectedFaceInnerLoops, sheetBody, tracker);

            MultiValueDictionary<IEdge, IEdge> originalEdgeToMergedEdge = new MultiValueDictionary<IEdge, IEdge>();
            // Each fragment takes over its original edge's curves and intervals, and all fragments
            // are collected per original so interior marks can be copied to each of them.
            foreach (var pair in tracker.EdgeFragmentToOriginal)
            {
                ICollection<ITrimmedCurve> curves = edgesToCurves.GetValues(pair.Value);
                edgesToCurves.RemoveKey(pair.Value);
                edgesToCurves.AddRange(pair.Key, curves);
                MultiValueDictionary<ITrimmedCurve, Interval> edgeCurvesAndIntervals;
                if (edgeIntervals.TryGetValue(pair.Value, out edgeCurvesAndIntervals))
                {
                    edgeIntervals.Remove(pair.Value);
                    edgeIntervals.Add(pair.Key, edgeCurvesAndIntervals);
                }
                foreach (ITrimmedCurve curve in curves)
                {
                    curvesToEdges.Remove(curve, pair.Value);
                    curvesToEdges.Add(curve, pair.Key);
                }

                originalEdgeToMergedEdge.Add(pair.Value, pair.Key);
            }
            // An interior original edge is replaced by all of its fragments.
            foreach (var pair in originalEdgeToMergedEdge)
            {
                if (interiorEdges.Contains(pair.Key))
                {
                    interiorEdges.Remove(pair.Key);
                    interiorEdges.AddRange(pair.Value);
                }
            }

            // Deleted edges are dropped first, so cleanup only runs when live interior edges
            // remain. Those edges serve as the outside edges when deciding which faces to delete.
            CombineHelper.RemoveDeletedTopology(interiorEdges);
            if (interiorEdges.Count > 0)
                DeleteUnwantedLayoutFaces(sectionPlane, sheetBody, interiorEdges, trimmedCurves, curvesToEdges);

            // Intervals are computed after all rekeying, so they refer to the final edges.
            unusedIntervals = ComputeUnusedIntervals(trimmedCurves, edgeIntervals);

            if (sheetBody.Faces.Count == 0)
            {
                sheetBody.Dispose();
                return null;
            }
            return sheetBody;
        }
        /// <summary>
        /// Subtracts each affected face, copied alone into a temporary body, from section. Returns
        /// true when at least one subtraction succeeds, and false for null input or when none
        /// succeeds. A ModelerException on one face is traced and that face is skipped; other
        /// exceptions propagate.
        /// </summary>
        private static bool SubtractAffectedFaces(IEnumerable<KeyValuePair<ISolidBody, ICollection<IFace>>> affectedFaces, bool skipAffectedFaceInnerLoops, ISolidBody section, SplitTracker tracker)
        {
            if (affectedFaces == null)
                return false;
            bool success = false;
            foreach (KeyValuePair<ISolidBody, ICollection<IFace>> pair in affectedFaces)
            {
                ISolidBody bodyToSubtract = pair.Key;
                ICollection<IFace> faces = pair.Value;
                foreach (IFace face in faces)
                {
                    // Working on a one-face copy leaves the affected body unchanged and lets the
                    // copy be altered and disposed.
                    ISolidBody faceClone = ((ISolidBodyInternal)bodyToSubtract).CopyFaces(CollectionHelper.Create(face), null);
                    try
                    {
                        // Removing inner loops fills holes, so the whole region inside the outer
                        // loop is cut from the section.
                        if (skipAffectedFaceInnerLoops) // this is for layout mode
                        {
                            foreach (IFace affectedFace in faceClone.Faces)
                            {
                                // The loops are copied first because removing a loop changes the
                                // collection being iterated.
                                foreach (ILoop loop in CollectionHelper.Copy(affectedFace.Loops))
                                {
                                    if (!loop.IsOuter)
                                        affectedFace.RemoveInternalLoop(loop, null);
                                }
                            }
                        }
                        BooleanOptions options = new BooleanOptions
                        {
                            AllowDisjoint = true,
                            MergeImprintedEdges = false,
                            OpenBody = true,
                            AllowNonManifold = true
                        };
                        // Open and non-manifold results are allowed because both operands are
                        // sheets. Imprinted edges are not merged, so edge fragments remain
                        // distinct.
                        if (section.Boolean(faceClone, BooleanOperation.Subtract, options, tracker))
                            success = true;
                        // Fragments that were deleted or that belong to the clone are dropped, so
                        // the tracker keeps only fragments on the section.
                        if (tracker != null)
                        {
                            using (var updater = DictionaryHelper.GetModifier(tracker.EdgeFragmentToOriginal))
                            {
                                foreach (var edgePair in tracker.EdgeFragmentToOriginal)
                                {
                                    if (edgePair.Key.IsDeleted || (edgePair.Key.Body == faceClone))
                                        updater.Remove(edgePair.Key);
                                }
                            }
                        }
                        // The clone is disposed whether or not the subtraction consumed it,
                        // checking IsDeleted first.
                        if (!faceClone.IsDeleted)
                            faceClone.Dispose();
                    }
                    catch (ModelerException ex)
                    {
                        Trace.WriteLine(ex.Message);
                        if (!faceClone.IsDeleted)
                            faceClone.Dispose();
                    }
                }
            }
            return success;
        }

        /// <summary>
        /// Same as the five-parameter form but discards the old-to-new edge map.
        /// </summary>
        public static IMultiValueDictionary<ITrimmedCurve, IEdge> SplitSheetWithCurves(IBodyWithFaces section, ICollection<IFace> faces, ICollection<IEdge> outsideEdges, ICollection<ITrimmedCurve> trimmedCurves, ITracker tracker,
            bool removeOneSidedEdges, bool deleteMergeableVertices, out IMultiValueDictionary<IFace, IFace> oldToNewFaces)
        {
            return SplitSheetWithCurves(section, faces, outsideEdges, trimmedCurves, tracker, removeOneSidedEdges, deleteMergeableVertices, out oldToNewFaces, out IMultiValueDictionary<IEdge, IEdge> oldToNewEdges_);
        }
        /// <summary>
        /// Imprints the curves onto section (or only onto faces when given), deletes zero-area
        /// faces and faces on outsideEdges, and merges leftovers. It then relates old faces and
        /// edges to their fragments and, when IsAcis is set, removes spare vertices on periodic
        /// split edges. Returns the curve-to-edge map from the imprint.
        /// </summary>
        public static IMultiValueDictionary<ITrimmedCurve, IEdge> SplitSheetWithCurves(IBodyWithFaces section, ICollection<IFace> faces, ICollection<IEdge> outsideEdges, ICollection<ITrimmedCurve> trimmedCurves, ITracker tracker,
            bool removeOneSidedEdges, bool deleteMergeableVertices, out IMultiValueDictionary<IFace, IFace> oldToNewFaces, out IMultiValueDictionary<IEdge, IEdge> oldToNewEdges)
        {
            SplitTracker splitTracker = new SplitTracker(TrackerOptions.TrackFaces | TrackerOptions.TrackEdges);
            oldToNewFaces = new MultiValueDictionary<IFace, IFace>();
            oldToNewEdges = new MultiValueDictionary<IEdge, IEdge>();
            Set<IFace> createdFaces = new Set<IFace>();

            // imprint the sketch curves onto the section surface
            IMultiValueDictionary<ITrimmedCurve, IEdge> curvesToEdges = null;
            var options = new ProgressTrackerTask.Options { PopupOptions = ProgressPopupOptions.Popup, Delay = false };
            // The progress task is sized by the number of curves being imprinted.
            using (ProgressTrackerTask task = new ProgressTrackerTask(Resources.ImprintCurves, trimmedCurves.Count, options))
            {
                // The compound tracker lets the caller's tracker and the local split tracker both
                // observe the imprint.
                curvesToEdges = section.ImprintCurves(trimmedCurves, faces, CompoundTracker.Create(new ITracker[] { tracker, splitTracker }), task);
                // With a face subset, only those faces and their fragments are cleanup candidates;
                // otherwise every face of the section is.
                if (faces != null)
                {
                    createdFaces.AddRange(faces);
                    createdFaces.AddRange(splitTracker.FaceFragmentToOriginal.Keys);
                }
                else
                {
                    createdFaces.AddRange(section.Faces);
                }
            }

            // It wraps the imprint map and is passed together with the caller's tracker into the
            // deletion so both see its topology changes.
            CurveEdgeTracker interiorEdges = new CurveEdgeTracker(null, curvesToEdges);
            // The returned faces are the ones the deletion removed. They are excluded when
            // relating faces below.
            var ignoredFaces = DeleteMergeableFaces(section, createdFaces, curvesToEdges.Values,
                                                    outsideEdges, removeOneSidedEdges, deleteMergeableVertices, CompoundTracker.Create(new ITracker[] { interiorEdges, tracker }));

            #region Relate faces before and after the split
            // A face pair is related only when neither the original nor the fragment was deleted.
            foreach (KeyValuePair<IFace, IFace> faceFragmentToOriginal in splitTracker.FaceFragmentToOriginal)
            {
                if (!ignoredFaces.Contains(faceFragmentToOriginal.Value) && !ignoredFaces.Contains(faceFragmentToOriginal.Key))
                    oldToNewFaces.Add(faceFragmentToOriginal.Value, faceFragmentToOriginal.Key);
            }
            foreach (KeyValuePair<IEdge, IEdge> edgeFragmentToOriginal in splitTracker.EdgeFragmentToOriginal)
            {
                oldToNewEdges.Add(edgeFragmentToOriginal.Value, edgeFragmentToOriginal.Key);
            }
            #endregion

            // For periodic fragment edges not produced by imprinting, an endpoint with at most two
            // edges that also ends the original edge is marked for deletion. For example, a circle
            // split only at a vertex joining its own two pieces loses that vertex.
            if (DefaultModeler.IsAcis)
            {
                Set<IVertex> deleteMe = new Set<IVertex>();
                foreach (IEdge key in splitTracker.EdgeFragmentToOriginal.Keys)
                {
                    if (key.IsDeleted || curvesToEdges.Values.Contains(key))
                        continue;
                    if (key.Curve.Parameterization.IsPeriodic)
                    {
                        IEdge edge2 = splitTracker.EdgeFragmentToOriginal[key];
                        if (edge2.IsDeleted || curvesToEdges.Values.Contains(key))
                        {
                            continue;
                        }
                        IVertex vertex = key.Start;
                        if (vertex != null && vertex.Edges.Count <= 2 && (vertex == edge2.Start || vertex == edge2.End))
                            deleteMe.Add(vertex);
                        vertex = key.End;
                        if (vertex != null && vertex.Edges.Count <= 2 && (vertex == edge2.Start || vertex == edge2.End))
                            deleteMe.Add(vertex);
                    }
                }
                if (deleteMe.Count > 0)
                    section.DeleteMergeableVertices(deleteMe, tracker);
            }

            return curvesToEdges;
        }

        /// <summary>
        /// Deletes faces in a fixed order: zero-area faces, then every face touching a live outside
        /// edge, then optionally merges vertices (and all mergeable topology if one face remains),
        /// then merges one-sided candidate edges. Returns every face deleted in the two face
        /// rounds.
        /// </summary>
        public static ICollection<IFace> DeleteMergeableFaces(IBodyWithFaces sheet, Set<IFace> createdFaces, ICollection<IEdge> createdEdges, ICollection<IEdge> outsideEdges,
            bool removeOneSidedEdges, bool deleteMergeableVertices, ITracker tracker)
        {
            Set<IFace> ignoredFaces = new Set<IFace>();

            LazyList<IFace> list = default(LazyList<IFace>);
            foreach (IFace face in createdFaces)
            {
                // Area is compared with the squared-length tolerance because it has squared-length
                // units.
                if (!face.IsDeleted && Accuracy.LengthSquaredIsZero(face.Area))
                {
                    ignoredFaces.Add(face);
                }
            }
            if (ignoredFaces.Count > 0)
            {
                list.AddRange(ignoredFaces);
                sheet.DeleteFaces(ignoredFaces, tracker);
                ignoredFaces.Clear();
            }

            List<IEdge> candidateEdges = new List<IEdge>();
            // An edge with two fins on a single face has that face on both sides. Such edges are
            // collected before outside faces are deleted and merged at the end.
            if (removeOneSidedEdges)
            {
                foreach (IEdge edge in createdEdges)
                {
                    if (!edge.IsDeleted && edge.Fins.Count == 2 && edge.Faces.Count == 1)
                        candidateEdges.Add(edge);
                }
            }

            // Deleting every face that touches the perimeter removes the region lying outside the
            // imprinted curves.
            foreach (IEdge edge in outsideEdges)
            {
                if (!edge.IsDeleted)
                    ignoredFaces.AddRange(edge.Faces);
            }
            if (ignoredFaces.Count > 0)
            {
                list.AddRange(ignoredFaces);
                sheet.DeleteFaces(ignoredFaces, tracker);
                ignoredFaces.Clear();
            }
            if (deleteMergeableVertices)
            {
                sheet.DeleteMergeableVertices(tracker);
                // When only one face remains, all mergeable topology is removed, not just
                // vertices.
                if (sheet.Faces.Count == 1)
                    sheet.DeleteMergeableTopology(tracker);
            }
            if (candidateEdges.Count > 0)
                sheet.DeleteMergeableEdges(candidateEdges, tracker);

            return list.List;
        }
        /// <summary>
        /// Builds the region enclosed by a chain of curves. A sheet sized to the curves' bounding
        /// box is imprinted with them, and faces touching its perimeter are removed.
        /// </summary>
        static ISolidBody CreateSectionBody(IPlane sectionPlane, ICollection<ITrimmedCurve> trimmedCurves)
        {
            ICollection<IEdge> outsideEdgePerimeter = new List<IEdge>();

            Box newBox = Box.Empty;
            foreach (ITrimmedCurve curve in trimmedCurves)
                newBox += curve.GetBoundingBox(Matrix.Identity);

            ISolidBody sectionBody = DefaultModeler.Modeler.CreateModel().CreateSheet(sectionPlane, newBox);
            foreach (IEdge edge in sectionBody.Edges)
                outsideEdgePerimeter.Add(edge);
            SplitSheetWithCurves(sectionBody, null, outsideEdgePerimeter, trimmedCurves, null, true, true, out var _);
            return sectionBody;
        }
        /// <summary>
        /// Deletes faces of sectionBody that touch no open sketch chain and overlap no closed
        /// chain's region. Faces for which the ^ of their edge set with outsideEdges is empty are
        /// left untouched.
        /// </summary>
        public static void DeleteUnwantedLayoutFaces(IPlane sectionPlane, ISolidBody sectionBody, Set<IEdge> outsideEdges, ICollection<ITrimmedCurve> trimmedCurves, IMultiValueDictionary<ITrimmedCurve, IEdge> curvesToEdges)
        {
            // next: check to see if we have any loop consisting of all curves that in and out primarily in/out
            IList<IList<ITrimmedCurve>> paths;
            IList<Pair<Point3D, Point3D>> pathBox;
            EdgeHelper.TryAssortByChains(trimmedCurves, out paths, out pathBox);
            IList<IList<ITrimmedCurve>> loopCurves = new List<IList<ITrimmedCurve>>();
            IList<IList<ITrimmedCurve>> nonLoopCurves = new List<IList<ITrimmedCurve>>();
            ICollection<IFace> facesToDelete = new List<IFace>();
            for (int i = 0; i < paths.Count; i++)
            {
                IList<ITrimmedCurve> path = paths[i];
                Pair<Point3D, Point3D> endpoints = pathBox[i];
                // A chain counts as closed only when its two endpoints compare equal with ==.
                if (endpoints.First == endpoints.Second)
                    loopCurves.Add(path);
                else
                    nonLoopCurves.Add(path);
            }
            // Each closed chain's bounding box is computed once and used to skip the costlier
            // Boolean test for faces it cannot overlap.
            Dictionary<IList<ITrimmedCurve>, Box> pathToBoundingBox = new Dictionary<IList<ITrimmedCurve>, Box>();
            foreach (IList<ITrimmedCurve> path2 in loopCurves)
            {
                Box bounds = Box.Empty;
                foreach (ITrimmedCurve trimmedCurve in path2)
                {
                    bounds += trimmedCurve.GetBoundingBox(Matrix.Identity);
                }
                pathToBoundingBox[path2] = bounds;
            }
            foreach (IFace face in sectionBody.Faces)
            {
                Set<IEdge> set = new Set<IEdge>(face.Edges);
                if ((set ^ outsideEdges).Count != 0)
                {
                    bool expanded = false;
                    // A face keeps itself as soon as any edge of any open-chain curve lies on it.
                    foreach (IList<ITrimmedCurve> pathCurves in nonLoopCurves)
                    {
                        foreach (ITrimmedCurve curve in pathCurves)
                        {
                            foreach (IEdge item in curvesToEdges.GetValues(curve))
                            {
                                if (set.Contains(item))
                                {
                                    expanded = true;
                                    break;
                                }
                            }
                            if (expanded)
                            {
                                break;
                            }
                        }
                        if (expanded)
                        {
                            break;
                        }
                    }
                    if (!expanded)
                    {
                        // Otherwise a closed chain whose box meets the face's box is turned into a
                        // region and intersected with a copy of the face. A non-empty result keeps
                        // the face.
                        Box faceBounds = face.GetBoundingBox(Matrix.Identity);
                        foreach (IList<ITrimmedCurve> path3 in loopCurves)
                        {
                            Box boundsOfPath = pathToBoundingBox[path3];
                            if (!Box.Intersect(faceBounds, boundsOfPath).IsEmpty)
                            {
                                ISolidBody bodyToSubtract = CreateSectionBody(sectionPlane, path3);

                                ISolidBody faceToCheckBody = ((ISolidBodyInternal)sectionBody).CopyFaces(CollectionHelper.Create(face), null);

                                var options = new BooleanOptions
                                {
                                    AllowDisjoint = true,
                                    OpenBody = true,
                                    MergeImprintedEdges = false,
                                    AllowNonManifold = true
                                };

                                if (bodyToSubtract.Boolean(faceToCheckBody, BooleanOperation.Intersect, options) && !bodyToSubtract.IsDeleted && bodyToSubtract.Faces.Count > 0)
                                {
                                    expanded = true;
                                }

                                // Both temporary bodies are disposed after each test, whether or
                                // not the face is kept.
                                if (!faceToCheckBody.IsDeleted)
                                    faceToCheckBody.Dispose();
                                if (!bodyToSubtract.IsDeleted)
                                    bodyToSubtract.Dispose();

                                if (expanded)
                                {
                                    break;
                                }
                            }
                        }
                        if (!expanded)
                        {
                            facesToDelete.Add(face);
                        }
                    }
                }
            }
            // Faces are deleted together after the scan, so the face enumeration is not changed
            // while it runs.
            if (facesToDelete.Count > 0)
            {
                sectionBody.DeleteFaces(facesToDelete);
            }
        }

        /// <summary>
        /// Imprints only the curves the plane contains and returns their edges, with no tracking or
        /// face cleanup.
        /// </summary>
        public static IMultiValueDictionary<ITrimmedCurve, IEdge> SplitSheetWithCurves(ISolidBody section, IPlane plane, ICollection<ITrimmedCurve> trimmedCurves)
        {
            return section.ImprintCurves(Walk.Filter(trimmedCurves, plane.ContainsCurve));
        }
    }
}
