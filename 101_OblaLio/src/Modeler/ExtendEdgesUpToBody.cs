/*
 * Extends the open (laminar) edge loops of a body until they reach a target solid, then merges
 * that body into the target and deletes the unwanted faces, in one of three modes chosen by
 * ExtendFacesetType. Extend goes through ExtendDriver, which runs ExtendWorker inside a
 * transaction and a buffered tracker block and commits them only on success. For Protrusion and
 * Depression, ExtendWorker grows the loops up to the target's bounding box and hands the result to
 * ProtrusionWorker or DepressionWorker. For Complicate, per-loop concavity flags drive
 * ComplicateExtendWorker, which builds LaminarExtension records and passes them to
 * ComplicateWorker. The trimming steps keep face and edge sets that must be refreshed through
 * split and merge trackers after each topology change, and several helpers reuse
 * ManifoldConnectedGroup.UsageCount as a counter or visited marker.
 */
using OblaLio.Collections;
using OblaLio.Geometry;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace OblaLio.Modeler
{
    public static partial class ExtendEdgesUpToBody
    {
        /// <summary>
        /// The outcome comes back only as the return value, because ExtendDriver turns every
        /// exception into false. resultLaminarLoops is written only in the Complicate mode.
        /// Protrusion and Depression never touch it, so the caller's contents stay as they were.
        /// </summary>
        public static bool Extend(ISolidBody targetBody, ICollection<IList<IEdge>> laminarLoops, ICollection<bool> laminarLoopConcavities, ExtendFacesetType extendType, IList<ICollection<IEdge>> resultLaminarLoops, ITracker tracker)
        {
            return ExtendDriver(targetBody, laminarLoops, laminarLoopConcavities, extendType, resultLaminarLoops, tracker);
        }

        /// <summary>
        /// Both the modelling changes and the tracked notifications are held back until the result
        /// is known. The transaction is committed inside its own using block, before it is
        /// disposed. The tracker block is committed only after the transaction's block has closed.
        /// A false result at any stage therefore leaves both uncommitted.
        /// </summary>
        private static bool ExtendDriver(ISolidBody targetBody, ICollection<IList<IEdge>> laminarLoops, ICollection<bool> laminarLoopConcavities, ExtendFacesetType extendType, IList<ICollection<IEdge>> resultLaminarLoops, ITracker tracker)
        {
            bool result;
            using (BufferedTrackerBlock block = new BufferedTrackerBlock(tracker))
            {
                using (ModelerTransaction transaction = new ModelerTransaction())
                {
                    try
                    {
                        // The worker gets block.Tracker rather than the caller's tracker, so
                        // everything it reports passes through the buffered block and reaches the
                        // caller only if that block is committed.
                        result = ExtendWorker(targetBody, laminarLoops, laminarLoopConcavities, extendType, resultLaminarLoops, block.Tracker);
                        // A worker can return true and still leave the target deleted or with no
                        // faces. That outcome is downgraded to false so it is never committed.
                        if (targetBody.IsDeleted || targetBody.Faces.Count == 0)
                        {
                            result = false;
                        }
                    }
                    catch (Exception exception)
                    {
                        // Exceptions from any worker or helper end up here, including a null
                        // dereference or an empty-sequence error. Only the message is traced, and
                        // the operation then behaves as a plain failure.
                        Trace.WriteLine(exception.Message);
                        result = false;
                    }
                    if (result)
                    {
                        transaction.Commit();
                    }
                }
                // The block commit depends on the same result as the transaction commit, so
                // tracked changes are never published for a rolled-back model.
                if (result)
                {
                    block.Commit();
                }
            }
            return result;
        }

        /// <summary>
        /// Copies the input loops and then branches. Complicate goes to its own worker. Protrusion
        /// and Depression find the laminar body, extend its loops to the target's bounding box and
        /// fall back to capping or a periodic-face patch, then call the mode's worker. The copy
        /// matters because later steps remove whole loops or clear them.
        /// </summary>
        private static bool ExtendWorker(ISolidBody targetBody, ICollection<IList<IEdge>> laminarLoops, ICollection<bool> laminarLoopConcavities, ExtendFacesetType extendType, IList<ICollection<IEdge>> resultLaminarLoops, ITracker tracker)
        {
            // Both the outer list and each inner loop are new lists, so removals in the Depression
            // branch and clears in ComplicateExtendWorker never alter the caller's collections.
            // The edge objects themselves are still shared with the caller.
            ICollection<IList<IEdge>> loops = new List<IList<IEdge>>(laminarLoops.Count);
            foreach (IList<IEdge> laminarLoop in laminarLoops)
            {
                loops.Add(new List<IEdge>(laminarLoop));
            }
            if (extendType == ExtendFacesetType.Complicate)
            {
                // Complicate needs exactly one concavity flag per loop, matched by position. A
                // null collection or a count mismatch fails before any modelling; for example,
                // three loops with two flags returns false.
                if ((laminarLoopConcavities == null) || (laminarLoopConcavities.Count != loops.Count))
                {
                    return false;
                }
                return ComplicateExtendWorker(targetBody, loops, laminarLoopConcavities, resultLaminarLoops, tracker);
            }
            // The laminar body is taken from the first edge met in any loop; edges seen later
            // don't change it. If no loop holds an edge, or that edge's body is not an ISolidBody,
            // laminarBody stays null. The first call on it then throws, and ExtendDriver reports
            // false.
            ISolidBody laminarBody = null;
            using (IEnumerator<IList<IEdge>> loopEnumerator = loops.GetEnumerator())
            {
                while (loopEnumerator.MoveNext())
                {
                    using (IEnumerator<IEdge> edgeEnumerator = loopEnumerator.Current.GetEnumerator())
                    {
                        while (edgeEnumerator.MoveNext())
                        {
                            if (laminarBody == null)
                            {
                                laminarBody = edgeEnumerator.Current.Body as ISolidBody;
                            }
                        }
                    }
                }
            }
            // The target's bounding box in world coordinates (identity matrix) is the limit that
            // the loops are extended up to.
            Box box = targetBody.GetBoundingBox(Matrix.Identity);
            if (extendType == ExtendFacesetType.Depression)
            {
                // For a depression the laminar body is reversed before any loop is capped or
                // extended, so every cap and extension face is built on the reversed body.
                laminarBody.Reverse(tracker);
                // Loops that CapOpening can close directly are dropped from the copy, so only the
                // rest are extended. Removal goes through the modifier, not through the list being
                // enumerated.
                using (CollectionModifier<IList<IEdge>> modifier = CollectionHelper.GetModifier<IList<IEdge>>(loops))
                {
                    foreach (IList<IEdge> loop in loops)
                    {
                        if (laminarBody.CapOpening(loop, tracker, Box.Empty))
                        {
                            modifier.Remove(loop);
                        }
                    }
                }
            }
            // newPlanarFaces receives the faces created by the extension. The mode workers use it
            // to delete those faces again when the merge result calls for it.
            ICollection<IFace> newPlanarFaces = null;
            IList<IEdge> firstLoop = null;
            // firstLoop is read before the extension, because the single-loop fallback below needs
            // it. It stays null if the Depression capping left no loops.
            using (IEnumerator<IList<IEdge>> firstLoopEnumerator = loops.GetEnumerator())
            {
                if (firstLoopEnumerator.MoveNext())
                {
                    firstLoop = firstLoopEnumerator.Current;
                }
            }
            // Fallback order when the extension fails. With two or more loops the whole operation
            // fails. With a single loop, the loop is capped first, and only if capping also fails
            // is the periodic-face patch tried. If both fail, the result is false.
            if (!ExtendEdgesUpToBox(laminarBody, loops, box, tracker, out newPlanarFaces))
            {
                if (loops.Count > 1)
                {
                    return false;
                }
                else
                {
                    bool capped = laminarBody.CapOpening(firstLoop, tracker, Box.Empty);
                    // newPlanarFaces starts empty here. If capping succeeds it stays empty,
                    // because the short-circuit skips the patch. If the patch is tried, its out
                    // parameter replaces this list with the patch's own set.
                    newPlanarFaces = new List<IFace>();
                    if (!capped && !TryFillPeridicFaceAndHole(laminarBody, box, out newPlanarFaces, tracker))
                    {
                        return false;
                    }
                }
            }
            // Only Protrusion and Depression continue from here. Complicate has already returned,
            // and any other value falls through to false after the laminar body has been changed;
            // ExtendDriver then leaves the transaction uncommitted.
            if (extendType == ExtendFacesetType.Protrusion)
            {
                return ProtrusionWorker(targetBody, laminarBody, newPlanarFaces, tracker);
            }
            else if (extendType == ExtendFacesetType.Depression)
            {
                return DepressionWorker(targetBody, laminarBody, newPlanarFaces, tracker);
            }
            return false;
        }

        /// <summary>
        /// Patches periodic faces of the laminar body by building a four-sided sheet between two of
        /// the face's laminar edges and fusing it in. The scan restarts after each candidate. Once
        /// at least one patch has fused, every remaining connected boundary is extended to
        /// encloseBox or, failing that, capped. It returns false only when no patch succeeded.
        /// </summary>
        private static bool TryFillPeridicFaceAndHole(ISolidBody laminarBody, Box encloseBox, out ICollection<IFace> newPlanarFaces, ITracker tracker)
        {
            // A Set rather than a list, so the final pass can add the faces from each boundary
            // extension into one collection through AddRange.
            newPlanarFaces = new Set<IFace>();
            if (laminarBody.IsDeleted && !laminarBody.IsManifold)
            {
                return false;
            }
            // usedEdges lives across all rescans. An edge pair tried once, whether its patch fused
            // or not, is never offered again.
            Set<IEdge> usedEdges = new Set<IEdge>(laminarBody.Edges.Count);
            bool rescan = true;
            bool patched = false;
            while (rescan)
            {
                rescan = false;
                // The face list is copied on every pass because Fuse and DeleteMergeableEdges
                // change laminarBody.Faces. After one candidate is handled, the pass breaks and
                // restarts from a fresh copy.
                foreach (IFace face in CollectionHelper.Copy<IFace>(laminarBody.Faces))
                {
                    if (face.IsDeleted)
                    {
                        continue;
                    }
                    // Only faces whose surface is periodic in U or V can be patched. All other
                    // faces are skipped on every pass.
                    ISurface surface = face.Surface;
                    if (!surface.ParameterizationU.IsPeriodic && !surface.ParameterizationV.IsPeriodic)
                    {
                        continue;
                    }
                    IEdge startLineEdge = null;
                    IEdge endLineEdge = null;
                    // The search looks for two laminar edges of this face, each with an end vertex
                    // shared with some neighbouring face. startLineEdge carries over between
                    // neighbours, so the two edges can come from different neighbours. If the same
                    // edge is found again through a second neighbour, both variables hold it and
                    // the candidate is rejected.
                    foreach (IFace adjacentFace in face.AdjacentFaces)
                    {
                        foreach (IEdge laminarEdge in face.Edges)
                        {
                            if (laminarEdge.Type != EdgeType.Laminar)
                            {
                                continue;
                            }
                            if (laminarEdge.Start.Faces.Contains(adjacentFace) || laminarEdge.End.Faces.Contains(adjacentFace))
                            {
                                if (startLineEdge == null)
                                {
                                    startLineEdge = laminarEdge;
                                }
                                else if (endLineEdge == null)
                                {
                                    endLineEdge = laminarEdge;
                                    break;
                                }
                            }
                        }
                        if ((startLineEdge != null) && (endLineEdge != null))
                        {
                            break;
                        }
                    }
                    // usedEdges remembers edges already used, so the same pair is never patched twice.
                    // Without it the restart loop could repeat a patch forever.
                    if ((startLineEdge == null) || (endLineEdge == null) || (startLineEdge == endLineEdge) || (usedEdges.Contains(startLineEdge) || usedEdges.Contains(endLineEdge)))
                    {
                        continue;
                    }
                    // Both edges are marked before the patch is attempted, so a failed patch also
                    // retires them.
                    usedEdges.Add(startLineEdge);
                    usedEdges.Add(endLineEdge);
                    List<ITrimmedCurve> patchCurves = new List<ITrimmedCurve>();
                    patchCurves.Add(startLineEdge);
                    // Each edge's direction is read from its first fin. startEdgeStart and
                    // startEdgeEnd follow the way the face's loop runs along the edge, not the
                    // edge's own parametrisation; the same holds for the end edge.
                    IFin startFin = CollectionHelper.GetFirstMember<IFin>(startLineEdge.Fins);
                    IFin endFin = CollectionHelper.GetFirstMember<IFin>(endLineEdge.Fins);
                    Point3D startEdgeEnd = startFin.IsReversed ? startLineEdge.StartVertexPoint : startLineEdge.EndVertexPoint;
                    Point3D startEdgeStart = startFin.IsReversed ? startLineEdge.EndVertexPoint : startLineEdge.StartVertexPoint;
                    Point3D endEdgeEnd = endFin.IsReversed ? endLineEdge.StartVertexPoint : endLineEdge.EndVertexPoint;
                    Point3D endEdgeStart = endFin.IsReversed ? endLineEdge.EndVertexPoint : endLineEdge.StartVertexPoint;
                    // The two connecting curves join startEdgeStart to endEdgeEnd and endEdgeStart
                    // to startEdgeEnd. Together with the two laminar edges they close a four-sided
                    // boundary: start edge, then from its end to the end edge's start, along the
                    // end edge, then back to the start edge's start.
                    Point3D[] segBegains = new Point3D[] { startEdgeStart, endEdgeStart };
                    Point3D[] segEnds = new Point3D[] { endEdgeEnd, startEdgeEnd };
                    int i = 0;
                    for (; i < 2; i++)
                    {
                        ITrimmedCurve extendEdge = GetExternTrimmedCurveOnPeridicFace(face, segBegains[i], segEnds[i]);
                        patchCurves.Add(extendEdge);
                    }
                    // After the insert the list holds startLineEdge, the curve from startEdgeStart
                    // to endEdgeEnd, endLineEdge, and the curve from endEdgeStart to startEdgeEnd.
                    // Each connecting curve therefore sits between the two laminar edges.
                    patchCurves.Insert(2, endLineEdge);
                    IList<ITrimmedCurve> edgesTrans = patchCurves;
                    bool isHole = false;
                    // The patch is trimmed from the periodic face's own surface, so it continues
                    // that surface. The tolerance is the length accuracy plus the double accuracy.
                    ISolidBody other = DefaultModeler.Modeler.CreateModel().CreateTrimmedSheet(surface, edgesTrans, Accuracy.LengthAccuracy + Accuracy.DoubleAccuracy);
                    // The sheet is fused once as built. If that fails, it is fused again with its
                    // orientation reversed. isHole records whether either attempt succeeded, and a
                    // non-manifold or missing sheet is never fused.
                    if (other != null && other.IsManifold)
                    {
                        isHole = laminarBody.Fuse(CollectionHelper.Create<ISolidBody>(other), false, false, true, tracker, null);
                        if (!isHole)
                        {
                            other.Reverse(null);
                            isHole = laminarBody.Fuse(CollectionHelper.Create<ISolidBody>(other), false, false, true, tracker, null);
                        }
                    }
                    if (isHole)
                    {
                        patched = true;
                        // Only the two laminar edges used by the patch are considered for merging.
                        // Those deleted during the fuse are dropped first, so DeleteMergeableEdges
                        // sees only live edges.
                        ICollection<IEdge> allEdges = CollectionHelper.Create<IEdge>(startLineEdge, endLineEdge);
                        CombineHelper.RemoveDeletedTopology<IEdge>(allEdges);
                        laminarBody.DeleteMergeableEdges(allEdges, tracker);
                    }
                    else
                    {
                        // Only a sheet that did not fuse is disposed here; a fused sheet is not
                        // touched again.
                        if (other != null)
                        {
                            other.Dispose();
                        }
                    }
                    // rescan is set again after any candidate face, even one whose patch failed. The
                    // scan then restarts. It ends once every periodic face is skipped by the
                    // checks above.
                    rescan = true;
                    break;
                }
            }
            if (!patched)
            {
                return false;
            }
            // Each connected group of boundary edges left after patching is extended on its own to
            // encloseBox, and the new faces are gathered. A group that cannot be extended is
            // capped instead. The cap's result is not checked, so the method returns true once any
            // patch has fused.
            foreach (ConnectedEdgeGroup edgeGroup in CombineHelper.FindConnectedEdgeGroups(CombineHelper.FindBoundaryEdges(laminarBody.Faces)))
            {
                ICollection<IFace> encloseNewFaces = null;
                if (ExtendEdgesUpToBox(laminarBody, CollectionHelper.Create<IList<IEdge>>(new IList<IEdge>[] { edgeGroup.GroupEdges }), encloseBox, tracker, out encloseNewFaces))
                {
                    (newPlanarFaces as Set<IFace>).AddRange<IFace>(encloseNewFaces);
                }
                else
                {
                    laminarBody.CapOpening(edgeGroup.GroupEdges, tracker, Box.Empty);
                }
            }
            return true;
        }

        /// <summary>
        /// Builds a trimmed curve on the face's surface from point1 to point2. It returns null for
        /// a deleted face, a surface periodic in neither direction, or a failed curve build. A
        /// non-periodic curve is trimmed straight from point1 to point2. On a periodic curve, a
        /// sample edge found on the face decides which of the two arcs between the points is
        /// returned.
        /// </summary>
        public static ITrimmedCurve GetExternTrimmedCurveOnPeridicFace(IFace face, Point3D point1, Point3D point2)
        {
            if (face.IsDeleted)
            {
                return null;
            }
            ISurface surface = face.Surface;
            if (!surface.ParameterizationU.IsPeriodic && !surface.ParameterizationV.IsPeriodic)
            {
                return null;
            }
            // The direction from point1 to point2 guides which curve CreateCurveInSurface builds
            // between the two points.
            Vector vector = point2 - point1;
            Direction direction = vector.Direction;
            ICurve segment = GeometryHelper.CreateCurveInSurface(surface, point1, point2, direction);
            if (segment == null)
            {
                return null;
            }
            ITrimmedCurve extendEdge = null;
            IParameterization parameterization = segment.Parameterization;
            // Both points are projected onto the curve for their parameters. The interval is built
            // from startParam to endParam in that order, which on a periodic curve selects one of
            // its two arcs.
            double startParam = segment.ProjectPoint(point1).Param;
            double endParam = segment.ProjectPoint(point2).Param;
            Interval validRange = parameterization.CreateInterval(startParam, endParam);
            extendEdge = new TrimmedCurve(segment, validRange);
            // Only a periodic curve has two possible arcs, so only then is a sample needed to
            // choose between them.
            if (!segment.Parameterization.IsPeriodic)
            {
                return extendEdge;
            }
            // samplePoint stays null only if no face edge coincides with the segment and imprinting
            // adds no edges. samplePoint.Value below then throws, and the exception is caught in
            // ExtendDriver as a failure.
            Point3D? samplePoint = null;
            // First sample search, over the face's existing edges that coincide in form with the
            // segment. The first one that contains point1 or point2 and has non-zero length is
            // taken at once. Otherwise the midpoint of the first coincident edge is kept as a
            // fallback.
            foreach (IEdge edge in face.Edges)
            {
                if (!GeometryComparisonHelper.CoincidentForms(segment, edge))
                {
                    continue;
                }
                if (edge.ContainsPoint(point1) || edge.ContainsPoint(point2))
                {
                    if (!Accuracy.LengthIsZero(edge.Length))
                    {
                        samplePoint = new Point3D?(edge.MidPoint);
                        break;
                    }
                }
                if (!samplePoint.HasValue)
                {
                    samplePoint = new Point3D?(edge.MidPoint);
                }
            }
            // The full periodic curve is imprinted inside a transaction that is never committed,
            // only to collect the edges it would create. samplePoint is a Point3D value read
            // before the transaction ends, so it outlives the imprint.
            ITrimmedCurve fullCurve = TrimmedCurve.Create(segment);
            using (new ModelerTransaction())
            {
                SubdivideTracker tracker;
                if (face.ImprintCurve(fullCurve, tracker = new SubdivideTracker()))
                {
                    foreach (IEdge newEdge in tracker.NewEdges)
                    {
                        // The new edges follow the same rule as the face's edges, with one
                        // difference: an endpoint-touching new edge of non-zero length replaces a
                        // sample already found on the face, while the midpoint fallback applies
                        // only when no sample exists yet.
                        if (newEdge.ContainsPoint(point1) || newEdge.ContainsPoint(point2))
                        {
                            if (!Accuracy.LengthIsZero(newEdge.Length))
                            {
                                samplePoint = new Point3D?(newEdge.MidPoint);
                                break;
                            }
                        }
                        if (!samplePoint.HasValue)
                        {
                            samplePoint = new Point3D?(newEdge.MidPoint);
                        }
                    }
                }
            }
            // samplePoint holds the midpoint of an edge lying on the full periodic segment near point1
            // or point2. Projecting it tells which way round the closed curve the edge between the
            // two points runs.
            double sampleParam = segment.ProjectPoint(samplePoint.Value).Param;
            // The end of toSample is the sample's parameter as CreateInterval places it, measured
            // from startParam. If it falls inside the first arc, the sample edge lies on that arc,
            // so the other arc is returned. Example: start 0, end π/2 and a sample at π/4 fall in
            // that first arc, so the result switches.
            Interval toSample = parameterization.CreateInterval(startParam, sampleParam);
            if (validRange.Contains(toSample.End))
            {
                // Swapping the bounds selects the complementary arc of the periodic curve. For a
                // circle with startParam = 0 and endParam = π/2, the result runs from π/2 round to 0
                // rather than from 0 to π/2.
                validRange = parameterization.CreateInterval(endParam, startParam);
                extendEdge = new TrimmedCurve(segment, validRange);
            }
            return extendEdge;
        }
        /// <summary>
        /// Adds every smooth edge of the body to smoothEdges without clearing it first. Two calls
        /// therefore gather the edges of two bodies into one set. A null or deleted body, or a null
        /// collection, adds nothing.
        /// </summary>
        public static void GetSmoothEdges(ISolidBody body, ICollection<IEdge> smoothEdges)
        {
            if (((body == null) || body.IsDeleted) || (smoothEdges == null))
            {
                return;
            }
            foreach (IEdge edge in body.Edges)
            {
                if (edge.IsSmooth)
                {
                    smoothEdges.Add(edge);
                }
            }
        }
        /// <summary>
        /// Gathers the body's smooth edges before the extension and hands them to a
        /// MergeAttributeModifier. The modifier stays in scope for the body's own
        /// ExtendEdgesUpToBox call and is disposed right after it. That call does all the work,
        /// sets newPlanarFaces and supplies the result.
        /// </summary>
        public static bool ExtendEdgesUpToBox(ISolidBody body, ICollection<IList<IEdge>> laminarLoops, Box pastBox, ITracker tracker, out ICollection<IFace> newPlanarFaces)
        {
            Set<IEdge> smoothEdgesBefore = new Set<IEdge>();
            GetSmoothEdges(body, smoothEdgesBefore);
            using (new MergeAttributeModifier<IEdge>(smoothEdgesBefore))
            {
                return body.ExtendEdgesUpToBox(laminarLoops, pastBox, tracker, out newPlanarFaces);
            }
        }
        /// <summary>
        /// Merges the extended laminar body into the target as a sheet and keeps only the faces
        /// that close a protrusion. Faces are classified by origin through the fragment tracker,
        /// and tool-only groups by whether they lie outside. The number of outside tool groups then
        /// picks one of three outcomes. Each successful path ends by offering newly smooth edges
        /// for merging.
        /// </summary>
        private static bool ProtrusionWorker(ISolidBody targetBody, ISolidBody laminarBody, ICollection<IFace> newPlanarFaces, ITracker tracker)
        {
            // The smooth edges of both bodies are recorded before the merge. At the end only
            // smooth edges missing from this set are passed to DeleteMergeableEdges, so edges that
            // were already smooth are kept.
            Set<IEdge> smoothEdgesBefore = new Set<IEdge>();
            GetSmoothEdges(targetBody, smoothEdgesBefore);
            GetSmoothEdges(laminarBody, smoothEdgesBefore);
            IList<ISolidBody> tools = new List<ISolidBody>();
            tools.Add(laminarBody);
            SplitTargetToolTracker fragmentTracker;
            // The compound tracker forwards every change to the caller's tracker and to
            // fragmentTracker. fragmentTracker records how target and tool faces and edges are
            // split, so the merged faces can be traced back to their source body.
            CompoundTracker compoundTracker = new CompoundTracker(new ITracker[] { tracker, fragmentTracker = new SplitTargetToolTracker(TrackerOptions.TrackFaces | TrackerOptions.TrackEdges, targetBody, tools) });
            // The merge allows non-manifold and disjoint results and treats the bodies as sheets.
            // GetBodyFacesTypes makes the merge fill options.BodyFacesTypes, which is read only
            // after the call.
            MergeBodiesOptions options = new MergeBodiesOptions();
            options.AllowNonManifold = true;
            options.CombineAsSheets = true;
            options.AllowDisjoint = true;
            options.GetBodyFacesTypes = true;
            if (!targetBody.Merge(tools, options, compoundTracker, null))
            {
                return false;
            }

            BodyFaceSideTypes bodyFacesTypes = options.BodyFacesTypes;
            Set<IFace> singleSidedBothOutside = bodyFacesTypes.SingleSidedBothOutside;
            Set<IFace> doubleSidedBothInside = bodyFacesTypes.DoubleSidedBothInside;
            Set<IFace> resultToolFaces;
            Set<IFace> resultTargetFaces;
            // ClasifyFaces sorts the merged faces into target-derived and tool-derived sets. A
            // non-empty returned collection is treated as failure.
            if (fragmentTracker.ClasifyFaces(targetBody.Faces, out resultTargetFaces, out resultToolFaces).Count > 0)
            {
                return false;
            }

            // With no face split, the tool never cut the target. The merge succeeds only if the
            // result is already a closed manifold, and no face is deleted.
            if (fragmentTracker.NumFaceSplits == 0)
            {
                if (!targetBody.IsManifold)
                {
                    return false;
                }
                if (!targetBody.IsClosedBody)
                {
                    return false;
                }
                return true;
            }
            IList<ManifoldConnectedGroup> bodyGroups = new List<ManifoldConnectedGroup>();
            IList<ManifoldConnectedGroup> laminarGroups = new List<ManifoldConnectedGroup>();
            IList<ManifoldConnectedGroup> toolOnlyGroups = new List<ManifoldConnectedGroup>();
            IList<ManifoldConnectedGroup> targetOnlyGroups = new List<ManifoldConnectedGroup>();
            List<IFace> faces = new List<IFace>(targetBody.Faces.Count);
            faces.AddRange(targetBody.Faces);
            // ClasifyGroup sets each group's tool and target flags from the two classified face
            // sets, so it must run before HasToolFaces and HasTargetFaces are read. toolOnlyGroups
            // receives groups made only of tool-derived faces.
            foreach (ManifoldConnectedGroup group in CombineHelper.ListManifoldConnectedGroups(faces))
            {
                bodyGroups.Add(group);
                CombineHelper.ClasifyGroup(resultTargetFaces, resultToolFaces, group);
                bool hasToolFaces = group.HasToolFaces;
                bool hasOriginTargetFaces = group.HasTargetFaces;
                if (group.HasLaminarEdges)
                {
                    laminarGroups.Add(group);
                }
                if (hasToolFaces && !hasOriginTargetFaces)
                {
                    toolOnlyGroups.Add(group);
                }
                if (hasOriginTargetFaces && !hasToolFaces)
                {
                    targetOnlyGroups.Add(group);
                }
            }
            IList<ManifoldConnectedGroup> outsideToolGroups = new List<ManifoldConnectedGroup>();
            // A tool-only group counts as outside when at least one of its faces is single-sided
            // and both-outside. The inner break stops at the first such face, so each group is
            // added at most once.
            foreach (ManifoldConnectedGroup toolGroup in toolOnlyGroups)
            {
                foreach (IFace face in toolGroup.GroupFaces)
                {
                    if (singleSidedBothOutside.Contains(face))
                    {
                        outsideToolGroups.Add(toolGroup);
                        break;
                    }
                }
            }
            Set<IEdge> newSmoothEdges = new Set<IEdge>();
            // Outcome by the number of outside tool groups. None fails. Exactly one deletes the
            // double-sided-both-inside faces and requires a closed manifold. Two or more delete
            // the extension's newPlanarFaces, strip open manifold parts and portal faces, and
            // return the FixBodyFaceNormals result.
            if (outsideToolGroups.Count == 0)
            {
                return false;
            }
            if (outsideToolGroups.Count == 1)
            {
                CombineHelper.DeleteBodyFaces(targetBody, doubleSidedBothInside, tracker);
                if (!targetBody.IsManifold)
                {
                    return false;
                }
                if (!targetBody.IsClosedBody)
                {
                    return false;
                }
                // On this path a closed manifold is already required, so the FixBodyFaceNormals
                // result is not checked and the call reports true.
                CombineHelper.FixBodyFaceNormals(targetBody, tracker);
                GetSmoothEdges(targetBody, newSmoothEdges);
                // Only smooth edges created by the merge and deletions remain in newSmoothEdges,
                // so only those are offered for merging.
                CollectionHelper.RemoveRange<IEdge>(newSmoothEdges, smoothEdgesBefore);
                targetBody.DeleteMergeableEdges(newSmoothEdges, tracker);
                return true;
            }
            // With several outside tool groups the faces created by the extension are deleted
            // first. RemoveOpenManifold must then succeed, or the call fails.
            CombineHelper.DeleteBodyFaces(targetBody, newPlanarFaces, tracker);
            if (!CombineHelper.RemoveOpenManifold(targetBody, tracker))
            {
                return false;
            }
            CombineHelper.DeletePortalFaces(targetBody, tracker);
            bool normalsFixed = CombineHelper.FixBodyFaceNormals(targetBody, tracker);
            GetSmoothEdges(targetBody, newSmoothEdges);
            CollectionHelper.RemoveRange<IEdge>(newSmoothEdges, smoothEdgesBefore);
            targetBody.DeleteMergeableEdges(newSmoothEdges, tracker);
            return normalsFixed;
        }
        /// <summary>
        /// Runs the same merge, classification and outside-group count as ProtrusionWorker, but
        /// without the no-split shortcut or the smooth-edge bookkeeping. Two or more outside groups
        /// delete newPlanarFaces and require RemoveOpenManifold to succeed. None fails, and exactly
        /// one goes straight to portal-face removal. Both successful paths end with
        /// FixBodyFaceNormals and DeleteMergeableTopology over the whole body.
        /// </summary>
        private static bool ProtrusionWorkerOld(ISolidBody targetBody, ISolidBody laminarBody, ICollection<IFace> newPlanarFaces, ITracker tracker)
        {
            IList<ISolidBody> tools = new List<ISolidBody>();
            tools.Add(laminarBody);
            SplitTargetToolTracker fragmentTracker;
            CompoundTracker compoundTracker = new CompoundTracker(new ITracker[] { tracker, fragmentTracker = new SplitTargetToolTracker(TrackerOptions.TrackFaces | TrackerOptions.TrackEdges, targetBody, tools) });
            MergeBodiesOptions options = new MergeBodiesOptions();
            options.AllowNonManifold = true;
            options.CombineAsSheets = true;
            options.AllowDisjoint = true;
            options.GetBodyFacesTypes = true;
            if (!targetBody.Merge(tools, options, compoundTracker, null))
            {
                return false;
            }
            BodyFaceSideTypes bodyFacesTypes = options.BodyFacesTypes;
            Set<IFace> singleSidedBothOutside = bodyFacesTypes.SingleSidedBothOutside;
            Set<IFace> resultToolFaces;
            Set<IFace> resultTargetFaces;
            if (fragmentTracker.ClasifyFaces(targetBody.Faces, out resultTargetFaces, out resultToolFaces).Count > 0)
            {
                return false;
            }
            IList<ManifoldConnectedGroup> bodyGroups = new List<ManifoldConnectedGroup>();
            IList<ManifoldConnectedGroup> laminarGroups = new List<ManifoldConnectedGroup>();
            IList<ManifoldConnectedGroup> toolOnlyGroups = new List<ManifoldConnectedGroup>();
            IList<ManifoldConnectedGroup> targetOnlyGroups = new List<ManifoldConnectedGroup>();
            List<IFace> faces = new List<IFace>(targetBody.Faces.Count);
            faces.AddRange(targetBody.Faces);
            foreach (ManifoldConnectedGroup group in CombineHelper.ListManifoldConnectedGroups(faces))
            {
                bodyGroups.Add(group);
                CombineHelper.ClasifyGroup(resultTargetFaces, resultToolFaces, group);
                bool hasToolFaces = group.HasToolFaces;
                bool hasOriginTargetFaces = group.HasTargetFaces;
                if (group.HasLaminarEdges)
                {
                    laminarGroups.Add(group);
                }
                if (hasToolFaces && !hasOriginTargetFaces)
                {
                    toolOnlyGroups.Add(group);
                }
                if (hasOriginTargetFaces && !hasToolFaces)
                {
                    targetOnlyGroups.Add(group);
                }
            }
            IList<ManifoldConnectedGroup> outsideToolGroups = new List<ManifoldConnectedGroup>();
            foreach (ManifoldConnectedGroup toolGroup in toolOnlyGroups)
            {
                foreach (IFace face in toolGroup.GroupFaces)
                {
                    if (singleSidedBothOutside.Contains(face))
                    {
                        outsideToolGroups.Add(toolGroup);
                        break;
                    }
                }
            }
            if (outsideToolGroups.Count > 1)
            {
                CombineHelper.DeleteBodyFaces(targetBody, newPlanarFaces, tracker);
                if (!CombineHelper.RemoveOpenManifold(targetBody, tracker))
                {
                    return false;
                }
            }
            else if (outsideToolGroups.Count == 0)
            {
                return false;
            }
            // Reached with one outside tool group, or with several after the open manifold parts
            // were removed.
            CombineHelper.DeletePortalFaces(targetBody, tracker);
            bool normalsFixed = CombineHelper.FixBodyFaceNormals(targetBody, tracker);
            targetBody.DeleteMergeableTopology(tracker);
            return normalsFixed;
        }
        /// <summary>
        /// Merges the reversed laminar body into the target and cuts away the faces outside the
        /// depression. It deletes tool faces lying outside and target faces lying inside. It then
        /// separates closed manifold pieces, offers each piece's newly smooth edges for merging,
        /// and combines the pieces with the target again. Each step must succeed for the call to
        /// return true.
        /// </summary>
        private static bool DepressionWorker(ISolidBody targetBody, ISolidBody laminarBody, ICollection<IFace> newPlanarFaces, ITracker tracker)
        {
            bool succeeded = true;
            Set<IEdge> smoothEdgesBefore = new Set<IEdge>();
            GetSmoothEdges(targetBody, smoothEdgesBefore);
            GetSmoothEdges(laminarBody, smoothEdgesBefore);
            IList<ISolidBody> tools = new List<ISolidBody>();
            tools.Add(laminarBody);
            SplitTargetToolTracker fragmentTracker;
            CompoundTracker compoundTracker = new CompoundTracker(new ITracker[] { tracker, fragmentTracker = new SplitTargetToolTracker(TrackerOptions.TrackFaces | TrackerOptions.TrackEdges, targetBody, tools) });
            MergeBodiesOptions options = new MergeBodiesOptions();
            options.AllowNonManifold = true;
            options.CombineAsSheets = true;
            options.AllowDisjoint = true;
            options.GetBodyFacesTypes = true;

            // The merge settings match ProtrusionWorker. The tool is the laminar body reversed
            // earlier in ExtendWorker.
            succeeded = targetBody.Merge(tools, options, compoundTracker, null);
            if (!succeeded)
            {
                return false;
            }
            if (targetBody.IsDeleted)
            {
                return false;
            }
            // When the merge leaves more than one piece, the body is kept exactly as merged and
            // the call reports success without any face removal.
            if (targetBody.PieceCount > 1)
            {
                return succeeded;
            }
            BodyFaceSideTypes bodyFacesTypes = options.BodyFacesTypes;
            Set<IFace> singleSidedBothOutside = bodyFacesTypes.SingleSidedBothOutside;
            Set<IFace> doubleSidedBothInside = bodyFacesTypes.DoubleSidedBothInside;
            Set<IFace> resultToolFaces;
            Set<IFace> resultTargetFaces;
            // A non-empty collection from ClasifyFaces fails the call before any face is deleted.
            if (fragmentTracker.ClasifyFaces(targetBody.Faces, out resultTargetFaces, out resultToolFaces).Count > 0)
            {
                return false;
            }
            // A face is deleted only if both its side type and its origin match. Tool-derived
            // faces must be single-sided and both-outside; target-derived faces must be
            // double-sided and both-inside. A face of the right side type but from the other body
            // stays.
            List<IFace> outsideToolFaces = new List<IFace>(singleSidedBothOutside.Count);
            foreach (IFace face in singleSidedBothOutside)
            {
                if (resultToolFaces.Contains(face))
                {
                    outsideToolFaces.Add(face);
                }
            }
            List<IFace> insideTargetFaces = new List<IFace>(doubleSidedBothInside.Count);
            foreach (IFace face in doubleSidedBothInside)
            {
                if (resultTargetFaces.Contains(face))
                {
                    insideTargetFaces.Add(face);
                }
            }
            List<IFace> facesToDelete = new List<IFace>(outsideToolFaces.Count + insideTargetFaces.Count);
            facesToDelete.AddRange(outsideToolFaces);
            facesToDelete.AddRange(insideTargetFaces);
            succeeded = CombineHelper.DeleteBodyFaces(targetBody, facesToDelete, tracker);
            if (!succeeded)
            {
                return false;
            }
            IList<ISolidBody> newBodies = new List<ISolidBody>();
            // SeparateClosedManifold places the split-off pieces in newBodies. Each piece has its
            // newly smooth edges offered for merging. CombineDisjoint with the target and those
            // pieces then decides the result.
            succeeded = CombineHelper.SeparateClosedManifold(targetBody, tracker, newBodies);
            if (!succeeded)
            {
                return false;
            }
            foreach (ISolidBody body in newBodies)
            {
                Set<IEdge> newSmoothEdges = new Set<IEdge>();
                GetSmoothEdges(body, newSmoothEdges);
                CollectionHelper.RemoveRange<IEdge>(newSmoothEdges, smoothEdgesBefore);
                body.DeleteMergeableEdges(newSmoothEdges, tracker);
            }
            succeeded = CombineHelper.CombineDisjoint(targetBody, newBodies);
            return succeeded;
        }
        /// <summary>
        /// Prepares a Complicate extension. The target must be a manifold whose open chains can all
        /// be capped. The laminar loops that can be capped directly are capped, and the rest are
        /// extended in two passes: concave loops up to a box sized by a trial run, convex loops up
        /// to the inflated target box. Each extended loop becomes a LaminarExtension tagged with
        /// its input position, and all of them go to ComplicateWorker.
        /// </summary>
        private static bool ComplicateExtendWorker(ISolidBody targetBody, ICollection<IList<IEdge>> laminarLoops, ICollection<bool> laminarLoopConcavities, IList<ICollection<IEdge>> resultLaminarLoops, ITracker tracker)
        {
            // An empty loop collection or a non-manifold target fails before anything is changed.
            if ((laminarLoops.Count == 0) || !targetBody.IsManifold)
            {
                return false;
            }

            // The laminar body comes from the first edge of the first loop. If that loop is empty,
            // First throws, and ExtendDriver reports false.
            ISolidBody laminarBody = CollectionHelper.GetFirstMember<IList<IEdge>>(laminarLoops).First<IEdge>().Body as ISolidBody;
            bool[] concavities = CollectionHelper.ToArray<bool>(laminarLoopConcavities);
            // Every open chain of the target is capped first. If any chain is still open
            // afterwards, the call fails, so the merge later always starts from a fully capped
            // target.
            ICollection<IList<IEdge>> laminarEdgeChains = targetBody.GetLaminarEdgeChains();
            if (laminarEdgeChains.Count > 0)
            {
                foreach (IList<IEdge> chain in laminarEdgeChains)
                {
                    targetBody.CapOpening(chain, tracker, Box.Empty);
                }
                laminarEdgeChains = targetBody.GetLaminarEdgeChains();
                if (laminarEdgeChains.Count > 0)
                {
                    return false;
                }
            }
            // Loops the laminar body can cap directly are cleared, not removed. Their positions
            // stay aligned with the concavity array, and the passes below skip empty loops.
            foreach (IList<IEdge> laminarLoop in laminarLoops)
            {
                if (laminarBody.CapOpening(laminarLoop, tracker, Box.Empty))
                {
                    laminarLoop.Clear();
                }
            }
            int index = 0;
            // growFactor inflates a box by 5% of its longest edge. Example: a target box with a
            // longest edge of 200 is inflated by 10.
            double growFactor = 0.05;
            Box extendedBox = Box.Empty;

            Box targetBox = targetBody.GetBoundingBox(Matrix.Identity);
            targetBox = targetBox.Inflate(targetBox.MaxEdgeLength * growFactor);
            IList<LaminarExtension> laminarExtendsions = new List<LaminarExtension>();
            // The transaction is never committed. This trial extension only measures how far the
            // sheet grows, to size extendedBox, and is then rolled back.
            using (new ModelerTransaction())
            {
                foreach (IList<IEdge> laminarLoop in laminarLoops)
                {
                    bool isConcave = concavities[index++];
                    // Edges deleted by earlier capping or extension are dropped first. A loop left
                    // empty is skipped in this pass and in both later ones.
                    CombineHelper.RemoveDeletedTopology<IEdge>(laminarLoop);
                    if (!isConcave && (laminarLoop.Count != 0))
                    {
                        ICollection<IFace> encloseNewFaces = null;
                        ExtendEdgesUpToBox(laminarBody, CollectionHelper.Create<IList<IEdge>>(new IList<IEdge>[] { laminarLoop }), targetBox, null, out encloseNewFaces);
                    }
                }
                // extendedBox covers the target plus the laminar body as grown by the trial. It is
                // inflated again by 5% of its own longest edge, so concave loops reach past the
                // convex extensions.
                extendedBox = Box.Unite(targetBox, laminarBody.GetBoundingBox(Matrix.Identity));
                extendedBox = extendedBox.Inflate(extendedBox.MaxEdgeLength * growFactor);
            }
            // Concave loops go first, to the larger extendedBox. The convex pass later uses a
            // split tracker to keep these earlier extensions' face sets current.
            index = 0;
            foreach (IList<IEdge> laminarLoop in laminarLoops)
            {
                bool isConcave = concavities[index++];
                CombineHelper.RemoveDeletedTopology<IEdge>(laminarLoop);
                if (isConcave && (laminarLoop.Count != 0))
                {
                    LaminarExtension extension = null;
                    ICollection<IFace> capFaces = null;
                    ExtendEdgesUpToBox(laminarBody, CollectionHelper.Create<IList<IEdge>>(new IList<IEdge>[] { laminarLoop }), extendedBox, tracker, out capFaces);
                    // A concave loop that produced caps keeps the caps' boundary edges as its
                    // laminar edges and the caps as CapPlanarFaces. The caps are then deleted from
                    // the laminar body; the set still names them until later update calls drop
                    // deleted faces. A loop without caps keeps its own edges.
                    if ((capFaces != null) && (capFaces.Count > 0))
                    {
                        extension = new LaminarExtension(CombineHelper.FindBoundaryEdges(capFaces), capFaces, true);
                        CombineHelper.DeleteBodyFaces(laminarBody, capFaces, tracker);
                    }
                    else
                    {
                        extension = new LaminarExtension(laminarLoop, null, true);
                    }
                    // index has already moved past this loop, so index - 1 is its position in
                    // laminarLoops; the third loop gets 2. ComplicateWorker writes results to that
                    // slot.
                    extension.IndexInLaminarLoops = index - 1;
                    laminarExtendsions.Add(extension);
                }
            }
            index = 0;
            foreach (IList<IEdge> laminarLoop in laminarLoops)
            {
                bool isConcave = concavities[index++];
                CombineHelper.RemoveDeletedTopology<IEdge>(laminarLoop);
                if (!isConcave && (laminarLoop.Count != 0))
                {
                    // splitTracker records face splits caused only by this loop's extension. The
                    // compound tracker also passes every change on to the caller's tracker.
                    SplitTracker splitTracker = new SplitTracker(TrackerOptions.TrackFaces);
                    CompoundTracker compoundTracker = new CompoundTracker(new ITracker[] { tracker, splitTracker });
                    LaminarExtension extension = null;
                    ICollection<IFace> capFaces = null;
                    ExtendEdgesUpToBox(laminarBody, CollectionHelper.Create<IList<IEdge>>(new IList<IEdge>[] { laminarLoop }), targetBox, compoundTracker, out capFaces);
                    if ((capFaces != null) && (capFaces.Count > 0))
                    {
                        // Among the cap faces, the one with the most loops is kept. maxLoopCount
                        // starts at -1, so the first face is always taken and a tie keeps the
                        // earlier face. That face's outer loop edges become the extension's
                        // laminar edges, and the other caps are deleted.
                        int maxLoopCount = -1;
                        IFace capFace = null;
                        foreach (IFace newFace in capFaces)
                        {
                            if ((maxLoopCount < 0) || (newFace.Loops.Count > maxLoopCount))
                            {
                                capFace = newFace;
                                maxLoopCount = newFace.Loops.Count;
                            }
                        }
                        ILoop outerLoop = null;
                        foreach (ILoop faceLoop in capFace.Loops)
                        {
                            if (faceLoop.IsOuter)
                            {
                                outerLoop = faceLoop;
                                break;
                            }
                        }
                        ICollection<IFace> allCaps = CollectionHelper.Create<IFace>(new IFace[] { capFace });
                        extension = new LaminarExtension(outerLoop.Edges, allCaps, false);
                        capFaces.Remove(capFace);
                        CombineHelper.DeleteBodyFaces(laminarBody, capFaces, tracker);
                    }
                    else
                    {
                        extension = new LaminarExtension(laminarLoop, null, false);
                    }
                    // Every extension recorded so far has its SideFaces brought up to date with
                    // the fragments this convex extension produced.
                    foreach (LaminarExtension earlierExtension in laminarExtendsions)
                    {
                        UpdateFacesFromSplitTracker(earlierExtension.SideFaces, splitTracker);
                    }
                    extension.IndexInLaminarLoops = index - 1;
                    laminarExtendsions.Add(extension);
                }
            }
            // TopBoundaryEdges is null until this call, and ComplicateWorker reads it straight
            // away. The update therefore has to run after all extensions exist and before the
            // merge.
            foreach (LaminarExtension extension in laminarExtendsions)
            {
                extension.UpdateTopBoundaryEdges();
            }
            // resultLaminarLoops is cleared and filled with one null per input loop, so
            // ComplicateWorker can assign by IndexInLaminarLoops. Loops that were capped or
            // emptied stay null.
            if (resultLaminarLoops != null)
            {
                resultLaminarLoops.Clear();
                index = 0;
                while (index < laminarLoops.Count)
                {
                    resultLaminarLoops.Add(null);
                    index++;
                }
            }
            return ComplicateWorker(targetBody, laminarBody, laminarExtendsions, resultLaminarLoops, tracker);
        }
        /// <summary>
        /// An alternative preparation with no manifold check on the target. Convex loops are
        /// extended to the target box, and concave loops to that box united with the laminar body's
        /// box. For concave loops, the faces around the loop are also recorded as side faces. No
        /// loop index is kept, and ComplicateWorker receives no result list.
        /// </summary>
        private static bool ComplicateExtendWorkerOld(ISolidBody targetBody, ICollection<IList<IEdge>> laminarLoops, ICollection<bool> laminarLoopConcavities, ITracker tracker)
        {
            if (laminarLoops.Count == 0)
            {
                return false;
            }
            ISolidBody laminarBody = CollectionHelper.GetFirstMember<IList<IEdge>>(laminarLoops).First<IEdge>().Body as ISolidBody;
            bool[] concavities = CollectionHelper.ToArray<bool>(laminarLoopConcavities);
            ICollection<IList<IEdge>> laminarEdgeChains = targetBody.GetLaminarEdgeChains();
            if (laminarEdgeChains.Count > 0)
            {
                foreach (IList<IEdge> chain in laminarEdgeChains)
                {
                    targetBody.CapOpening(chain, tracker, Box.Empty);
                }
                laminarEdgeChains = targetBody.GetLaminarEdgeChains();
                if (laminarEdgeChains.Count > 0)
                {
                    return false;
                }
            }
            foreach (IList<IEdge> laminarLoop in laminarLoops)
            {
                if (laminarBody.CapOpening(laminarLoop, tracker, Box.Empty))
                {
                    laminarLoop.Clear();
                }
            }
            IList<LaminarExtension> laminarExtendsions = new List<LaminarExtension>();
            int index = 0;
            Box box = targetBody.GetBoundingBox(Matrix.Identity);
            foreach (IList<IEdge> laminarLoop in laminarLoops)
            {
                bool isConcave = concavities[index++];
                if (!isConcave && (laminarLoop.Count != 0))
                {
                    LaminarExtension extension = null;
                    ICollection<IFace> capFaces = null;
                    ExtendEdgesUpToBox(laminarBody, CollectionHelper.Create<IList<IEdge>>(new IList<IEdge>[] { laminarLoop }), box, tracker, out capFaces);
                    if ((capFaces != null) && (capFaces.Count > 0))
                    {
                        extension = new LaminarExtension(CombineHelper.FindBoundaryEdges(capFaces), capFaces, false);
                    }
                    else
                    {
                        extension = new LaminarExtension(laminarLoop, null, false);
                    }
                    laminarExtendsions.Add(extension);
                }
            }
            index = 0;
            // The concave pass uses a box that also covers the laminar body as grown by the convex
            // extensions.
            box = Box.Unite(box, laminarBody.GetBoundingBox(Matrix.Identity));
            List<IFace> concaveCapFaces = new List<IFace>();
            foreach (IList<IEdge> laminarLoop in laminarLoops)
            {
                bool isConcave = concavities[index++];
                if (isConcave && (laminarLoop.Count != 0))
                {
                    Set<IEdge> outerBoundaryEdges;
                    SplitTracker splitTracker = new SplitTracker(TrackerOptions.TrackFaces);
                    CompoundTracker compoundTracker = new CompoundTracker(new ITracker[] { tracker, splitTracker });
                    // loopFaces holds every face on the loop's edges. innerBoundaryEdges is their
                    // boundary minus the loop itself, measured before this loop is extended.
                    Set<IFace> loopFaces = new Set<IFace>();
                    using (IEnumerator<IEdge> edgeEnumerator = laminarLoop.GetEnumerator())
                    {
                        while (edgeEnumerator.MoveNext())
                        {
                            IEdge edge = edgeEnumerator.Current;
                            loopFaces.AddRange<IFace>(edge.Faces);
                        }
                    }
                    Set<IEdge> innerBoundaryEdges = CombineHelper.FindBoundaryEdges(loopFaces);
                    innerBoundaryEdges.RemoveRange<IEdge>(laminarLoop);
                    LaminarExtension extension = null;
                    ICollection<IFace> capFaces = null;
                    ExtendEdgesUpToBox(laminarBody, CollectionHelper.Create<IList<IEdge>>(new IList<IEdge>[] { laminarLoop }), box, compoundTracker, out capFaces);
                    if ((capFaces != null) && (capFaces.Count > 0))
                    {
                        concaveCapFaces.AddRange(capFaces);
                        extension = new LaminarExtension(CombineHelper.FindBoundaryEdges(capFaces), capFaces, loopFaces, true);
                    }
                    else
                    {
                        // Without caps, the extension's laminar edges are the boundary of
                        // loopFaces as it stands after the extension call, minus the inner
                        // boundary recorded before it.
                        outerBoundaryEdges = CombineHelper.FindBoundaryEdges(loopFaces);
                        outerBoundaryEdges.RemoveRange<IEdge>(innerBoundaryEdges);
                        extension = new LaminarExtension(outerBoundaryEdges, null, loopFaces, true);
                    }
                    laminarExtendsions.Add(extension);
                    foreach (LaminarExtension earlierExtension in laminarExtendsions)
                    {
                        // Each extension in the list, including the one just added, has its
                        // deleted cap faces replaced by a fragment. The first fragment in
                        // splitTracker whose original matches is taken, one per deleted face.
                        using (CollectionModifier<IFace> modifier = CollectionHelper.GetModifier<IFace>(earlierExtension.CapPlanarFaces))
                        {
                            foreach (IFace face in earlierExtension.CapPlanarFaces)
                            {
                                if (face.IsDeleted)
                                {
                                    foreach (KeyValuePair<IFace, IFace> pair in splitTracker.FaceFragmentToOriginal)
                                    {
                                        if (pair.Value == face)
                                        {
                                            modifier.Remove(face);
                                            modifier.Add(pair.Key);
                                            break;
                                        }
                                    }
                                }
                            }
                            continue;
                        }
                    }
                }
            }
            // All concave caps are deleted together only after every concave loop has been
            // extended.
            CombineHelper.DeleteBodyFaces(laminarBody, concaveCapFaces, tracker);
            return ComplicateWorker(targetBody, laminarBody, laminarExtendsions, null, tracker);
        }

        /// <summary>
        /// Merges the laminar body into the target and deletes, per extension, the side faces that
        /// do not belong to the result. Convex extensions are handled first, then concave ones.
        /// Groups bounded by a single closed loop lying on one concave extension's general side
        /// edges are also deleted. Cleanup and smooth-edge merging follow, and the laminar edges of
        /// each extension are reported back when a result list is given.
        /// </summary>
        private static bool ComplicateWorker(ISolidBody targetBody, ISolidBody laminarBody, ICollection<LaminarExtension> laminarExtendsions, IList<ICollection<IEdge>> resultLaminarLoops, ITracker tracker)
        {
            bool succeeded = true;
            IList<ISolidBody> tools = new List<ISolidBody>();
            tools.Add(laminarBody);
            // Smooth edges of both bodies before the merge. Only edges that become smooth later
            // are offered for merging.
            Set<IEdge> smoothEdgesBefore = new Set<IEdge>();
            GetSmoothEdges(targetBody, smoothEdgesBefore);
            GetSmoothEdges(laminarBody, smoothEdgesBefore);
            SplitTargetToolTracker fragmentTracker;
            CompoundTracker compoundTracker = new CompoundTracker(new ITracker[] { tracker, fragmentTracker = new SplitTargetToolTracker(TrackerOptions.TrackFaces | TrackerOptions.TrackEdges, targetBody, tools) });
            MergeBodiesOptions options = new MergeBodiesOptions();
            options.AllowNonManifold = true;
            options.CombineAsSheets = true;
            options.AllowDisjoint = true;
            options.GetBodyFacesTypes = true;
            succeeded = targetBody.Merge(tools, options, compoundTracker, null);
            if (!succeeded || targetBody.IsDeleted)
            {
                return false;
            }

            Set<IFace> resultToolFaces;
            Set<IFace> resultTargetFaces;
            // A non-empty collection from ClasifyFaces fails the call before any face is deleted.
            if (fragmentTracker.ClasifyFaces(targetBody.Faces, out resultTargetFaces, out resultToolFaces).Count > 0)
            {
                return false;
            }
            List<IFace> splitFaces = new List<IFace>();
            // splitFaces collects every face that took part in a split, both fragment and original.
            // untouchedTargetFaces is the target faces left untouched by the merge.
            foreach (KeyValuePair<IFace, IFace> pair in fragmentTracker.FaceFragmentToOriginal)
            {
                splitFaces.Add(pair.Key);
                splitFaces.Add(pair.Value);
            }
            List<IFace> untouchedTargetFaces = new List<IFace>();
            foreach (IFace face in resultTargetFaces)
            {
                if (!splitFaces.Contains(face))
                {
                    untouchedTargetFaces.Add(face);
                }
            }

            // The extension sets still name faces and edges from before the merge. Each set drops
            // its deleted members and gains their live fragments, so the lookups below match the
            // merged body.
            foreach (LaminarExtension extension in laminarExtendsions)
            {
                UpdateEdgesFromSplitTracker(extension.LaminarEdges, fragmentTracker);
                UpdateFacesFromSplitTracker(extension.SideFaces, fragmentTracker);
                UpdateFacesFromSplitTracker(extension.CapPlanarFaces, fragmentTracker);
                UpdateEdgesFromSplitTracker(extension.TopBoundaryEdges, fragmentTracker);
            }

            // The groups and the face-to-group map describe the body after the merge. Both
            // FindUnWantSideFaces variants look faces up through this map.
            IList<ManifoldConnectedGroup> bodyGroups = CombineHelper.ListManifoldConnectedGroups(targetBody.Faces);
            IDictionary<IFace, ManifoldConnectedGroup> dictionary = BuildFace2GroupMap(bodyGroups);
            Set<IFace> unwantedFaces = new Set<IFace>();
            // Convex extensions are judged first, and their unwanted faces are deleted before any
            // concave extension is examined.
            foreach (LaminarExtension extension in laminarExtendsions)
            {
                if (!extension.IsConcave)
                {
                    FindUnWantSideFaces_new(dictionary, extension, options.BodyFacesTypes, laminarExtendsions, unwantedFaces);
                }
            }
            CombineHelper.DeleteBodyFaces(targetBody, unwantedFaces, tracker);

            // After the convex deletions, the groups and map are rebuilt and the body is merged
            // again with no tools and the same options. Those options still ask for body face
            // types, which the concave pass reads next.
            if (unwantedFaces.Count > 0)
            {
                unwantedFaces.Clear();
                bodyGroups = CombineHelper.ListManifoldConnectedGroups(targetBody.Faces);
                dictionary = BuildFace2GroupMap(bodyGroups);
                targetBody.Merge(new List<ISolidBody>(), options, tracker, null);
            }

            foreach (LaminarExtension extension in laminarExtendsions)
            {
                if (extension.IsConcave)
                {
                    // unwantedFaces is passed twice. Faces already marked unwanted also count as unchanged
                    // target faces in the volume check.
                    FindUnWantSideFaces(dictionary, extension, options.BodyFacesTypes, laminarExtendsions, unwantedFaces, unwantedFaces);
                }
            }
            CombineHelper.DeleteBodyFaces(targetBody, unwantedFaces, tracker);
            foreach (LaminarExtension extension in laminarExtendsions)
            {
                // GeneralEdgesOnsideFaces is rebuilt after both rounds of deletion. The group test
                // below depends on it through IsEdgesAllOnOneExtension.
                extension.UpdateGeneralEdgesOnsideFaces();
            }

            Set<IFace> facesToDestroy = new Set<IFace>();
            // The groups are rebuilt only if the concave pass deleted something; otherwise the
            // groups from the earlier stage are reused.
            if (unwantedFaces.Count > 0)
            {
                bodyGroups = CombineHelper.ListManifoldConnectedGroups(targetBody.Faces);
                dictionary = BuildFace2GroupMap(bodyGroups);
            }

            // A group is destroyed when it has general faces and edges and its first face is not
            // tool-derived. It must also hold no untouched target face, and its boundary must form
            // exactly one closed edge group lying entirely on one concave extension's general side
            // edges. Example: a group with two closed boundary loops, or with one open boundary,
            // is kept.
            foreach (ManifoldConnectedGroup group in bodyGroups)
            {
                if ((group.GroupFaces.Count != 0) && (group.GeneralFaces.Count != 0) && (group.GeneralEdges.Count != 0))
                {
                    IFace firstFace = group.GroupFaces.First<IFace>();
                    // Only the first enumerated face is checked for tool origin; the rest of the
                    // group is not examined here.
                    if (!resultToolFaces.Contains(firstFace))
                    {
                        bool hasUntouchedTargetFace = false;
                        foreach (IFace face in group.GroupFaces)
                        {
                            if (untouchedTargetFaces.Contains(face))
                            {
                                hasUntouchedTargetFace = true;
                                break;
                            }
                        }
                        if (!hasUntouchedTargetFace)
                        {
                            IList<ConnectedEdgeGroup> edgeGroups = CombineHelper.FindConnectedEdgeGroups(CombineHelper.FindBoundaryEdges(group.GroupFaces));
                            bool hasOpenBoundary = false;
                            int concaveLoopCount = 0;
                            int otherLoopCount = 0;
                            foreach (ConnectedEdgeGroup edgeGroup in edgeGroups)
                            {
                                if (!edgeGroup.IsClosed)
                                {
                                    hasOpenBoundary = true;
                                    break;
                                }
                                // True only when a single concave extension holds every edge of
                                // this boundary loop among its general side edges.
                                if (IsEdgesAllOnOneExtension(edgeGroup.GroupEdges, laminarExtendsions, true))
                                {
                                    concaveLoopCount++;
                                }
                                else
                                {
                                    otherLoopCount++;
                                }
                            }
                            if (!hasOpenBoundary)
                            {
                                if ((edgeGroups.Count == 1) && (concaveLoopCount == 1))
                                {
                                    facesToDestroy.AddRange<IFace>(group.GroupFaces);
                                }
                            }
                        }
                    }
                }
            }
            // Everything marked above is deleted in one call before the body-wide cleanup steps.
            CombineHelper.DeleteBodyFaces(targetBody, facesToDestroy, tracker);
            // Each of these calls overwrites succeeded, so only the normals fix and the final
            // closed-body check decide the result.
            succeeded = CombineHelper.RemoveOpenManifold(targetBody, tracker);
            succeeded = DeletePortalFacesAndIsolateTargetGroupFaces(targetBody, tracker, resultTargetFaces, resultToolFaces, untouchedTargetFaces);
            succeeded = CombineHelper.FixBodyFaceNormals(targetBody, tracker);
            Set<IEdge> smoothEdgesAfter = new Set<IEdge>();
            GetSmoothEdges(targetBody, smoothEdgesAfter);
            CollectionHelper.RemoveRange<IEdge>(smoothEdgesAfter, smoothEdgesBefore);
            // Without a result list, new smooth edges are merged straight away. With one, deleted
            // side faces are dropped first. After merging, each extension's side faces are
            // refreshed and its laminar edges recomputed as side-face boundary minus top edges,
            // then copied into its slot.
            if (resultLaminarLoops == null)
            {
                targetBody.DeleteMergeableEdges(smoothEdgesAfter, tracker);
            }
            else
            {
                foreach (LaminarExtension extension in laminarExtendsions)
                {
                    using (CollectionModifier<IFace> modifier = CollectionHelper.GetModifier<IFace>(extension.SideFaces))
                    {
                        foreach (IFace sideFace in extension.SideFaces)
                        {
                            if (sideFace.IsDeleted)
                            {
                                modifier.Remove(sideFace);
                            }
                        }
                        continue;
                    }
                }
                MergeTracker mergeTracker;
                CompoundTracker compoundMergeTracker = new CompoundTracker(new ITracker[] { tracker, mergeTracker = new MergeTracker(TrackerOptions.TrackFaces) });
                // compoundMergeTracker is built, but tracker is passed here, so mergeTracker sees no merges. The
                // side faces then keep only their surviving members.
                targetBody.DeleteMergeableEdges(smoothEdgesAfter, tracker);
                foreach (LaminarExtension extension in laminarExtendsions)
                {
                    UpdateFacesFromMergeTracker(extension.SideFaces, mergeTracker);
                    extension.UpdateLaminarEdges();
                    // The slot is written only when the extension's index fits the list. Slots of
                    // loops without an extension keep their null.
                    if (extension.IndexInLaminarLoops < resultLaminarLoops.Count)
                    {
                        resultLaminarLoops[extension.IndexInLaminarLoops] = new List<IEdge>(extension.LaminarEdges);
                    }
                }
            }
            // Besides the FixBodyFaceNormals result, the body must end up closed for the call to
            // succeed.
            return succeeded && targetBody.IsClosedBody;
        }
        /// <summary>
        /// A variant of the Complicate trimming driven by given concave faces. After the merge,
        /// those faces are traced to their fragments, and their edges with more than two faces
        /// become the non-manifold set. Groups bounded by one closed loop made only of such edges
        /// are destroyed. newPlanarFaces goes too, unless exactly one outside tool group exists.
        /// Portal faces derived from the target are kept.
        /// </summary>
        private static bool ComplicateWorkerOld(ISolidBody targetBody, ISolidBody laminarBody, ICollection<IFace> sourceConcaveFaces, ICollection<IFace> newPlanarFaces, ITracker tracker)
        {
            IList<ISolidBody> tools = new List<ISolidBody>();
            tools.Add(laminarBody);
            SplitTargetToolTracker fragmentTracker;
            CompoundTracker compoundTracker = new CompoundTracker(new ITracker[] { tracker, fragmentTracker = new SplitTargetToolTracker(TrackerOptions.TrackFaces | TrackerOptions.TrackEdges, targetBody, tools) });
            MergeBodiesOptions options = new MergeBodiesOptions();
            options.AllowNonManifold = true;
            options.CombineAsSheets = true;
            options.AllowDisjoint = true;
            options.GetBodyFacesTypes = true;
            if (!targetBody.Merge(tools, options, compoundTracker, null) || targetBody.IsDeleted)
            {
                return false;
            }
            BodyFaceSideTypes bodyFacesTypes = options.BodyFacesTypes;
            Set<IFace> singleSidedBothOutside = bodyFacesTypes.SingleSidedBothOutside;
            Set<IFace> resultToolFaces;
            Set<IFace> resultTargetFaces;
            if (fragmentTracker.ClasifyFaces(targetBody.Faces, out resultTargetFaces, out resultToolFaces).Count > 0)
            {
                return false;
            }
            // The given faces are copied into a new set, then replaced by their post-merge
            // fragments.
            Set<IFace> concaveFaces = new Set<IFace>(sourceConcaveFaces);
            UpdateFacesFromSplitTracker(concaveFaces, fragmentTracker);
            Set<IEdge> nonManifoldEdges = new Set<IEdge>();
            using (IEnumerator<IFace> enumerator = concaveFaces.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    foreach (IEdge edge in enumerator.Current.Edges)
                    {
                        if (edge.Faces.Count > 2)
                        {
                            nonManifoldEdges.Add(edge);
                        }
                    }
                }
            }
            List<IFace> splitFaces = new List<IFace>();
            foreach (KeyValuePair<IFace, IFace> pair in fragmentTracker.FaceFragmentToOriginal)
            {
                splitFaces.Add(pair.Key);
                splitFaces.Add(pair.Value);
            }
            List<IFace> untouchedTargetFaces = new List<IFace>();
            foreach (IFace face in resultTargetFaces)
            {
                if (!splitFaces.Contains(face))
                {
                    untouchedTargetFaces.Add(face);
                }
            }
            Set<IFace> loopBoundedFaces = new Set<IFace>();
            IList<ManifoldConnectedGroup> groups = CombineHelper.ListManifoldConnectedGroups(targetBody.Faces);
            foreach (ManifoldConnectedGroup group in groups)
            {
                if ((group.GroupFaces.Count != 0) && (group.GeneralFaces.Count != 0) && (group.GeneralEdges.Count != 0))
                {
                    IFace firstFace = group.GroupFaces.First<IFace>();
                    if (!resultToolFaces.Contains(firstFace))
                    {
                        bool hasUntouchedTargetFace = false;
                        foreach (IFace face in group.GroupFaces)
                        {
                            if (untouchedTargetFaces.Contains(face))
                            {
                                hasUntouchedTargetFace = true;
                                break;
                            }
                        }
                        if (!hasUntouchedTargetFace)
                        {
                            IList<ConnectedEdgeGroup> edgeGroups = CombineHelper.FindConnectedEdgeGroups(CombineHelper.FindBoundaryEdges(group.GroupFaces));
                            bool hasOpenBoundary = false;
                            int nonManifoldLoopCount = 0;
                            int partialLoopCount = 0;
                            int freeLoopCount = 0;
                            foreach (ConnectedEdgeGroup edgeGroup in edgeGroups)
                            {
                                if (!edgeGroup.IsClosed)
                                {
                                    hasOpenBoundary = true;
                                    break;
                                }
                                int nonManifoldEdgeCount = 0;
                                foreach (IEdge edge in edgeGroup.GroupEdges)
                                {
                                    if (nonManifoldEdges.Contains(edge))
                                    {
                                        nonManifoldEdgeCount++;
                                    }
                                }
                                // Each closed boundary loop is counted as free (no non-manifold
                                // edge), partial (some), or fully non-manifold (all). Only a group
                                // with a single, fully non-manifold loop is destroyed.
                                if (nonManifoldEdgeCount == 0)
                                {
                                    freeLoopCount++;
                                }
                                else if (nonManifoldEdgeCount < edgeGroup.GroupEdges.Count)
                                {
                                    partialLoopCount++;
                                }
                                else
                                {
                                    nonManifoldLoopCount++;
                                }
                            }
                            if (!hasOpenBoundary)
                            {
                                if ((edgeGroups.Count == 1) && (nonManifoldLoopCount == 1))
                                {
                                    loopBoundedFaces.AddRange<IFace>(group.GroupFaces);
                                }
                            }
                        }
                    }
                }
            }
            IList<ManifoldConnectedGroup> bodyGroups = new List<ManifoldConnectedGroup>();
            IList<ManifoldConnectedGroup> laminarGroups = new List<ManifoldConnectedGroup>();
            IList<ManifoldConnectedGroup> toolOnlyGroups = new List<ManifoldConnectedGroup>();
            IList<ManifoldConnectedGroup> targetOnlyGroups = new List<ManifoldConnectedGroup>();
            foreach (ManifoldConnectedGroup group in groups)
            {
                bodyGroups.Add(group);
                CombineHelper.ClasifyGroup(resultTargetFaces, resultToolFaces, group);
                bool hasToolFaces = group.HasToolFaces;
                bool hasOriginTargetFaces = group.HasTargetFaces;
                if (group.HasLaminarEdges)
                {
                    laminarGroups.Add(group);
                }
                if (hasToolFaces && !hasOriginTargetFaces)
                {
                    toolOnlyGroups.Add(group);
                }
                if (hasOriginTargetFaces && !hasToolFaces)
                {
                    targetOnlyGroups.Add(group);
                }
            }
            IList<ManifoldConnectedGroup> outsideToolGroups = new List<ManifoldConnectedGroup>();
            foreach (ManifoldConnectedGroup toolGroup in toolOnlyGroups)
            {
                foreach (IFace face in toolGroup.GroupFaces)
                {
                    if (singleSidedBothOutside.Contains(face))
                    {
                        outsideToolGroups.Add(toolGroup);
                        break;
                    }
                }
            }
            Set<IFace> facesToDestroy = new Set<IFace>();
            // The faces created by the extension are deleted unless exactly one tool-only group
            // lies outside; with zero or several outside groups, they go.
            if (outsideToolGroups.Count != 1)
            {
                facesToDestroy.AddRange<IFace>(newPlanarFaces);
            }
            facesToDestroy.AddRange<IFace>(loopBoundedFaces);
            CombineHelper.DeleteBodyFaces(targetBody, facesToDestroy, tracker);
            CombineHelper.RemoveOpenManifold(targetBody, tracker);
            ICollection<IFace> portalFaces = null;
            // Portal faces derived from the target are taken out of the list first, so only the
            // remaining portal faces are deleted.
            CombineHelper.DeletePortalFaces(targetBody, tracker, out portalFaces);
            foreach (IFace face in resultTargetFaces)
            {
                portalFaces.Remove(face);
            }
            CombineHelper.DeleteBodyFaces(targetBody, portalFaces, tracker);
            bool normalsFixed = CombineHelper.FixBodyFaceNormals(targetBody, tracker);
            targetBody.DeleteMergeableTopology(tracker);
            return normalsFixed;
        }
        /// <summary>
        /// Resolves a closed non-manifold body into separate volumes. An empty or open body fails,
        /// and a closed manifold returns true unchanged. Otherwise the body's manifold groups are
        /// matched to volumes. Target-side walls shared by several volumes and groups in no volume
        /// are deleted. Isolated target groups then decide whether the tool-side shared walls go,
        /// or the isolated groups and the walls still shared. The body must end closed and
        /// manifold.
        /// </summary>
        public static bool DeletePortalFacesAndIsolateTargetGroupFaces(ISolidBody targetBody, ITracker tracker, ICollection<IFace> targetFaces, ICollection<IFace> toolFaces, ICollection<IFace> unChangedTargetFaces)
        {
            if (targetBody.Faces.Count == 0)
            {
                return false;
            }
            if (!targetBody.IsClosedBody)
            {
                return false;
            }
            if (targetBody.IsManifold)
            {
                return true;
            }
            MergeBodiesOptions mergeOptions = new MergeBodiesOptions();
            mergeOptions.AllowNonManifold = true;
            mergeOptions.CombineAsSheets = true;
            mergeOptions.AllowDisjoint = true;
            mergeOptions.GetBodyFacesTypes = true;
            IList<ISolidBody> bodiesToCache = new List<ISolidBody>();
            // A merge with no tools fills mergeOptions.BodyFacesTypes. Its
            // single-sided-both-outside set is read later by FindIsolatedTargetFaceGroups.
            targetBody.Merge(bodiesToCache, mergeOptions, tracker, null);
            List<IFace> faces = new List<IFace>(targetBody.Faces.Count);
            faces.AddRange(targetBody.Faces);
            IList<ManifoldConnectedGroup> bodyGroups = null;
            bodyGroups = CombineHelper.ListManifoldConnectedGroups(faces);
            IList<BodyVolume> volumes = null;
            CombineHelper.FindBodyVolumes(targetBody, bodyGroups, out volumes);

            int sharedFaceCount = 0;
            IList<ManifoldConnectedGroup> sharedGroups = new List<ManifoldConnectedGroup>();
            foreach (BodyVolume volume in volumes)
            {
                IList<ManifoldConnectedGroup> volumeGroups = new List<ManifoldConnectedGroup>();
                Set<IFace> volumeFaces = volume.VolumeFaces;
                int remainingVolumeFaces = volumeFaces.Count;
                // Only the first face of each group decides membership, because the inner loop
                // stops on that face either way. An empty group never counts. UsageCount increases
                // once for each volume that takes the group.
                foreach (ManifoldConnectedGroup group in bodyGroups)
                {
                    bool inVolume = false;
                    Set<IFace> groupFaces = group.GroupFaces;
                    foreach (IFace item in groupFaces)
                    {
                        if (!volumeFaces.Contains(item))
                        {
                            break;
                        }
                        inVolume = true;
                        break;
                    }
                    if (inVolume)
                    {
                        volumeGroups.Add(group);
                        remainingVolumeFaces -= groupFaces.Count;
                        group.UsageCount++;
                    }
                    // The check runs for every group after each volume, but sharedGroups keeps each
                    // shared group only once, so sharedFaceCount counts each group's faces once.
                    if ((group.UsageCount > 1) && !sharedGroups.Contains(group))
                    {
                        sharedGroups.Add(group);
                        sharedFaceCount += group.GroupFaces.Count;
                    }
                }
                volume.ManifoldGroups = volumeGroups;
            }
            // sharedFaces is all faces of groups that belong to more than one volume.
            Set<IFace> sharedFaces = new Set<IFace>(sharedFaceCount);
            foreach (ManifoldConnectedGroup sharedGroup in sharedGroups)
            {
                sharedFaces.AddRange<IFace>(sharedGroup.GroupFaces);
            }

            //get faces in no volume groups (isolated faces)
            Set<IFace> isolatedFaces = new Set<IFace>();
            foreach (ManifoldConnectedGroup group in bodyGroups)
            {
                if (group.UsageCount == 0)
                {
                    isolatedFaces.AddRange<IFace>(group.GroupFaces);
                }
            }

            //destroy target faces in multi volume groups
            Set<IFace> facesToDelete = new Set<IFace>(sharedFaces);
            // facesToDelete is the shared faces minus tool faces, so it holds only the target-side walls.
            // toolWalls keeps the tool-side walls for the later decision.
            facesToDelete.RemoveRange<IFace>(toolFaces);
            // toolWalls is the tool-derived part of the shared faces. It is kept back from the
            // first deletion and deleted later unless isolated groups are found.
            Set<IFace> toolWalls = new Set<IFace>(sharedFaces);
            toolWalls.RemoveRange<IFace>(facesToDelete);

            //destroy no volume faces
            facesToDelete.AddRange<IFace>(isolatedFaces);

            // This deletion happens before the isolated-group search. Faces in facesToDelete are therefore
            // deleted when the map is built below.
            CombineHelper.DeleteBodyFaces(targetBody, facesToDelete, tracker);

            //get faces to destroy
            Set<IFace> facesToDestroy = new Set<IFace>(toolWalls);

            // The map is built from groups whose faces may already be deleted.
            // FindIsolatedTargetFaceGroups rejects any group holding a deleted face.
            IDictionary<IFace, ManifoldConnectedGroup> dictionary = BuildFace2GroupMap(bodyGroups);

            Set<ManifoldConnectedGroup> isolatedGroups = FindIsolatedTargetFaceGroups(bodyGroups, dictionary, targetFaces, toolFaces, unChangedTargetFaces, mergeOptions.BodyFacesTypes.SingleSidedBothOutside);
            // When isolated target groups exist, every volume bounded by one of them is dropped,
            // and usage counts fall to match. Only the isolated groups and the walls still shared
            // afterwards are deleted. The tool-side walls held in toolWalls are otherwise kept.
            if (isolatedGroups.Count > 0)
            {
                foreach (BodyVolume volume in volumes)
                {
                    bool boundedByIsolated = false;
                    foreach (ManifoldConnectedGroup group in volume.ManifoldGroups)
                    {
                        if (isolatedGroups.Contains(group))
                        {
                            boundedByIsolated = true;
                            break;
                        }
                    }
                    if (boundedByIsolated)
                    {
                        foreach (ManifoldConnectedGroup group in volume.ManifoldGroups)
                        {
                            group.UsageCount--;
                        }
                    }
                }
                facesToDestroy.Clear();
                foreach (ManifoldConnectedGroup isolatedGroup in isolatedGroups)
                {
                    foreach (IFace face in isolatedGroup.GroupFaces)
                    {
                        if (!face.IsDeleted)
                        {
                            facesToDestroy.Add(face);
                        }
                    }
                }
                // Example: a group shared by two volumes, one of them bounded by an isolated
                // group, falls from 2 to 1 and survives. A group shared by three volumes with only
                // one such volume stays at 2 and is deleted.
                foreach (ManifoldConnectedGroup group in bodyGroups)
                {
                    if (group.UsageCount > 1)
                    {
                        foreach (IFace face in group.GroupFaces)
                        {
                            if (!face.IsDeleted)
                            {
                                facesToDestroy.Add(face);
                            }
                        }
                    }
                }
            }
            // With no isolated groups this deletes the tool-side walls. With isolated groups it
            // deletes only the faces collected just above.
            CombineHelper.DeleteBodyFaces(targetBody, facesToDestroy, tracker);

            if (!targetBody.IsClosedBody)
            {
                return false;
            }
            if (!targetBody.IsManifold)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns groups made of target-derived faces that stand alone. A group qualifies when it
        /// holds no unchanged target face, has every face single-sided and both-outside, and holds
        /// no deleted face. It must also border no other target-only group and have a boundary
        /// forming exactly one connected edge group.
        /// </summary>
        public static Set<ManifoldConnectedGroup> FindIsolatedTargetFaceGroups(IList<ManifoldConnectedGroup> bodyGroups, IDictionary<IFace, ManifoldConnectedGroup> face2GroupMap, ICollection<IFace> targetFaces, ICollection<IFace> toolFaces, ICollection<IFace> unChangedTargetFaces, ICollection<IFace> singleSidedBothOutside)
        {
            Set<ManifoldConnectedGroup> isolatedGroups = new Set<ManifoldConnectedGroup>();
            IList<ManifoldConnectedGroup> targetOnlyGroups = new List<ManifoldConnectedGroup>();

            //find groups all target faces
            foreach (ManifoldConnectedGroup group in bodyGroups)
            {
                if (group.GroupFaces.Count != 0)
                {
                    // ClasifyGroup sets the group's flags from the two face sets, so it runs
                    // before HasToolFaces is read. It changes the groups passed in. Groups with no
                    // faces are never classified or returned.
                    CombineHelper.ClasifyGroup(targetFaces, toolFaces, group);
                    bool hasToolFaces = group.HasToolFaces;
                    if (!hasToolFaces)
                    {
                        targetOnlyGroups.Add(group);
                    }
                }
            }
            foreach (ManifoldConnectedGroup group in targetOnlyGroups)
            {
                // Both conditions are needed: none of the group's faces may be unchanged, and all
                // of them must lie in the single-sided-both-outside set.
                if (!CollectionHelper.ContainsAny<IFace>(group.GroupFaces, unChangedTargetFaces) && CollectionHelper.ContainsAll<IFace>(singleSidedBothOutside, group.GroupFaces))
                {
                    bool rejected = false;
                    Set<IFace> groupFaces = group.GroupFaces;
                    foreach (IFace face in groupFaces)
                    {
                        if (face.IsDeleted)
                        {
                            rejected = true;
                            break;
                        }
                        // A face adjacent to a different target-only group rejects the whole
                        // group. Once rejected stays set, the remaining faces cannot clear it
                        // again.
                        foreach (IFace adjacentFace in face.AdjacentFaces)
                        {
                            ManifoldConnectedGroup theGroup = null;
                            face2GroupMap.TryGetValue(adjacentFace, out theGroup);
                            // theGroup is null for a neighbour missing from the map.
                            // targetOnlyGroups.Contains(null) is false, so that neighbour does not disqualify
                            // the group.
                            if ((theGroup != group) && targetOnlyGroups.Contains(theGroup))
                            {
                                rejected = true;
                                break;
                            }
                        }
                    }
                    // The group's boundary must form one connected edge group. Example: a
                    // ring-shaped group with two boundary loops is not isolated.
                    if (!rejected && (CombineHelper.FindConnectedEdgeGroups(CombineHelper.FindBoundaryEdges(groupFaces)).Count == 1))
                    {
                        isolatedGroups.Add(group);
                    }
                }
            }
            return isolatedGroups;
        }

        /// <summary>
        /// Maps each face to its group. Dictionary.Add throws on a duplicate key, so a face in two
        /// groups raises ArgumentException. Deleted faces are mapped like any others.
        /// </summary>
        public static IDictionary<IFace, ManifoldConnectedGroup> BuildFace2GroupMap(IList<ManifoldConnectedGroup> bodyGroups)
        {
            IDictionary<IFace, ManifoldConnectedGroup> dictionary = new Dictionary<IFace, ManifoldConnectedGroup>();
            foreach (ManifoldConnectedGroup group in bodyGroups)
            {
                foreach (IFace face in group.GroupFaces)
                {
                    dictionary.Add(face, group);
                }
            }
            return dictionary;
        }

        /// <summary>
        /// Returns the groups that hold the given live faces, plus links between groups whose faces
        /// are adjacent. Only neighbours inside faces count, and each link is added in both
        /// directions. A face missing from the map contributes a null group. Deleted faces are
        /// skipped.
        /// </summary>
        public static void FindFaceGroupsAndConnections(ICollection<IFace> faces, IDictionary<IFace, ManifoldConnectedGroup> face2GroupMap, out Set<ManifoldConnectedGroup> findedBodyGroups, out MultiValueDictionary<ManifoldConnectedGroup, ManifoldConnectedGroup> connections)
        {
            findedBodyGroups = new Set<ManifoldConnectedGroup>();
            connections = new MultiValueDictionary<ManifoldConnectedGroup, ManifoldConnectedGroup>();
            foreach (IFace face in faces)
            {
                if (face.IsDeleted)
                {
                    continue;
                }
                ManifoldConnectedGroup group = null;
                face2GroupMap.TryGetValue(face, out group);
                findedBodyGroups.Add(group);
                foreach (IFace adjacentFace in face.AdjacentFaces)
                {
                    if (!faces.Contains(adjacentFace))
                    {
                        continue;
                    }
                    ManifoldConnectedGroup groupadj = null;
                    face2GroupMap.TryGetValue(adjacentFace, out groupadj);
                    if (groupadj != group)
                    {
                        connections.Add(group, groupadj);
                        connections.Add(groupadj, group);
                    }
                }
            }
        }
        /// <summary>
        /// Marks the side and cap faces of one extension that do not belong to the result. Side
        /// groups are classed by side type and by the edges they touch. The splitter groups then
        /// divide the side groups into regions, and a search from the regions holding bottom groups
        /// decides what stays. Every side group the search does not reach is marked, though several
        /// early returns leave everything unmarked.
        /// </summary>
        private static void FindUnWantSideFaces(IDictionary<IFace, ManifoldConnectedGroup> face2GroupMap, LaminarExtension extension, BodyFaceSideTypes bodyFaceTypes, ICollection<LaminarExtension> laminarExtendsions, ICollection<IFace> unChangedTargetFaces, Set<IFace> unwantFaces)
        {
            Set<ManifoldConnectedGroup> sideGroups;
            MultiValueDictionary<ManifoldConnectedGroup, ManifoldConnectedGroup> connections;
            FindFaceGroupsAndConnections(extension.SideFaces, face2GroupMap, out sideGroups, out connections);
            Set<IFace> openFaces = new Set<IFace>();
            // openFaces holds the single face of each live laminar edge that is still open after
            // the merge.
            foreach (IEdge edge in extension.LaminarEdges)
            {
                if (!edge.IsDeleted && (edge.Faces.Count == 1))
                {
                    openFaces.Add(edge.Faces.First<IFace>());
                }
            }
            // Side groups that touch an open face are marked unwanted and dropped from the side
            // faces. The laminar edges are then recomputed from what remains, and the groups and
            // links are rebuilt from the reduced side faces.
            if (openFaces.Count > 0)
            {
                foreach (ManifoldConnectedGroup group in sideGroups)
                {
                    if (CollectionHelper.ContainsAny<IFace>(group.GroupFaces, openFaces))
                    {
                        unwantFaces.AddRange<IFace>(group.GroupFaces);
                        extension.SideFaces.RemoveRange<IFace>(group.GroupFaces);
                    }
                }

                Set<IEdge> newLaminarEdges = CombineHelper.FindBoundaryEdges(extension.SideFaces);
                newLaminarEdges.RemoveRange<IEdge>(extension.TopBoundaryEdges);
                extension.LaminarEdges.Clear();
                extension.LaminarEdges.AddRange<IEdge>(newLaminarEdges);

                FindFaceGroupsAndConnections(extension.SideFaces, face2GroupMap, out sideGroups, out connections);
            }

            IList<ManifoldConnectedGroup> topGroups = new List<ManifoldConnectedGroup>();
            IList<ManifoldConnectedGroup> bottomGroups = new List<ManifoldConnectedGroup>();
            IList<ManifoldConnectedGroup> otherGroups = new List<ManifoldConnectedGroup>();

            // topGroups holds groups with a face single- or double-sided and both-outside.
            // bottomGroups holds groups touching a top boundary edge, and otherGroups those
            // touching a laminar edge. The inner break only ends the edge loop, so every live face
            // is still examined.
            foreach (ManifoldConnectedGroup group in sideGroups)
            {
                bool touchesTop;
                bool touchesLaminar;

                foreach (IFace face in group.GroupFaces)
                {
                    if (bodyFaceTypes.SingleSidedBothOutside.Contains(face) || bodyFaceTypes.DoubleSidedBothOutside.Contains(face))
                    {
                        topGroups.Add(group);
                        break;
                    }
                }
                touchesTop = false;
                touchesLaminar = false;
                foreach (IFace face in group.GroupFaces)
                {
                    if (face.IsDeleted)
                    {
                        continue;
                    }
                    foreach (IEdge faceEdge in face.Edges)
                    {
                        if (extension.LaminarEdges.Contains(faceEdge))
                        {
                            touchesLaminar = true;
                        }
                        if (extension.TopBoundaryEdges.Contains(faceEdge))
                        {
                            touchesTop = true;
                        }
                        if (touchesLaminar && touchesTop)
                        {
                            break;
                        }
                    }
                }
                if (touchesTop)
                {
                    bottomGroups.Add(group);
                }
                if (touchesLaminar)
                {
                    otherGroups.Add(group);
                }
            }

            // Early returns: a convex extension with exactly one top group, no bottom group at
            // all, or a top edge that is another extension's laminar edge. In each case nothing is
            // marked.
            if (!extension.IsConcave && topGroups.Count == 1)
            {
                return;
            }

            if (bottomGroups.Count == 0)
            {
                return;
            }

            if (extension.TopBoundaryEdges.Count > 0)
            {
                foreach (LaminarExtension otherExtension in laminarExtendsions)
                {
                    if (otherExtension == extension)
                    {
                        continue;
                    }
                    bool stacked = false;
                    foreach (IEdge topEdge in extension.TopBoundaryEdges)
                    {
                        if (!topEdge.IsDeleted && otherExtension.LaminarEdges.Contains(topEdge))
                        {
                            stacked = true;
                            break;
                        }
                    }
                    if (stacked)
                    {
                        return;
                    }
                }
            }
            // Splitters are top groups touching neither top boundary nor laminar edges. For a
            // concave extension, a candidate is skipped if either volume enclosed by its first
            // face reaches a convex extension's side faces.
            IList<ManifoldConnectedGroup> splitters = new List<ManifoldConnectedGroup>();
            foreach (ManifoldConnectedGroup topGroup in topGroups)
            {
                if (bottomGroups.Contains(topGroup) || otherGroups.Contains(topGroup))
                {
                    continue;
                }
                if (extension.IsConcave)
                {
                    IFace firstFace = topGroup.GroupFaces.First<IFace>();

                    List<BodyVolume> check_volumes = new List<BodyVolume>();
                    // FaceEncloseVolume is called twice, with true and then false as its second
                    // argument. Both results are checked in that order.
                    BodyVolume volume_1 = firstFace.Body.FaceEncloseVolume(firstFace, true, false);
                    BodyVolume volume_2 = firstFace.Body.FaceEncloseVolume(firstFace, false, false);
                    check_volumes.Add(volume_1);
                    check_volumes.Add(volume_2);

                    bool reachesConvexSide = false;

                    for (int checkvol = 0; checkvol < 2; checkvol++)
                    {
                        // A volume holding an unchanged target face stops the check at once. The
                        // candidate stays a splitter without the second volume being looked at.
                        if (CollectionHelper.ContainsAny<IFace>(check_volumes[checkvol].VolumeFaces, unChangedTargetFaces))
                        {
                            break;
                        }
                        foreach (LaminarExtension otherExtension in laminarExtendsions)
                        {
                            if ((otherExtension.IsConcave == false) && CollectionHelper.ContainsAny<IFace>(check_volumes[checkvol].VolumeFaces, otherExtension.SideFaces))
                            {
                                reachesConvexSide = true;
                                break;
                            }
                        }
                        if (reachesConvexSide)
                        {
                            break;
                        }
                    }

                    if (reachesConvexSide)
                    {
                        continue;
                    }
                }
                splitters.Add(topGroup);
            }
            // If no top group touches both the top boundary and the laminar edges, the caps are
            // marked unwanted. This happens before any return below, so it holds even when all
            // side faces are later kept.
            bool touchesBoth = false;
            foreach (ManifoldConnectedGroup topGroup in topGroups)
            {
                if (bottomGroups.Contains(topGroup) && otherGroups.Contains(topGroup))
                {
                    touchesBoth = true;
                    break;
                }
            }
            if (!touchesBoth)
            {
                foreach (IFace capFace in extension.CapPlanarFaces)
                {
                    if (!capFace.IsDeleted)
                    {
                        unwantFaces.Add(capFace);
                    }
                }
            }
            if (splitters.Count == 0)
            {
                return;
            }
            IList<ICollection<ManifoldConnectedGroup>> splitResultList = null;
            // Splitting by the splitters leaves the splitter groups in regions of their own,
            // because only their links to non-splitter groups are cut.
            SplitGroups(splitters, sideGroups, connections, out splitResultList);
            List<ManifoldConnectedGroup> reached = new List<ManifoldConnectedGroup>();

            foreach (ICollection<ManifoldConnectedGroup> region in splitResultList)
            {
                bool hasBottom = CollectionHelper.ContainsAny<ManifoldConnectedGroup>(region, bottomGroups);
                bool hasOther = CollectionHelper.ContainsAny<ManifoldConnectedGroup>(region, otherGroups);
                // A region touching both the top boundary and the laminar edges keeps all side
                // faces: the method returns with only the caps possibly marked.
                if (hasBottom && hasOther)
                {
                    return;
                }
                if (hasBottom)
                {
                    reached.AddRange(region);
                }
            }

            // separatingRegions are splitter regions that block the search; crossedRegions are
            // splitter regions the search may pass.
            IList<ICollection<ManifoldConnectedGroup>> separatingRegions = new List<ICollection<ManifoldConnectedGroup>>();
            IList<ICollection<ManifoldConnectedGroup>> crossedRegions = new List<ICollection<ManifoldConnectedGroup>>();

            // A breadth-first search over the links, with reached as queue and visited list. Each
            // splitter region is tested once with CanSplitGroupsIntoTwoSides, where the caller's
            // bottomGroups and otherGroups fill the top and bottom parameters. A region that
            // divides the sides cleanly blocks the search; any other lets it through.
            int startIndex = 0;
            while (startIndex < reached.Count)
            {
                ManifoldConnectedGroup current = reached[startIndex++];

                foreach (ManifoldConnectedGroup neighbour in connections.GetValues(current))
                {
                    if (!reached.Contains(neighbour))
                    {
                        if (splitters.Contains(neighbour))
                        {
                            ICollection<ManifoldConnectedGroup> frontGroupRegion = null;

                            foreach (ICollection<ManifoldConnectedGroup> regionGroup in splitResultList)
                            {
                                if (regionGroup.Contains(neighbour))
                                {
                                    frontGroupRegion = regionGroup;
                                    break;
                                }
                            }

                            if (!separatingRegions.Contains(frontGroupRegion))
                            {
                                if (crossedRegions.Contains(frontGroupRegion))
                                {
                                    reached.Add(neighbour);
                                }
                                else if (CanSplitGroupsIntoTwoSides(frontGroupRegion, sideGroups, connections, bottomGroups, otherGroups))
                                {
                                    separatingRegions.Add(frontGroupRegion);
                                }
                                else
                                {
                                    crossedRegions.Add(frontGroupRegion);
                                    reached.Add(neighbour);
                                }
                            }
                        }
                        else
                        {
                            reached.Add(neighbour);
                        }
                    }
                }
            }

            // Any side group not reached has its faces marked, but only faces still in the side or
            // cap sets and not deleted.
            foreach (ManifoldConnectedGroup group in sideGroups)
            {
                if (reached.Contains(group))
                {
                    continue;
                }
                foreach (IFace face in group.GroupFaces)
                {
                    if (!face.IsDeleted)
                    {
                        if (extension.SideFaces.Contains(face) || extension.CapPlanarFaces.Contains(face))
                        {
                            unwantFaces.Add(face);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// The variant used for convex extensions. Here top groups are those with a
        /// double-sided-both-inside face, and all of them split the side groups. Nothing is marked
        /// unless at least two regions lie off the top groups. The search starts from bottom
        /// regions free of top groups. Each top group is marked, and so is any side group the
        /// search misses.
        /// </summary>
        private static void FindUnWantSideFaces_new(IDictionary<IFace, ManifoldConnectedGroup> face2GroupMap, LaminarExtension extension, BodyFaceSideTypes bodyFaceTypes, ICollection<LaminarExtension> laminarExtendsions, Set<IFace> unwantFaces)
        {
            Set<ManifoldConnectedGroup> sideGroups;
            MultiValueDictionary<ManifoldConnectedGroup, ManifoldConnectedGroup> connections;
            FindFaceGroupsAndConnections(extension.SideFaces, face2GroupMap, out sideGroups, out connections);

            IList<ManifoldConnectedGroup> topGroups = new List<ManifoldConnectedGroup>();
            IList<ManifoldConnectedGroup> bottomGroups = new List<ManifoldConnectedGroup>();
            IList<ManifoldConnectedGroup> otherGroups = new List<ManifoldConnectedGroup>();

            foreach (ManifoldConnectedGroup group in sideGroups)
            {
                bool touchesTop;
                bool touchesLaminar;

                foreach (IFace face in group.GroupFaces)
                {
                    if (bodyFaceTypes.DoubleSidedBothInside.Contains(face))
                    {
                        topGroups.Add(group);
                        break;
                    }
                }
                touchesTop = false;
                touchesLaminar = false;
                foreach (IFace face in group.GroupFaces)
                {
                    if (face.IsDeleted)
                    {
                        continue;
                    }
                    foreach (IEdge faceEdge in face.Edges)
                    {
                        if (extension.LaminarEdges.Contains(faceEdge))
                        {
                            touchesLaminar = true;
                        }
                        if (extension.TopBoundaryEdges.Contains(faceEdge))
                        {
                            touchesTop = true;
                        }
                        if (touchesLaminar && touchesTop)
                        {
                            break;
                        }
                    }
                }
                if (touchesTop)
                {
                    bottomGroups.Add(group);
                }
                if (touchesLaminar)
                {
                    otherGroups.Add(group);
                }
            }

            // Without a bottom group or a top group there is nothing to split, so nothing is
            // marked.
            if (bottomGroups.Count == 0)
            {
                return;
            }
            if (topGroups.Count == 0)
            {
                return;
            }

            if (extension.TopBoundaryEdges.Count > 0)
            {
                foreach (LaminarExtension otherExtension in laminarExtendsions)
                {
                    if (otherExtension == extension)
                    {
                        continue;
                    }
                    bool stacked = false;
                    foreach (IEdge topEdge in extension.TopBoundaryEdges)
                    {
                        if (!topEdge.IsDeleted && otherExtension.LaminarEdges.Contains(topEdge))
                        {
                            stacked = true;
                            break;
                        }
                    }
                    if (stacked)
                    {
                        return;
                    }
                }
            }

            IList<ICollection<ManifoldConnectedGroup>> splitResultList = null;
            // Splitting by all top groups leaves each connected cluster of top groups as its own
            // region. Only regions free of top groups count as sides.
            SplitGroups(topGroups, sideGroups, connections, out splitResultList);
            int sideCount = 0;
            foreach (ICollection<ManifoldConnectedGroup> region in splitResultList)
            {
                if (!CollectionHelper.ContainsAny<ManifoldConnectedGroup>(topGroups, region))
                {
                    sideCount++;
                    if (sideCount > 1)
                    {
                        break;
                    }
                }
            }
            // With one side region or none, the top groups divide nothing, so nothing is marked.
            if (sideCount <= 1)
            {
                return;
            }

            List<ManifoldConnectedGroup> reached = new List<ManifoldConnectedGroup>();

            foreach (ICollection<ManifoldConnectedGroup> region in splitResultList)
            {
                bool hasBottom = CollectionHelper.ContainsAny<ManifoldConnectedGroup>(region, bottomGroups);
                bool hasOther = CollectionHelper.ContainsAny<ManifoldConnectedGroup>(region, otherGroups);
                if (hasBottom && hasOther)
                {
                    return;
                }
                // hasSplitter is always true for a concave extension, so only convex extensions
                // seed the search. For them, the search starts from regions that touch the top
                // boundary and hold no top group.
                bool hasSplitter = extension.IsConcave || CollectionHelper.ContainsAny<ManifoldConnectedGroup>(region, topGroups);
                if (hasBottom && !hasSplitter)
                {
                    reached.AddRange(region);
                }
            }

            IList<ICollection<ManifoldConnectedGroup>> separatingRegions = new List<ICollection<ManifoldConnectedGroup>>();
            IList<ICollection<ManifoldConnectedGroup>> crossedRegions = new List<ICollection<ManifoldConnectedGroup>>();

            int startIndex = 0;
            while (startIndex < reached.Count)
            {
                ManifoldConnectedGroup current = reached[startIndex++];

                foreach (ManifoldConnectedGroup neighbour in connections.GetValues(current))
                {
                    if (!reached.Contains(neighbour))
                    {
                        if (topGroups.Contains(neighbour))
                        {
                            ICollection<ManifoldConnectedGroup> frontGroupRegion = null;

                            foreach (ICollection<ManifoldConnectedGroup> regionGroup in splitResultList)
                            {
                                if (regionGroup.Contains(neighbour))
                                {
                                    frontGroupRegion = regionGroup;
                                    break;
                                }
                            }
                            if (!separatingRegions.Contains(frontGroupRegion))
                            {
                                if (crossedRegions.Contains(frontGroupRegion))
                                {
                                    reached.Add(neighbour);
                                }
                                else if (CanSplitGroupsIntoTwoSides(frontGroupRegion, sideGroups, connections, bottomGroups, otherGroups))
                                {
                                    separatingRegions.Add(frontGroupRegion);
                                }
                                else
                                {
                                    crossedRegions.Add(frontGroupRegion);
                                    reached.Add(neighbour);
                                }
                            }
                        }
                        else
                        {
                            reached.Add(neighbour);
                        }
                    }
                }
            }
            foreach (ManifoldConnectedGroup group in sideGroups)
            {
                // A group is kept only if the search reached it and, for a convex extension, it is
                // not a top group. Top groups are therefore always marked for a convex extension.
                if (reached.Contains(group) && (extension.IsConcave || !topGroups.Contains(group)))
                {
                    continue;
                }
                foreach (IFace face in group.GroupFaces)
                {
                    if (!face.IsDeleted)
                    {
                        if (extension.SideFaces.Contains(face) || extension.CapPlanarFaces.Contains(face))
                        {
                            unwantFaces.Add(face);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Convenience overload that discards the computed regions.
        /// </summary>
        public static bool CanSplitGroupsIntoTwoSides(ICollection<ManifoldConnectedGroup> splitter, ICollection<ManifoldConnectedGroup> allGroups, MultiValueDictionary<ManifoldConnectedGroup, ManifoldConnectedGroup> connections, IList<ManifoldConnectedGroup> topGroups, IList<ManifoldConnectedGroup> bottomGroups)
        {
            IList<ICollection<ManifoldConnectedGroup>> splittedGroupGroups = null;
            return CanSplitGroupsIntoTwoSides(splitter, allGroups, connections, topGroups, bottomGroups, out splittedGroupGroups);
        }

        /// <summary>
        /// True when removing the splitter's links leaves at least two regions outside the
        /// splitter. When both optional lists are given, no region may hold groups from both.
        /// Example: side groups A–S–B with splitter {S}, A in the first list and B in the second,
        /// give regions {A}, {S}, {B} and return true.
        /// </summary>
        public static bool CanSplitGroupsIntoTwoSides(ICollection<ManifoldConnectedGroup> splitter, ICollection<ManifoldConnectedGroup> allGroups, MultiValueDictionary<ManifoldConnectedGroup, ManifoldConnectedGroup> connections, IList<ManifoldConnectedGroup> topGroups, IList<ManifoldConnectedGroup> bottomGroups, out IList<ICollection<ManifoldConnectedGroup>> splittedGroupGroups)
        {
            // SplitGroups resets UsageCount on every group in allGroups, so counts held there by a
            // caller are lost.
            SplitGroups(splitter, allGroups, connections, out splittedGroupGroups);
            int sideCount = 0;
            foreach (ICollection<ManifoldConnectedGroup> region in splittedGroupGroups)
            {
                if (!CollectionHelper.ContainsAny<ManifoldConnectedGroup>(splitter, region))
                {
                    sideCount++;
                    if (sideCount > 1)
                    {
                        break;
                    }
                }
            }
            // sideCount stops at 2, since that is all the test needs.
            if (sideCount < 2)
            {
                return false;
            }
            if ((topGroups != null) && (bottomGroups != null))
            {
                foreach (ICollection<ManifoldConnectedGroup> region in splittedGroupGroups)
                {
                    bool hasTop = CollectionHelper.ContainsAny<ManifoldConnectedGroup>(region, topGroups);
                    bool hasBottom = CollectionHelper.ContainsAny<ManifoldConnectedGroup>(region, bottomGroups);
                    if (hasTop && hasBottom)
                    {
                        return false;
                    }
                }
                return true;
            }
            // This point is reached only with sideCount of at least 2, so it returns true.
            return (sideCount > 1);
        }

        /// <summary>
        /// Cuts every link between a splitter group and a non-splitter group, then collects
        /// connected regions by breadth-first search over what is left. Splitter groups stay linked
        /// among themselves and form regions of their own. UsageCount is first reset to zero for
        /// every group in allGroups and then serves as the visited marker. Each region is a new
        /// list in the output.
        /// </summary>
        public static void SplitGroups(ICollection<ManifoldConnectedGroup> splitter, ICollection<ManifoldConnectedGroup> allGroups, MultiValueDictionary<ManifoldConnectedGroup, ManifoldConnectedGroup> connections, out IList<ICollection<ManifoldConnectedGroup>> splittedGroupGroups)
        {
            splittedGroupGroups = new List<ICollection<ManifoldConnectedGroup>>();
            // With no groups the output list stays empty.
            if (allGroups.Count == 0)
            {
                return;
            }
            // links is a copy of connections, so cutting splitter links never changes the caller's
            // connections.
            MultiValueDictionary<ManifoldConnectedGroup, ManifoldConnectedGroup> links = new MultiValueDictionary<ManifoldConnectedGroup, ManifoldConnectedGroup>();
            foreach (ManifoldConnectedGroup group in connections.Keys)
            {
                links.AddRange<ManifoldConnectedGroup>(group, connections.GetValues(group));
            }
            foreach (ManifoldConnectedGroup splitterGroup in splitter)
            {
                foreach (ManifoldConnectedGroup neighbour in connections.GetValues(splitterGroup))
                {
                    if (!splitter.Contains(neighbour))
                    {
                        links.Remove(splitterGroup, neighbour);
                        links.Remove(neighbour, splitterGroup);
                    }
                }
            }
            foreach (ManifoldConnectedGroup group in allGroups)
            {
                group.UsageCount = 0;
            }
            foreach (ManifoldConnectedGroup seed in allGroups)
            {
                if (seed.UsageCount > 0)
                {
                    continue;
                }
                IList<ManifoldConnectedGroup> sameSides = new List<ManifoldConnectedGroup>();
                splittedGroupGroups.Add(sameSides);
                sameSides.Add(seed);
                seed.UsageCount++;
                int startIndex = 0;
                // sameSides doubles as queue and result, and startIndex walks it as new neighbours
                // are appended.
                while (startIndex < sameSides.Count)
                {
                    ManifoldConnectedGroup current = sameSides[startIndex++];
                    foreach (ManifoldConnectedGroup neighbour in links.GetValues(current))
                    {
                        if (!sameSides.Contains(neighbour))
                        {
                            sameSides.Add(neighbour);
                            neighbour.UsageCount++;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// True when one extension of the requested concavity has every given edge among its
        /// general side edges. GeneralEdgesOnsideFaces stays null until
        /// UpdateGeneralEdgesOnsideFaces has run, so that update must come first.
        /// </summary>
        private static bool IsEdgesAllOnOneExtension(ICollection<IEdge> edges, ICollection<LaminarExtension> laminarExtendsions, bool isConcave)
        {
            foreach (LaminarExtension extension in laminarExtendsions)
            {
                if ((extension.IsConcave == isConcave) && CollectionHelper.ContainsAll<IEdge>(extension.GeneralEdgesOnsideFaces, edges))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Refreshes an edge set after a split. Deleted edges are dropped, and each live fragment
        /// whose original edge is in the set is added. Changes go through the modifier, not the set
        /// being enumerated.
        /// </summary>
        public static void UpdateEdgesFromSplitTracker(ICollection<IEdge> oldEdges, SplitTracker splitTracker)
        {
            using (CollectionModifier<IEdge> modifier = CollectionHelper.GetModifier<IEdge>(oldEdges))
            {
                foreach (IEdge edge in oldEdges)
                {
                    if (edge.IsDeleted)
                    {
                        modifier.Remove(edge);
                    }
                }
                foreach (KeyValuePair<IEdge, IEdge> pair in splitTracker.EdgeFragmentToOriginal)
                {
                    // A fragment is added only when it exists, is live and its original is in
                    // oldEdges; fragments of edges not tracked here are ignored.
                    if ((oldEdges.Contains(pair.Value) && (pair.Key != null)) && !pair.Key.IsDeleted)
                    {
                        modifier.Add(pair.Key);
                    }
                }
            }
        }

        /// <summary>
        /// The face counterpart of the edge refresh. It drops deleted faces and adds the live
        /// fragments of faces in the set.
        /// </summary>
        public static void UpdateFacesFromSplitTracker(ICollection<IFace> oldFaces, SplitTracker splitTracker)
        {
            using (CollectionModifier<IFace> modifier = CollectionHelper.GetModifier<IFace>(oldFaces))
            {
                foreach (IFace face in oldFaces)
                {
                    if (face.IsDeleted)
                    {
                        modifier.Remove(face);
                    }
                }
                foreach (KeyValuePair<IFace, IFace> pair in splitTracker.FaceFragmentToOriginal)
                {
                    if ((oldFaces.Contains(pair.Value) && (pair.Key != null)) && !pair.Key.IsDeleted)
                    {
                        modifier.Add(pair.Key);
                    }
                }
            }
        }

        /// <summary>
        /// Replaces each deleted face with the live face it ended up merged into. Example: A merged
        /// into B, then B into C. A deleted leads to B, also deleted, then to C, live, so C
        /// replaces A. A chain that ends without a mapping simply drops the face.
        /// </summary>
        public static void UpdateFacesFromMergeTracker(ICollection<IFace> oldFaces, MergeTracker mergeTracker)
        {
            using (CollectionModifier<IFace> modifier = CollectionHelper.GetModifier<IFace>(oldFaces))
            {
                foreach (IFace face in oldFaces)
                {
                    if (face.IsDeleted)
                    {
                        modifier.Remove(face);
                        IFace original = face;
                        IFace mergedFace;
                        while ((original != null) && original.IsDeleted)
                        {
                            mergedFace = null;
                            mergeTracker.OriginalFaceToMergedFace.TryGetValue(original, out mergedFace);
                            original = mergedFace;
                        }
                        // A merged face that several deleted faces lead to is added only once.
                        if (original != null && !original.IsDeleted && !modifier.Contains(original))
                        {
                            modifier.Add(original);
                        }
                    }
                }
            }
        }

        private partial class LaminarExtension
        {
            /// <summary>
            /// The extension's laminar (open) edges. Both constructors replace them with a copy of
            /// the given collection, and UpdateLaminarEdges replaces them with a new set.
            /// </summary>
            private Set<IEdge> laminarEdges;
            /// <summary>
            /// Faces created by extending the loop, kept so they can be deleted or refreshed later.
            /// </summary>
            private Set<IFace> capPlanarFaces;
            private Set<IFace> sideFaces;
            private bool isConcave;
            /// <summary>
            /// Null until UpdateGeneralEdgesOnsideFaces first runs.
            /// </summary>
            private Set<IEdge> generalEdgesOnsideFaces;
            /// <summary>
            /// Position of the source loop in the input collection. It defaults to 0 until
            /// IndexInLaminarLoops is set.
            /// </summary>
            private int index;
            /// <summary>
            /// Null until UpdateTopBoundaryEdges first runs. Later calls may replace it with a new
            /// set.
            /// </summary>
            private Set<IEdge> topBoundaryEdges;

            /// <summary>
            /// An extension with cap faces only (none, or the cap face whose outer loop the edges are).
            /// </summary>
            public LaminarExtension(ICollection<IEdge> laminarEdges, ICollection<IFace> capPlanarFaces, bool isConcave)
                : this(laminarEdges, capPlanarFaces, null, isConcave)
            {
            }

            /// <summary>
            /// The laminar edges, the extension faces (caps) and the faces round the laminar loop (sides)
            /// are kept as sets of their own; a null collection gives an empty set.
            /// </summary>
            public LaminarExtension(ICollection<IEdge> laminarEdges, ICollection<IFace> capPlanarFaces, ICollection<IFace> sideFaces, bool isConcave)
            {
                // Each argument is copied into a new set, so later edits to the extension never
                // reach the caller's collections.
                this.laminarEdges = laminarEdges == null ? new Set<IEdge>() : new Set<IEdge>(laminarEdges);
                this.capPlanarFaces = capPlanarFaces == null ? new Set<IFace>() : new Set<IFace>(capPlanarFaces);
                this.sideFaces = sideFaces == null ? new Set<IFace>() : new Set<IFace>(sideFaces);
                this.isConcave = isConcave;
            }

            public Set<IEdge> LaminarEdges
            {
                get
                {
                    return laminarEdges;
                }
            }

            public Set<IFace> CapPlanarFaces
            {
                get
                {
                    return capPlanarFaces;
                }
            }

            public Set<IFace> SideFaces
            {
                get
                {
                    return sideFaces;
                }
            }

            public bool IsConcave
            {
                get
                {
                    return isConcave;
                }
            }

            /// <summary>
            /// Returns null before UpdateGeneralEdgesOnsideFaces has run.
            /// </summary>
            public ICollection<IEdge> GeneralEdgesOnsideFaces
            {
                get
                {
                    return generalEdgesOnsideFaces;
                }
            }

            public int IndexInLaminarLoops
            {
                get
                {
                    return index;
                }
                set
                {
                    index = value;
                }
            }

            /// <summary>
            /// Returns null before UpdateTopBoundaryEdges has run. Holders of the old set miss
            /// later replacements.
            /// </summary>
            public Set<IEdge> TopBoundaryEdges
            {
                get
                {
                    return topBoundaryEdges;
                }
            }
            /// <summary>
            /// Refills the set in place with every edge of a live side face that is used by more
            /// than two faces.
            /// </summary>
            public void UpdateGeneralEdgesOnsideFaces()
            {
                if (generalEdgesOnsideFaces == null)
                {
                    generalEdgesOnsideFaces = new Set<IEdge>();
                }
                generalEdgesOnsideFaces.Clear();
                foreach (IFace face in sideFaces)
                {
                    if (face.IsDeleted)
                    {
                        continue;
                    }
                    foreach (IEdge edge in face.Edges)
                    {
                        if (edge.Faces.Count > 2)
                        {
                            generalEdgesOnsideFaces.Add(edge);
                        }
                    }
                }
            }
            /// <summary>
            /// The top boundary is the boundary of the side faces minus the laminar edges. Example:
            /// a band of side faces between the laminar ring and a far ring has both rings as
            /// boundary, so the far ring remains.
            /// </summary>
            public void UpdateTopBoundaryEdges()
            {
                if (topBoundaryEdges == null)
                {
                    topBoundaryEdges = new Set<IEdge>();
                }
                topBoundaryEdges.Clear();
                // With no side faces the set stays empty. Otherwise it is replaced by the new set
                // from FindBoundaryEdges, not refilled.
                if ((sideFaces != null) && (sideFaces.Count > 0))
                {
                    topBoundaryEdges = CombineHelper.FindBoundaryEdges(sideFaces);
                    if ((laminarEdges != null) && (laminarEdges.Count > 0))
                    {
                        topBoundaryEdges.RemoveRange<IEdge>(laminarEdges);
                    }
                }
            }
            /// <summary>
            /// The reverse of UpdateTopBoundaryEdges: the side-face boundary minus the top edges
            /// becomes the laminar edges. It reads TopBoundaryEdges, so UpdateTopBoundaryEdges must
            /// have run before it.
            /// </summary>
            public void UpdateLaminarEdges()
            {
                Set<IEdge> set = CombineHelper.FindBoundaryEdges(sideFaces);
                set.RemoveRange<IEdge>(topBoundaryEdges);
                laminarEdges = set;
            }
        }
    }
}
