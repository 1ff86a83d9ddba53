using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using OblaLio;
using OblaLio.Modeler;
using OblaLio.SheetMetal;
using OblaLio.Geometry;
using OblaLio.Collections;

namespace OblaLio.Commands
{
    public partial class PullHelper
    {
        #region AddPreferEntityForMerging
        /// <summary>
        /// Add the base faces and edges of the bend faces as the prefer survivors of the extruded faces and edges.
        /// Thus, the extruded faces and edges will disappear when the extrusion is only to unite and the extruded 
        /// faces are coincidence with the bend side faces of the sheet metals.
        /// This function should be used in CreateBodyTrackerWithExtrudeInfo and UniteTwoBodiesToClosedBody because
        /// the tracker returned by them doesn't call TrackPreferredSurvivorForMerging() and TrackPreferredSurvivorsForMerging().
        /// </summary>
        /// <param name="targetNomBody"></param>
        /// <param name="extrudedFaces"></param>
        /// <param name="tracker"></param>
        public static void AddPreferEntityForMerging(INominalBody targetNomBody, ICollection<INominalFace> extrudedFaces,
            BodyTracker tracker)
        {
            if (targetNomBody == null || extrudedFaces == null || extrudedFaces.Count == 0 || tracker == null)
                return;

            // Only sheet-metal parts need bend faces as preferred survivors; other parts keep the
            // default merging.
            if (OblaLio.SheetMetal.SheetMetalBehavior.GetBehavior(Occurrence.GetMaster(targetNomBody).GetParent<IPart>()) == null)
                return;

            ICollection<INominalFace> baseFaces = new List<INominalFace>();
            foreach (var face in extrudedFaces) // get base faces
            {
                foreach (var adjFace in face.AdjacentFaces)
                {
                    // A base face is an adjacent bend face outside the extruded set; the Contains
                    // check on baseFaces keeps each one added once.
                    if (extrudedFaces.Contains(adjFace) == false && baseFaces.Contains(adjFace) == false &&
                        OblaLio.SheetMetal.SheetMetalGeometry.IsBendFace(adjFace))
                        baseFaces.Add(adjFace);
                }
            }

            if (baseFaces.Count == 0)
                return;

            foreach (var baseFace in baseFaces)
            {
                tracker.AddPreferredSurvivorForMerging(baseFace);
                // Edges of the bend face are preferred too, so merged edges along the bend keep
                // the identity of the sheet-metal edges.
                tracker.AddPreferredSurvivorsForMerging(baseFace.Edges);
            }
        }
        #endregion

        #region CreateBodyTrackerWithExtrudeInfo
        /// <summary>
        /// Get a BodyTracker by extrudeInfo.Tracker.
        /// The faces and edges of the target body whose copies ended in the tool body are replaced
        /// by the corresponding faces and edges of the tool body.
        /// </summary>
        /// <param name="extrudeInfo"></param>
        /// <param name="targetNomBody"></param>
        /// <param name="toolNomBody"></param>
        /// <param name="extrudedFaces"></param>
        /// <returns></returns>
        public static BodyTracker CreateBodyTrackerWithExtrudeInfo(ExtrudeInfo extrudeInfo, INominalBody targetNomBody,
            INominalBody toolNomBody, out ICollection<INominalFace> extrudedFaces)
        {
            INominalForm targetForm = targetNomBody.Form;
            INominalForm toolForm = toolNomBody.Form;

            ISolidBody targetBody = targetForm.Body;
            ISolidBody toolBody = toolForm.Body;

            CopyTracker extrudeInfoTracker = extrudeInfo.Tracker;
            extrudedFaces = new List<INominalFace>();

            List<TrackerEvent> events = new List<TrackerEvent>();
            foreach (IFace oldFace in extrudeInfoTracker.OldFaces)
            {
                if (!oldFace.IsDeleted && oldFace.Body == targetBody)
                {
                    IFace newFace = extrudeInfoTracker.GetNewFace(oldFace);
                    IFace temp;
                    // Follow the chain of replacements to the last face, since a face may be
                    // copied more than once during the extrude. The inequality guards against a
                    // face mapping to itself, which would loop forever.
                    while (extrudeInfoTracker.TryGetNewFace(newFace, out temp) && newFace != temp)
                    {
                        newFace = temp;
                    }

                    // Only faces that ended up alive in the tool body are recorded as extruded;
                    // those still in the target were not moved by the extrude.
                    if (!newFace.IsDeleted && newFace.Body == toolBody)
                    {
                        INominalFace newNomFace = toolForm.GetDesignFace(newFace);
                        if (newNomFace != null)
                        {
                            events.Add(new ReplaceNominalFaceEvent(oldFace, newNomFace));
                        }
                        INominalFace oldNomFace = targetNomBody.Form.GetDesignFace(oldFace);
                        // Added even when the tool face has no design face, so extrudedFaces can
                        // hold entries for which no replace event was made.
                        extrudedFaces.Add(oldNomFace);
                    }
                }
            }

            foreach (IEdge oldEdge in extrudeInfoTracker.OldEdges)
            {
                if (!oldEdge.IsDeleted && oldEdge.Body == targetBody)
                {
                    IEdge newEdge = extrudeInfoTracker.GetNewEdge(oldEdge);
                    IEdge temp;
                    // Same chain walk as for faces, stopping when an edge maps to itself.
                    while (extrudeInfoTracker.TryGetNewEdge(newEdge, out temp) && newEdge != temp)
                    {
                        newEdge = temp;
                    }

                    if (!newEdge.IsDeleted && newEdge.Body == toolBody)
                    {
                        INominalEdge newNomEdge = toolForm.GetDesignEdge(newEdge);
                        if (newNomEdge != null)
                        {
                            events.Add(new ReplaceNominalEdgeEvent(oldEdge, newNomEdge));
                        }
                    }
                }
            }

            return new BodyTracker(false, targetNomBody, events, CollectionHelper.Create(toolNomBody), null);
        }
        #endregion


        #region FindMergerableEdges
        private static void CollectAdjascentMergeableEdgesAlongVertex(HashSet<IVertex> processedVertices, IVertex vertex, IEdge srcEdge,
            Dictionary<IEdge, IVertex> edgeToStart, Dictionary<IEdge, IVertex> edgeToEnd, Dictionary<IVertex, ICollection<IEdge>> vertexToEdges, Set<IEdge> group)
        {
            if (vertex == null)
                return;

            // Guards against revisiting a vertex, which would otherwise recurse forever around a
            // closed loop of coincident edges.
            if (processedVertices.Contains(vertex))
                return;

            processedVertices.Add(vertex);

            var edgesAlongVertex = vertexToEdges[vertex];
            // Only a vertex shared by exactly two edges continues a chain; at a junction of three
            // or more edges, merging is ambiguous, so the walk stops there.
            if (edgesAlongVertex.Count == 2)
            {
                foreach (var adjoinEdge in edgesAlongVertex)
                {
                    if (adjoinEdge != srcEdge && GeometryComparisonHelper.CoincidentForms(srcEdge, adjoinEdge))
                    {
                        group.Add(adjoinEdge);
                        IVertex startVertex;
                        // Edges outside the source set have no start entry, so the walk joins them
                        // to the group but does not continue past them.
                        if (edgeToStart.TryGetValue(adjoinEdge, out startVertex))
                        {
                            // Step to the far vertex of the adjoining edge, whichever end it
                            // entered from.
                            IVertex nextVertex = (startVertex != vertex) ? startVertex : edgeToEnd[adjoinEdge];
                            CollectAdjascentMergeableEdgesAlongVertex(processedVertices, nextVertex, adjoinEdge, edgeToStart, edgeToEnd,
                                vertexToEdges, group);
                        }
                    }
                }
            }
        }

        private static List<Set<IEdge>> GetMergerableEdges(ICollection<IEdge> sourceEdges)
        {
            // peform BFS
            List<IEdge> remainEdges = new List<IEdge>();
            Dictionary<IEdge, IVertex> edgeToStart = new Dictionary<IEdge, IVertex>();
            Dictionary<IEdge, IVertex> edgeToEnd = new Dictionary<IEdge, IVertex>();
            Dictionary<IVertex, ICollection<IEdge>> vertexToEdges = new Dictionary<IVertex, ICollection<IEdge>>();
            foreach (var sourceEdge in sourceEdges)
            {
                IVertex startVertex = sourceEdge.Start;
                IVertex endVertex = sourceEdge.End;
                // Closed edges and edges lacking a vertex are skipped, since they cannot chain
                // through two distinct vertices.
                if (startVertex != endVertex && startVertex != null && endVertex != null)
                {
                    remainEdges.Add(sourceEdge);
                    edgeToStart.Add(sourceEdge, startVertex);
                    if (vertexToEdges.ContainsKey(startVertex) == false)
                        vertexToEdges.Add(startVertex, startVertex.Edges);
                    edgeToEnd.Add(sourceEdge, endVertex);
                    if (vertexToEdges.ContainsKey(endVertex) == false)
                        vertexToEdges.Add(endVertex, endVertex.Edges);
                }
            }

            List<Set<IEdge>> groups = new List<Set<IEdge>>();
            HashSet<IEdge> processedEdges = new HashSet<IEdge>();
            while (remainEdges.Count > 0)
            {
                IEdge sourceEdge = remainEdges[0];
                remainEdges.RemoveAt(0);
                if (processedEdges.Contains(sourceEdge))
                    continue;

                var group = new Set<IEdge> { sourceEdge };
                HashSet<IVertex> processedVertices = new HashSet<IVertex>();
                var startVertex = edgeToStart[sourceEdge];
                if (startVertex != null)
                {
                    CollectAdjascentMergeableEdgesAlongVertex(processedVertices, startVertex, sourceEdge, edgeToStart,
                        edgeToEnd, vertexToEdges, group);
                }
                var endVertex = edgeToEnd[sourceEdge];
                if (endVertex != null)
                {
                    CollectAdjascentMergeableEdgesAlongVertex(processedVertices, endVertex, sourceEdge, edgeToStart,
                        edgeToEnd, vertexToEdges, group);
                }
                processedEdges.AddRange(group);

                // Only groups of two or more edges are mergeable; a lone edge has nothing to merge
                // with.
                if (group.Count > 1)
                    groups.Add(group);
            }

            return groups;
        }
        #endregion

        #region FindMergerableFaces
        private static List<Set<IFace>> GetMergerableFaces(ICollection<IFace> sourceFaces, Set<IEdge> imprintedEdges)
        {
            Dictionary<IFace, ICollection<IFace>> faceToAdjFaces = new Dictionary<IFace, ICollection<IFace>>();
            Dictionary<IFace, IGeometry> faceToSurface = new Dictionary<IFace, IGeometry>();
            foreach (var sourceFace in sourceFaces)
            {
                faceToSurface.Add(sourceFace, sourceFace.Geometry.Surface);
                faceToAdjFaces.Add(sourceFace, sourceFace.AdjacentFaces);
            }

            List<Set<IFace>> groups = new List<Set<IFace>>();

            // peform BFS
            HashSet<IFace> processedFaces = new HashSet<IFace>();
            foreach (var sourceFace in sourceFaces)
            {
                if (processedFaces.Contains(sourceFace))
                    continue;

                processedFaces.Add(sourceFace);

                List<IFace> families = new List<IFace>();
                families.Add(sourceFace);
                HashSet<IFace> checkedFaces = new HashSet<IFace>();
                for (int index = 0; index < families.Count; index++)
                {
                    IFace srcFace = families[index];
                    foreach (var adjFace in faceToAdjFaces[srcFace])
                    {
                        if (processedFaces.Contains(adjFace))
                            continue;
                        // An adjacent face is tested once per group, even if it borders several
                        // faces already in the group.
                        if (checkedFaces.Add(adjFace) == false)
                            continue;
                        if (!GeometryComparisonHelper.CoincidentForms(faceToSurface[srcFace], faceToSurface[adjFace]))
                            continue;

                        processedFaces.Add(adjFace);
                        families.Add(adjFace);

                        // Edges shared by two coincident faces are the imprinted boundaries
                        // between them, recorded so IsNoChangeEdge ignores their deletion.
                        imprintedEdges.AddRange(CollectionHelper.GetCommonValues(srcFace.Edges, adjFace.Edges));
                    }
                }

                if (families.Count > 1)
                    groups.Add(new Set<IFace>(families));
            }

            return groups;
        }
        #endregion

        /// <summary>
        /// Judge whether the target body is no change completed by comparing the unimprinted edges/faces recorded in nonImprintedEdges/nonImprintedFaces with the edges/faces in target body.
        /// If at least one of all unimprinted edges/faces in also deleted in target body, the target solid is changed.
        /// And if unimprinted edges/faces is not deleted, we need to judge a situation type as follows:"if an edge/face is deleted and
        /// the edge/face is also in meargeableEdges/meargeableFaces --- meragable groupss, at least one mergable edge/face should not be deleted.
        /// If there is no unimprinted edges/faces deleted, the target solid is not changed."
        /// </summary>
        /// <param name="targetBody"></param>
        /// <param name="iniTargetEdges"></param>
        /// <param name="targetMergerableEdges"></param>
        /// <param name="targetImprintedEdges"></param>
        /// <returns></returns>
        private static bool IsNoChangeEdge(ISolidBody targetBody, Set<IEdge> iniTargetEdges,
            List<Set<IEdge>> targetMergerableEdges, Set<IEdge> targetImprintedEdges)
        {
            if (iniTargetEdges.Count == targetBody.Edges.Count)
                return true;

            if (iniTargetEdges.Count < targetBody.Edges.Count)
                return false;

            foreach (IEdge originEdge in iniTargetEdges)
            {
                // A deleted original edge still leaves the body unchanged if it was an imprint, or
                // if another edge of its mergeable group survives and so stands in for it.
                if (originEdge.IsDeleted && !targetImprintedEdges.Contains(originEdge))
                {
                    bool found = false;
                    foreach (Set<IEdge> group in targetMergerableEdges)
                    {
                        if (group.Contains(originEdge))
                        {
                            // One live member is enough; the group stands for a single edge after
                            // merging.
                            foreach (IEdge anEdge in group)
                            {
                                if (!anEdge.IsDeleted)
                                {
                                    found = true;
                                    break;
                                }
                            }
                            break;
                        }
                    }
                    if (!found)
                        return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Judge whether the target body is no change completed by comparing the unimprinted edges/faces recorded in nonImprintedEdges/nonImprintedFaces with the edges/faces in target body.
        /// If at least one of all unimprinted edges/faces in also deleted in target body, the target solid is changed.
        /// And if unimprinted edges/faces is not deleted, we need to judge a situation type as follows: "if an edge/face is deleted and
        /// the edge/face is also in meargeableEdges/meargeableFaces --- meragable groupss, at least one mergable edge/face should not be deleted.
        /// If there is no unimprinted edges/faces deleted, the target solid is not changed."
        /// </summary>
        /// <param name="targetBody"></param>
        /// <param name="iniTargetFaces"></param>
        /// <param name="targetMergerableFaces"></param>
        /// <returns></returns>
        private static bool IsNoChangeFace(ISolidBody targetBody, Set<IFace> iniTargetFaces,
            List<Set<IFace>> targetMergerableFaces)
        {
            if (iniTargetFaces.Count == targetBody.Faces.Count)
                return true;

            if (iniTargetFaces.Count < targetBody.Faces.Count)
                return false;

            foreach (IFace originFace in iniTargetFaces)
            {
                // Faces have no imprint exemption; each deleted face must belong to a group with a
                // surviving member.
                if (originFace.IsDeleted)
                {
                    bool found = false;
                    foreach (Set<IFace> group in targetMergerableFaces)
                    {
                        if (group.Contains(originFace))
                        {
                            foreach (IFace aFace in group)
                            {
                                if (!aFace.IsDeleted)
                                {
                                    found = true;
                                    break;
                                }
                            }
                            break;
                        }
                    }
                    if (!found)
                        return false;
                }
            }

            return true;
        }

        /// <summary>
        /// If there is a feature(tool topology(ies)) protruding or cutting from a target topology and the target topology is left non-changed, it comes to a type that the tool topologies lying wholly within the boundary of target faces are non-imprinted edges and new faces generated by these non-imprinted edges.
        /// In this type, some of the non-imprinted edges can be merged to one group and several new faces of cylinder feature(s) and some cutted/merged bystander faces may be merged to one or more groups, the bystander faces are the faces neighboring the cylinder feature.
        /// Because the merging behaviors are similar as those we talked above, we need to consider them synchronously when we finish checking if the unite can be completed.
        /// If the target body is left unchanged by the operation, the operation is retried once with the reversed extrude type.
        /// </summary>
        /// <param name="extrudeInfo"></param>
        /// <param name="targetNomBody"></param>
        /// <param name="toolNomBody"></param>
        /// <param name="results"></param>
        /// <param name="additionalNomBodies"></param>
        /// <returns></returns>
        public static bool UniteBodies(ExtrudeInfo extrudeInfo, INominalBody targetNomBody, INominalBody toolNomBody,
            PullResults results, out ICollection<INominalBody> additionalNomBodies)
        {
            additionalNomBodies = new List<INominalBody>();

            if (targetNomBody == null || NominalBody.IsSurface(targetNomBody))
                return false;
            if (targetNomBody == toolNomBody)
                return false;

            if (!QuickCollisionTest(targetNomBody.Form.Body, toolNomBody.Form.Body))
                return false;

            // At most two passes: the original extrude type, then once more with the reversed type
            // if the target came out unchanged. Loop checks only run when loop is 0, so the second
            // pass never reverses again.
            for (int loop = 0; loop < 2; loop++)
            {
                bool needAnotherLoop = false;

                using (Transaction trans = new Transaction())
                {
                    INominalForm targetForm = targetNomBody.Form;
                    INominalForm toolForm = toolNomBody.Form;

                    ISolidBody targetBody = targetForm.Body;
                    ISolidBody toolBody = toolForm.Body;

                    ICollection<INominalFace> extrudedFaces;
                    BodyTracker tracker = CreateBodyTrackerWithExtrudeInfo(extrudeInfo, targetNomBody, toolNomBody, out extrudedFaces);

                    bool result = true;
                    try
                    {
                        BooleanOptions options = new BooleanOptions();
                        options.MergeImprintedEdges = true;
                        BooleanOperation operation = GetBooleanOperation(results.ExtrudeType);

                        Set<IFace> iniToolFaces = new Set<IFace>(toolBody.Faces);
                        Set<IEdge> iniToolEdges = new Set<IEdge>(toolBody.Edges);
                        Set<IFace> iniTargetFaces = new Set<IFace>(targetBody.Faces);
                        Set<IEdge> iniTargetEdges = new Set<IEdge>(targetBody.Edges);
                        // Clean subtract is used only for plain cuts; forced extrudes keep the raw
                        // result.
                        if (BooleanOperation.Subtract == operation && !IsForceExtrude(results.ExtrudeType))
                        {
                            options.DoCleanSubtract = true;
                        }

                        // Mergeable edges/faces of the target body, used to decide whether the target is left unchanged.
                        List<Set<IEdge>> targetMergerableEdges = new List<Set<IEdge>>();
                        List<Set<IFace>> targetMergerableFaces = new List<Set<IFace>>();

                        Set<IEdge> targetImprintedEdges = new Set<IEdge>();
                        // Mergeable groups are built only on the first pass of a Parasolid
                        // subtract; otherwise the lists stay empty, so any deleted original edge
                        // or face outside the imprinted set counts as a change.
                        if (0 == loop && BooleanOperation.Subtract == operation && DefaultModeler.IsParasolid)
                        {
                            targetMergerableEdges = GetMergerableEdges(iniTargetEdges);
                            targetMergerableFaces = GetMergerableFaces(iniTargetFaces, targetImprintedEdges);
                        }

                        AddPreferEntityForMerging(targetNomBody, extrudedFaces, tracker);

                        options.AllowDisjoint = NominalBody.GetAllowDisjoint(operation);
                        options.UseDefaultTolerance = false;
                        tracker.IgnoreToolFaceColor = (operation == BooleanOperation.Subtract);
                        result = targetBody.Boolean(toolBody, operation, options, tracker, null);
                        // The first attempt uses tighter tolerance; the default tolerance is a
                        // fallback so near-coincident geometry can still succeed.
                        if (!result)
                        {
                            // retry with the default tolerance
                            options.UseDefaultTolerance = true;
                            result = targetBody.Boolean(toolBody, operation, options, tracker, null);
                        }

                        if (result && !targetBody.IsDeleted)
                        {
                            ICollection<INominalBody> separatedBodies = tracker.SeparateBodies(true);

                            // detect whether a merged edge's old and new versions are the same
                            bool bHasChangedMergedEdge = tracker.IsOldGeometryDeleted(iniToolFaces, iniToolEdges);
                            // MergeImprintedEdges is set true above, so this cleanup runs only if
                            // that option is changed.
                            if (!options.MergeImprintedEdges)
                                targetBody.DeleteMergeableTopology(tracker);
                            if (0 == loop)
                            {
                                bool needCheck = !targetBody.IsDeleted && separatedBodies.Count == 0 &&
                                    tracker.CreatedFaces.Count == 0 && tracker.CreatedEdges.Count == 0;
                                // The unchanged test runs only when nothing was created or split
                                // off; IsNoChangeEdge and IsNoChangeFace return true at once when
                                // edge or face counts are equal and false when the body gained
                                // edges or faces.
                                bool isTargetBodyUnchanged = needCheck && IsNoChangeEdge(targetBody, iniTargetEdges, targetMergerableEdges, targetImprintedEdges)
                                    && IsNoChangeFace(targetBody, iniTargetFaces, targetMergerableFaces);

                                // The inner edges in the target face are imprinted as regions boundary, but the regions
                                // are not used, the operation is actually not changed. 
                                // The target face is bigger than the source face, and the source face is not used
                                if (!tracker.IsNewGeometryAdded(iniToolFaces, iniToolEdges) && isTargetBodyUnchanged)
                                {
                                    // A subtract whose tool body was consumed still counts as
                                    // unchanged even when a merged edge changed, because a cut
                                    // that deletes the tool and leaves the target as it was did no
                                    // useful work.
                                    if (!bHasChangedMergedEdge ||
                                        results.ExtrudeType == ExtrudeType.Cut && toolBody.IsDeleted)
                                    {
                                        // Forced extrudes and extrusions of the source body itself
                                        // are never reversed; an unchanged result there is a
                                        // failure, which rolls back the transaction.
                                        if (IsForceExtrude(results.ExtrudeType) || extrudeInfo.SourceBody == targetNomBody)
                                        {
                                            result = false;
                                        }
                                        else
                                        {
                                            // The second pass retries with the reversed extrude
                                            // type in a fresh transaction; the first transaction
                                            // is disposed without commit, so its boolean is undone
                                            // before the retry.
                                            needAnotherLoop = true;
                                            results.ExtrudeType = ReverseExtrudeType(results.ExtrudeType);
                                        }
                                    }
                                }
                            }
                        }

                        // The extruded faces that still exist are reported only under the matching
                        // legacy behavior.
                        if (result && LegacyBehavior.IsCurrent(1.17))
                            results.AddFaces(NominalHelper.GetAliveNomFaces(extrudedFaces));
                    }
                    catch (ModelerException e)
                    {
                        Trace.WriteLine(e.Message);
                        result = false;
                    }

                    if (!result)
                    {
                        return false;
                    }

                    if (!needAnotherLoop)
                    {
                        foreach (INominalBody separatedBody in tracker.SeparateBodies(true))
                        {
                            additionalNomBodies.Add(separatedBody);
                        }

                        trans.Commit();
                        return true;
                    }
                }
            }

            // Reached only if the second pass also asked for another loop, which cannot happen
            // because needAnotherLoop is set only on the first pass.
            return true;
        }

        #region UniteBodiesToClosedBody
        /// <summary>
        /// Sew two open bodies together. Succeeds only if the sewing reduces the number of pieces.
        /// </summary>
        /// <param name="targetBody"></param>
        /// <param name="toolBody"></param>
        /// <param name="tracker"></param>
        public static bool SewOpenBodies(ISolidBody targetBody, ISolidBody toolBody, ITracker tracker)
        {
            if (targetBody == null || toolBody == null)
                return false;

            if (targetBody.IsClosedBody || toolBody.IsClosedBody)
                return false;

            // Sewing must lower the combined piece count; for example pieces 1 and 1 give 2, so a
            // result of one piece succeeds and two pieces fails and is rolled back.
            int pieceCount = targetBody.PieceCount + toolBody.PieceCount;
            using (var proxyTracker = new BufferedTrackerBlock(tracker))
            {
                using (Transaction trans = new Transaction())
                {
                    if (targetBody.Sew(CollectionHelper.Create(toolBody), Accuracy.FitTolerance, false,
                        proxyTracker.Tracker, null) && !targetBody.IsDeleted && targetBody.PieceCount < pieceCount)
                    {
                        trans.Commit();
                        // The buffered tracker is committed only after the transaction commits, so
                        // on failure the caller's tracker sees no events.
                        proxyTracker.Commit();
                        return true;
                    }
                }
            }
            return false;
        }

        public static bool UniteTwoOpenBodiesToOpenBody(INominalBody targetNomBody, INominalBody toolNomBody)
        {
            BooleanOperation operation = BooleanOperation.Unite;
            BooleanOptions boolOp = new BooleanOptions();
            boolOp.AllowDisjoint = NominalBody.GetAllowDisjoint(operation);
            boolOp.MergeImprintedEdges = false;
            boolOp.UniteTwoOpenBodiesToOpenBody = true;

            using (Transaction trans = new Transaction())
            {
                ISolidBody targetBody = targetNomBody.Form.Body;
                ISolidBody toolBody = toolNomBody.Form.Body;

                BodyTracker tracker = new BodyTracker(targetNomBody, CollectionHelper.Create(toolNomBody));
                bool result = false;
                try
                {
                    // Sewing is tried first; a unite boolean is the fallback when sewing joins
                    // nothing.
                    result = SewOpenBodies(targetBody, toolBody, tracker);
                    if (!result)
                    {
                        result = targetBody.Boolean(toolBody, operation, boolOp, tracker, null);
                    }
                }
                catch (ModelerException e)
                {
                    Trace.WriteLine(e.Message);
                    result = false;
                }

                if (result)
                {
                    // Pieces split off from the target are deleted rather than kept as new bodies.
                    foreach (var nomBody in tracker.SeparateBodies())
                    {
                        nomBody.Delete();
                    }

                    if (!targetBody.IsDeleted)
                    {
                        targetBody.DeleteMergeableTopology(tracker);

                        trans.Commit();
                        return true;
                    }
                }
            }
            
            return false;
        }

        public static bool UniteTwoBodiesToClosedBody(INominalBody targetNomBody, INominalBody toolNomBody, bool acceptOpenBody,
            INominalBodyTracker nomBodyTracker, IModelerStatus modelerStatus)
        {
            BooleanOperation operation = BooleanOperation.Unite;
            BooleanOptions boolOp = new BooleanOptions();
            boolOp.NeedsClosedBody = true;
            boolOp.AcceptOpenBody = acceptOpenBody;
            boolOp.AllowDisjoint = NominalBody.GetAllowDisjoint(operation);
            // More than one piece or more than two regions on either body forces AllowDisjoint on;
            // this slows the boolean on complex models.
            if (targetNomBody.Form.Body.PieceCount > 1 || targetNomBody.Form.Body.RegionCount > 2 ||
                toolNomBody.Form.Body.PieceCount > 1 || toolNomBody.Form.Body.RegionCount > 2)
            {
                // Multi-piece solid and complex regioned one can't accept an operation with plane, if other boolean
                // related options are false.
                boolOp.AllowDisjoint = true;    // Makes expensive operation to slow down the UL testing if some model is complex.
            }

            boolOp.AllowAutoMatch = true;
            using (Transaction trans = new Transaction(nomBodyTracker as ITransactionable))
            {
                ISolidBody targetBody = targetNomBody.Form.Body;
                ISolidBody toolBody = toolNomBody.Form.Body;
                BodyReplacementModificationAndCreationTracker tracker = new BodyReplacementModificationAndCreationTracker(targetNomBody, nomBodyTracker,
                    toolNomBody);
                bool result = false;
                try
                {
                    PrepareToTrackSheetMetalObjectTopology(targetNomBody, operation, tracker);

                    result = targetBody.Boolean(toolBody, operation, boolOp, tracker, modelerStatus);
                }
                catch (ModelerException e)
                {
                    Trace.WriteLine(e.Message);
                    result = false;
                }

                if (result)
                {
                    if (nomBodyTracker != null)
                    {
                        nomBodyTracker.PutItemToSurvivors(toolNomBody, new List<INominalBody> { targetNomBody });
                    }
                    ISolidBody lastBody;
                    // The boolean may replace the target solid, so the later deleted check uses
                    // the newest body.
                    if (tracker.TryGetNewSolidBody(targetBody, out lastBody))
                        targetBody = lastBody;
                    ICollection<INominalBody> separatedBodies = tracker.SeparateBodies();
                    foreach (INominalBody separatedBody in separatedBodies)
                    {
                        separatedBody.Delete();
                    }

                    // A unite that splits off any body is treated as a failure, even though the
                    // split-off bodies were already deleted; the uncommitted transaction rolls all
                    // of it back.
                    if (separatedBodies.Count > 0)
                    {
                        result = false;
                    }
                    else
                    {
                        if (result && !targetBody.IsDeleted)
                        {
                            trans.Commit();
                            return true;
                        }
                    }
                }
            }

            // When open bodies are accepted and both bodies are still open after rollback, a plain
            // nominal unite is tried as a fallback, with the same disjoint setting.
            if (acceptOpenBody && targetNomBody.Form.Body.IsClosedBody == false && toolNomBody.Form.Body.IsClosedBody == false)
                return UniteNominalBodies(targetNomBody, toolNomBody, boolOp.AllowDisjoint, nomBodyTracker,
                    modelerStatus);
            else
                return false;
        }
        #endregion
    }
}
