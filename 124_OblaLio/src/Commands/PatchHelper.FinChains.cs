using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Modeler;
using SC = OblaLio.Modeler;

namespace OblaLio.Commands
{
    public sealed partial class PatchHelper
    {

        /// <summary>
        /// SimplifyEdges is specifically for Delete By Simplify command. It replaces the geometry of the face so that
        /// the laminar chains of the specified edges are simplified and mergeable vertices are removed.
        /// If the replacement cannot be done on the body itself, the face is copied, simplified on the copy
        /// and fused back into the body. When succeeded, this would return true.
        /// </summary>
        /// <param name="nomBody">The body that owns the face</param>
        /// <param name="face">Face to loop</param>
        /// <param name="edges">Edges contained in face to loop</param>
        public static bool SimplifyEdges(INominalBody nomBody, IFace face, ICollection<IEdge> edges)
        {
            var body = nomBody.Form.Body;
            var surface = face.Surface;
            var success = true;

            var faceGeom = new FaceGeometry(face, surface, face.IsReversed);
            var fGeoms = new List<IFaceGeometry>();
            var eGeoms = new List<IEdgeGeometry>();
            var vGeoms = new List<IVertexGeometry>();

            fGeoms.Add(faceGeom);

            // Verts is all vertices of the body except the ends of the specified edges.
            var verts = new List<IVertex>(nomBody.Form.Body.Vertices);
            var mergeableVerts = new List<IVertex>();
            foreach (var edge in edges)
            {
                verts.Remove(edge.Start);
                verts.Remove(edge.End);
            }
            foreach (var vert in verts)
            {
                // Only a vertex with exactly two edges, each on a single face and both with
                // coincident forms, counts as mergeable; such a vertex splits what is
                // geometrically one laminar curve.
                if (CollectionHelper.TryGetMembers(vert.Edges, out var e1, out var e2))
                {
                    if (e1.Faces.Count == 1 && e2.Faces.Count == 1 && GeometryComparisonHelper.CoincidentForms(e1, e2))
                    {
                        mergeableVerts.Add(vert);
                    }
                }
            }
            // MergeableVerts is all vertieces eligible for merging.

            foreach (var finList in GetLaminarFinChains(face, edges))
            {
                // success keeps only the result of the last chain, so an earlier chain that failed
                // does not stop the replacement.
                success = CreateEdgeVertexGeometryList(finList, new List<ISurface> { surface },
                    eGeoms, vGeoms, trackNomEdges: false, allowOffsetStart: false);
            }


            // positionSet starts with every vertex position of the face; the ends of the selected
            // non-isolated edges are then removed, and after replacement only face vertices whose
            // positions are still listed are kept.
            var positionSet = new List<Point3D>();
            foreach (var v in face.GetVertices())
            {
                positionSet.Add(v.Position);
            }
            foreach (var edge in edges)
            {
                if (edge.VertexType != VertexType.Isolated)
                {
                    if (positionSet.Contains(edge.Start.Position))
                    {
                        positionSet.Remove(edge.Start.Position);
                    }

                    if (positionSet.Contains(edge.End.Position))
                    {
                        positionSet.Remove(edge.End.Position);
                    }
                }
            }

            var edgesToReplace = new Dictionary<IEdge, ITrimmedCurve>();
            foreach (var edgeGeom in eGeoms)
            {
                // The old curve and interval of each edge are captured before replacement so that
                // CheckIfBodyReplacementIsSuccess can tell whether the geometry actually changed.
                var trimmedCurve = TrimmedCurve.Create(edgeGeom.Edge.Curve, edgeGeom.Edge.Interval);

                edgesToReplace.Add(edgeGeom.Edge, trimmedCurve);
            }
            var oldCount = body.Faces.Count;
            var geometrySuccess = success;
            var replaceSuccess = false;
            using (var transaction = new Transaction())
            {
                using (var bodyTracker = new BodyTracker(nomBody))
                using (new SC.MergeAttributeModifier<IVertex>(mergeableVerts))
                {
                    // try to remove merged vertices within the attribute modifier
                    replaceSuccess = body.ReplaceFaceGeometry(fGeoms, eGeoms, vGeoms, tracker: bodyTracker);
                }

                // A change in face count means the replacement split or removed faces, so that
                // result is not committed.
                if (replaceSuccess && body.Faces.Count == oldCount)
                {
                    // If every replaced edge still matches its old curve, nothing was simplified
                    // and the transaction is left uncommitted.
                    if (!CheckIfBodyReplacementIsSuccess(edgesToReplace, eGeoms))
                    {
                        success = false;
                    }
                    if (success)
                    {
                        var verticesToDelete = new Set<IVertex>();
                        foreach (var v in face.GetVertices())
                        {
                            if (!positionSet.Contains(v.Position))//contains means we don't delete this vertex...
                            {
                                verticesToDelete.Add(v);
                            }
                        }
                        using (var deleteTracker = new BodyTracker(nomBody))
                        {
                            // Deleting the vertices freed by simplification runs inside the same
                            // transaction, so it is rolled back along with the replacement when that
                            // is not committed.
                            body.DeleteMergeableVertices(verticesToDelete, deleteTracker);
                        }
                    }
                    if (success)
                    {
                        transaction.Commit();
                        return true;
                    }
                }
            }
            // The second attempt rebuilds each edge geometry from its new curve without the stored
            // trim, letting the modeler retrim the edges itself.
            var eGeoms2 = new List<IEdgeGeometry>(eGeoms);
            eGeoms.Clear();
            foreach (var edgeGeom in eGeoms2)
            {
                var retrimEdgeGeom = new EdgeGeometry(edgeGeom.Edge, edgeGeom.Curve, edgeGeom.Edge.IsReversed);
                eGeoms.Add(retrimEdgeGeom);
            }

            // This retry runs outside any transaction, so whatever it changes stays on the body.
            using (var bodyTracker = new BodyTracker(nomBody))
            using (new SC.MergeAttributeModifier<IVertex>(mergeableVerts))
            {
                // try to remove merged vertices within the attribute modifier
                replaceSuccess = body.ReplaceFaceGeometry(fGeoms, eGeoms, vGeoms, tracker: bodyTracker);
            }
            if (replaceSuccess)
            {
                if (body.Faces.Count == oldCount)
                {
                    success = geometrySuccess;
                    if (!CheckIfBodyReplacementIsSuccess(edgesToReplace, eGeoms))
                    {
                        success = false;
                    }
                    if (success)
                    {
                        var verticesToDelete = new Set<IVertex>();
                        foreach (var v in face.GetVertices())
                        {
                            if (!positionSet.Contains(v.Position))//contains means we don't delete this vertex...
                            {
                                verticesToDelete.Add(v);
                            }
                        }
                        using (var deleteTracker = new BodyTracker(nomBody))
                        {
                            body.DeleteMergeableVertices(verticesToDelete, deleteTracker);
                        }
                    }
                    // Once the retry has replaced the geometry with the face count unchanged, its
                    // result is returned directly and the copy path is not tried.
                    return success;
                }
            }
            else
            {
                // Edges are tracked during the copy so that each selected edge can be mapped to
                // its counterpart on the copied face.
                var copyTracker = new CopyTracker(TrackerOptions.TrackEdges);
                var newBody = body.CopyFaces(new IFace[] { face }, copyTracker);
                if (newBody == null)
                {
                    return false;
                }

                var tempFace = newBody.Faces.GetFirstMember();
                faceGeom = new FaceGeometry(tempFace, tempFace.Surface, tempFace.IsReversed);
                fGeoms.Clear();
                eGeoms.Clear();
                vGeoms.Clear();
                fGeoms.Add(faceGeom);
                IList<IEdge> newEdges = new List<IEdge>();
                foreach (var edge in edges)
                {
                    newEdges.Add(copyTracker.GetNewEdge(edge));
                }
                foreach (var finList in GetLaminarFinChains(tempFace, newEdges))
                {
                    success = CreateEdgeVertexGeometryList(finList, new List<ISurface> { tempFace.Surface },
                        eGeoms, vGeoms, trackNomEdges: false, allowOffsetStart: false);
                }
                // The copy is wrapped in a temporary nominal body so it can be tracked and fused;
                // its evaluation is deleted afterwards whether or not the fuse succeeded.
                var nomTempHost = NominalBody.Create(nomBody.Parent, newBody);
                var newBodyTracker = new BodyTracker(nomTempHost);
                var updateNomBody = false;
                // try to ReplaceFaceGeometry
                if (newBody.ReplaceFaceGeometry(fGeoms, eGeoms, vGeoms, tracker: newBodyTracker))
                {
                    // Delete the original face and fuse the copied body. Fails? copybody reverse, Fuse.
                    using (var transaction = new Transaction())
                    {
                        var nomFaces = NominalHelper.GetNominalFaces(nomBody, new IFace[] { face });
                        // The original face is removed before fusing, so the simplified copy fills
                        // the gap it leaves.
                        nomBody.DeleteFaces(nomFaces);
                        updateNomBody = true;
                        var fuseTracker = new BodyTracker(nomBody, nomTempHost);
                        if (ModelerPullHelper.FuseSolidBodies(nomBody.Form.Body, newBody, false, fuseTracker) == false)
                        {
                            // If the first fuse fails, the copy is reversed and fused again, for
                            // the case where its normal points the wrong way for the body.
                            newBody.Reverse(fuseTracker);
                            if (ModelerPullHelper.FuseSolidBodies(nomBody.Form.Body, newBody, false, fuseTracker) == false)
                            {
                                updateNomBody = false;//if reverse fuse failed, do not save transaction.
                            }
                        }
                        fuseTracker.Dispose();
                        if (updateNomBody)//commit only when succeed
                        {
                            transaction.Commit();
                        }
                    }
                }
                newBodyTracker.Dispose();
                EvaluationHelper.DeleteEvaluation(nomTempHost);
                // Even after a committed fuse, true is returned only when the body ends up with
                // the same number of faces as before.
                if (updateNomBody && body.Faces.Count == oldCount)
                {
                    return true;
                }
            }
            return false;
        }

        ///<summary>
        /// Returns false when every replaced edge is still coincident with its original curve.
        ///</summary>
        public static bool CheckIfBodyReplacementIsSuccess(IDictionary<IEdge, ITrimmedCurve> edgestoreplace, List<IEdgeGeometry> edgeGeomListReplaced)
        {
            // With nothing to compare, the replacement counts as a success.
            if (edgestoreplace.Count < 1 || edgeGeomListReplaced.Count < 1)
            {
                return true;
            }
            // Differing counts mean the two inputs no longer correspond one to one, which counts
            // as failure.
            if (edgestoreplace.Count != edgeGeomListReplaced.Count)
            {
                return false;
            }
            bool success = true;
            int coincidentCounter = 0;
            foreach (var edgeGeom in edgeGeomListReplaced)
            {
                // Counting stops at the first deleted edge, so the edges after it are not counted
                // and the result is then true.
                if (edgeGeom.Edge.IsDeleted)
                {
                    break;
                }
                var curveToDelete = edgeGeom.Edge;
                if (TrimmedCurve.AreCoincident(edgestoreplace[edgeGeom.Edge], curveToDelete))//if edges are coincident
                {
                    coincidentCounter += 1;
                }
            }

            // Only when every edge is still coincident with its old curve does this count as
            // failure; one changed edge is enough for success.
            if (coincidentCounter == edgeGeomListReplaced.Count) // they are all coincident
            {
                success = false;
            }
            return success;
        }

        /// <summary>
        /// Get all laminar chain of fins for the edges specified
        /// </summary>
        public static IList<IList<IFin>> GetLaminarFinChains(IFace face, ICollection<IEdge> edges)
        {
            IList<IList<IFin>> closedLoops = new List<IList<IFin>>();
            foreach (var loop in face.Loops)
            {
                IList<IFin> current = null;
                IList<IList<IFin>> chains = new List<IList<IFin>>();

                foreach (var fin in loop.Fins)
                {
                    // A fin that is not laminar or whose edge is not selected ends the current
                    // chain, so each chain holds only consecutive selected laminar fins in loop
                    // order.
                    if (fin.Edge.Type != EdgeType.Laminar || !edges.Contains(fin.Edge))
                    {
                        current = null;
                        continue;
                    }

                    if (current == null)
                    {
                        current = new List<IFin>();
                        chains.Add(current);
                    }
                    current.Add(fin);
                }

                // The fin walk of a loop can split one run of selected edges into two chains when
                // the run wraps past the loop's first fin; the joining below reconnects such
                // pieces by their end vertices.
                int closedLoopCount = chains.Count;

                if (closedLoopCount > 0)
                {

                    for (int i = 0; i < closedLoopCount; i++)
                    {
                        // Each pass takes the first pending chain and tries to join it onto a
                        // remaining chain that meets it at a shared vertex; a chain that joins
                        // none is returned as it stands, and the chains that took in others stay
                        // pending for later passes.
                        IList<IFin> closedLoop = chains[0];
                        chains.RemoveAt(0);

                        bool found = false;
                        var head = closedLoop.GetHead();
                        var tail = closedLoop.GetTail();

                        for (int j = 0; j < chains.Count; ++j)
                        {
                            var chain = chains[j];
                            var chainHead = chain.GetHead();
                            var chainTail = chain.GetTail();

                            // This chain's first fin starts where the other chain's last fin ends,
                            // so these fins go after the other chain's fins.
                            if (head.StartVertex() == chainTail.EndVertex())
                            {
                                foreach (var fin in closedLoop)
                                {
                                    chain.Add(fin);
                                }
                                found = true;
                                break;
                            }

                            // This chain's last fin ends where the other chain's first fin starts,
                            // so these fins go in front of the other chain.
                            if (tail.EndVertex() == chainHead.StartVertex())
                            {
                                for (int k = 0; k < closedLoop.Count; k++)
                                {
                                    chain.Insert(k, closedLoop[k]);
                                }
                                found = true;
                                break;
                            }
                        }
                        if (!found)
                        {
                            closedLoops.Add(closedLoop);
                        }
                        // With no chains left to join against, any further pass would have nothing
                        // to take, so the loop stops early.
                        if (chains.Count == 0)
                        {
                            break;
                        }
                    }
                }
            }
            return closedLoops;
        }

        ///<summary>
        /// Group the specified <see cref="NominalEdge">edges</see> by their faces.
        ///</summary>
        public static ICollection<ICollection<INominalEdge>> GroupEdgesPerFace(ICollection<INominalEdge> edges)
        {
            // ACIS requires at least one edge per face.  For a group of contiguous edges
            // that are shared by more than two faces reaching to a corner, we we need to first start
            // with the face that has the most edges to the corner which would have at least two. Once
            // this face is done we can proceed to the face with the next amount of edges to the corner
            // and so forth.

            IList<ICollection<INominalEdge>> groupedEdges = new List<ICollection<INominalEdge>>();
            IMultiValueDictionary<INominalFace, INominalEdge> faceToEdges =
                new MultiValueDictionary<INominalFace, INominalEdge>();
            foreach (var edge in edges)
            {//traverse all edges
                foreach (var face in edge.Faces)
                {//traverse all faces for each edges
                    faceToEdges.Add(face, edge);//build a dictionary mapping faces to their edges.
                }
            }

            // Faces are sorted by edge count, highest first, so a face reaching the corner with
            // the most edges is handled first, as the comment above requires; for example, faces
            // with 3, 2 and 1 edges are visited in that order.
            var sortedMap = new List<INominalFace>(faceToEdges.Keys);
            sortedMap.Sort((first, second) => faceToEdges.GetValues(second).Count.CompareTo(faceToEdges.GetValues(first).Count));

            var doneFaces = new Set<INominalEdge>();
            foreach (var face in sortedMap)//traverse sorted dictionary
            {
                // An edge already placed in an earlier group is left out, so each edge lands in
                // exactly one group, the one for its face with the most edges.
                var myEdges = faceToEdges.GetValues(face).Filter(e => !doneFaces.Contains(e));
                // A face whose edges were all taken by earlier faces gives no group, so no empty
                // group is ever added.
                if (!myEdges.IsEmpty())
                {
                    groupedEdges.Add(myEdges);
                }

                doneFaces.AddRange(myEdges);
            }
            return groupedEdges;
        }

         
        /// <summary>
        /// Break the specified <see cref="NominalEdge"/>s into groups that share faces.
        /// </summary>
        public static IList<IList<IEdge>> SeparateIntersectEdges(ICollection<IEdge> edges)
        {
            IList<IList<IEdge>> groupEdgeLists = new List<IList<IEdge>>();
            foreach (var edge in edges)
            {//traverse edges.
                // Only edges bounding exactly two faces are grouped; edges with one face or more
                // than two are dropped from the result.
                if (edge.Faces.Count == 2)
                {//if the edge is on the intersection of two faces.
                    var faces = edge.Faces.ToArray();
                    var face1 = faces[0];
                    var face2 = faces[1];
                    var matchedGroup = false;
                    for (var i = 0; i < groupEdgeLists.Count; i++)
                    {//traverse groupEdgeLists.
                        var edgeList = groupEdgeLists[i];
                        // Every edge in a group has the same two faces, so the first edge stands
                        // for the whole group.
                        var faceList = edgeList[0].Faces.ToArray();//get two face of the edegs
                        var target1 = faceList[0];
                        var target2 = faceList[1];
                        // Face order within an edge may differ, so both orderings count as the
                        // same pair.
                        if (face1 == target1 && face2 == target2
                            || face1 == target2 && face2 == target1)
                        {//if edge is among edges of the two faces,exchange the edegList in the groupEdegList with a edegList including this edge
                            var newEdgeList = new List<IEdge>(edgeList);
                            newEdgeList.Add(edge);
                            // The matched group is moved to the end of the list, so the order of
                            // groups in the result follows the most recent addition, not the first
                            // one.
                            groupEdgeLists.RemoveAt(i);
                            groupEdgeLists.Add(newEdgeList);
                            matchedGroup = true;
                            break;
                        }
                    }
                    if (!matchedGroup)
                    {//if edge cannot be added in the edgeLists in the groupEdgeList
                        groupEdgeLists.Add(new[] { edge }.ToList());//add another edgeList(with only one edge)
                    }
                }
            }

            return groupEdgeLists;
        }


        /// <summary>
        /// This part does the work for Delete By Simplify. It collects, in the loops of the first face of the
        /// first edge, the chains of connected fins whose edges are among the specified edges and not laminar.
        /// </summary>
        /// <param name="edges">Edges to chain</param>
        public static IList<IList<IFin>> GetIntersectFinChains(ICollection<IEdge> edges)
        {
            var isolatedFinListList = new List<IList<IFin>>();
            // Only the loops of the first face of the first edge are walked, so edges must not be
            // empty, and fins of selected edges on other faces are not collected.
            IEnumerable<ILoop> loops = edges.GetFirstMember().Faces.GetFirstMember().Loops;

            foreach (var loop in loops)
            {
                IList<IFin> current = null;
                IList<IList<IFin>> chains = new List<IList<IFin>>();

                foreach (var fin in loop.Fins)
                {
                    // This is the reverse of the laminar chain filter: only selected edges that
                    // are not laminar build chains here.
                    if (fin.Edge.Type == EdgeType.Laminar || !edges.Contains(fin.Edge))
                    {
                        current = null;
                        continue;
                    }

                    if (current == null)
                    {
                        current = new List<IFin>();
                        chains.Add(current);
                    }

                    current.Add(fin);
                }

                int closedLoopCount = chains.Count;

                if (closedLoopCount > 0)
                {

                    for (int i = 0; i < closedLoopCount; i++)
                    {
                        // Joining works the same way as for laminar chains: take the first pending
                        // chain and attach it to a remaining chain at a shared vertex, or return
                        // it as it stands.
                        IList<IFin> closedLoop = chains[0];
                        chains.RemoveAt(0);

                        bool found = false;
                        var head = closedLoop.GetHead();
                        var tail = closedLoop.GetTail();

                        for (int j = 0; j < chains.Count; ++j)
                        {
                            var chain = chains[j];
                            var chainHead = chain.GetHead();
                            var chainTail = chain.GetTail();

                            if (head.StartVertex() == chainTail.EndVertex())
                            {
                                foreach (var fin in closedLoop)
                                {
                                    chain.Add(fin);
                                }
                                found = true;
                                break;
                            }

                            if (tail.EndVertex() == chainHead.StartVertex())
                            {
                                for (int k = 0; k < closedLoop.Count; k++)
                                {
                                    chain.Insert(k, closedLoop[k]);
                                }
                                found = true;
                                break;
                            }
                        }
                        if (!found)
                        {
                            isolatedFinListList.Add(closedLoop);
                        }
                        if (chains.Count == 0)
                        {
                            break;
                        }
                    }
                }
            }

            return isolatedFinListList;

        }
    }
}
