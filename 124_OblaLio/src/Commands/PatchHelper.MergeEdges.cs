/*
 * Merges chains of edges that run between the same faces by giving them new edge and vertex
 * geometry. MergeEdgesBetweenFaces collects the faces beside two-faced edges and groups the edges
 * into fin chains. For each chain it builds replacement geometry and tries one in-place
 * ReplaceFaceGeometry call. If that fails, it falls back either to a Parasolid-only replace that
 * restates the untouched edges, or to MergeByUnhookAndStitch, which splits faces into separate
 * bodies, patches them one by one and sews them back under one transaction.
 * CreateSurfaceIntersectSurface and ApproximateCurves build a single curve for a fin chain, from a
 * surface intersection or by fitting points sampled along the chain.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using OblaLio.Collections;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Modeler;
using GeomCurve = OblaLio.Geometry.ICurve;
using GeomSurface = OblaLio.Geometry.ISurface;
using GeomLine = OblaLio.Geometry.Line;
using GeomPoint = OblaLio.Geometry.Point3D;
using GeomVector = OblaLio.Geometry.Direction;
using ModelerPoint = OblaLio.Modeler.IVertex;
using OblaLio.Nominal;



namespace OblaLio.Commands
{
    public sealed partial class PatchHelper
    {
        /// <summary>
        /// Returns true only when one of three strategies succeeds: the direct replace, the
        /// Parasolid replace, or unhook-and-stitch. On the direct path the value returned is
        /// whatever the most recent CreateEdgeVertexGeometryList call reported.
        /// </summary>
        public static bool MergeEdgesBetweenFaces(INominalBody nominalBody, ICollection<IEdge> edges)
        {
            bool success = true;

            var faceGeomList = new List<IFaceGeometry>();
            var edgeGeomList = new List<IEdgeGeometry>();
            var vertexGeomList = new List<IVertexGeometry>();
            var adjacentFaces = new List<IFace>();

            foreach (var edg in edges)
            {
                // Only edges with exactly two faces contribute faces; the Contains check keeps
                // each face once, in first-seen order.
                if (edg.Faces.Count == 2)
                {
                    foreach (var f in edg.Faces)
                    {
                        if (!adjacentFaces.Contains(f)) adjacentFaces.Add(f);
                    }
                }
            }

            foreach (IFace face in adjacentFaces)
            {
                // Every adjacent face is restated with its current surface and orientation, so the
                // replace calls below keep the surfaces and only recompute edges and vertices on
                // them.
                var geom = new FaceGeometry(face, face.Surface, face.IsReversed, true);
                faceGeomList.Add(geom);
            }

            var edgeGroups = PatchHelper.SeparateIntersectEdges(edges);
            foreach (IList<IEdge> edgeGroup in edgeGroups)
            {
                // A group with a single edge has nothing to merge with, so it adds no geometry.
                if (edgeGroup.Count < 2)
                {
                    continue;
                }

                foreach (IList<IFin> finChain in GetIntersectFinChains(edgeGroup))
                {
                    if (finChain.Count < 2)
                    {
                        continue;
                    }

                    // The surfaces of the faces beside the chain's first edge are what the new
                    // edge geometry is built against; with a two-faced edge this is two surfaces.
                    IList<GeomSurface> surfaces = new List<GeomSurface>();

                    foreach (IFace face in finChain[0].Edge.Faces)
                    {
                        surfaces.Add(face.Surface);
                    }

                    // Appends to edgeGeomList and vertexGeomList, which accumulate across all
                    // chains and groups before any body change is attempted.
                    success = PatchHelper.CreateEdgeVertexGeometryList(finChain, surfaces, edgeGeomList, vertexGeomList, false, true, 0);
                }
            }

            // If no chain produced edge geometry, the direct replace is skipped and the fallbacks
            // below run with an empty list.
            if (!CollectionHelper.IsEmpty(edgeGeomList))
            {
                using (ReusableLabelTracker tracker = new ReusableLabelTracker(nominalBody))
                {
                    ISolidBody body = nominalBody.Form.Body;
                    // The face count is taken beforehand so that a replace which adds or removes
                    // faces counts as failure and falls through to the fallbacks, even though
                    // ReplaceFaceGeometry returned true.
                    int faceCount = body.Faces.Count;

                    if (body.ReplaceFaceGeometry(faceGeomList, edgeGeomList, vertexGeomList, null, null, tracker, null) && body.Faces.Count == faceCount)
                    {
                        return success;
                    }
                }
            }

            if (DefaultModeler.IsParasolid)
            {
                // Edges that received new geometry; everything else on the adjacent faces is
                // treated as not patched.
                var patchedEdges = new Set<IEdge>();
                foreach (var edg in edgeGeomList) patchedEdges.Add(edg.Edge);

                ISolidBody origBody = nominalBody.Form.Body;

                var removeEdgeGeomList = new List<IEdgeGeometry>();
                var additionalAdjacentVertices = new Set<IVertex>();

                // Each non-patched edge of an adjacent face is restated with its own curve. The
                // patched edges are left out of this call, so the modeler rebuilds them from the
                // face surfaces.
                foreach (var f in adjacentFaces)
                {
                    foreach (var edg in f.Edges)
                    {
                        if (!patchedEdges.Contains(edg))
                        {
                            removeEdgeGeomList.Add(new EdgeGeometry(edg, edg.Curve, edg.IsReversed));

                            // A vertex is kept for restating only if none of its edges is patched.
                            // Vertices touching a patched edge are left for the modeler to move.
                            // Example: a vertex on edges E1 (patched) and E2 (not patched) is
                            // skipped when reached through E2.
                            if (null != edg.Start)
                            {
                                IVertex vert = edg.Start;

                                foreach (var vertEdg in vert.Edges)
                                {
                                    if (patchedEdges.Contains(vertEdg))
                                    {
                                        vert = null;
                                        break;
                                    }
                                }

                                if (null != vert)
                                {
                                    additionalAdjacentVertices.Add(vert);
                                }
                            }

                            if (null != edg.End)
                            {
                                IVertex vert = edg.End;

                                foreach (var vertEdg in vert.Edges)
                                {
                                    if (patchedEdges.Contains(vertEdg))
                                    {
                                        vert = null;
                                        break;
                                    }
                                }

                                if (null != vert)
                                {
                                    additionalAdjacentVertices.Add(vert);
                                }
                            }
                        }
                    }
                }

                var removeVertexGeomList = new List<IVertexGeometry>();
                foreach (var v in additionalAdjacentVertices)
                {
                    // The set removes duplicates, so a vertex shared by two non-patched edges gets
                    // one VertexGeometry at its current position and precision.
                    removeVertexGeomList.Add(new VertexGeometry(v, v.Position, true, v.Precision));
                }

                using (ReusableLabelTracker tracker = new ReusableLabelTracker(nominalBody))
                {
                    // These options keep the change to the listed faces, with no adjustment or
                    // merging of neighbours and no remote intersection checks.
                    var options = new RepairOptions();
                    options.ModifyAdjacentFaces = false;
                    options.MergeWithAdjacentFaces = false;
                    options.CheckRemoteFaceFaceIntersections = false;

                    if (origBody.ReplaceFaceGeometry(faceGeomList, removeEdgeGeomList, removeVertexGeomList, null, options, tracker, null))
                    {
                        // patchedEdges goes through RemoveDeletedTopology before its edges' Start
                        // and End are read below.
                        CombineHelper.RemoveDeletedTopology(patchedEdges);

                        Set<IVertex> verticesToCheck = new Set<IVertex>();
                        foreach (IEdge edg in patchedEdges)
                        {
                            // An edge without a start vertex adds nothing; when Start exists, End
                            // is added without its own null check.
                            if (null != edg.Start)
                            {
                                verticesToCheck.Add(edg.Start);
                                verticesToCheck.Add(edg.End);
                            }
                        }

                        // Only the end vertices of patched edges are offered for deletion, so
                        // vertices elsewhere on the body are not merged away.
                        origBody.DeleteMergeableVertices(verticesToCheck, tracker);

                        return true;
                    }
                }
            }
            else if (MergeByUnhookAndStitch(nominalBody, edgeGeomList, vertexGeomList))
            {
                return true;
            }

            return false;
        }




        /// <summary>
        /// Merges a set of Edges by separating the adjacent faces into bodies, replacing their geometry and sewing them back together
        /// </summary>
        public static bool MergeByUnhookAndStitch(INominalBody nominalBody, 
            ICollection<IEdgeGeometry> edgeGeomList, ICollection<IVertexGeometry> vertexGeomList)
        {
            // An empty edge list means there is nothing to patch, so the body is not split at all.
            if (nominalBody == null || nominalBody.IsDeleted || edgeGeomList.Count==0)
            {
                return false;
            }

            // Collects every edge of every face touching a replaced edge, not only the replaced
            // ones. After patching, the ones still alive are added to the sew list.
            HashSet<IEdge> patchedEdges = new HashSet<IEdge>();
            // Groups edge geometry by face; an edge between two faces is listed under both, so
            // each face is patched with all of its replaced edges.
            MultiValueDictionary<IFace, IEdgeGeometry> faceEdgeDictionary = new MultiValueDictionary<IFace, IEdgeGeometry>();
            foreach (var edg in edgeGeomList)
            {
                foreach (var f in edg.Edge.Faces)
                {
                    faceEdgeDictionary.Add(f, edg);

                    foreach(var patchedEdg in f.Edges){

                        patchedEdges.Add(patchedEdg);
                    }
                }
            }

            using (var parentTransaction = new Transaction())
            {
                bool success;
                // Manifoldness and shell count are captured before any change so a sew result that
                // alters either can be rejected at the end.
                bool wasNonmanifold = !nominalBody.Form.Body.IsManifold;
                int originalShellCount = nominalBody.Form.Body.Shells.Count;
                bool allFacesSucceeded = true;

                // All three maps are keyed by the separated single-face body. They let later steps
                // find the face copy mapping, the modification tracker and the nominal body
                // created for each split.
                IDictionary<ISolidBody, CopyTracker> faceSplitCopyTrackers = new Dictionary<ISolidBody, CopyTracker>();
                IDictionary<ISolidBody, BodyTracker> bodyTrackers = new Dictionary<ISolidBody, BodyTracker>();
                IDictionary<ISolidBody, INominalBody> separatedBodies = new Dictionary<ISolidBody, INominalBody>();

                int originalFaceCount = nominalBody.Faces.Count;
                int iteration = 0;
                bool doFaceSplit = true;
                bool reverseDirection = false;

                foreach (IFace origFace in faceEdgeDictionary.Keys)
                {
                    CopyTracker copyTracker = new CopyTracker(TrackerOptions.CopyLabels | TrackerOptions.Locked);
                    // Example: a body with faces A and B. On iteration 0, A is separated into its
                    // own body. On iteration 1, doFaceSplit becomes false and B is patched in the
                    // original body. The flag is never set back to true.
                    if (originalFaceCount == 2 && iteration == 1)
                    {
                        // OPTIMIZATION
                        // reduce SeparateFacesToNewBody call when there is 2 faces
                        // only 1 call to SeparateFacesToNewBody when split face
                        doFaceSplit = false;
                    }
                    ISolidBody solidBody;
                    BodyTracker newBodyTracker;

                    if (doFaceSplit)
                    {
                        var originalDesignFace = nominalBody.Form.GetDesignFace(origFace);

                        // The copy tracker records how the original face and edges map to their
                        // copies in the new body; GetNewFace and GetNewEdge below depend on it.
                        INominalBody newBody = SplitFaceHelper.SeparateFacesToNewBody(nominalBody, CollectionHelper.Create(originalDesignFace), copyTracker);

                        solidBody = newBody.Form.Body;
                        newBodyTracker = new BodyTracker(newBody);

                        // save information for later usage: rollback, identify new nominalBody
                        faceSplitCopyTrackers.Add(solidBody, copyTracker);
                        bodyTrackers.Add(solidBody, newBodyTracker);
                        separatedBodies.Add(solidBody, newBody);
                    }
                    else {
                        // optimization, skip split

                        solidBody = nominalBody.Form.Body;
                        // Without a split, the original body is patched directly and no entry is
                        // added to the three maps, so it is not disposed on failure.
                        newBodyTracker= new BodyTracker(nominalBody);
                    }

                    iteration++;

                    bool origFaceSuccess = false;

                    // Attempt 0 uses the current reverseDirection and attempt 1 flips it.
                    // reverseDirection is declared outside the face loop, so a face that succeeded
                    // reversed leaves the next face starting reversed.
                    for (int attempt = 0; attempt < 2; attempt++)
                    {
                        List<IFaceGeometry> faceGeomListBody = new List<IFaceGeometry>();
                        List<IEdgeGeometry> edgeGeomListBody = new List<IEdgeGeometry>();
                        List<IVertexGeometry> vertexGeomListBody = new List<IVertexGeometry>();

                        IFace newFace = origFace;
                        if (doFaceSplit) {
                            newFace = copyTracker.GetNewFace(origFace);
                        }

                        var faceGeom = new FaceGeometry(newFace, newFace.Surface, newFace.IsReversed, true);
                        faceGeomListBody.Add(faceGeom);

                        Set<IEdge> extraEdges = new Set<IEdge>();
                        Set<IVertex> extraVertices = new Set<IVertex>();

                        Set<IEdge> patchEdges = new Set<IEdge>();
                        Set<IVertex> patchVertices = new Set<IVertex>();

                        // Every fin with a start vertex contributes its edge and that vertex as
                        // candidates to restate with unchanged geometry. The patched ones are
                        // subtracted after the loop.
                        foreach (ILoop loop in newFace.Loops)
                        {
                            foreach (IFin fin in loop.Fins)
                            {
                                IVertex startVertex = FinHelper.StartVertex(fin);
                                if (null != startVertex)
                                {
                                    extraEdges.Add(fin.Edge);
                                    extraVertices.Add(startVertex);
                                }
                            }
                        }

                        // Overwritten for each edge, so after the loop it reflects only the last
                        // edge processed.
                        bool closeCurve = false;
                        IList<Pair<GeomPoint, GeomVector>> reverseList = new List<Pair<GeomPoint, GeomVector>>();



                        ICollection<IEdgeGeometry> edges;
                        edges = faceEdgeDictionary.GetValues(origFace);

                        if (attempt > 0)
                        {
                            reverseDirection = !reverseDirection;
                        }

                        foreach (IEdgeGeometry edgGeom in edges)
                        {
                            IEdge edg = edgGeom.Edge;
                            if (doFaceSplit) {
                                edg = copyTracker.GetNewEdge(edgGeom.Edge);
                            }
                            GeomCurve modifiedCurve = edgGeom.Curve;
                            if (reverseDirection)
                            {
                                modifiedCurve = modifiedCurve.Reverse;
                            }

                            edgeGeomListBody.Add(new EdgeGeometry(edg, modifiedCurve, false));

                            closeCurve = modifiedCurve.Parameterization.IsPeriodic || modifiedCurve.Parameterization.Form == ParamForm.Closed;

                            patchEdges.Add(edg);
                            patchVertices.Add(edg.Start);
                            patchVertices.Add(edg.End);

                            // Each target vertex position is matched exactly against the first
                            // fin's start and end. On a match, the edge midpoint and its tangent,
                            // oriented along the fin, are recorded for the closed-curve direction
                            // check.
                            foreach (var vertGeom in vertexGeomList)
                            {
                                GeomPoint pos = vertGeom.Point;

                                IVertex vertexToReplace = null;

                                IFin fin = CollectionHelper.GetFirstMember(edg.Fins);
                                if (fin.Start.Position == pos)
                                {
                                    vertexToReplace = fin.Start;
                                    GeomPoint p1 = edg.MidPoint;

                                    GeomVector v1 = edg.Tangent(0.5);
                                    if (fin.IsReversed)
                                    {
                                        v1 = -v1;
                                    }
                                    reverseList.Add(new Pair<GeomPoint, GeomVector>(p1, v1));
                                }
                                else if (fin.End.Position == pos)
                                {
                                    vertexToReplace = fin.End;
                                    GeomPoint p2 = edg.MidPoint;
                                    GeomVector v2 = edg.Tangent(0.5);
                                    if (fin.IsReversed) { v2 = -v2; }
                                    reverseList.Add(new Pair<GeomPoint, GeomVector>(p2, v2));
                                }

                                if (null != vertexToReplace)
                                {
                                    bool found = false;
                                    // Two patched edges can share a vertex; matching on Key keeps
                                    // only one VertexGeometry for it.
                                    foreach (var existingV in vertexGeomListBody)
                                    {
                                        if (existingV.Vertex.Key == vertexToReplace.Key)
                                        {
                                            found = true;
                                            break;
                                        }
                                    }

                                    if (!found)
                                    {
                                        VertexGeometry geom = new VertexGeometry(vertexToReplace, pos);
                                        vertexGeomListBody.Add(geom);
                                    }
                                }
                            }
                        }

                        // Removing the patched edges and vertices means each topology item is
                        // given exactly one geometry: new for patched ones, current for the rest.
                        extraEdges.RemoveRange(patchEdges);
                        extraVertices.RemoveRange(patchVertices);

                        foreach (var edg in extraEdges)
                        {
                            edgeGeomListBody.Add(new EdgeGeometry(edg, edg.Curve, false, true));
                        }

                        foreach (var vert in extraVertices)
                        {
                            vertexGeomListBody.Add(new VertexGeometry(vert, vert.Position, true));
                        }

                        using (var t = new Transaction())
                        {
                            // The loop count of the body's first face before the replace is
                            // compared after it. A changed count means a loop was lost and the
                            // attempt fails.
                            int loopsInLastPatch = CollectionHelper.GetFirstMember(solidBody.Faces).Loops.Count;
                             success = solidBody.ReplaceFaceGeometry(faceGeomListBody, edgeGeomListBody, vertexGeomListBody, null, null, newBodyTracker, null);


                            if (success)
                            {
                                // The patched body must still have exactly one face; anything else
                                // means the replace split or removed faces.
                                if (solidBody.Faces.Count != 1)
                                {
                                    success = false;
                                }
                                else
                                {
                                    int loopsInCurrentPatch = CollectionHelper.GetFirstMember(solidBody.Faces).Loops.Count;
                                    if (loopsInLastPatch != loopsInCurrentPatch)
                                    {
                                        // some loop was killed during patching
                                        success = false;
                                    }
                                    else if (closeCurve && reverseList.Count == 2 && !CollectionHelper.IsEmpty(newBodyTracker.CreatedEdges))
                                    {

                                        foreach (var edg in newBodyTracker.CreatedEdges)
                                        {
                                            var newFin = CollectionHelper.GetFirstMember(edg.Fins);

                                            GeomVector tangent1 = edg.ProjectPointToCurve(reverseList[0].First).Tangent;

                                            // This is an exclusive-or: the tangent is flipped when
                                            // exactly one of fin and edge is reversed.
                                            if ((newFin.IsReversed && !edg.IsReversed) || (!newFin.IsReversed && edg.IsReversed))
                                            {
                                                tangent1 = -tangent1;
                                            }

                                            if (Vector.Dot(tangent1, reverseList[0].Second) < 0)
                                            {
                                                success = false;
                                                break;
                                            }

                                        }

                                    }
                                }
                            }

                            // Commit is reached only for a passing attempt; a failing attempt
                            // leaves the inner transaction uncommitted before the retry.
                            if (success)
                            {
                                t.Commit();
                            }
                        }

                        if (success)
                        {
                            origFaceSuccess = true;
                            break;
                        }
                    }

                    // A face that fails both directions stops the whole merge; no sewing happens
                    // and the parent transaction is not committed.
                    if (!origFaceSuccess)
                    {
                        allFacesSucceeded = false;
                        break;
                    }
                }

                if (allFacesSucceeded)
                {

                    ICollection<ISolidBody> solidBodies = new List<ISolidBody>();
                    INominalBody[] toCreateExtraFaces = new INominalBody[separatedBodies.Values.Count - 1];
                    int countBodies = 0;

                    foreach (ISolidBody solidBody in separatedBodies.Keys)
                    {
                        if (countBodies > 0)
                        {
                            solidBodies.Add(solidBody);
                            toCreateExtraFaces[countBodies - 1] = separatedBodies[solidBody];
                        }
                        countBodies++;
                    }

                    {
                        // The sewing tolerance is the largest of LengthAccuracy and every edge and
                        // vertex precision in the separated bodies. Example: LengthAccuracy 1e-8,
                        // an edge precision 1e-6 and a vertex precision 5e-6 give 5e-6.
                        double actualTolerance = Accuracy.LengthAccuracy;
                        var edgeList = new List<IEdge>();
                        foreach(var solidBody in separatedBodies.Keys)
                        {
                            foreach (var edg in solidBody.Edges)
                            {
                                if (actualTolerance < edg.Precision)
                                {
                                    actualTolerance = edg.Precision;
                                }

                                if (null != edg.Start && actualTolerance < edg.Start.Precision)
                                {
                                    actualTolerance = edg.Start.Precision;
                                }

                                if (null != edg.End && actualTolerance < edg.End.Precision)
                                {
                                    actualTolerance = edg.End.Precision;
                                }

                                edgeList.Add(edg);
                            }
                        }

                        // Surviving edges of the faces around the patched edges are included so
                        // the separated faces can be sewn back to their neighbours.
                        foreach (var patchedEdge in patchedEdges)
                        {
                            if (!patchedEdge.IsDeleted)
                            {
                                edgeList.Add(patchedEdge);
                            }
                        }

                        // When the last face was patched in place, all live edges of the original
                        // body are added so that face takes part in the sew.
                        if (!doFaceSplit)
                        {
                            foreach (var edg in nominalBody.Form.Body.Edges)
                            {
                                if (!edg.IsDeleted)
                                {
                                    edgeList.Add(edg);
                                }
                            }
                        }

                        var separatedNominalBodies = separatedBodies.Values;
                        // The tracker covers the original body and every separated body, so labels
                        // can follow topology as the bodies are sewn together.
                        using (ReusableLabelTracker tracker = new ReusableLabelTracker(true, nominalBody, CollectionHelper.ToArray(separatedNominalBodies)))
                        {
                            success = nominalBody.Form.Body.SewEdges(edgeList, actualTolerance, tracker, true, false, false);

                            if (success)
                            {
                                int shellCountAfter = nominalBody.Form.Body.Shells.Count;
                                bool isNonmanifoldAfter = !nominalBody.Form.Body.IsManifold;

                                // Example: a body that started with 1 shell and ends with 2 after
                                // sewing is rejected, as is any change between manifold and
                                // non-manifold.
                                if (shellCountAfter != originalShellCount || wasNonmanifold != isNonmanifoldAfter)
                                {
                                    // should not accept a Manifold from a nonmanifold or discard parts of the body
                                    success = false;
                                }
                            }
                        }

                        if (success)
                        {
                            // The only commit of the parent transaction; every other path leaves
                            // it uncommitted.
                            parentTransaction.Commit();
                            return true;
                        }

                        // rollback modifications on unpatched bodies
                        foreach (ISolidBody solidBody in faceSplitCopyTrackers.Keys)
                        {
                            if (!solidBody.IsDeleted)
                            {
                                solidBody.Dispose();
                            }
                        }
                    }
                }

            }
            // Reached when a face could not be patched or the sew was rejected.
            return false;
        } // end MergeByUnhookAndStitch




        /// <summary>
        /// Builds one curve for a fin chain. It first tries the intersection of the two surfaces
        /// and accepts it only when there is exactly one intersection curve and it contains both
        /// chain endpoints; otherwise it fits one with ApproximateCurves. The result is then
        /// oriented to follow the first fin's edge curve. actTol stays 0 when the intersection
        /// curve is used.
        /// </summary>
        public static GeomCurve CreateSurfaceIntersectSurface(GeomSurface surface1, GeomSurface surface2, IList<IFin> finChain, double fitTol, out double actTol)
        {
            GeomCurve tryCurve = null;
            actTol = 0;

            IFin firstFin = ListHelper.GetHead(finChain);
            IFin lastFin = ListHelper.GetTail(finChain);

            GeomPoint start = FinHelper.Start(firstFin);
            GeomPoint end = FinHelper.End(lastFin);

            bool createNewCurve = false;

            // A temporary sheet body is made from surface1 only so its face can be intersected
            // with surface2; the using block disposes it afterwards.
            using (ISolidBody body = DefaultModeler.Modeler.CreateModel().CreateSheet(surface1)) {
                ISurfaceSurfaceIntersection inter = CollectionHelper.GetFirstMember(body.Faces).IntersectSurface(surface2);

                if (inter.IntersectionCurves.Count == 1)
                {
                    tryCurve = CollectionHelper.GetFirstMember(inter.IntersectionCurves).Curve.Curve;
                    if (tryCurve.ContainsPoint(start) && tryCurve.ContainsPoint(end))
                    {
                        // OK
                    }
                    else
                    {
                        createNewCurve = true;
                    }

                }
                else
                {
                    createNewCurve = true;
                }
            }

            if (createNewCurve)
            {
                // The rejected intersection curve is disposed before being replaced by the fitted
                // one.
                if (tryCurve is IDisposable)
                {
                    ((IDisposable)(tryCurve)).Dispose();
                }
                tryCurve = ApproximateCurves(finChain, fitTol, out actTol);
            }

            if (null != tryCurve)
            {
                var curve = firstFin.Edge.Curve;
                // The direction reference is the first edge's own curve, not its fin, so the
                // result follows that edge's parameter direction at the chain start.
                GeomVector tangent1 = curve.ProjectPoint(start).Tangent;
                if (curve is IDisposable) { ((IDisposable)(curve)).Dispose(); }
                GeomVector tangent2 = tryCurve.ProjectPoint(start).Tangent;
                // A negative dot product means the tangents point in opposite directions at the
                // start, so the curve is reversed to match the original edge.
                if (Vector.Dot(tangent1, tangent2) < 0)
                {
                    tryCurve = tryCurve.Reverse;
                }
            }

            return tryCurve;
        }

        /// <summary>
        /// Samples each fin's edge as a polyline in chain order and joins the samples. It tries an
        /// analytic fit first and falls back to a spline fit through the points with the chain's
        /// end tangents. It returns null when there are too few points or the spline fit fails;
        /// actTol reports the tolerance achieved by whichever fit succeeded.
        /// </summary>
        public static GeomCurve ApproximateCurves(IList<IFin> finChain, double fitTol, out double actTol)
        {
            actTol = 0;

            IFin firstFin = ListHelper.GetHead(finChain);
            IFin lastFin = ListHelper.GetTail(finChain);

            GeomPoint start = FinHelper.Start(firstFin);
            GeomPoint end = FinHelper.End(lastFin);

            // The start tangent is negated while the end tangent is used as is. Both are passed to
            // the spline fit as end directions, and when they are equal and start equals end the
            // chain is treated as closed.
            GeomVector startDir = -FinHelper.StartTangentOut(firstFin);
            GeomVector endDir = FinHelper.EndTangentOut(lastFin);

            List<GeomPoint> points = new List<GeomPoint>();

            // Each edge's polyline is reversed when fin and edge orientation differ, and its last
            // point is dropped to avoid duplicating the shared vertex. Example: [a,b,c] and
            // [c,d,e] give a,b,c,d, then end e is appended to give a,b,c,d,e.
            foreach (IFin tempFin in finChain)
            {
                if (null == tempFin)
                {
                    continue;
                }
                if (!tempFin.IsDeleted)
                {
                    IEdge edge = tempFin.Edge;
                    GeomPoint[] vertices = edge.Curve.GetPolyline(edge.Interval);
                    if (tempFin.IsReversed != tempFin.Edge.IsReversed)
                    {
                        foreach (GeomPoint point in Walk.InReverse(vertices))
                        {
                            points.Add(point);
                        }
                    }
                    else
                    {
                        foreach (GeomPoint point in vertices)
                        {
                            points.Add(point);
                        }
                    }
                    points.RemoveAt(points.Count - 1);
                }
            }

            points.Add(end);

            // If every fin is null or deleted, only the end point remains, which is too few to
            // fit.
            if (points.Count < 2)
            {
                return null;
            }

            double ratio = 50000.0;
            Box box = new Box(points.ToArray());
            // fitTol is capped at the larger of 1/50000 and the point box diameter divided by
            // 50000. Example: diameter 100 gives a cap of 0.002, so a fitTol of 0.01 becomes 0.002
            // while 0.001 is kept.
            double defaultQualityTolerance = Math.Max(1 / ratio, (double)(box.Diameter / ratio));
            if (fitTol > defaultQualityTolerance)
            {
                fitTol = defaultQualityTolerance;
            }
            bool close = false;
            // Both comparisons use exact equality, so a chain whose ends differ only slightly is
            // fitted as open.
            if (startDir == endDir && start == end)
            {
                close = true;
            }

            // first try to fit an analytic curve when possible

            double length = Accuracy.LengthAccuracy;
            // The analytic fit uses LengthAccuracy rather than fitTol; if it succeeds, its curve
            // and actTol are returned and the spline fit is skipped.
            var geomCurve = FitWithAnalyticCurve(finChain, points, length, out actTol);

            if (null != geomCurve)
            {
                return geomCurve;
            }

            // The modeler is cast to ISketchModeler for the spline fit, which sets actTol to the
            // tolerance it achieved.
            ITrimmedCurve spliceSketch = ((ISketchModeler)DefaultModeler.Modeler).CreateSplineByFittingPts(points, startDir.UnitVector, endDir.UnitVector, fitTol, close, out actTol);

            if (null == spliceSketch)
            {
                return null;
            }

            return spliceSketch.Curve;
        }
    }
}
