/*
 * Splits a solid body's faces into connected groups by breadth-first walks across shared edges,
 * sorting each edge by fin count into laminar (one fin), manifold (two fins) and general (more
 * than two) sets, and uses those groups to copy, delete, glue and recombine pieces of bodies
 * during combine operations. FindBodyVolumes seeds enclosure queries from each group and keeps an
 * inner or outer volume per seed; the portal, separation and decomposition routines then count how
 * many volumes claim each group through the shared mutable ManifoldConnectedGroup.UsageCount, so
 * groups are always listed fresh before a counting pass. The later methods take an edge that
 * dangles inside one face, extend it along its pcurve or underlying curve, reimprint it inside
 * modeler transactions, and report the new edges to the caller's tracker.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using OblaLio.Collections;
using OblaLio.Geometry;


namespace OblaLio.Modeler
{
    public static partial class CombineHelper
    {
        #region  通用函数库
        #region  曲面分组
        /// <summary>
        /// Groups the faces with no extra split edges, so only fin counts and face adjacency end a
        /// group.
        /// </summary>
        public static List<ManifoldConnectedGroup> ListManifoldConnectedGroups(ICollection<IFace> sourceFaces)
        {
            var t = null as ICollection<IEdge>;
            return ListManifoldConnectedGroups(sourceFaces, t);
        }

        /// <summary>
        /// Partitions sourceFaces into connected groups: each face not yet reached seeds
        /// FindConnectedFaces, and every face of the resulting group is marked so it never seeds
        /// again. The walk follows body adjacency, so a group can hold faces outside sourceFaces.
        /// Example: faces A, B, C joined by two-fin edges A-B and B-C give one group; if edge B-C
        /// is in additionalSplitEdges, the walk from A stops at B and C later seeds a second group
        /// {C}.
        /// </summary>
        public static List<ManifoldConnectedGroup> ListManifoldConnectedGroups(ICollection<IFace> sourceFaces, ICollection<IEdge> additionalSplitEdges)
        {
            var resultList = new List<ManifoldConnectedGroup>();
            var checkFaces = new Set<IFace>(sourceFaces.Count);
            foreach (var face in sourceFaces)
            {
                if (!checkFaces.Contains(face))
                {
                    Set<IEdge> generalEdges;
                    Set<IEdge> laminarEdges;
                    Set<IEdge> manifoldEdges;
                    Set<IFace> generalFaces;
                    Set<IFace> laminarFaces;
                    // The out sets carry the edge classification gathered during the walk, which
                    // the group object stores alongside its faces.
                    var faceGroup = FindConnectedFaces(face, out generalEdges, out generalFaces, out laminarEdges, out laminarFaces, out manifoldEdges, additionalSplitEdges);
                    var manifoldGroup = new ManifoldConnectedGroup(faceGroup, generalEdges, generalFaces, laminarEdges, laminarFaces, manifoldEdges);
                    resultList.Add(manifoldGroup);
                    // All faces of the group are marked, including any reached outside
                    // sourceFaces, so later seeds never repeat a group.
                    checkFaces.AddRange(faceGroup);
                }
            }

            return resultList;
        }

        /// <summary>
        /// Breadth-first flood fill from seedFace that also classifies every edge of every reached
        /// face. An edge with more than two fins is stored as general, its face as a general face,
        /// and the walk never crosses it; one fin makes the edge laminar and its face laminar; two
        /// fins make it manifold. The walk crosses any edge with at most two fins that is not in
        /// additionalSplitEdges and has a non-null adjacent face. A zero-fin edge lands in no edge
        /// set but is still offered to GetAdjacentFace.
        /// </summary>
        public static Set<IFace> FindConnectedFaces(IFace seedFace, out Set<IEdge> generalEdges, out Set<IFace> generalFaces, out Set<IEdge> laminarEdges, out Set<IFace> laminarFaces, out Set<IEdge> manifoldEdges, ICollection<IEdge> additionalSplitEdges)
        {
            var set = new Set<IFace>();
            generalEdges = new Set<IEdge>();
            laminarEdges = new Set<IEdge>();
            generalFaces = new Set<IFace>();
            laminarFaces = new Set<IFace>();
            manifoldEdges = new Set<IEdge>();
            // The seed enters the visited set before the queue, and every neighbour is added to
            // the set as it is enqueued, so no face is queued twice.
            set.Add(seedFace);
            var queue = new Queue<IFace>();
            queue.Enqueue(seedFace);
            while (queue.Count > 0)
            {
                var face = queue.Dequeue();
                foreach (var edge in face.Edges)
                {
                    var finCount = edge.Fins.Count;
                    // More than two fins marks a non-manifold junction; recording it here without
                    // crossing it is what makes groups end at such edges.
                    if (finCount > 2)
                    {
                        if (!generalEdges.Contains(edge))
                        {
                            generalEdges.Add(edge);
                        }

                        if (!generalFaces.Contains(face))
                        {
                            generalFaces.Add(face);
                        }
                    }
                    else
                    {
                        if (finCount == 1)
                        {
                            if (!laminarEdges.Contains(edge))
                            {
                                laminarEdges.Add(edge);
                            }

                            if (!laminarFaces.Contains(face))
                            {
                                laminarFaces.Add(face);
                            }
                        }

                        if (finCount == 2)
                        {
                            if (!manifoldEdges.Contains(edge))
                            {
                                manifoldEdges.Add(edge);
                            }
                        }

                        // A null neighbour ends the walk at this edge; split edges below end it
                        // even when a neighbour exists.
                        var faceAdjacentFace = face.GetAdjacentFace(edge);
                        if (faceAdjacentFace != null && !set.Contains(faceAdjacentFace))
                        {
                            // A split edge still counts as manifold in the out sets, because
                            // classification happens before this test.
                            if (additionalSplitEdges == null || !additionalSplitEdges.Contains(edge))
                            {
                                set.Add(faceAdjacentFace);
                                queue.Enqueue(faceAdjacentFace);
                            }
                        }
                    }
                }
            }

            return set;
        }
        #endregion

        #region  找到和指定edges集合相连的面，用于相切邻边的操作
        /// <summary>
        /// Same partition as ListManifoldConnectedGroups but returns bare face sets and does no
        /// edge classification, using FindConnectedFacesWithSplitEdges for each unreached seed.
        /// </summary>
        public static ICollection<ICollection<IFace>> FindManifoldConnectedFacesWithSplitEdges(ICollection<IFace> sourceFaces, ICollection<IEdge> splitEdges)
        {
            var resultList = new List<ICollection<IFace>>();
            var checkFaces = new Set<IFace>(sourceFaces.Count);
            foreach (var face in sourceFaces)
            {
                if (!checkFaces.Contains(face))
                {
                    var faceGroup = FindConnectedFacesWithSplitEdges(face, splitEdges);
                    resultList.Add(faceGroup);
                    checkFaces.AddRange(faceGroup);
                }
            }

            return resultList;
        }

        /// <summary>
        /// Flood fill like FindConnectedFaces without the classification output. For an ISubDivEdge
        /// the crossing test counts its Faces, for other edges its Fins; edges with a count of at
        /// most two that are not in splitEdges are crossed. A null splitEdges means only the count
        /// limits the walk.
        /// </summary>
        public static Set<IFace> FindConnectedFacesWithSplitEdges(IFace seedFace, ICollection<IEdge> splitEdges)
        {
            var set = new Set<IFace>();
            set.Add(seedFace);
            var queue = new Queue<IFace>();
            queue.Enqueue(seedFace);
            while (queue.Count > 0)
            {
                var face = queue.Dequeue();
                foreach (var edge in face.Edges)
                {
                    // Subdivision edges are measured by how many faces they touch, every other
                    // edge by its fin count.
                    var finCount =edge is ISubDivEdge subDivEdge ? subDivEdge.Faces.Count : edge.Fins.Count;
                    
                    if (finCount <= 2)
                    {
                        if (splitEdges == null || !splitEdges.Contains(edge))
                        {
                            var faceAdjacentFace = face.GetAdjacentFace(edge);
                            if (faceAdjacentFace != null && !set.Contains(faceAdjacentFace))
                            {
                                set.Add(faceAdjacentFace);
                                queue.Enqueue(faceAdjacentFace);
                            }
                        }
                    }
                }
            }

            return set;
        }
        #endregion

        #region  判断两个group集合是否等价
        /// <summary>
        /// Treats two groups as equivalent when they have the same face count and share at least
        /// one face; it does not test that every face matches. Example: {A,B} and {B,C} return
        /// true, {A,B} and {C,D} return false, and two empty groups return false because the loop
        /// finds no shared face.
        /// </summary>
        public static bool GroupsAreEquivalent(ManifoldConnectedGroup groupOne, ManifoldConnectedGroup groupTwo)
        {
            var anyFaceMatch = false;
            var faceSet = groupOne.GroupFaces;
            var otherSet = groupTwo.GroupFaces;
            if (faceSet.Count != otherSet.Count)
            {
                return false;
            }

            foreach (var face in faceSet)
            {
                if (otherSet.Contains(face))
                {
                    anyFaceMatch = true;
                    break;
                }
            }

            return anyFaceMatch;
        }

        /// <summary>
        /// Scans the whole list without stopping, so when several target groups match, the last
        /// matching one is returned; null when none match.
        /// </summary>
        public static ManifoldConnectedGroup FindEquivalentGroup(ManifoldConnectedGroup sourceGroup, ICollection<ManifoldConnectedGroup> targetList)
        {
            ManifoldConnectedGroup foundGroup = null;
            foreach (var targetGroup in targetList)
            {
                if (GroupsAreEquivalent(sourceGroup, targetGroup))
                {
                    foundGroup = targetGroup;
                }
            }

            return foundGroup;
        }
        #endregion

       #region  连接两个非流形曲面集合

        #region 私有类对象，用于对有非流形边的节点进行排序

        private partial class NonManifoldConnectNode : IComparable
        {
            /// <summary>
            /// Non-manifold edge at which face1 and face2 meet.
            /// </summary>
            public IEdge edge;
            public IFace face1;
            public IFace face2;
            /// <summary>
            /// Dot product of the two faces' outward normals at this edge, taken at edge parameter
            /// 0.5; the primary sort key.
            /// </summary>
            public double dot;
            /// <summary>
            /// Faces appearing on more than one fin of the edge; one set instance is shared by
            /// every node built for the same edge.
            /// </summary>
            public ICollection<IFace> dupFaces;
            /// <summary>
            /// Computed once in the constructor and used only as the tie-break when two dot values
            /// agree within tolerance.
            /// </summary>
            private double areas; //两个共用边的面组成的面积

            public NonManifoldConnectNode(IEdge edge, IFace face1, IFace face2, double dot)
            {
                this.edge = edge;
                this.face1 = face1;
                this.face2 = face2;
                this.dot = dot;
                areas = face1.Area + face2.Area;
            }

            /// <summary>
            /// The explicit interface implementation forwards to MyCompareTo, so any
            /// IComparable-based sort uses the same order as the manual sort in
            /// GlueFaceGroupsAtNonmanifoldEdge.
            /// </summary>
            int IComparable.CompareTo(object obj) { return MyCompareTo(obj); }

            /// <summary>
            /// Orders nodes by ascending dot; any non-node argument compares as greater (returns
            /// 1). Example: dots 0.5 and -0.3 give t = 0.8, so this node sorts after the other and
            /// the pair with more opposed normals comes first. When the dots differ by less than
            /// LengthAccuracy, the area sums decide: the result is 1 only when this node's sum
            /// exceeds the other's by at least LengthAccuracySquared, otherwise 0.
            /// </summary>
            public int MyCompareTo(object obj)
            {
                if (!(obj is NonManifoldConnectNode node))
                {
                    return 1;
                }

                var t = dot - node.dot;
                if (Math.Abs(t) < Accuracy.LengthAccuracy)
                {
                    var tt = areas - node.areas;
                    if (tt < Accuracy.LengthAccuracySquared)
                    {
                        return 0;
                    }

                    return tt > 0 ? 1 : -1;
                }

                return t > 0 ? 1 : -1;
            }
            /// <summary>
            /// Union of the edges of every non-null, non-deleted face in faces; used to gather
            /// candidate edges for the merge check.
            /// </summary>
            public static Set<IEdge> GetFacesEdges(ICollection<IFace> faces)
            {
                var result = new Set<IEdge>();
                foreach (var face in faces)
                {
                    if (face != null && !face.IsDeleted)
                    {
                        result.AddRange(face.Edges);
                    }
                }

                return result;
            }

            /// <summary>
            /// For each live edge with more than two fins, collects its distinct fin faces and
            /// builds a node for every unordered pair of them, so k usable faces give k(k-1)/2
            /// nodes. A face found on two fins of the same edge goes into dupFaces and is left out
            /// of every pair. Example: fins on A, B, C, D give six nodes; fins on A, A, B, C give
            /// dupFaces {A} and only the pair (B, C). Every edge that qualifies is also returned in
            /// nonManifoldEdges.
            /// </summary>
            public static List<NonManifoldConnectNode> SearchNonManifoldNodes(ICollection<IEdge> inputEdges, out Set<IEdge> nonManifoldEdges)
            {
                nonManifoldEdges = new Set<IEdge>();
                var nodeList = new List<NonManifoldConnectNode>();
                foreach (var edge in inputEdges)
                {
                    if (edge != null && !edge.IsDeleted && edge.Fins.Count > 2)
                    {
                        nonManifoldEdges.Add(edge);
                        var faces = new List<IFace>();
                        var dupFaces = new Set<IFace>();
                        foreach (var fin in edge.Fins)
                        {
                            var face = fin.Face;
                            // The first fin of a face adds it to faces; any later fin of the same
                            // face marks it as duplicated instead.
                            if (faces.Contains(face))
                            {
                                dupFaces.Add(face);
                            }
                            else
                            {
                                faces.Add(face);
                            }
                        }

                        for (var i = 0; i < faces.Count; i++)
                        {
                            var face1 = faces[i];
                            if (!dupFaces.Contains(face1))
                            {
                                // face1's normal is computed once outside the inner loop and
                                // reused for each partner face2.
                                var normal1 = EdgeHelper.OutwardNormal(face1, edge, 0.5);
                                for (var j = i + 1; j < faces.Count; j++)
                                {
                                    var face2 = faces[j];
                                    if (!dupFaces.Contains(face2))
                                    {
                                        var normal2 = EdgeHelper.OutwardNormal(face2, edge, 0.5);
                                        var newNode = new NonManifoldConnectNode(edge, face1, face2,
                                            Vector.Dot(normal1, normal2));
                                        newNode.dupFaces = dupFaces;
                                        nodeList.Add(newNode);
                                    }
                                }
                            }
                        }
                    }
                }

                return nodeList;
            }
        }

        #endregion
        /// <summary>
        /// Merges face groups that meet at non-manifold edges, editing faceGroups in place.
        /// Candidate nodes are sorted by MyCompareTo; each node then locates the groups holding
        /// face1 and face2, and two distinct groups are merged unless some edge of the combined
        /// pair would still carry more than two fins from their faces. Refused pairs are remembered
        /// in adjacentGroups so they are never tested again, and a merged group inherits the
        /// refusals of the group it absorbed.
        /// </summary>
        public static void GlueFaceGroupsAtNonmanifoldEdge(ICollection<ICollection<IFace>> faceGroups, ICollection<IEdge> edgeCandidates)
        {
            var nonManifoldEdges = new Set<IEdge>();
            // The out argument replaces the set allocated just above.
            var nodeList = NonManifoldConnectNode.SearchNonManifoldNodes(edgeCandidates, out nonManifoldEdges);
            if (CollectionHelper.IsEmpty(nodeList))
            {
                return;
            }

            // Bubble sort with early exit once a pass makes no swap; swapping only on a strictly
            // positive comparison keeps nodes that compare equal in their original order.
            for (var i = 0; i < nodeList.Count - 1; i++)
            {
                var hasChanged = false;
                for (var j = 0; j < nodeList.Count - 1 - i; j++)
                {
                    if (nodeList[j].MyCompareTo(nodeList[j + 1]) > 0)
                    {
                        var tempNode = nodeList[j];
                        nodeList[j] = nodeList[j + 1];
                        nodeList[j + 1] = tempNode;
                        hasChanged = true;
                    }
                }

                if (!hasChanged)
                {
                    break;
                }
            }

            // Records pairs of groups that must stay apart; each refusal is stored in both
            // directions so either lookup order finds it.
            var adjacentGroups = new MultiValueDictionary<ICollection<IFace>, ICollection<IFace>>();
            foreach (var node in nodeList)
            {
                ICollection<IFace> orderFaces1 = null;
                ICollection<IFace> orderFaces2 = null;
                // The first group holding each face wins, and the scan stops once both are found.
                foreach (var faceGroup in faceGroups)
                {
                    if (orderFaces1 == null && faceGroup.Contains(node.face1))
                    {
                        orderFaces1 = faceGroup;
                    }

                    if (orderFaces2 == null && faceGroup.Contains(node.face2))
                    {
                        orderFaces2 = faceGroup;
                    }

                    if (orderFaces1 != null && orderFaces2 != null)
                    {
                        break;
                    }
                }

                // Nodes whose faces already share a group, or whose groups were refused before,
                // are skipped.
                if (orderFaces1 != null && orderFaces2 != null &&
                    !ReferenceEquals(orderFaces1, orderFaces2) &&
                    !adjacentGroups.Contains(orderFaces1, orderFaces2))
                {
                    // Edges combined by the Set ^ operator from the global non-manifold edges and
                    // both groups' edge sets are checked; any of them carrying more than two fins
                    // whose faces lie in either group blocks the merge.
                    var nonmanifoldEdges = nonManifoldEdges ^
                                                NonManifoldConnectNode.GetFacesEdges(orderFaces1) ^
                                                NonManifoldConnectNode.GetFacesEdges(orderFaces2);

                    var shouldConnect = true;
                    foreach (var edge in nonmanifoldEdges)
                    {
                        var count = 0;
                        foreach (var fin in edge.Fins)
                        {
                            var face = fin.Face;
                            if (orderFaces1.Contains(face) || orderFaces2.Contains(face))
                            {
                                count++;
                            }
                        }

                        if (count > 2)
                        {
                            shouldConnect = false;
                            break;
                        }
                    }

                    // The refusal is stored, and the next node is processed.
                    if (!shouldConnect)
                    {
                        adjacentGroups.Add(orderFaces1, orderFaces2);
                        adjacentGroups.Add(orderFaces2, orderFaces1);
                        continue;
                    }

                    // orderFaces2's faces are added into orderFaces1 and orderFaces2 leaves
                    // faceGroups; because faceGroups holds the same orderFaces1 reference, later
                    // lookups see the merged faces.
                    CollectionHelper.AddRange(orderFaces1, orderFaces2);
                    faceGroups.Remove(orderFaces2);
                    // Groups that had refused orderFaces2 now refuse the merged group too,
                    // recorded in both directions.
                    if (adjacentGroups.ContainsKey(orderFaces2))
                    {
                        foreach (var next in adjacentGroups.GetValues(orderFaces2))
                        {
                            adjacentGroups.Add(orderFaces1, next);
                            adjacentGroups.Add(next, orderFaces1);
                        }
                    }
                }
            }
        }
       #endregion

       #region  拷贝和删除body子面
       /// <summary>
       /// Copies sourceFaces into a new body and always returns true; copiedBody is whatever
       /// CopyFaces produced. A CopyToSplitConvertingTracker is handed straight to CopyFaces. Any
       /// other tracker instead sees the copy through a local CopyTracker that tracks faces and
       /// edges: each old face or edge that has a new counterpart is reported to the caller as a
       /// split into one piece, but only when the caller implements the matching split interface
       /// and its Track flag is on.
       /// </summary>
       public static bool CopyConnectedFaces(ISolidBody sourceBody, ICollection<IFace> sourceFaces, ITracker tracker, out ISolidBody copiedBody)
        {
            if (tracker is CopyToSplitConvertingTracker)
            {
                copiedBody = sourceBody.CopyFaces(sourceFaces, tracker);
                return true;
            }

            var myTracker = new CopyTracker(TrackerOptions.TrackFaces | TrackerOptions.TrackEdges);
            copiedBody = sourceBody.CopyFaces(sourceFaces, myTracker);
            var splitFaceTracker = tracker as ISplitFaceTracker;
            // A split-face tracker whose TrackSplitFace is false is treated as absent, so no face
            // events are sent.
            if (splitFaceTracker != null && !splitFaceTracker.TrackSplitFace)
            {
                splitFaceTracker = null;
            }

            var splitEdgeTracker = tracker as ISplitEdgeTracker;
            if (splitEdgeTracker != null && !splitEdgeTracker.TrackSplitEdge)
            {
                splitEdgeTracker = null;
            }

            if (splitFaceTracker != null)
            {
                foreach (var oldFace in myTracker.OldFaces)
                {
                    if (myTracker.TryGetNewFace(oldFace, out var item))
                    {
                        // The one-element array reports the copy as the old face split into a
                        // single new face.
                        var objArray = new IFace[] {item};
                        splitFaceTracker.OnSplitFace(oldFace, objArray);
                    }
                }
            }

            if (splitEdgeTracker != null)
            {
                foreach (var oldEdge in myTracker.OldEdges)
                {
                    if (myTracker.TryGetNewEdge(oldEdge, out var item))
                    {
                        var objArray = new IEdge[] {item};
                        splitEdgeTracker.OnSplitEdge(oldEdge, objArray);
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Deletes only faces that are not already deleted; putting them into a Set also drops
        /// duplicates. When nothing remains, the body is left untouched and true is returned
        /// without calling DeleteFaces.
        /// </summary>
        public static bool DeleteBodyFaces(ISolidBody targetBody, ICollection<IFace> deleteFaces, ITracker tracker)
        {
            var result = true;
            var checkSet = new Set<IFace>();
            foreach (var face in deleteFaces)
            {
                if (!face.IsDeleted)
                {
                    checkSet.Add(face);
                }
            }

            if (checkSet.Count > 0)
            {
                result = targetBody.DeleteFaces(checkSet, tracker);
            }

            return result;
        }

        /// <summary>
        /// Deletes groups one by one and stops at the first failure, returning false; faces of
        /// earlier groups stay deleted. An empty list returns true.
        /// </summary>
        public static bool DeleteBodyGroups(ISolidBody targetBody, ICollection<ManifoldConnectedGroup> deleteGroups, ITracker tracker)
        {
            var result = true;
            foreach (var group in deleteGroups)
            {
                result = DeleteBodyFaces(targetBody, group.GroupFaces, tracker);
                if (!result)
                {
                    return false;
                }
            }

            return result;
        }
        #endregion

       #region  合并几个body
       /// <summary>
       /// A null or empty tool list returns true without touching targetBody; otherwise the body's
       /// CombineDisjoint result is returned, called with false and a null tracker.
       /// </summary>
       public static bool CombineDisjoint(ISolidBody targetBody, ICollection<ISolidBody> toolBodies)
        {
            var result = true;
            if (toolBodies == null)
            {
                return true;
            }

            if (toolBodies.Count > 0)
            {
                result = targetBody.CombineDisjoint(toolBodies, false, null);
            }

            return result;
        }

        /// <summary>
        /// Disposes every body in the list and tolerates a null list; the list itself keeps its
        /// entries.
        /// </summary>
        public static void DeleteBodies(ICollection<ISolidBody> bodyList)
        {
            if (bodyList == null)
            {
                return;
            }

            if (bodyList.Count > 0)
            {
                foreach (var body in bodyList)
                {
                    body.Dispose();
                }
            }
        }
       #endregion

       #region  处理开放的流形体
       /// <summary>
       /// Peels open pieces off targetBody: each pass regroups all faces (honouring
       /// additionalSplitEdges), copies every group that has a laminar edge into a new body whose
       /// normals are fixed and which is appended to openBodies, then deletes those groups from the
       /// target. Passes repeat while the target still has faces and is not closed. The method
       /// returns true in every case.
       /// </summary>
       public static bool SeparateOpenManifold(ISolidBody targetBody, ITracker tracker, IList<ISolidBody> openBodies, ICollection<IEdge> additionalSplitEdges)
        {
            while (targetBody.Faces.Count != 0)
            {
                var faces = new List<IFace>(targetBody.Faces.Count);
                faces.AddRange(targetBody.Faces);
                // Groups are rebuilt on every pass because the previous pass's deletions can
                // change the fin counts of the edges that remain.
                var connectedList = ListManifoldConnectedGroups(faces, additionalSplitEdges);
                var deleteFaces = new List<IFace>();
                foreach (var group in connectedList)
                {
                    if (group.HasLaminarEdges)
                    {
                        deleteFaces.AddRange(group.GroupFaces);
                        ISolidBody copiedBody = null;
                        // The copy result is ignored; only a non-null copied body is kept.
                        CopyConnectedFaces(targetBody, group.GroupFaces, tracker, out copiedBody);
                        if (copiedBody != null)
                        {
                            FixBodyFaceNormals(copiedBody, tracker);
                            openBodies.Add(copiedBody);
                        }
                    }
                }

                DeleteBodyFaces(targetBody, deleteFaces, tracker);
                if (targetBody.Faces.Count != 0 && !targetBody.IsClosedBody)
                {
                    continue;
                }

                break;
            }

            return true;
        }

        /// <summary>
        /// Single-pass variant of SeparateOpenManifold that deletes every group having a laminar
        /// edge without copying it; returns true whatever DeleteBodyFaces reports.
        /// </summary>
        public static bool RemoveOpenManifold(ISolidBody targetBody, ITracker tracker)
        {
            var faces = new List<IFace>(targetBody.Faces.Count);
            faces.AddRange(targetBody.Faces);
            var connectedList = ListManifoldConnectedGroups(faces);
            var deleteFaces = new List<IFace>();
            foreach (var group in connectedList)
            {
                if (group.HasLaminarEdges)
                {
                    deleteFaces.AddRange(group.GroupFaces);
                }
            }

            DeleteBodyFaces(targetBody, deleteFaces, tracker);
            return true;
        }

        /// <summary>
        /// Sews the tool bodies onto targetBody within stitchTolerance, passing false and null as
        /// the remaining Sew arguments.
        /// </summary>
        public static bool StitchBodies(ISolidBody targetBody, ICollection<ISolidBody> toolBodies, double stitchTolerance, ITracker tracker)
        {
            return targetBody.Sew(toolBodies, stitchTolerance, false, tracker, null);
        }

        /// <summary>
        /// Overload for callers that do not need the faces no volume claims.
        /// </summary>
        public static bool DeletePortalFaces(ISolidBody targetBody, ITracker tracker)
        {
            ICollection<IFace> noUsageFaces;
            return DeletePortalFaces(targetBody, tracker, out noUsageFaces);
        }

        /// <summary>
        /// Removes groups that separate enclosed volumes. Empty bodies fail; on ACIS an open body
        /// fails; a manifold body only gets its normals fixed. Otherwise the body is merged as
        /// non-manifold, regrouped, split into volumes, and each group is counted once per volume
        /// containing its first face. Groups claimed by two or more volumes are deleted, and groups
        /// claimed by none are returned in noUsageFaces. Example: two boxes sharing a wall give two
        /// volumes that both claim the wall group, so only the wall is deleted. A body still
        /// non-manifold afterwards goes to the level-1 recursive pass.
        /// </summary>
        public static bool DeletePortalFaces(ISolidBody targetBody, ITracker tracker, out ICollection<IFace> noUsageFaces)
        {
            var noUsageSet = new Set<IFace>();
            noUsageFaces = noUsageSet;
            if (targetBody.Faces.Count == 0)
            {
                return false;
            }

            if (DefaultModeler.IsAcis && !targetBody.IsClosedBody)
            {
                return false;
            }

            if (targetBody.IsManifold)
            {
                return FixBodyFaceNormals(targetBody, tracker);
            }

            var mergeOptions = new MergeBodiesOptions();
            mergeOptions.AllowNonManifold = true;
            mergeOptions.AllowDisjoint = true;
            mergeOptions.GetBodyFacesTypes = true;
            IList<ISolidBody> bodyList = new List<ISolidBody>();
            targetBody.Merge(bodyList, mergeOptions, tracker);

            var faces = new List<IFace>(targetBody.Faces.Count);
            faces.AddRange(targetBody.Faces);
            IList<ManifoldConnectedGroup> groupList = ListManifoldConnectedGroups(faces);
            IList<BodyVolume> volumeList;
            FindBodyVolumes(targetBody, groupList, out volumeList);
            IList<ManifoldConnectedGroup> deleteGroupList = new List<ManifoldConnectedGroup>();
            var deleteFacesCount = 0;
            foreach (var volume in volumeList)
            {
                IList<ManifoldConnectedGroup> volumeGroups = new List<ManifoldConnectedGroup>();
                var volumeFaces = volume.VolumeFaces;
                foreach (var group in groupList)
                {
                    var inGroup = false;
                    var groupFaces = group.GroupFaces;
                    // Only the group's first enumerated face is tested, because the loop breaks
                    // after one face either way; a group counts as inside the volume when that
                    // face is a volume face.
                    foreach (var face in groupFaces)
                    {
                        if (!volumeFaces.Contains(face))
                        {
                            break;
                        }

                        inGroup = true;
                        break;
                    }

                    if (inGroup)
                    {
                        volumeGroups.Add(group);
                        group.UsageCount += 1;
                    }

                    // The delete check runs as soon as a group's count rises, so a group enters
                    // deleteGroupList the moment its count goes above one, and only once.
                    if (group.UsageCount <= 1 || deleteGroupList.Contains(group))
                    {
                        continue;
                    }

                    deleteGroupList.Add(group);
                    deleteFacesCount += group.GroupFaces.Count;
                }

                volume.ManifoldGroups = volumeGroups;
            }

            var deleteFaces = new Set<IFace>(deleteFacesCount);
            foreach (var group in deleteGroupList)
            {
                deleteFaces.AddRange(group.GroupFaces);
            }

            // Unclaimed groups are gathered before deletion so their faces are reported even
            // though they stay in the body.
            foreach (var group in groupList)
            {
                if (group.UsageCount == 0)
                {
                    noUsageSet.AddRange(group.GroupFaces);
                }
            }

            DeleteBodyFaces(targetBody, deleteFaces, tracker);
            // A body that opened up after the deletion is reported as a failure and left as it is.
            if (!targetBody.IsClosedBody)
            {
                return false;
            }

            if (!targetBody.IsManifold)
            {
                return DeletePortalFaces(targetBody, 1, tracker);
            }

            FixBodyFaceNormals(targetBody, tracker);
            return true;
        }

        /// <summary>
        /// Recursive pass used when the first deletion still leaves a non-manifold body; level
        /// counts the depth. The merge here also sets CombineAsSheets. When volumes and groups are
        /// equal in number, the keep-largest overload decides. At level two or deeper, the pass
        /// gives up. Otherwise each volume is regrouped and its subgroups are mapped back to
        /// original groups through FindEquivalentGroup; groups claimed more than once are deleted.
        /// If nothing was deleted and the body is still non-manifold, the pass returns false
        /// instead of repeating itself; otherwise it recurses one level deeper.
        /// </summary>
        private static bool DeletePortalFaces(ISolidBody targetBody, int level, ITracker tracker)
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
                FixBodyFaceNormals(targetBody, tracker);
                return true;
            }

            var mergeOptions = new MergeBodiesOptions();
            mergeOptions.AllowNonManifold = true;
            mergeOptions.CombineAsSheets = true;
            mergeOptions.AllowDisjoint = true;
            mergeOptions.GetBodyFacesTypes = true;
            IList<ISolidBody> bodyList = new List<ISolidBody>();
            targetBody.Merge(bodyList, mergeOptions, tracker);

            var faces = new List<IFace>(targetBody.Faces.Count);
            faces.AddRange(targetBody.Faces);
            IList<ManifoldConnectedGroup> groupList = ListManifoldConnectedGroups(faces);
            var groupCount = groupList.Count;
            IList<BodyVolume> volumeList;
            FindBodyVolumes(targetBody, groupList, out volumeList);
            var volumeCount = volumeList.Count;
            var deleteGroupList = new List<ManifoldConnectedGroup>();
            var deleteFacesCount = 0;
            // With one volume per group, no group is shared, so the decision passes to the
            // overload that keeps only the largest group.
            if (volumeCount == groupCount)
            {
                return DeletePortalFaces(targetBody, groupList, volumeList, tracker);
            }

            if (level >= 2)
            {
                return false;
            }

            foreach (var volume in volumeList)
            {
                var volumeFaces = volume.VolumeFaces;
                IList<ManifoldConnectedGroup> volumeGroups = new List<ManifoldConnectedGroup>();
                // Regrouping the volume's own faces gives subgroups that may be split differently
                // from the body-wide groups; FindEquivalentGroup maps each one back so counts
                // accumulate on the shared originals.
                var subGroups = ListManifoldConnectedGroups(volumeFaces);
                foreach (var subGroup in subGroups)
                {
                    var foundGroup = FindEquivalentGroup(subGroup, groupList);
                    volumeGroups.Add(foundGroup);
                    foundGroup.UsageCount += 1;
                    if (foundGroup.UsageCount > 1 && !deleteGroupList.Contains(foundGroup))
                    {
                        deleteGroupList.Add(foundGroup);
                        deleteFacesCount += foundGroup.GroupFaces.Count;
                    }
                }

                volume.ManifoldGroups = volumeGroups;
            }

            var deleteFaces = new Set<IFace>(deleteFacesCount);
            foreach (var group in deleteGroupList)
            {
                deleteFaces.AddRange(group.GroupFaces);
            }

            DeleteBodyFaces(targetBody, deleteFaces, tracker);
            if (!targetBody.IsClosedBody)
            {
                return false;
            }

            if (!targetBody.IsManifold)
            {
                if (deleteFaces.Count == 0)
                {
                    return false;
                }

                return DeletePortalFaces(targetBody, level + 1, tracker);
            }

            FixBodyFaceNormals(targetBody, tracker);
            return true;
        }

        /// <summary>
        /// Keeps the group with the largest total area and deletes all others, succeeding only if
        /// the body is closed and manifold afterwards. Example: group areas 10, 4 and 3 keep the 10
        /// group and delete the other two. On equal areas the earlier group wins, because the test
        /// is strict.
        /// </summary>
        private static bool DeletePortalFaces(ISolidBody targetBody, ICollection<ManifoldConnectedGroup> bodyGroups, ICollection<BodyVolume> bodyVolumes, ITracker tracker)
        {
            var groupCount = bodyGroups.Count;
            var volumeCount = bodyVolumes.Count;
            var faceCount = targetBody.Faces.Count;
            if (groupCount != volumeCount)
            {
                return false;
            }

            var maxArea = 0.0;
            ManifoldConnectedGroup maxGroup = null;
            foreach (var group in bodyGroups)
            {
                var groupArea = FaceListArea(group.GroupFaces);
                if (maxArea < groupArea)
                {
                    maxArea = groupArea;
                    maxGroup = group;
                }
            }

            var deleteFaces = new Set<IFace>(faceCount);
            foreach (var group in bodyGroups)
            {
                if (!ReferenceEquals(group, maxGroup))
                {
                    deleteFaces.AddRange(group.GroupFaces);
                }
            }

            DeleteBodyFaces(targetBody, deleteFaces, tracker);
            if (!targetBody.IsClosedBody)
            {
                return false;
            }

            if (!targetBody.IsManifold)
            {
                return false;
            }

            FixBodyFaceNormals(targetBody, tracker);
            return true;
        }
       #endregion

       #region  封闭流形体分离和复制
       /// <summary>
       /// Splits a body's groups into volumes. With a single group, the body only gets its normals
       /// fixed and bodyVolumeList stays null. Otherwise FindBodyVolumes runs, and each volume's
       /// faces are regrouped and mapped back to the original groups, which are attached to the
       /// volume with their UsageCount raised once per volume. The FindBodyVolumes result is
       /// returned.
       /// </summary>
       public static bool SeparateClosedManifold(ISolidBody targetBody, ITracker tracker, out IList<BodyVolume> bodyVolumeList)
        {
            bodyVolumeList = null;
            var faces = new List<IFace>(targetBody.Faces.Count);
            faces.AddRange(targetBody.Faces);
            var groupsList = ListManifoldConnectedGroups(faces);
            if (groupsList.Count == 1)
            {
                FixBodyFaceNormals(targetBody, tracker);
                return true;
            }

            var result = FindBodyVolumes(targetBody, groupsList, out bodyVolumeList);
            foreach (var volume in bodyVolumeList)
            {
                var volumeFaces = volume.VolumeFaces;
                var volumeGroups = new List<ManifoldConnectedGroup>();
                var subGroups = ListManifoldConnectedGroups(volumeFaces);
                foreach (var subGroup in subGroups)
                {
                    var foundGroup = FindEquivalentGroup(subGroup, groupsList);
                    volumeGroups.Add(foundGroup);
                    foundGroup.UsageCount += 1;
                }

                volume.ManifoldGroups = volumeGroups;
            }

            return result;
        }

        /// <summary>
        /// Moves each enclosed volume of a closed body into its own body. Each volume's faces are
        /// copied and the copy's normals fixed; the copy is added to closedBodies only when it is
        /// closed and manifold, and otherwise disposed. All volume faces are then deleted from
        /// targetBody. The returned value is the last FixBodyFaceNormals result. When no volumes
        /// are found (for example a single group), the target is left unchanged.
        /// </summary>
        public static bool SeparateClosedManifold(ISolidBody targetBody, ITracker tracker, IList<ISolidBody> closedBodies)
        {
            if (!targetBody.IsClosedBody)
            {
                return false;
            }

            var result = SeparateClosedManifold(targetBody, tracker, out var volumeList);
            if (volumeList == null || volumeList.Count == 0)
            {
                return result;
            }

            var deleteFaces = new Set<IFace>(targetBody.Faces.Count);
            foreach (var volume in volumeList)
            {
                var copiedBody = null as ISolidBody;
                // A face shared by two volumes is copied into both copies, while the Set collects
                // it for deletion only once.
                CopyConnectedFaces(targetBody, volume.VolumeFaces, tracker, out copiedBody);
                deleteFaces.AddRange(volume.VolumeFaces);

                result = FixBodyFaceNormals(copiedBody, tracker);
                if (copiedBody.IsClosedBody && copiedBody.IsManifold)
                {
                    closedBodies.Add(copiedBody);
                }
                else
                {
                    copiedBody.Dispose();
                }
            }

            DeleteBodyFaces(targetBody, deleteFaces, tracker);
            return result;
        }
        #endregion

       #region  复杂操作相关的过程和算法
       /// <summary>
       /// Sets HasToolFaces or HasTargetFaces when at least one face of the group lies in the
       /// respective collection. The flags are only ever set to true, never cleared, so repeated
       /// calls accumulate.
       /// </summary>
       public static void ClasifyGroup(ICollection<IFace> targetFaces, ICollection<IFace> toolFaces, ManifoldConnectedGroup group)
        {
            var groupFaceSet = group.GroupFaces;
            var anyToolFaces = false;
            var anyTargetFaces = false;
            foreach (var face in groupFaceSet)
            {
                if (toolFaces.Contains(face))
                {
                    anyToolFaces = true;
                    break;
                }
            }

            foreach (var face in groupFaceSet)
            {
                if (targetFaces.Contains(face))
                {
                    anyTargetFaces = true;
                    break;
                }
            }

            if (anyToolFaces)
            {
                group.HasToolFaces = true;
            }

            if (anyTargetFaces)
            {
                group.HasTargetFaces = true;
            }
        }

        /// <summary>
        /// Same classification for Set arguments; overload resolution picks this version when both
        /// collections are Sets, so membership goes through Set.Contains directly.
        /// </summary>
        public static void ClasifyGroup(Set<IFace> targetFaces, Set<IFace> toolFaces, ManifoldConnectedGroup group)
        {
            var groupFaceSet = group.GroupFaces;
            var anyToolFaces = false;
            var anyTargetFaces = false;
            foreach (var face in groupFaceSet)
            {
                if (toolFaces.Contains(face))
                {
                    anyToolFaces = true;
                    break;
                }
            }

            foreach (var face in groupFaceSet)
            {
                if (targetFaces.Contains(face))
                {
                    anyTargetFaces = true;
                    break;
                }
            }

            if (anyToolFaces)
            {
                group.HasToolFaces = true;
            }

            if (anyTargetFaces)
            {
                group.HasTargetFaces = true;
            }
        }

        /// <summary>
        /// Chains edges into vertex-connected paths. Edges with a missing vertex or identical start
        /// and end become one-edge groups at once. Otherwise each outer pass grows one chain: the
        /// first usable edge sets the head (nextEndpoint) and tail (lastEndpoint); an edge touching
        /// the tail is appended, one touching the head is inserted at the front, and after each
        /// insertion the enumeration restarts so skipped edges are retried. At the end of the pass,
        /// the chain leaves the set as a group running from head to tail. Example: e1(A-B),
        /// e2(B-C), e3(D-A) give [e3, e1, e2] from D to C.
        /// </summary>
        public static IList<ConnectedEdgeGroup> FindConnectedEdgeGroups(ICollection<IEdge> sourceEdges)
        {
            ConnectedEdgeGroup foundGroup;
            var edgeSet = new Set<IEdge>(sourceEdges.Count);
            var nextEndpoint = null as IVertex;
            var lastEndpoint = null as IVertex;
            var startVertex = null as IVertex;
            var endVertex = null as IVertex;
            var groupsList = new List<ConnectedEdgeGroup>();
            edgeSet.AddRange(sourceEdges);
            bool emptyPath;
            var groupEdgeList = null as IList<IEdge>;
            // Each pass removes at least the chain it built from edgeSet, which ends the outer
            // loop once every edge is assigned.
            while (edgeSet != null && edgeSet.Count > 0)
            {
                IEnumerator<IEdge> edgeEnum = edgeSet.GetEnumerator();
                edgeEnum.Reset();
                var initial = true;
                while (edgeEnum.MoveNext())
                {
                    var edge = edgeEnum.Current;
                    startVertex = edge.Start;
                    endVertex = edge.End;
                    emptyPath = false;
                    if (startVertex == null || endVertex == null)
                    {
                        emptyPath = true;
                    }
                    else if (startVertex == endVertex)
                    {
                        emptyPath = true;
                    }

                    // Single edges become groups immediately; because edgeSet changed, a fresh
                    // enumerator is taken instead of continuing the old one.
                    if (emptyPath)
                    {
                        IList<IEdge> groupEdges = new List<IEdge>();
                        groupEdges.Add(edge);
                        foundGroup = new ConnectedEdgeGroup(groupEdges, startVertex, endVertex);
                        groupsList.Add(foundGroup);
                        edgeSet.RemoveRange(groupEdges);
                        edgeEnum = edgeSet.GetEnumerator();
                        edgeEnum.Reset();
                    }
                    else if (initial)
                    {
                        groupEdgeList = new List<IEdge>();
                        groupEdgeList.Add(edge);
                        initial = false;
                        nextEndpoint = startVertex;
                        lastEndpoint = endVertex;
                    }
                    else
                    {
                        if (groupEdgeList.Contains(edge))
                        {
                            continue;
                        }

                        var insertPosition = 0;
                        // The tail is tested before the head, so an edge touching both ends
                        // extends the tail.
                        if (lastEndpoint == startVertex)
                        {
                            lastEndpoint = endVertex;
                            insertPosition = groupEdgeList.Count;
                        }
                        else if (lastEndpoint == endVertex)
                        {
                            lastEndpoint = startVertex;
                            insertPosition = groupEdgeList.Count;
                        }
                        else if (nextEndpoint == endVertex)
                        {
                            nextEndpoint = startVertex;
                        }
                        else if (nextEndpoint == startVertex)
                        {
                            nextEndpoint = endVertex;
                        }
                        else
                        {
                            continue;
                        }

                        groupEdgeList.Insert(insertPosition, edge);
                        // Restarting the scan lets edges passed over earlier attach to the newly
                        // exposed end.
                        edgeEnum.Reset();
                    }
                }

                if (groupEdgeList != null && groupEdgeList.Count > 0)
                {
                    edgeSet.RemoveRange(groupEdgeList);
                    foundGroup = new ConnectedEdgeGroup(groupEdgeList, nextEndpoint, lastEndpoint);
                    groupsList.Add(foundGroup);
                }
            }

            return groupsList;
        }

        /// <summary>
        /// True when every chain built by FindConnectedEdgeGroups reports IsClosed; an empty edge
        /// set yields no chains and so returns true.
        /// </summary>
        public static bool EdgeSetIsClosed(ICollection<IEdge> sourceEdges)
        {
            var groupList = FindConnectedEdgeGroups(sourceEdges);
            var isClosed = true;
            foreach (var group in groupList)
            {
                if (!group.IsClosed)
                {
                    isClosed = false;
                    break;
                }
            }

            return isClosed;
        }

        /// <summary>
        /// Splits a closed target by tool bodies. The tools are merged into the target as
        /// non-manifold sheets, while a SplitTargetToolTracker records which faces came from the
        /// target or the tools. The method fails when the merge fails, when the target is deleted,
        /// or when ClasifyFaces returns a non-empty list. It then deletes removeFaces, deletes tool
        /// faces that the merge reported as single-sided and outside both bodies, strips open
        /// groups, copies each closed volume into its own body, and merges those bodies back into
        /// the target as disjoint lumps. Each step's failure returns false at once.
        /// </summary>
        public static bool SplitClosedTarget(ISolidBody targetBody, ICollection<ISolidBody> toolBodies, ICollection<IFace> removeFaces, ITracker tracker)
        {
            var tracker2 = new SplitTargetToolTracker(TrackerOptions.TrackFaces | TrackerOptions.TrackEdges, targetBody, toolBodies);
            // The compound tracker passes merge events to both the caller's tracker and the local
            // classifier.
            var tracker3 = new CompoundTracker(tracker, tracker2);
            var options = new MergeBodiesOptions();
            options.AllowNonManifold = true;
            options.CombineAsSheets = true;
            options.AllowDisjoint = true;
            options.GetBodyFacesTypes = true;
            if (!targetBody.Merge(toolBodies, options, tracker3))
            {
                return false;
            }

            if (targetBody.IsDeleted)
            {
                return false;
            }

            var bothOutFaces = options.BodyFacesTypes.SingleSidedBothOutside;
            var outTargetFaces = null as Set<IFace>;
            var outToolFaces = null as Set<IFace>;
            var faceClassList = tracker2.ClasifyFaces(targetBody.Faces, out outTargetFaces, out outToolFaces);
            if (faceClassList.Count > 0)
            {
                return false;
            }

            var deleteList = new List<IFace>(bothOutFaces.Count);
            foreach (var bothOutFace in bothOutFaces)
            {
                if (outToolFaces.Contains(bothOutFace))
                {
                    deleteList.Add(bothOutFace);
                }
            }

            if (removeFaces != null)
            {
                if (!DeleteBodyFaces(targetBody, removeFaces, tracker))
                {
                    return false;
                }
            }

            if (!DeleteBodyFaces(targetBody, deleteList, tracker))
            {
                return false;
            }

            // Earlier deletions can leave groups with laminar edges; removing them before
            // separation leaves only closed pieces to split into volumes.
            if (!RemoveOpenManifold(targetBody, tracker))
            {
                return false;
            }

            var newTargetBodies = new List<ISolidBody>();
            if (!SeparateClosedManifold(targetBody, tracker, newTargetBodies))
            {
                return false;
            }

            // Mergeable topology is cleaned on each separated body before they are combined back
            // into the target.
            foreach (var draggedBody in newTargetBodies)
            {
                draggedBody.DeleteMergeableTopology(tracker);
            }

            return CombineDisjoint(targetBody, newTargetBodies);
        }
        #endregion

       #region 处理边拓扑的公共算法
       public static bool FixBodyFaceNormals(ISolidBody targetBody, ITracker tracker)
        {
            return targetBody.FixFaceNormals(tracker);
        }

        /// <summary>
        /// Sums the area of the faces that are not deleted; an empty collection gives 0.
        /// </summary>
        public static double FaceListArea(ICollection<IFace> sourceFaces)
        {
            var area = 0.0;
            foreach (var face in sourceFaces)
            {
                if (face.IsDeleted)
                {
                    continue;
                }

                area += face.Area;
            }

            return area;
        }

        /// <summary>
        /// Analyses a body without deleting anything: merge (no tracker passed), regroup, find
        /// volumes, and count group usage per volume, testing only each group's first face. The
        /// resulting BodyDecomposition holds the volumes, all groups, groups with laminar edges,
        /// groups claimed by more than one volume, and an empty unused-group list. Only an empty
        /// body or a failed merge returns false.
        /// </summary>
        public static bool FindBodyDecomposition(ISolidBody targetBody, out BodyDecomposition bodyComposition)
        {
            bodyComposition = null;
            var result = true;
            if (targetBody.Faces.Count == 0)
            {
                return false;
            }

            var mergeOptions = new MergeBodiesOptions();
            mergeOptions.AllowNonManifold = true;
            mergeOptions.CombineAsSheets = true;
            mergeOptions.AllowDisjoint = true;
            mergeOptions.GetBodyFacesTypes = true;
            IList<ISolidBody> bodyList = new List<ISolidBody>();
            if (!targetBody.Merge(bodyList, mergeOptions))
            {
                return false;
            }

            var faces = new List<IFace>(targetBody.Faces.Count);
            faces.AddRange(targetBody.Faces);
            var groupList = ListManifoldConnectedGroups(faces);
            IList<BodyVolume> volumeList;
            FindBodyVolumes(targetBody, groupList, out volumeList);
            IList<ManifoldConnectedGroup> deleteGroupList = new List<ManifoldConnectedGroup>();
            foreach (var volume in volumeList)
            {
                IList<ManifoldConnectedGroup> volumeGroups = new List<ManifoldConnectedGroup>();
                var volumeFaces = volume.VolumeFaces;
                foreach (var group in groupList)
                {
                    var inGroup = false;
                    var groupFaces = group.GroupFaces;
                    foreach (var face in groupFaces)
                    {
                        if (!volumeFaces.Contains(face))
                        {
                            break;
                        }

                        inGroup = true;
                        break;
                    }

                    if (inGroup)
                    {
                        volumeGroups.Add(group);
                        group.UsageCount += 1;
                    }

                    if (group.UsageCount <= 1 || deleteGroupList.Contains(group))
                    {
                        continue;
                    }

                    deleteGroupList.Add(group);
                }

                volume.ManifoldGroups = volumeGroups;
            }

            var decomposeGroups = new List<ManifoldConnectedGroup>();
            foreach (var group in groupList)
            {
                if (group.HasLaminarEdges)
                {
                    decomposeGroups.Add(group);
                }
            }

            var unusedGroups = new List<ManifoldConnectedGroup>();
            bodyComposition = new BodyDecomposition(volumeList, groupList, decomposeGroups, deleteGroupList, unusedGroups);
            return result;
        }

        /// <summary>
        /// Creates a sheet body from the plane clipped to encloseBox and reports its first face and
        /// every edge of that face to the tracker as created. All of those edges are added to
        /// planeInfiniteEdges, so the face can be found again later through them.
        /// </summary>
        public static ISolidBody CreatePlaneBody(IPlane toolPlane, Box encloseBox, ITracker tracker, Set<IEdge> planeInfiniteEdges)
        {
            var planeBody = DefaultModeler.Modeler.CreateModel().CreateSheet(toolPlane, encloseBox);
            var faceList = new List<IFace>(planeBody.Faces);
            // The sheet is expected to have a face; only the first listed face is reported and
            // used for edges.
            var projectedFace = faceList[0];
            if (tracker is ICreateFaceTracker createFaceTracker)
            {
                createFaceTracker.OnCreateFace(projectedFace);
            }

            var projectedEdges = new List<IEdge>(projectedFace.Edges);
            ICreateEdgeTracker createEdgeTracker;
            foreach (var edge in projectedEdges)
            {
                planeInfiniteEdges.Add(edge);
            }

            if (tracker is ICreateEdgeTracker localCreateEdgeTracker)
            {
                createEdgeTracker = localCreateEdgeTracker;
                foreach (var edge in projectedEdges)
                {
                    createEdgeTracker.OnCreateEdge(edge);
                }
            }

            return planeBody;
        }

        /// <summary>
        /// Builds one sheet body per tool plane, all sized to a box that covers the target and
        /// every tool body, inflated by its own diameter so each sheet reaches beyond all of them.
        /// Example: a union box of diameter 14 is inflated by 14 before any plane is clipped to it.
        /// Returns the number of planes; with no planes it returns 0 and empty outputs without
        /// reading any bounding box.
        /// </summary>
        public static int CreatePlaneBodies(ISolidBody targetBody, ICollection<ISolidBody> toolBodies, ICollection<IPlane> toolPlanes, ITracker tracker, out List<ISolidBody> planeBodies, out Set<IEdge> planeInfiniteEdges)
        {
            var toolBodyCount = 0;
            if (toolBodies != null)
            {
                toolBodyCount = toolBodies.Count;
            }

            var toolPlaneCount = 0;
            if (toolPlanes != null)
            {
                toolPlaneCount = toolPlanes.Count;
            }

            if (toolPlaneCount == 0)
            {
                planeInfiniteEdges = new Set<IEdge>();
                planeBodies = new List<ISolidBody>();
                return 0;
            }

            // The capacity of four edges per plane only sizes the set; nothing depends on it.
            planeInfiniteEdges = new Set<IEdge>(4 * toolPlaneCount);
            planeBodies = new List<ISolidBody>(toolPlaneCount);
            var encloseBoundBox = targetBody.GetBoundingBox(Matrix.Identity);
            if (toolBodyCount > 0)
            {
                foreach (var toolBody in toolBodies)
                {
                    var toolBodyBox = toolBody.GetBoundingBox(Matrix.Identity);
                    encloseBoundBox += toolBodyBox;
                }
            }

            encloseBoundBox.Inflate(encloseBoundBox.Diameter);
            foreach (var planarFace in toolPlanes)
            {
                var planeBody = CreatePlaneBody(planarFace, encloseBoundBox, tracker, planeInfiniteEdges);
                planeBodies.Add(planeBody);
            }

            return toolPlaneCount;
        }

        /// <summary>
        /// Maps each recorded plane edge to its single face and collects those faces. Returns false
        /// at the first edge that touches a face count other than one, leaving the faces found so
        /// far in the output set.
        /// </summary>
        public static bool FindInfinitePlaneFaces(ISolidBody targetBody, Set<IEdge> infinitePlaneEdges, out Set<IFace> infinitePlaneFaces)
        {
            var result = true;
            var n = infinitePlaneEdges.Count;
            infinitePlaneFaces = new Set<IFace>(n);
            foreach (var edge in infinitePlaneEdges)
            {
                var faceList = new List<IFace>(edge.Faces);
                if (faceList.Count != 1)
                {
                    return false;
                }

                var projectedFace = faceList[0];
                if (!infinitePlaneFaces.Contains(projectedFace))
                {
                    infinitePlaneFaces.Add(projectedFace);
                }
            }

            return result;
        }

        /// <summary>
        /// Collects the single face of each recorded plane edge and deletes them together. Any edge
        /// with a face count other than one returns false before anything is deleted.
        /// </summary>
        public static bool DeleteInfinitePlaneFaces(ISolidBody targetBody, Set<IEdge> infinitePlaneEdges, ITracker tracker)
        {
            var deleteFaces = new Set<IFace>(infinitePlaneEdges.Count);
            foreach (var edge in infinitePlaneEdges)
            {
                var faceList = new List<IFace>(edge.Faces);
                if (faceList.Count != 1)
                {
                    return false;
                }

                var projectedFace = faceList[0];
                if (!deleteFaces.Contains(projectedFace))
                {
                    deleteFaces.Add(projectedFace);
                }
            }

            return DeleteBodyFaces(targetBody, deleteFaces, tracker);
        }

        /// <summary>
        /// Runs at most one pass, because every path inside the loop returns. An open body gives
        /// false and a single group gets its normals fixed. Otherwise the body is merged as
        /// non-manifold sheets, regrouped, split into volumes, and each volume gets its mapped
        /// original groups with raised usage counts; the FindBodyVolumes result is returned.
        /// </summary>
        public static bool DebugEncloseVolume(ISolidBody targetBody, ITracker tracker)
        {
            while (targetBody.IsClosedBody)
            {
                var faces = new List<IFace>(targetBody.Faces.Count);
                faces.AddRange(targetBody.Faces);
                var groupList = ListManifoldConnectedGroups(faces);
                if (groupList.Count == 1)
                {
                    FixBodyFaceNormals(targetBody, tracker);
                    return true;
                }

                var mergeOptions = new MergeBodiesOptions();
                mergeOptions.AllowNonManifold = true;
                mergeOptions.CombineAsSheets = true;
                mergeOptions.AllowDisjoint = true;
                IList<ISolidBody> bodyList = new List<ISolidBody>();
                if (!targetBody.Merge(bodyList, mergeOptions, tracker))
                {
                    return false;
                }

                faces = new List<IFace>(targetBody.Faces.Count);
                faces.AddRange(targetBody.Faces);
                groupList = ListManifoldConnectedGroups(faces);
                IList<BodyVolume> volumeList;
                var result = FindBodyVolumes(targetBody, groupList, out volumeList);
                foreach (var volume in volumeList)
                {
                    var volumeFaces = volume.VolumeFaces;
                    IList<ManifoldConnectedGroup> volumeGroups = new List<ManifoldConnectedGroup>();
                    var subGroups = ListManifoldConnectedGroups(volumeFaces);
                    foreach (var subGroup in subGroups)
                    {
                        var foundGroup = FindEquivalentGroup(subGroup, groupList);
                        volumeGroups.Add(foundGroup);
                        foundGroup.UsageCount += 1;
                    }

                    volume.ManifoldGroups = volumeGroups;
                }

                return result;
            }

            return false;
        }

        /// <summary>
        /// Finds enclosed volumes by seeding FaceEncloseVolume from each group (or from every face
        /// when bodyGroups is null) and asking for the outside and inside volume of each seed. Both
        /// sides without double faces: an unclaimed side beats a claimed one, both claimed keeps
        /// nothing, neither claimed keeps the side with fewer faces, and ties go to the inside.
        /// When only one side has double faces, the other side is kept if unclaimed; when both have
        /// them, nothing is kept. A volume holding every body face is never kept. Returns false
        /// only for an empty body.
        /// </summary>
        public static bool FindBodyVolumes(ISolidBody targetBody,
            IList<ManifoldConnectedGroup> bodyGroups,
            out IList<BodyVolume> bodyVolumeList)
        {
            bodyVolumeList = new List<BodyVolume>();
            if (targetBody.Faces.Count == 0)
            {
                return false;
            }

            const bool result = true;
            var faceCounts = targetBody.Faces.Count;
            // With this constant false, the double-face counts below are used exactly as measured.
            const bool firstNoDoubleSides = false;

            #region 收集种子面，内含多环面的面组排在最后

            var seedFacesList = new List<Pair<IFace, ManifoldConnectedGroup>>(faceCounts);
            if (bodyGroups == null)
            {
                foreach (var face in targetBody.Faces)
                {
                    seedFacesList.Add(new Pair<IFace, ManifoldConnectedGroup>(face, null));
                }
            }
            else
            {
                foreach (var group in bodyGroups)
                {
                    var isInSingleFace = false; //转换面的单侧完全位于一个面之内的情况
                    IFace seedFace = null;
                    // A general face with more than one loop makes that face the seed; such groups
                    // are appended, while every other group is inserted at the front, so
                    // multi-loop groups are processed last.
                    foreach (var face in group.GeneralFaces)
                    {
                        if (face.Loops.Count > 1)
                        {
                            isInSingleFace = true;
                            seedFace = face;
                            break;
                        }
                    }

                    if (isInSingleFace)
                    {
                        seedFacesList.Add(new Pair<IFace, ManifoldConnectedGroup>(seedFace, group));
                    }
                    else
                    {
                        // Empty groups supply no seed and are left out.
                        if (group.GroupFaces.Count <= 0)
                        {
                            continue;
                        }

                        seedFace = group.GroupFaces.GetFirstMember();

                        seedFacesList.Insert(0, new Pair<IFace, ManifoldConnectedGroup>(seedFace, group));
                    }
                }
            }

            #endregion

            #region 按照用顺序法计算出几个时可能的体积，根据相交情况做一些调整

            var seedFaceDealed = new Set<IFace>(faceCounts);
            foreach (var data in seedFacesList)
            {
                var seedFace = data.First;
                var seedGroup = data.Second;
                // Seeds already covered by a kept volume's group, or by its faces, are skipped.
                if (seedFaceDealed.Contains(seedFace))
                {
                    continue;
                }

                if (BodyVolume.IsDoubleUsingFace(bodyVolumeList, seedFace))
                {
                    continue;
                }

                var outerVolume =
                    targetBody.FaceEncloseVolume(seedFace, true, true);
                var innerVolume =
                    targetBody.FaceEncloseVolume(seedFace, false, true);
                var outerCount = outerVolume.VolumeFaces.Count;
                var innerCount = innerVolume.VolumeFaces.Count;
                var outerDoubles = outerVolume.DoubleFaces.Count;
                var innerDoubles = innerVolume.DoubleFaces.Count;
                if (firstNoDoubleSides)
                {
                    outerDoubles = 0;
                    innerDoubles = 0;
                }

                var useCount = 0;
                // At least one side must be free of double faces for any volume to be kept from
                // this seed.
                if (outerDoubles <= 0 || innerDoubles <= 0)
                {
                    var outerInUse = outerVolume.IsFaceUsedByOtherBodyVolume(bodyVolumeList);
                    var innerInUse = innerVolume.IsFaceUsedByOtherBodyVolume(bodyVolumeList);
                    BodyVolume selectVolume;
                    if (outerDoubles == 0 && innerDoubles == 0)
                    {
                        // Example: outside unclaimed and inside claimed keeps the outside; when
                        // neither is claimed, 6 outside faces against 10 inside keeps the outside.
                        if (!outerInUse && innerInUse)
                        {
                            selectVolume = outerVolume;
                            useCount = outerCount;
                        }
                        else if (outerInUse && !innerInUse)
                        {
                            selectVolume = innerVolume;
                            useCount = innerCount;
                        }
                        else if (outerInUse && innerInUse)
                        {
                            selectVolume = null;
                            useCount = 0;
                        }
                        else if (outerCount < innerCount)
                        {
                            selectVolume = outerVolume;
                            useCount = outerCount;
                        }
                        else
                        {
                            selectVolume = innerVolume;
                            useCount = innerCount;
                        }

                        // A volume using all faceCounts faces is the whole body, so it is dropped,
                        // though the seed group is still marked as handled below.
                        if (useCount == faceCounts)
                        {
                            selectVolume = null;
                        }

                        if (selectVolume != null)
                        {
                            bodyVolumeList.Add(selectVolume);
                        }

                        if (seedGroup != null)
                        {
                            seedFaceDealed.AddRange(seedGroup.GroupFaces);
                        }
                        else if (selectVolume != null)
                        {
                            seedFaceDealed.AddRange(selectVolume.VolumeFaces);
                        }
                    }
                    else if (outerDoubles == 0 && innerDoubles > 0 && !outerInUse)
                    {
                        selectVolume = outerVolume;
                        useCount = outerCount;
                        // In the one-sided branches, the seed is marked as handled only when the
                        // chosen volume is kept.
                        if (useCount != faceCounts)
                        {
                            bodyVolumeList.Add(selectVolume);
                            if (seedGroup != null)
                            {
                                seedFaceDealed.AddRange(seedGroup.GroupFaces);
                            }
                            else
                            {
                                seedFaceDealed.AddRange(selectVolume.VolumeFaces);
                            }
                        }
                    }
                    else if (outerDoubles > 0 && innerDoubles == 0 && !innerInUse)
                    {
                        selectVolume = innerVolume;
                        useCount = innerCount;
                        if (useCount != faceCounts)
                        {
                            bodyVolumeList.Add(selectVolume);
                            if (seedGroup != null)
                            {
                                seedFaceDealed.AddRange(seedGroup.GroupFaces);
                            }
                            else
                            {
                                seedFaceDealed.AddRange(selectVolume.VolumeFaces);
                            }
                        }
                    }
                }
            }

            #endregion

            return result;
        }

        /// <summary>
        /// Returns the first non-empty enclosed volume, from the outside query and then the second
        /// query with false, that contains every live face of seedFaces. The first live face serves
        /// as the seed; null when there is no live face or neither volume contains them all.
        /// </summary>
        public static BodyVolume FindFaceEncloseVolume(ISolidBody targetBody, ICollection<IFace> seedFaces)
        {
            IFace seedFace = null;
            foreach (var face in seedFaces)
            {
                if (face == null || face.IsDeleted)
                {
                    continue;
                }

                seedFace = face;
                break;
            }

            if (seedFace == null)
            {
                return null;
            }

            const bool useFaceOutSide = true;
            const bool doubleSide = false;
            IList<BodyVolume> volumeList;
            volumeList = new List<BodyVolume>
            {
                targetBody.FaceEncloseVolume(seedFace, useFaceOutSide, true),
                targetBody.FaceEncloseVolume(seedFace, doubleSide, true)
            };
            foreach (var volume in volumeList)
            {
                if (volume == null || volume.VolumeFaces.Count <= 0)
                {
                    continue;
                }

                var isEnclose = true;
                foreach (var face in seedFaces)
                {
                    if (face != null && !face.IsDeleted && !volume.VolumeFaces.Contains(face))
                    {
                        isEnclose = false;
                        break;
                    }
                }

                if (isEnclose)
                {
                    return volume;
                }
            }

            return null;
        }

        /// <summary>
        /// Checks that groups could close off a volume. The list must be non-empty, no group may
        /// have laminar edges, and every general edge of the groups must touch at least two of the
        /// groups' general faces. Example: a general edge whose faces F1, F2, F3 include only F1
        /// among the general faces counts 1 and fails the check.
        /// </summary>
        public static bool ManifoldGroupsEncloseVolume(List<ManifoldConnectedGroup> manifoldGroups)
        {
            if (manifoldGroups.Count == 0)
            {
                return false;
            }

            var allgeneralEdges = new Set<IEdge>();
            var allgeneralFaces = new Set<IFace>();
            foreach (var group in manifoldGroups)
            {
                if (group.HasLaminarEdges)
                {
                    return false;
                }

                foreach (var edge in group.GeneralEdges)
                {
                    if (!allgeneralEdges.Contains(edge))
                    {
                        allgeneralEdges.Add(edge);
                    }
                }

                foreach (var face in group.GeneralFaces)
                {
                    if (!allgeneralFaces.Contains(face))
                    {
                        allgeneralFaces.Add(face);
                    }
                }
            }

            foreach (var edge in allgeneralEdges)
            {
                var bodyFaces = new List<IFace>(edge.Faces);
                var faceCount = 0;
                foreach (var face in bodyFaces)
                {
                    if (allgeneralFaces.Contains(face))
                    {
                        faceCount++;
                    }
                }

                if (faceCount < 2)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// True at the first edge of sourceSet also found in targetSet; an empty source gives
        /// false.
        /// </summary>
        public static bool EdgeSetsIntersect(Set<IEdge> sourceSet, Set<IEdge> targetSet)
        {
            foreach (var edge in sourceSet)
            {
                if (targetSet.Contains(edge))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Collects the general edges the two groups share and wraps them in a junction; null when
        /// they share none.
        /// </summary>
        public static ManifoldGroupJunction ManifoldGroupsIntersect(ManifoldConnectedGroup sourceGroup, ManifoldConnectedGroup targetGroup)
        {
            var sourceEdges = sourceGroup.GeneralEdges;
            var targetEdges = targetGroup.GeneralEdges;
            var jointEdges = new Set<IEdge>();
            foreach (var edge in sourceEdges)
            {
                if (targetEdges.Contains(edge))
                {
                    jointEdges.Add(edge);
                }
            }

            if (jointEdges.Count == 0)
            {
                return null;
            }

            return new ManifoldGroupJunction(sourceGroup, targetGroup, jointEdges);
        }

        /// <summary>
        /// Builds a junction with each other group in the list, skipping the source itself by
        /// reference and any group sharing no general edge.
        /// </summary>
        public static List<ManifoldGroupJunction> FindGroupJunctions(ManifoldConnectedGroup sourceGroup, IList<ManifoldConnectedGroup> targetGroups)
        {
            var jointList = new List<ManifoldGroupJunction>();
            ManifoldGroupJunction joint = null;
            foreach (var group in targetGroups)
            {
                if (ReferenceEquals(sourceGroup, group))
                {
                    continue;
                }

                joint = ManifoldGroupsIntersect(sourceGroup, group);
                if (joint != null)
                {
                    jointList.Add(joint);
                }
            }

            return jointList;
        }

        /// <summary>
        /// Equal counts plus every source edge found in the target means the two general edge sets
        /// hold the same edges.
        /// </summary>
        public static bool GroupsHaveSameGeneralEdges(ManifoldConnectedGroup sourceGroup, ManifoldConnectedGroup targetGroup)
        {
            var sourceEdges = sourceGroup.GeneralEdges;
            var targetEdges = targetGroup.GeneralEdges;
            if (sourceEdges.Count != targetEdges.Count)
            {
                return false;
            }

            var jointEdges = new Set<IEdge>();
            foreach (var edge in sourceEdges)
            {
                if (targetEdges.Contains(edge))
                {
                    jointEdges.Add(edge);
                }
            }

            if (jointEdges.Count != sourceEdges.Count)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Picks a point on the group: the midpoint of its first manifold edge when it has any;
        /// otherwise the first face for which the face overload finds a point. On failure,
        /// insidePoint is left at Origin.
        /// </summary>
        public static bool FindInsidePoint(ManifoldConnectedGroup sourceGroup, out Point3D insidePoint)
        {
            insidePoint = Point3D.Origin;
            var manifoldEdges = sourceGroup.ManifoldEdges;
            var theEdge = null as IEdge;
            foreach (var edge in manifoldEdges)
            {
                theEdge = edge;
                break;
            }

            if (theEdge != null)
            {
                insidePoint = theEdge.MidPoint;
                return true;
            }

            var groupFaces = sourceGroup.GroupFaces;
            foreach (var face in groupFaces)
            {
                if (FindInsidePoint(face, out insidePoint))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Tries each distinct edge of the face: takes the edge point at parameter 0, steps 0.00001
        /// against the face's outward normal there, and accepts the first stepped point the face
        /// contains. Example: edge point (1,0,0) with outward normal (1,0,0) tests (0.99999,0,0).
        /// Returns false with Origin when every edge's step falls outside the face.
        /// </summary>
        public static bool FindInsidePoint(IFace sourceFace, out Point3D insidePoint)
        {
            insidePoint = Point3D.Origin;
            const double distCof = 0.00001;
            var faceEdgeSet = new Set<IEdge>(sourceFace.Edges.Count);
            faceEdgeSet.AddRange(sourceFace.Edges);
            var param = 0.0;
            var foundPoint = false;
            foreach (var edge in faceEdgeSet)
            {
                var edgePoint = EdgeHelper.Point(edge, param);
                var edgeNormal = EdgeHelper.OutwardNormal(sourceFace, edge, edgePoint);
                var insideFacePoint = edgePoint + -distCof * edgeNormal;
                if (!sourceFace.ContainsPoint(insideFacePoint))
                {
                    continue;
                }

                insidePoint = insideFacePoint;
                foundPoint = true;
                break;
            }

            return foundPoint;
        }

        /// <summary>
        /// Asks the body whether testFaces contain the point, passing direction 1 for every face.
        /// </summary>
        public static bool PointInsideFaces(ISolidBody testBody, Point3D testPoint, ICollection<IFace> testFaces)
        {
            var countFaces = testFaces.Count;
            var testFaceList = new List<IFace>(countFaces);
            var testDirections = new List<int>(countFaces);
            testFaceList.AddRange(testFaces);
            for (var i = 0; i < countFaces; i++)
            {
                testDirections.Add(1);
            }

            var insideFaces = testBody.FacesContainPoint(testPoint, testFaceList, testDirections);
            return insideFaces;
        }

        /// <summary>
        /// Returns the first group whose faces include sourceFace; null for a null face or when no
        /// group holds it.
        /// </summary>
        public static ManifoldConnectedGroup FindFaceGroup(IFace sourceFace, IList<ManifoldConnectedGroup> manifoldGroups)
        {
            if (sourceFace == null)
            {
                return null;
            }

            foreach (var group in manifoldGroups)
            {
                if (group.GroupFaces.Contains(sourceFace))
                {
                    return group;
                }
            }

            return null;
        }

        /// <summary>
        /// Sums Area over all of the group's faces, with no deleted-face filter, and stores the
        /// total on the group.
        /// </summary>
        public static void SetGroupArea(ManifoldConnectedGroup group)
        {
            var totalArea = 0.0;
            foreach (var face in group.GroupFaces)
            {
                var objArea = face.Area;
                totalArea += objArea;
            }

            group.GroupArea = totalArea;
        }

        public static void SetGroupsArea(IList<ManifoldConnectedGroup> groupsList)
        {
            foreach (var group in groupsList)
            {
                SetGroupArea(group);
            }
        }

        /// <summary>
        /// Finds the volume around sourceGroup's first face: both enclosure sides are computed, and
        /// the side whose faces span the smaller bounding box is kept (the inside one on equal
        /// diameters). Every target group lying wholly in that volume is returned, once each.
        /// Example: outside diameter 5 against inside 20 keeps the outside. An empty source group
        /// returns false.
        /// </summary>
        public static bool FindGroupVolume(ISolidBody targetBody, ManifoldConnectedGroup sourceGroup, List<ManifoldConnectedGroup> targetGroups, out List<ManifoldConnectedGroup> volumeGroupList)
        {
            volumeGroupList = new List<ManifoldConnectedGroup>();
            const bool useFaceOutSide = true;
            var doubleSides = false;
            var seedFace = null as IFace;
            foreach (var face in sourceGroup.GroupFaces)
            {
                seedFace = face;
                break;
            }

            if (seedFace == null)
            {
                return false;
            }

            var outerVolume = targetBody.FaceEncloseVolume(seedFace, useFaceOutSide, true);
            var innerVolume = targetBody.FaceEncloseVolume(seedFace, doubleSides, true);
            var outerBox = Box.Empty;
            foreach (var face in outerVolume.VolumeFaces)
            {
                outerBox += face.GetBoundingBox(Matrix.Identity);
            }

            var innerBox = Box.Empty;
            foreach (var face in innerVolume.VolumeFaces)
            {
                innerBox += face.GetBoundingBox(Matrix.Identity);
            }

            Set<IFace> volumeFaces;
            if (innerBox.Diameter > outerBox.Diameter)
            {
                volumeFaces = outerVolume.VolumeFaces;
            }
            else
            {
                volumeFaces = innerVolume.VolumeFaces;
            }

            foreach (var group in targetGroups)
            {
                var groupFaces = group.GroupFaces;
                var allInVolume = true;
                foreach (var face in groupFaces)
                {
                    if (!volumeFaces.Contains(face))
                    {
                        allInVolume = false;
                        break;
                    }
                }

                if (allInVolume && !volumeGroupList.Contains(group))
                {
                    volumeGroupList.Add(group);
                }
            }

            return true;
        }

        /// <summary>
        /// Returns the edges of live faces that occur an odd number of times: each edge is toggled
        /// in and out of the set, so an edge shared by two faces in the collection cancels out.
        /// Example: two faces sharing edge e leave e out and keep their other edges. A single face
        /// skips the toggle and returns all its edges, or nothing if it is deleted.
        /// </summary>
        public static Set<IEdge> FindBoundaryEdges(ICollection<IFace> faces)
        {
            var boundaryEdges = new Set<IEdge>();
            if (faces.Count == 0)
            {
                return boundaryEdges;
            }

            if (faces.Count == 1)
            {
                var theFace = null as IFace;
                foreach (var face in faces)
                {
                    theFace = face;
                    break;
                }

                if (!theFace.IsDeleted)
                {
                    boundaryEdges.AddRange(theFace.Edges);
                }

                return boundaryEdges;
            }

            foreach (var face in faces)
            {
                if (face.IsDeleted)
                {
                    continue;
                }

                foreach (var edge in face.Edges)
                {
                    // Remove returns false when the edge was not present, which is the only case
                    // that adds it.
                    if (!boundaryEdges.Remove(edge))
                    {
                        boundaryEdges.Add(edge);
                    }
                }
            }

            return boundaryEdges;
        }

        /// <summary>
        /// Collects the faces across the pattern's boundary edges that are not part of the pattern,
        /// each once.
        /// </summary>
        public static Set<IFace> FindSubStrateFaces(Set<IFace> patternFaces)
        {
            var substrateFaces = new Set<IFace>();
            var boundaryEdges = FindBoundaryEdges(patternFaces);
            foreach (var edge in boundaryEdges)
            {
                foreach (var face in edge.Faces)
                {
                    if (!patternFaces.Contains(face) && !substrateFaces.Contains(face))
                    {
                        substrateFaces.Add(face);
                    }
                }
            }

            return substrateFaces;
        }

        /// <summary>
        /// True when the transform keeps a plane or cylinder on itself. For a plane, a rotation
        /// must be about its normal and a translation must lie within it. For a cylinder, a
        /// rotation must be about its axis, and otherwise only a zero or axial translation passes.
        /// Other surface types give false.
        /// </summary>
        public static bool IsTransformationAlongSurface(Matrix matrix, ISurface surface)
        {
            var line = null as ILine;
            double angle;
            // line is dereferenced below only when isRotation is true.
            var isRotation = matrix.TryGetRotation(out line, out angle);
            if (surface is IPlane planeSurface)
            {
                if (isRotation && !line.Direction.IsParallelTo(planeSurface.DirZ))
                {
                    return false;
                }

                if (!matrix.Translation.Direction.IsZero && !matrix.Translation.Direction.IsPerpendicularTo(planeSurface.DirZ))
                {
                    return false;
                }
                return true;
            }
            
            if (!(surface is ICylinder shaftSurface))
            {
                return false;
            }
            // For a cylinder, a rotation passes only when its line coincides with the cylinder
            // axis, and the translation part is not tested separately in that case.
            if (isRotation)
            {
                return GeometryComparisonHelper.CoincidentForms(line, shaftSurface.Axis);
            }

            if (matrix.Translation.Direction.IsZero ||
                matrix.Translation.Direction.IsParallelTo(shaftSurface.DirZ))
            {
                return true;
            }

            return false;
        }
        
        /// <summary>
        /// Passes when every face bordering the pattern is a plane or cylinder and every matrix
        /// keeps each such surface on itself. No bordering faces or no matrices gives true; the
        /// first failing face or matrix returns false.
        /// </summary>
        public static bool FindCompatiblePattern(Set<IFace> patternFaces, ICollection<Matrix> matrices)
        {
            var substrateFaces = FindSubStrateFaces(patternFaces); //主面
            foreach (var face in substrateFaces)
            {
                var substrateType = face.SurfaceType;
                if (substrateType != SurfaceType.Plane && substrateType != SurfaceType.Cylinder)
                {
                    return false;
                }

                foreach (var matrix in matrices)
                {
                    if (!IsTransformationAlongSurface(matrix, face.Surface))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Removes null and deleted entries; removals are made on the modifier obtained from
        /// GetModifier rather than on the collection being enumerated, and the using block ends the
        /// modifier. A null collection is ignored.
        /// </summary>
        public static void RemoveDeletedTopology<TEval>(ICollection<TEval> topols)
            where TEval : class, ITopology
        {
            if (topols == null)
            {
                return;
            }

            using (var elem = topols.GetModifier())
            {
                foreach (var index in topols)
                {
                    if (index == null || index.IsDeleted)
                    {
                        elem.Remove(index);
                    }
                }
            }
        }

        /// <summary>
        /// Extends the edge's parameter curve on the face. Line-like pcurves may grow by 100 times
        /// their parameter span, others by one span. With ptToExtend given, only the end nearer to
        /// it grows: the low end when the surface point at the pcurve start lies within tolerance
        /// of ptToExtend, otherwise the high end. Without it, both ends grow. Example: range [0,2]
        /// on a line with the point at the start becomes [-200,2]; a curved pcurve with the point
        /// at the end becomes [0,4]. Returns null when the edge has no pcurve on the face.
        /// </summary>
        public static ISpline ExtendPCurve(IEdge edge, IFace face, Point3D? ptToExtend)
        {
            var bsplineData = edge.GetPCurve(face);
            if (!(bsplineData is null))
            {
                var edgePCurve = SplineCurve.Create(bsplineData); 
                var isLinePCurve = CurveSimplifyHelper.SimplifyCurveToLine(edgePCurve) is null ? false : true;
                var startPoint = edgePCurve.Evaluate(edgePCurve.Parameterization.Range.Start).Point;
                // The pcurve's start point supplies the UV parameter, through its X and Y, for
                // evaluating the face surface.
                var pcurveParam = new ParamUV(startPoint.X, startPoint.Y);
                var tolerance = Accuracy.LengthAccuracy;
                // The match tolerance is the largest of the global length accuracy, the edge
                // precision and both vertex precisions.
                tolerance = Math.Max(tolerance, edge.Precision);
                tolerance = Math.Max(tolerance, edge.Start.ComputePrecision());
                tolerance = Math.Max(tolerance, edge.End.ComputePrecision());
                var shortenBefore = ptToExtend.HasValue && (face.Evaluate(pcurveParam).Point - ptToExtend.Value).Magnitude < tolerance;
                var extendRange = edgePCurve.Parameterization.Range;
                var extendLengthLimit = (isLinePCurve ? 100 : 1) * Math.Abs(extendRange.Span);
                var extendLength = extendRange;
                if (!(ptToExtend is null))
                {
                    extendLength = shortenBefore ? new Interval(extendRange.Low - extendLengthLimit, extendRange.High) : new Interval(extendRange.Low, extendRange.High + extendLengthLimit);
                }
                else
                {
                    extendLength = new Interval(extendRange.Low - extendLengthLimit, extendRange.High + extendLengthLimit);
                }
                return edgePCurve.Extend(extendLength, true);
            }

            return null;
        }

        
        /// <summary>
        /// True for a live edge of manifold type with exactly one face, two distinct non-null
        /// vertices and at least one vertex that touches no other edge. Example: start vertex on
        /// two edges and end vertex only on this one gives true; both vertices shared gives false.
        /// </summary>
        public static bool EdgeWithinFace(IEdge edge)
        {
            if (edge == null || edge.IsDeleted)
            {
                return false;
            }

            if (edge.Type != EdgeType.Manifold || edge.Faces.Count != 1 ||
                (edge.Start == edge.End || edge.Start == null) || edge.End == null)
            {
                return false;
            }

            if (edge.Start.Edges.Count > 1 && edge.End.Edges.Count > 1)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns the largest precision among the edge and its vertices that have one, or null
        /// when none does. Example: no edge precision, start 1e-6, end 3e-6 gives 3e-6.
        /// </summary>
        public static double? GetEdgePrecision(IEdge edge)
        {
            double? precision = null;
            if (edge.HasPrecision)
            {
                precision = edge.Precision;
            }

            if (!(edge.Start is null) && edge.Start.HasPrecision)
            {
                precision = precision.HasValue ? Math.Max(precision.Value, edge.Start.ComputePrecision()) : edge.Start.ComputePrecision();
            }

            if (!(edge.End is null) && edge.End.HasPrecision)
            {
                precision = precision.HasValue ? Math.Max(precision.Value, edge.End.ComputePrecision()) : edge.End.ComputePrecision();
            }

            return precision;
        }

        /// <summary>
        /// Tries a plain imprint first; only when it fails and a precision is known does it retry
        /// through ImprintConnectedCurves at that precision.
        /// </summary>
        public static bool FaceImprintCurve(IFace face, ITrimmedCurve trimmedCurve, double? precision, ITracker tracker)
        {
            bool result;

            result = face.ImprintCurve(trimmedCurve, tracker);
            if (precision.HasValue && !result)
            {
                result = face.ImprintConnectedCurves(CollectionHelper.Create(trimmedCurve), precision.Value, tracker);
            }

            return result;
        }

        /// <summary>
        /// For a dangling edge, builds a trimmed curve over the edge's whole underlying curve and
        /// imprints it while keeping the edge. Returns null when that curve already ends at the
        /// edge's own end points, because there is nothing to extend.
        /// </summary>
        public static ITrimmedCurve UntrimmedEdgesWithinFace(IFace face, IEdge edge)
        {
            if (!EdgeWithinFace(edge))
            {
                return null;
            }

            var addStartTrimmedCurve = edge.Start.Edges.Count == 1;
            var addEndTrimmedCurve = edge.End.Edges.Count == 1;

            var ttrimmedCurve = TrimmedCurve.Create(edge.Curve);
            if (ttrimmedCurve.StartPoint == edge.StartPoint && ttrimmedCurve.EndPoint == edge.EndPoint)
            {
                return null;
            }

            return ExtendEdgeByImprintCurve(face, edge, addStartTrimmedCurve, addEndTrimmedCurve, ttrimmedCurve, false);
        }

        /// <summary>
        /// Extends a dangling edge along its pcurve. The free end is the aim point when exactly one
        /// end is free; with both ends free, both extend. The extended pcurve is mapped to a curve
        /// on the face surface, which must come back as one curve, and imprinted after removing the
        /// original edge. If the imprint path yields nothing, the curve is projected onto the body
        /// as a fallback.
        /// </summary>
        public static ITrimmedCurve ExtendPCurvesOfEdgesWithinFace(IFace face, IEdge edge)
        {
            if (!EdgeWithinFace(edge))
            {
                return null;
            }

            var addStartTrimmedCurve = edge.Start.Edges.Count == 1;
            var addEndTrimmedCurve = edge.End.Edges.Count == 1;

            var aimPosition = null as Point3D?;
            if (addStartTrimmedCurve && !addEndTrimmedCurve)
            {
                aimPosition = edge.StartPoint;
            }

            if (addEndTrimmedCurve && !addStartTrimmedCurve)
            {
                aimPosition = edge.EndPoint;
            }

            var trimmedCurveT = ExtendPCurve(edge, face, aimPosition);
            if (trimmedCurveT is null)
            {
                return null;
            }

            var eCurveBsplineData = trimmedCurveT.GetBSplineData();
            var ttrimmedCurves = DefaultModeler.Modeler.CreateSplineUV(eCurveBsplineData, face.Surface);
            if (ttrimmedCurves.Count != 1)
            {
                return null;
            }

            var ttrimmedCurve = ttrimmedCurves.GetFirstMember();
            var tedge = ExtendEdgeByImprintCurve(face, edge, addStartTrimmedCurve, addEndTrimmedCurve, ttrimmedCurve, true)??ProjectCurveToOneFaceSolid(face.Body as ISolidBody, ttrimmedCurve);
            return tedge;
        }

        /// <summary>
        /// Works only on a one-face body: it finds the closest point between body and curve,
        /// projects the curve along the face normal at that point, and returns a copy of the single
        /// projected curve, or null when there is not exactly one.
        /// </summary>
        public static ITrimmedCurve ProjectCurveToOneFaceSolid(ISolidBody body, ITrimmedCurve curve)
        {
            if (body.Faces.Count != 1)
            {
                return null;
            }

            var face = body.Faces.GetFirstMember();

            using (new ModelerTransaction())
            {
                var result = DefaultModeler.Modeler.TryGetClosestSpan(body, curve, out var point, out var _, out var _);
                if (result is false)
                {
                    return null;
                }

                var projectDirection = FaceGeometry.Normal(face, point);
                var options = new ImprintOptionsStruct(true, false, true, false, false, 0);

                var imprintedEdges = DefaultModeler.Modeler.GetProjectedCurves(new[] {curve}, projectDirection, body, options, null);
                if (imprintedEdges is null || imprintedEdges.Count != 1)
                {
                    return null;
                }

                var imprintedHitCurve = TrimmedCurve.Copy(imprintedEdges.GetFirstMember());

                return imprintedHitCurve;
            }
        }

        /// <summary>
        /// Imprints newTrimmedCurve on the face inside a modeler transaction and works out how far
        /// the original edge now reaches along it. The precision and end points are read before the
        /// optional deletion because the edge is gone afterwards. Without deletion, new edges are
        /// chained outward from the original end points. With deletion, the new edges are grouped
        /// and the chain nearest both original ends is used. The result is the new curve trimmed to
        /// the extended range, or null when nothing usable was imprinted.
        /// </summary>
        public static ITrimmedCurve ExtendEdgeByImprintCurve(IFace face, IEdge edge, bool extendStart, bool extendEnd, ITrimmedCurve newTrimmedCurve, bool removeBeforeImprint)
        {
            using (var tran = new ModelerTransaction())
            {
                var precision = GetEdgePrecision(edge);

                var edgeStartPoint = edge.StartPoint;
                var edgeEndPoint = edge.EndPoint;
                if (removeBeforeImprint)
                {
                    face.Body.DeleteMergeableEdges(new[] {edge});
                }

                var imprintTracker = new SubdivideTracker();
                if (FaceImprintCurve(face, newTrimmedCurve, precision, imprintTracker) is false)
                {
                    return null;
                }

                // Projecting the original end points gives the curve range the edge already
                // covers; every later range is measured against it.
                var imprintStart = newTrimmedCurve.Curve.ProjectPoint(edgeStartPoint).Param;
                var imprintEnd = newTrimmedCurve.Curve.ProjectPoint(edgeEndPoint).Param;
                var imprintParamRange = newTrimmedCurve.Curve.Parameterization.CreateInterval(imprintStart, imprintEnd);
                var trimmedCurveParamRange = imprintParamRange;
                if (!removeBeforeImprint)
                {
                    var newEdges = new List<IEdge>(imprintTracker.NewEdges);
                    // Each pass consumes new edges that touch the current start or end and moves
                    // that end to the edge's far vertex; passes repeat until one consumes nothing.
                    // Example: end P with e1(P-Q) and e2(Q-R) moves the end to Q, then R, in one
                    // or two passes depending on enumeration order.
                    while (newEdges.Count > 0)
                    {
                        var edgeCount = newEdges.Count;
                        using (var elem = newEdges.GetModifier())
                        {
                            foreach (var testEdge in newEdges)
                            {
                                var findedge = false;
                                if (extendStart)
                                {
                                    if (edgeStartPoint == testEdge.StartPoint)
                                    {
                                        findedge = true;
                                        edgeStartPoint = testEdge.EndPoint;
                                    }
                                    else if (edgeStartPoint == testEdge.EndPoint)
                                    {
                                        findedge = true;
                                        edgeStartPoint = testEdge.StartPoint;
                                    }
                                }

                                if (extendEnd && !findedge)
                                {
                                    if (edgeEndPoint == testEdge.StartPoint)
                                    {
                                        findedge = true;
                                        edgeEndPoint = testEdge.EndPoint;
                                    }
                                    else if (edgeEndPoint == testEdge.EndPoint)
                                    {
                                        findedge = true;
                                        edgeEndPoint = testEdge.StartPoint;
                                    }
                                }

                                if (findedge)
                                {
                                    elem.Remove(testEdge);
                                }
                            }
                        }

                        if (edgeCount == newEdges.Count)
                        {
                            break;
                        }
                    }

                    // No edge consumed means the imprint did not connect to the original ends, so
                    // no extension is returned.
                    if (newEdges.Count == imprintTracker.NewEdges.Count)
                    {
                        return null;
                    }

                    var trimStart = newTrimmedCurve.Curve.ProjectPoint(edgeStartPoint).Param;
                    // The new start and end parameters are clamped against the low and high of the
                    // original range through ClampMax and ClampMin.
                    trimStart = newTrimmedCurve.Curve.Parameterization.ClampMax(trimStart, imprintParamRange.Low);
                    var trimEnd = newTrimmedCurve.Curve.ProjectPoint(edgeEndPoint).Param;
                    trimEnd = newTrimmedCurve.Curve.Parameterization.ClampMin(trimEnd, imprintParamRange.High);
                    trimmedCurveParamRange =
                        newTrimmedCurve.Curve.Parameterization.CreateInterval(trimStart, trimEnd);
                }
                else
                {
                    var mainEdgeGroup = null as ConnectedEdgeGroup;
                    var junctEdgeGroups = FindConnectedEdgeGroups(imprintTracker.NewEdges);
                    // When the imprint splits into several chains, the chain nearest the original
                    // start and the one nearest the original end must be the same chain, otherwise
                    // no chain is chosen.
                    if (!junctEdgeGroups.TryGetSingleMember(out mainEdgeGroup))
                    {
                        var distStart = 0.0;
                        var groupStart = null as ConnectedEdgeGroup;
                        var distEnd = 0.0;
                        var groupEnd = null as ConnectedEdgeGroup;

                        foreach (var edgeGroup in junctEdgeGroups)
                        {
                            var groupDistStart = null as double?;
                            var groupDistEnd = null as double?;
                            foreach (var groupEdge in edgeGroup.GroupEdges)
                            {
                                // Distances are squared magnitudes from each original end point to
                                // its projection on each chain edge; only comparisons need them.
                                var tdist = (groupEdge.ProjectPoint(edgeStartPoint).Point - edgeStartPoint).MagnitudeSquared;
                                if (!groupDistStart.HasValue || tdist < groupDistStart.Value)
                                {
                                    groupDistStart = tdist;
                                }

                                tdist = (groupEdge.ProjectPoint(edgeEndPoint).Point - edgeEndPoint).MagnitudeSquared;
                                if (!groupDistEnd.HasValue || tdist < groupDistEnd.Value)
                                {
                                    groupDistEnd = tdist;
                                }
                            }

                            if (groupStart == null || groupDistStart < distStart)
                            {
                                groupStart = edgeGroup;
                                distStart = groupDistStart.Value;
                            }

                            if (groupEnd == null || groupDistEnd < distEnd)
                            {
                                groupEnd = edgeGroup;
                                distEnd = groupDistEnd.Value;
                            }
                        }

                        if (ReferenceEquals(groupStart, groupEnd))
                        {
                            mainEdgeGroup = groupStart;
                        }
                    }

                    if (mainEdgeGroup is null)
                    {
                        return null;
                    }

                    var mainStart = newTrimmedCurve.Curve.ProjectPoint(mainEdgeGroup.StartVertex.Position).Param;
                    var mainEnd = newTrimmedCurve.Curve.ProjectPoint(mainEdgeGroup.EndVertex.Position).Param;
                    var mainParamRange = newTrimmedCurve.Curve.Parameterization.CreateInterval(mainStart, mainEnd);
                    // The original range is clamped into the chosen chain's range, so the kept
                    // part lies on imprinted edges.
                    imprintParamRange = newTrimmedCurve.Curve.Parameterization.Clamp(imprintParamRange, mainParamRange);
                    var startDist = (newTrimmedCurve.Curve.Evaluate(imprintParamRange.Low).Point - edgeStartPoint).MagnitudeSquared;
                    // reversed is true when the high end of the clamped range lies closer to the
                    // original start, meaning the curve runs opposite to the edge.
                    var reversed = startDist > (newTrimmedCurve.Curve.Evaluate(imprintParamRange.High).Point - edgeStartPoint).MagnitudeSquared;
                    var trimStart = imprintParamRange.Low;
                    // Each requested end is pushed out to the chain's limit on the matching side
                    // of the curve. Example: extendStart only, not reversed, gives main low to
                    // imprint high.
                    if (((extendStart && !reversed)) || (extendEnd && reversed))
                    {
                        trimStart = mainParamRange.Low;
                    }

                    var trimEnd = imprintParamRange.High;
                    if (((extendEnd && !reversed)) || (extendStart && reversed))
                    {
                        trimEnd = mainParamRange.High;
                    }

                    trimmedCurveParamRange = new Interval(trimStart, trimEnd);
                }

                var resultTrimmedCurve = TrimmedCurve.Create(newTrimmedCurve.Curve, trimmedCurveParamRange);
                return resultTrimmedCurve;
            }
        }

        /// <summary>
        /// Swaps a dangling edge for the imprint of trimmedCurve inside a transaction. The edge is
        /// deleted as mergeable and must really be gone while the face survives; the imprint must
        /// succeed and, unless allowMultiSegment is set, yield exactly one new edge. On success,
        /// the caller's tracker sees the new edges as a split of the old edge instead of as
        /// creations. On failure, newEdges still holds the original edge.
        /// </summary>
        public static bool ReplaceEdgesWithinFaceByNewTrimmedCurve(IFace face, IEdge edge, ITrimmedCurve trimmedCurve, bool allowMultiSegment, out ICollection<IEdge> newEdges, ITracker tracker)
        {
            newEdges = new List<IEdge>();
            newEdges.Add(edge);
            if (trimmedCurve is null || !EdgeWithinFace(edge))
            {
                return false;
            }

            using (var tran = new Transaction())
            {
                using (var filterTrack = new BufferedTrackerBlock(tracker))
                {
                    var precision = GetEdgePrecision(edge);
                    face.Body.DeleteMergeableEdges(new[] {edge}, filterTrack.Tracker);
                    if (!edge.IsDeleted || face.IsDeleted)
                    {
                        filterTrack.Cancel();
                        return false;
                    }

                    var subDivideTrack = new SubdivideTracker();
                    var combinTrack = new CompoundTracker(new ITracker[] {subDivideTrack, filterTrack.Tracker} );
                    var newEdge = null as IEdge;
                    // Precedence makes this a failure when the imprint fails, or when it yields
                    // other than exactly one edge while allowMultiSegment is false.
                    if (!FaceImprintCurve(face, trimmedCurve, precision, combinTrack)||!subDivideTrack.NewEdges.TryGetSingleMember(out newEdge) && !allowMultiSegment)
                    {
                        filterTrack.Cancel();
                        return false;
                    }

                    // Creation events for the new edges are withdrawn so the tracker records only
                    // the split of the old edge.
                    if (!(filterTrack.Tracker is null))
                    {
                        foreach (var cons in subDivideTrack.NewEdges)
                        {
                            filterTrack.Tracker.RemoveCreateEvent(cons);
                        }

                        filterTrack.Tracker.OnSplitEdge(edge, subDivideTrack.NewEdges);
                        filterTrack.Commit();
                    }

                    tran.Commit();
                    newEdges = new List<IEdge>(subDivideTrack.NewEdges);
                    return true;
                }
            }
        }

        /// <summary>
        /// Extends a dangling edge until both ends meet other edges, then returns the extension
        /// curves without the original span. The edge is first replaced by its full underlying
        /// curve; resulting edges that still dangle are re-extended along their pcurves until a
        /// pass changes nothing. The method fails if any live result still dangles or the survivors
        /// do not form exactly one chain. Chain edges nearest the original start and end are
        /// trimmed at the projected end points, and every other chain edge is copied whole.
        /// </summary>
        public static bool TryExtendEdgesWithinFaceTillMeetOneEdge(ISolidBody body, IFace face, IEdge edge,
            ICollection<ITrimmedCurve> extendedCurves)
        {
            if (!EdgeWithinFace(edge))
            {
                return false;
            }

            var edgeStart = edge.StartPoint;
            var edgeEnd = edge.EndPoint;
            ICollection<IEdge> resultEdges;
            using (new ModelerTransaction())
            {
                var ttrimmedCurve = UntrimmedEdgesWithinFace(face, edge);
                // When the first replacement fails, resultEdges holds the original edge, so the
                // loop below still tries to extend it.
                ReplaceEdgesWithinFaceByNewTrimmedCurve(face, edge, ttrimmedCurve, false, out resultEdges, null);
                var loop = true;
                // Each successful replacement adds its new edges to the working collection and
                // schedules another pass, so extension repeats until nothing changes.
                while (loop)
                {
                    loop = false;
                    using (var elem = resultEdges.GetModifier())
                    {
                        foreach (var innerEdge in resultEdges)
                        {
                            if (EdgeWithinFace(innerEdge))
                            {
                                ttrimmedCurve = ExtendPCurvesOfEdgesWithinFace(face, innerEdge);
                                if (!ReplaceEdgesWithinFaceByNewTrimmedCurve(face, innerEdge, ttrimmedCurve, true,
                                    out var addedEdges, null))
                                {
                                    continue;
                                }

                                loop = true;
                                foreach (var resultEdge in addedEdges)
                                {
                                    elem.Add(resultEdge);
                                }
                            }
                        }
                    }
                }

                foreach (var edgeToCheck in resultEdges)
                {
                    if (!edgeToCheck.IsDeleted && EdgeWithinFace(edgeToCheck))
                    {
                        return false;
                    }
                }

                RemoveDeletedTopology(resultEdges);
                var edgeConGroup = null as ConnectedEdgeGroup;
                if (!FindConnectedEdgeGroups(resultEdges).TryGetSingleMember(out edgeConGroup))
                {
                    return false;
                }

                var projParamStartMin = 0.0;
                var projParamStartMinIndex = null as int?;
                var projParamEndMin = 0.0;
                var projParamEndMinIndex = null as int?;


                // Finds the chain edges whose projections lie nearest the original start and end;
                // equal distances keep the earlier index.
                for (var i = 0; i < edgeConGroup.GroupEdges.Count; i++)
                {
                    var checkEdge = edgeConGroup.GroupEdges[i];
                    var tMin = (checkEdge.ProjectPoint(edgeStart).Point - edgeStart).MagnitudeSquared;
                    if (!projParamStartMinIndex.HasValue || tMin < projParamStartMin)
                    {
                        projParamStartMinIndex = i;
                        projParamStartMin = tMin;
                    }

                    tMin = (checkEdge.ProjectPoint(edgeEnd).Point - edgeEnd).MagnitudeSquared;
                    if (projParamEndMinIndex.HasValue && !(tMin < projParamEndMin))
                    {
                        continue;
                    }

                    {
                        projParamEndMinIndex = i;
                        projParamEndMin = tMin;
                    }
                }

                for (var i = 0; i < edgeConGroup.GroupEdges.Count; i++)
                {
                    var middEdge = edgeConGroup.GroupEdges[i];
                    if (i != projParamStartMinIndex && i != projParamEndMinIndex)
                    {
                        extendedCurves.Add(TrimmedCurve.Copy(middEdge));
                    }
                    else if (i == projParamStartMinIndex && i == projParamEndMinIndex)
                    {
                        // The start and end fall on one edge: the span between them is cut out and
                        // the pieces before and after are kept. Example: interval [0,10] with the
                        // start at 3 and the end at 7 keeps [0,3] and [7,10]; when both pieces
                        // have zero length, the whole edge is copied.
                        var startParam = middEdge.ProjectPoint(edgeStart).Param;
                        var endParam = middEdge.ProjectPoint(edgeEnd).Param;
                        var tinverval = new Interval(startParam, endParam);
                        tinverval = middEdge.Curve.Parameterization.Clamp(tinverval, middEdge.Interval);
                        var edgeInterval1 = middEdge.Curve.Parameterization.CreateInterval(middEdge.Interval.Low, tinverval.Low);
                        var edgeInterval2 = middEdge.Curve.Parameterization.CreateInterval(tinverval.High, middEdge.Interval.High);
                        if (Accuracy.LengthIsPositive(edgeInterval1.Span))
                        {
                            extendedCurves.Add(new TrimmedCurve(middEdge.Curve, edgeInterval1));
                        }

                        if (Accuracy.LengthIsPositive(edgeInterval2.Span))
                        {
                            extendedCurves.Add(new TrimmedCurve(middEdge.Curve, edgeInterval2));
                        }

                        if (Accuracy.LengthIsZero(edgeInterval1.Span) && Accuracy.LengthIsZero(edgeInterval2.Span))
                        {
                            extendedCurves.Add(TrimmedCurve.Copy(middEdge));
                        }
                    }
                    else if (i == projParamStartMinIndex && i != projParamEndMinIndex)
                    {
                        var startParam = middEdge.ProjectPoint(edgeStart).Param;
                        // Only the start lies on this edge: the piece on the side of the start
                        // away from the original end is kept, chosen by which end point of the
                        // edge lies farther from that end.
                        if ((middEdge.StartPoint - edgeEnd).MagnitudeSquared > (middEdge.EndPoint - edgeEnd).MagnitudeSquared)
                        {
                            var edgeInterval = middEdge.Curve.Parameterization.CreateInterval(middEdge.Interval.Low, startParam);
                            if (Accuracy.LengthIsPositive(edgeInterval.Span))
                            {
                                extendedCurves.Add(new TrimmedCurve(middEdge.Curve, edgeInterval));
                            }
                        }
                        else
                        {
                            var edgeInterval = middEdge.Curve.Parameterization.CreateInterval(startParam, middEdge.Interval.High);
                            if (Accuracy.LengthIsPositive(edgeInterval.Span))
                            {
                                extendedCurves.Add(new TrimmedCurve(middEdge.Curve, edgeInterval));
                            }
                        }
                    }
                    else
                    {
                        // Only the end lies on this edge: the piece on the side of the end away
                        // from the original start is kept, chosen the same way as for the start.
                        var endParam = middEdge.ProjectPoint(edgeEnd).Param;
                        if ((middEdge.StartPoint - edgeStart).MagnitudeSquared > (middEdge.EndPoint - edgeStart).MagnitudeSquared)
                        {
                            var edgeInterval = middEdge.Curve.Parameterization.CreateInterval(middEdge.Interval.Low, endParam);
                            if (Accuracy.LengthIsPositive(edgeInterval.Span))
                            {
                                extendedCurves.Add(new TrimmedCurve(middEdge.Curve, edgeInterval));
                            }
                        }
                        else
                        {
                            var edgeInterval = middEdge.Curve.Parameterization.CreateInterval(endParam, middEdge.Interval.High);
                            if (Accuracy.LengthIsPositive(edgeInterval.Span))
                            {
                                extendedCurves.Add(new TrimmedCurve(middEdge.Curve, edgeInterval));
                            }
                        }
                    }
                }
            }

            return true;
        }
        #endregion
        #endregion
    }
}
