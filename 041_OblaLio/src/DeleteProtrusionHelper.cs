/*
 * Removes selected faces that form closed protrusions or depressions inside one host face, then
 * patches the host face over the hole. The public method first widens the selection with single
 * neighbouring faces that close off a protrusion or depression. GetFaceBoundaries then splits the
 * selection's border into chains, and FindInternalFaces keeps each closed chain whose enclosed
 * faces are all selected. IsDisjointBodiesAfterFacesDeleted picks how DeleteFaces heals. All model
 * changes run inside one Transaction, and remainingFaces and unfilledLoops report what was not
 * handled.
 */
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;
using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio
{
    internal static class DeleteProtrusionHelper
    {
        /// <summary>
        /// An edge counts as boundary when at least one face on it lies outside the selection, so
        /// edges shared by two selected faces drop out. The Set keeps such shared edges from being
        /// tested twice, and the survivors are joined into chains within the length tolerance.
        /// </summary>
        private static IEnumerable<CurveChain> GetFaceBoundaries(ICollection<IFace> faces)
        {
            var edgesInSelect = new Set<IEdge>();
            foreach (var face in faces)
                edgesInSelect.AddRange(face.Edges);
            ICollection<IEdge> boundaryEdges = new List<IEdge>();
            foreach (var edge in edgesInSelect)
            {
                foreach (var face in edge.Faces)
                {
                    if (!faces.Contains(face))
                    {
                        boundaryEdges.Add(edge);
                        break;
                    }
                }
            }
            return CurveChain.Create(boundaryEdges, Accuracy.LengthAccuracy);
        }

        /// <summary>
        /// Succeeds only for a closed chain whose unselected side lies on one inner loop of a
        /// single host face and whose enclosed faces are all in facesToDelete. On success
        /// internalFaces holds every face reached; otherwise it stays empty.
        /// </summary>
        private static bool FindInternalFaces(ICollection<IFace> facesToDelete, CurveChain chain, out ICollection<IFace> internalFaces)
        {
            internalFaces = EmptyCollection<IFace>.Default;
            ILoop initialLoop = null;
            if (!chain.IsClosed)
                return false;
            Set<IFace> outerFaces = new Set<IFace>();
            foreach (var edge in (chain.Segments.Filter<IEdge>()))
            {
                foreach (var loop in edge.Loops)
                {
                    if (loop.IsOuter)
                    {
                        outerFaces.Add(loop.Face);
                    }
                    else
                    {
                        if (initialLoop == null)
                            initialLoop = loop;
                        else
                        {
                            // A second, different inner loop along the same chain means the chain
                            // does not bound one hole in one face, so the chain is rejected.
                            if (initialLoop != loop)
                                return false;
                        }
                    }
                }
            }
            if (initialLoop == null)
                return false;

            //最外层面组
            ICollection<IFace> outerLayerFaces = new Set<IFace>();
            //所有层面组
            ICollection<IFace> layerFaces = new Set<IFace>();
            // Marking the host face visited up front stops the flood fill from escaping through
            // the inner loop.
            layerFaces.Add(initialLoop.Face);

            //暂存层面组
            Set<IFace> tempLayerFaces = new Set<IFace>();

            //内部面
            Set<IFace> tempFaces = new Set<IFace>(outerFaces);
            // Breadth-first flood fill in which each round visits the current frontier and gathers
            // the next. Reaching any face outside facesToDelete means the region leaks past the
            // chain, which fails the whole chain.
            do
            {
                tempFaces.AddRange(tempLayerFaces);
                tempLayerFaces.Clear();
                foreach (var face in tempFaces)
                {
                    if (layerFaces.Contains(face))
                        continue;
                    layerFaces.Add(face);
                    if (!facesToDelete.Contains(face))
                        return false;
                    outerLayerFaces.Add(face);
                    foreach (var loop in face.Loops)
                    {
                        foreach (var edge in loop.Edges)
                        {
                            foreach (var adjacentLoop in edge.Loops)
                            {
                                var adjacentFace = adjacentLoop.Face;
                                if (adjacentFace == face)
                                    continue;
                                if (layerFaces.Contains(adjacentFace) || tempFaces.Contains(adjacentFace))
                                    continue;
                                // Unselected neighbours joined through an outer loop are still
                                // queued, so the next round rejects them instead of the walk
                                // silently stopping at them.
                                if ((facesToDelete.Contains(adjacentFace) || adjacentLoop.IsOuter))
                                    tempLayerFaces.Add(adjacentFace);
                            }
                        }
                    }
                }
                tempFaces.Clear();
                // Checked once per round, so an aborted command interrupts a long walk between
                // rounds.
                Session.Current.CheckCommandAborted();
            } while (tempLayerFaces.Count > 0);
            internalFaces = outerLayerFaces;
            return true;
        }
        /// <summary>
        /// Flood-fills the faces that would remain, starting from the first unselected neighbour of
        /// the selection and never crossing selected faces. If the reached count plus the selection
        /// count differs from body.Faces.Count, some remaining faces are cut off. For 12 faces with
        /// 4 selected, reaching 8 returns false, while reaching 6 returns true. With no unselected
        /// neighbour it returns false.
        /// </summary>
        private static bool IsDisjointBodiesAfterFacesDeleted(ISolidBody body, ICollection<IFace> facesToDelete)
        {
            IList<IFace> faces = new List<IFace>();
            HashSet<IFace> walkedFaces = new HashSet<IFace>();
            HashSet<IFace> selectFacesHash = new HashSet<IFace>(facesToDelete);
            IFace adjacentFace = null;
            foreach (var face in selectFacesHash)
            {
                foreach (var adjacentFace1 in face.AdjacentFaces)
                {
                    if (!selectFacesHash.Contains(adjacentFace1))
                    {
                        adjacentFace = adjacentFace1;
                        break;
                    }
                }
                if (adjacentFace != null)
                    break;
            }
            if (adjacentFace == null)
                return false;
            faces.Add(adjacentFace);
            walkedFaces.Add(adjacentFace);

            // faces grows while it is walked, so this index loop doubles as the queue.
            for (int i = 0; i < faces.Count; i++)
            {
                var walkedFace = faces[i];
                foreach (var face in walkedFace.AdjacentFaces)
                {
                    if (!walkedFaces.Contains(face) && !selectFacesHash.Contains(face))
                    {
                        faces.Add(face);
                        walkedFaces.Add(face);
                    }
                }
            }

            return faces.Count + facesToDelete.Count != body.Faces.Count;
        }


        public static void DeleteInternalProtrusionsAndDepressions(ISolidBody body, ICollection<IFace> facesToDelete, out ICollection<IFace> remainingFaces, out ICollection<IEdge> unfilledLoops)
        {

            //处理只有一个凸起的三面矛盾
            Set<IFace> newFacesToDelete = new Set<IFace>(facesToDelete);
            // Iterating the copy lets matching faces be added to facesToDelete itself, and that
            // change is visible to the caller.
            foreach (var faceToDelete in newFacesToDelete)
            {
                var isolated = true;
                foreach (var adjacentFace in faceToDelete.AdjacentFaces)
                {
                    if (newFacesToDelete.Contains(adjacentFace))
                    {
                        isolated = false;
                        break;
                    }
                }
                // A candidate is a non-fillet selected face that touches no other selected face,
                // has two loops and more than one neighbour. If one of its loops borders a single
                // face whose only neighbour is the candidate, the pair is tested as a protrusion
                // or depression, and on a match that face joins the selection.
                if (isolated && faceToDelete.Loops.Count == 2 && faceToDelete.AdjacentFaces.Count != 1 && !FilletFace.IsFilletFace(faceToDelete))
                {
                    foreach (var loop in faceToDelete.Loops)
                    {
                        var adjacentFaces = new Set<IFace>();
                        foreach (var edge in loop.Edges)
                        {
                            var adjacentFace = faceToDelete.GetAdjacentFace(edge);
                            if (adjacentFace != null)
                                adjacentFaces.Add(adjacentFace);
                        }
                        if (adjacentFaces.Count == 1)
                        {
                            var adjacentFace = adjacentFaces.GetFirstMember();
                            if (adjacentFace.AdjacentFaces.Count == 1)
                            {
                                ICollection<IFace> protrusionDepressions = new List<IFace>();
                                protrusionDepressions.Add(faceToDelete);
                                protrusionDepressions.Add(adjacentFace);
                                if (GeometryHelper.IsDepression(protrusionDepressions) || GeometryHelper.IsProtrusion(protrusionDepressions))
                                {
                                    facesToDelete.Add(adjacentFace);
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            // remainingFaces starts as the whole, possibly widened, selection and loses only faces
            // that were actually deleted.
            remainingFaces = new Set<IFace>(facesToDelete);
            unfilledLoops = new Set<IEdge>();
            //摸清楚删除面之后的形成bound边界，删除的面必须为内部的面
            var boundaryEdges = GetFaceBoundaries(facesToDelete);
            //收集符合规范的边界，通过回溯判断
            var collectChains = new Set<CurveChain>();
            //收集处理后的面
            var collectAdjacentFaces = new Set<IFace>();
            foreach (CurveChain chain in boundaryEdges)
            {
                if (FindInternalFaces(facesToDelete, chain, out var internalFaces))
                {
                    collectAdjacentFaces.AddRange(internalFaces);
                    collectChains.Add(chain);
                }
            }

            // With no qualifying chain nothing is changed, and remainingFaces lists every selected
            // face.
            if (collectChains.Count == 0) return;
            using (Transaction transaction = new Transaction())
            {
                // When removal would leave disconnected pieces, DeleteFaces heals with
                // HealAction.Extend. Otherwise the overload without a heal action is used, and the
                // holes are closed loop by loop below.
                var splitsBody = IsDisjointBodiesAfterFacesDeleted(body, collectAdjacentFaces);
                ModelerStatus status = new ModelerStatus(true);
                var isDeletedSucceeded = splitsBody ? body.DeleteFaces(collectAdjacentFaces, HealAction.Extend, (ITracker)null, status) : body.DeleteFaces(collectAdjacentFaces, (ITracker)null, status);
                if (isDeletedSucceeded)
                {
                    if (!splitsBody)
                    {
                        foreach (var chain in collectChains)
                        {
                            ILoop iLoop = null;
                            IBodyWithEdges iBody3d = null;
                            // After deletion, a surviving chain edge with at most one loop marks
                            // the loop left open by the removed faces.
                            foreach (var iEdge in chain.Segments.Filter<IEdge>())
                            {
                                if (iEdge.IsDeleted)
                                    continue;
                                var loops = iEdge.Loops;
                                if (loops.Count <= 1)
                                {
                                    iLoop = loops.GetFirstMember();
                                    iBody3d = iEdge.Body;
                                    break;
                                }
                            }
                            if (iLoop != null && iBody3d != null)
                            {
                                var edges = iLoop.Edges;
                                // Merging straight single-face edges can delete edges of iLoop, so
                                // the loop is looked up again from the edges gathered before the
                                // merge.
                                var mergeEdges = edges.Filter(edge => edge.Type == EdgeType.Line && edge.Faces.Count == 1);
                                if (mergeEdges.Count > 0)
                                {
                                    //直线边有且只存在一个legacyFace
                                    body.DeleteMergeableEdges(mergeEdges, (ITracker)null);
                                    //查找包含削除面的残留面
                                    foreach (var value in edges)
                                    {
                                        if (!value.IsDeleted && value.Loops.Count <= 1)
                                        {
                                            iLoop = value.Loops.GetFirstMember();
                                            break;
                                        }
                                    }
                                }
                                // When the host face cannot drop the loop, the chain's edges go to
                                // unfilledLoops, and the transaction is still committed.
                                if (!iLoop.Face.RemoveInternalLoop(iLoop, (ITracker)null))
                                {
                                    foreach (var edge in chain.Segments.Filter<IEdge>()) unfilledLoops.Add(edge);
                                }
                            }
                        }
                    }

                    // Commit runs only when DeleteFaces reports success. On failure the
                    // transaction is left uncommitted and remainingFaces stays unchanged.
                    transaction.Commit();
                    foreach (var face in collectAdjacentFaces)
                        remainingFaces.Remove(face);
                    return;
                }
            }
        }
    }
}
