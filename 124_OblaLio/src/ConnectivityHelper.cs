/*
 * Finds connected structures in a model's topology: closed planar loops, laminar and face loops,
 * tangent edge chains, tangent and connected groups of faces, shared faces and edges, and loops of
 * block edges. Many public methods take nominal edges or faces, resolve them to their master
 * occurrence, work on the master's modeler edges, faces and vertices, and map results back through
 * GetDesignEdge or GetDesignFace and GetEquivalentOccurrence into the caller's part or body
 * occurrence. The planar loop search keeps a path on a Stack of the nested LoopEdgeNode and
 * extends it depth-first with backtracking. Edge walks step from one end of an edge to a neighbour
 * at that end, then continue from the neighbour's far end, found by comparing squared distances to
 * the shared point. No state is kept between calls apart from the static angular tolerance.
 */
using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Collections;

namespace OblaLio
{
    /// <summary>
    /// Every method here is static. The nested LoopEdgeNode carries the only per-search state, and
    /// each search creates its own instances.
    /// </summary>
    public class ConnectivityHelper
    {
        /// <summary>
        /// Tolerance passed to Direction.IsOppositeTo in GetTangentEdge. It therefore affects every
        /// tangent walk built on that method: GetTangentChain, GetTangentEdgeChains and
        /// GetEdgeChainSegment.
        /// </summary>
        private static readonly double angularThreshold = 0.016;

        /// <summary>
        /// One step of a path of edges searched for a closed planar loop. It holds the edge, the
        /// vertex through which the path leaves it, the candidate next edges at that vertex, the
        /// plane once known, and a cursor (excludeEdge) naming the last branch tried from this
        /// step. Nodes sit on a Stack whose top is the newest step, so popping the top is how the
        /// search backtracks.
        /// </summary>
        private class LoopEdgeNode
        {
            /// <summary>
            /// Callers set plane first and only then call UpdateNextPlanarEdges, because the
            /// candidate filter reads plane.
            /// </summary>
            public LoopEdgeNode(IEdge edge, IVertex vertex)
            {
                this.edge = edge;
                this.vertex = vertex;
                // nextEdges starts empty, with room for every edge at vertex, which is the most it
                // can receive.
                nextEdges = new List<IEdge>(vertex.Edges.Count);
                plane = null;
                excludeEdge = null;
            }

            /// <summary>
            /// Returns the end of edge that is not vertex, or null when vertex is neither end. For
            /// an edge whose Start and End are the same vertex, the first test matches and End is
            /// returned.
            /// </summary>
            public IVertex OtherVertex
            {
                get { return (edge.Start == vertex) ? edge.End : ((edge.End == vertex) ? edge.Start : null); }
            }

            /// <summary>
            /// Appends each other edge at vertex that may follow edge in a planar loop: one whose
            /// form coincides with edge's, one lying in plane once a plane is known, or, while
            /// plane is null, one that makes a planar pair with edge. It appends without clearing,
            /// so a second call would add the same edges again.
            /// </summary>
            public void UpdateNextPlanarEdges()
            {
                // A node with no edge or no vertex keeps an empty candidate list, so the search
                // cannot step on from it.
                if (edge != null && vertex != null)
                {
                    foreach (IEdge otherEdge in vertex.Edges)
                    {
                        if (edge != otherEdge)
                        {
                            if (GeometryComparisonHelper.CoincidentForms(edge, otherEdge))
                                nextEdges.Add(otherEdge);
                            else if (plane != null && plane.ContainsCurve(otherEdge))
                                nextEdges.Add(otherEdge);
                            else if (plane == null && TrimmedCurve.IsPlanarSet(new ITrimmedCurve[] { edge, otherEdge }))
                                nextEdges.Add(otherEdge);
                        }
                    }
                }
            }

            /// <summary>
            /// Finds a vertex shared by the two edges and reports refEdge's other end as
            /// nextVertex, so the path can move on through refEdge. It returns false, with both
            /// outputs null, when the edges share no vertex.
            /// </summary>
            public static bool GetCommonNextVertex(IEdge seedEdge, IEdge refEdge,
                                                   out IVertex commVertex, out IVertex nextVertex)
            {
                commVertex = nextVertex = null;
                // The seed's Start is tested against refEdge's Start and End, then the seed's End
                // likewise, and the first match wins. Example: seed Q→P and ref P→Q. Start==Start
                // fails, Start==End matches, so commVertex is Q and nextVertex is P.
                if (seedEdge.Start == refEdge.Start)
                {
                    commVertex = refEdge.Start;
                    nextVertex = refEdge.End;
                }
                else if (seedEdge.Start == refEdge.End)
                {
                    commVertex = refEdge.End;
                    nextVertex = refEdge.Start;
                }
                else if (seedEdge.End == refEdge.Start)
                {
                    commVertex = refEdge.Start;
                    nextVertex = refEdge.End;
                }
                else if (seedEdge.End == refEdge.End)
                {
                    commVertex = refEdge.End;
                    nextVertex = refEdge.Start;
                }
                else
                    return false;

                return true;
            }

            /// <summary>
            /// Orders the given edges into one connected path, oldest at the bottom of the stack.
            /// It starts from the first member and repeatedly takes a remaining edge that the
            /// previous node lists as a planar successor.
            /// </summary>
            public static Stack<LoopEdgeNode> ConverToLoopedPlanarEdgeNodes(ICollection<IEdge> edges)
            {
                // An empty input gives null rather than an empty stack, and
                // TryGetLoopedPlanarEdges checks for both.
                if (edges.IsEmpty())
                    return null;

                Stack<LoopEdgeNode> loopedNodes = new Stack<LoopEdgeNode>(edges.Count);
                Set<IEdge> edgesLeft = new Set<IEdge>(edges);
                Set<ITrimmedCurve> curves = new Set<ITrimmedCurve>();
                IPlane plane = null;
                LoopEdgeNode pre = null;

                while (!edgesLeft.IsEmpty())
                {
                    IEdge seedEdge = null;
                    IVertex commVertex = null;
                    IVertex nextVertex = null;
                    // The first node uses seedEdge's Start as its leaving vertex. The path
                    // therefore grows from Start, and ExtendingLoopedPlanarEdgeNodes later takes
                    // the other end, End, as the point where the loop must close.
                    if (pre == null)
                    {
                        seedEdge = edgesLeft.GetFirstMember();
                        nextVertex = seedEdge.Start;
                    }
                    else
                    {
                        // Only an edge that pre listed as a planar successor and that really
                        // shares a vertex with pre.edge is taken. The first such edge in edgesLeft
                        // order wins, and its far vertex becomes the new node's leaving vertex.
                        foreach (IEdge edge in edgesLeft)
                        {
                            if (pre.nextEdges.Contains(edge) && GetCommonNextVertex(pre.edge, edge, out commVertex, out nextVertex))
                            {
                                seedEdge = edge;
                                break;
                            }
                        }
                    }

                    // When no remaining selected edge connects, the path ends here. The
                    // unconnected edges are left out of the stack without being reported.
                    if (seedEdge == null)
                        break;

                    edgesLeft.Remove(seedEdge);
                    curves.Add(seedEdge);
                    // The plane is fixed from the first prefix of the path for which IsPlanarSet
                    // yields one. All later nodes share it, including their successor filters.
                    if (plane == null)
                        TrimmedCurve.IsPlanarSet(curves, out plane);

                    LoopEdgeNode node = new LoopEdgeNode(seedEdge, nextVertex);
                    node.plane = plane;
                    node.UpdateNextPlanarEdges();
                    // Marking the chosen edge on pre lets a later backtracking pass resume pre's
                    // candidates after this edge instead of trying it again.
                    if (pre != null)
                        pre.excludeEdge = seedEdge;

                    loopedNodes.Push(node);
                    pre = node;
                }

                return loopedNodes;
            }

            /// <summary>
            /// True when the newest node (Peek) lists as a successor the edge of the stack's last
            /// member, the same node ExtendingLoopedPlanarEdgeNodes treats as the path's start. An
            /// empty stack gives false.
            /// </summary>
            public static bool IsLoopedNodesClosed(Stack<LoopEdgeNode> loopedEdgeNodes)
            {
                if (loopedEdgeNodes.Count == 0)
                    return false;

                LoopEdgeNode last = loopedEdgeNodes.GetLastMember();
                return loopedEdgeNodes.Peek().nextEdges.Contains(last.edge);
            }

            /// <summary>
            /// Depth-first search that pushes nodes on top of the given path until the newest node
            /// can step back onto the start edge at the start's far vertex. Nodes present on entry
            /// are never popped here. The loop runs while the stack is at least its entry size, and
            /// a dead end at that size ends the search with false. On success the stack holds the
            /// whole closed path. On failure it holds only the entry nodes again, though their
            /// excludeEdge cursors may have moved.
            /// </summary>
            public static bool ExtendingLoopedPlanarEdgeNodes(Stack<LoopEdgeNode> loopedEdgeNodes)
            {
                int nodesCount = loopedEdgeNodes.Count;
                if (nodesCount == 0)
                    return false;

                // A path that already closes is returned as it is, with true.
                if (IsLoopedNodesClosed(loopedEdgeNodes))
                    return true;

                // The visited sets are seeded from the whole entry path, so the extension never
                // reuses one of its edges or leaving vertices. This keeps the loop from crossing
                // itself at a vertex.
                Set<IEdge> edgesVisited = new Set<IEdge>();
                Set<IVertex> vertsVisited = new Set<IVertex>();
                Set<ITrimmedCurve> curves = new Set<ITrimmedCurve>();

                foreach (LoopEdgeNode node in loopedEdgeNodes)
                {
                    edgesVisited.Add(node.edge);
                    vertsVisited.Add(node.vertex);
                    curves.Add(node.edge);
                }

                bool closed = false;

                LoopEdgeNode lastLoopedNode = loopedEdgeNodes.GetLastMember();
                IEdge startEdge = lastLoopedNode.edge;
                // The loop must close at the far end of the path's first edge, the end the path
                // did not grow from.
                IVertex startVertex = lastLoopedNode.OtherVertex;
                bool first = true;

                while (loopedEdgeNodes.Count >= nodesCount)
                {
                    LoopEdgeNode node = loopedEdgeNodes.Peek();
                    IPlane plane = node.plane;
                    LoopEdgeNode nextNode = null;
                    bool excluded = false;

                    // At the root of a one-node path, no candidates means nothing to search. On
                    // the very first pass, a cursor on the last candidate would skip every
                    // candidate, so it is cleared to let each be tried once.
                    if (loopedEdgeNodes.Count == 1)
                    {
                        if (node.nextEdges.IsEmpty())
                            break;

                        if (node.excludeEdge == node.nextEdges.GetLastMember() && first)
                            node.excludeEdge = null;
                    }

                    // From here on the root's cursor is honoured, so returning to the root after
                    // backtracking resumes after the branch tried last.
                    first = false;

                    foreach (IEdge nextEdge in node.nextEdges)
                    {
                        // While the cursor is set and still among the candidates, entries are
                        // skipped up to and including it, so the scan resumes just after the
                        // branch tried last. Example: candidates [a, b, c] with excludeEdge b skip
                        // a and b, and c is tried first.
                        if (!excluded && node.excludeEdge != null && node.nextEdges.Contains(node.excludeEdge))
                        {
                            if (nextEdge == node.excludeEdge)
                                excluded = true;
                            continue;
                        }

                        if (nextEdge == startEdge)  //the loop is closed now.
                        {
                            // Reaching the start edge counts only when the newest node's leaving
                            // vertex is the start's far end. Touching the start edge at its other
                            // end is passed over.
                            if (node.vertex != startVertex)
                                continue;
                            closed = true;
                            break;
                        }

                        IVertex nodeVertex, nextVertex;
                        // A candidate is accepted only if its edge is unused, it shares a vertex
                        // with node.edge, and its far vertex is not yet on the path. Accepting it
                        // moves node's cursor to it and pushes the new node, which the next pass
                        // expands.
                        if (!edgesVisited.Contains(nextEdge) && GetCommonNextVertex(node.edge, nextEdge, out nodeVertex, out nextVertex) &&
                            !vertsVisited.Contains(nextVertex))
                        {
                            curves.Add(nextEdge);
                            edgesVisited.Add(nextEdge);
                            vertsVisited.Add(nextVertex);
                            // plane is the current node's plane. A node that still has none
                            // retries IsPlanarSet with the enlarged curve set, so the new node may
                            // be the first to get a plane.
                            if (plane == null)
                                TrimmedCurve.IsPlanarSet(curves, out plane);

                            LoopEdgeNode nextLoopedNode = new LoopEdgeNode(nextEdge, nextVertex);
                            nextLoopedNode.plane = plane;
                            nextLoopedNode.UpdateNextPlanarEdges();
                            node.excludeEdge = nextEdge;
                            loopedEdgeNodes.Push(nextLoopedNode);
                            nextNode = nextLoopedNode;
                            break;
                        }
                    }

                    if (closed)
                        break;

                    // No candidate is left. At the entry size every branch has been tried, so the
                    // search ends. Otherwise the newest node is undone, releasing its edge, curve
                    // and vertex, and popped. The parent's cursor still names it, so the next pass
                    // tries the parent's following candidate.
                    if (nextNode == null)
                    {
                        if (loopedEdgeNodes.Count <= nodesCount)
                            break;

                        curves.Remove(loopedEdgeNodes.Peek().edge);
                        edgesVisited.Remove(loopedEdgeNodes.Peek().edge);
                        vertsVisited.Remove(loopedEdgeNodes.Peek().vertex);
                        loopedEdgeNodes.Pop();
                    }
                }

                return closed;
            }

            /// <summary>
            /// The path edge of this step.
            /// </summary>
            public IEdge edge;
            /// <summary>
            /// The vertex through which the path leaves edge. Successor candidates are looked up
            /// among its edges, and later nodes may not reuse it.
            /// </summary>
            public IVertex vertex;
            /// <summary>
            /// Candidate successors filled by UpdateNextPlanarEdges. Their order is both the search
            /// order and the order the excludeEdge cursor moves through.
            /// </summary>
            public ICollection<IEdge> nextEdges;
            public IPlane plane;         // The plane to constrain the next edge in the loop.
            public IEdge excludeEdge;    // In the next searching, the excluded edge from next edges.
        }

        /// <summary>
        /// Returns the loop of nominal edges through nomEdge on the given side, as occurrences in
        /// nomEdge's part. isLaminar reports whether the seed and every edge of that loop are
        /// laminar.
        /// </summary>
        public static ICollection<INominalEdge> GetLoopEdges(INominalEdge nomEdge, int side, out bool isLaminar)
        {
            IPart parent = nomEdge.GetParent<IPart>();
            INominalEdge nomEdgeTemplate = Occurrence.GetMaster(nomEdge);
            List<INominalEdge> nomEdges = new List<INominalEdge>();
            INominalForm nomForm = nomEdgeTemplate.Parent.Form;
            IEdge edge = nomEdgeTemplate.ModelerEdge;
            // isLaminar starts from the master edge's type and is cleared by the first non-laminar
            // loop edge.
            isLaminar = edge.Type == EdgeType.Laminar;
            ICollection<IEdge> loop;
            // For side 0, a laminar loop through the edge takes precedence. Side 1, or side 0
            // without such a loop, uses the edge's face (SubD) or topological loop at index side.
            // With a single face or loop, index 0 is used whatever side is. Otherwise side must be
            // a valid index into that array, or the access throws IndexOutOfRangeException.
            if (side == 1 || !TryGetLaminarEdgeLoop(edge, out loop))
            {
                if (edge is ISubDivEdge)
                {
                    IFace[] faces = edge.Faces.ToArray();
                    loop = faces[faces.Length == 1 ? 0 : side].Edges;
                }
                else
                {
                    ILoop[] loops = edge.Loops.ToArray();
                    loop = loops[loops.Length == 1 ? 0 : side].Edges;
                }
            }
            // Each modeler edge is mapped to its design edge and then to the occurrence in the
            // caller's part.
            foreach (IEdge subEdge in loop)
            {
                if (isLaminar)
                    isLaminar = subEdge.Type == EdgeType.Laminar;
                INominalEdge nomSubEdge = (INominalEdge)Occurrence.GetEquivalentOccurrence(parent, nomForm.GetDesignEdge(subEdge));
                // A single unmapped edge makes the whole result empty rather than partial.
                if (nomSubEdge == null)
                    return new List<INominalEdge>();
                nomEdges.Add(nomSubEdge);
            }
            return nomEdges;
        }

        /// <summary>
        /// Same as the three-argument overload, with the laminar flag discarded.
        /// </summary>
        public static ICollection<INominalEdge> GetLoopEdges(INominalEdge nomEdge, int side)
        {
            bool isLaminar;
            return GetLoopEdges(nomEdge, side, out isLaminar);
        }

        /// <summary>
        /// Builds a closed planar loop of edges that starts with the seed and uses as many of the
        /// selected edges as can stay in it. It returns the loop as nominal occurrences in the
        /// seed's part, or an empty list when no such loop is found.
        /// </summary>
        public static ICollection<INominalEdge> TryGetLoopedPlanarEdges(INominalEdge seedNomEdge, ICollection<IEvaluation> primarySelection, bool needClosedPreselections)
        {
            IPart parent = seedNomEdge.GetParent<IPart>();
            INominalEdge seedNomTemplate = Occurrence.GetMaster(seedNomEdge);
            INominalForm nomForm = seedNomTemplate.Parent.Form;
            List<INominalEdge> nomEdges = new List<INominalEdge>();

            // The seed and the selected edges are gathered as master modeler edges. Entries that
            // are not nominal edges become null through the as cast, and an edge is added only
            // when NominalHelper.IsAlive accepts it.
            Set<IEdge> edges = new Set<IEdge>();
            edges.Add(seedNomTemplate.ModelerEdge);
            if (primarySelection != null)
            {
                foreach (IEvaluation eval in primarySelection)
                {
                    INominalEdge nomEdge = eval as INominalEdge;
                    if (NominalHelper.IsAlive(nomEdge))
                        edges.Add(Occurrence.GetMaster(nomEdge).ModelerEdge);
                }
            }

            Stack<LoopEdgeNode> loopedEdgeNodes = LoopEdgeNode.ConverToLoopedPlanarEdgeNodes(edges);
            if (loopedEdgeNodes == null || loopedEdgeNodes.Count == 0)
                return nomEdges;

            // If the selected edges already close, the newest node is dropped, so the extension
            // search below finds the closing step itself. If they do not close and a closed
            // preselection is required, nothing is returned.
            if (LoopEdgeNode.IsLoopedNodesClosed(loopedEdgeNodes))
                loopedEdgeNodes.Pop();
            else if (needClosedPreselections)
                return nomEdges;

            bool foundPlanarClosedPath = false;
            // Each failed extension drops the newest selected node and retries with a shorter
            // prefix, so the edges selected last are given up first. An empty stack means no
            // planar closed path was found.
            while (loopedEdgeNodes.Count > 0)
            {
                if (LoopEdgeNode.ExtendingLoopedPlanarEdgeNodes(loopedEdgeNodes))
                {
                    foundPlanarClosedPath = true;
                    break;
                }

                loopedEdgeNodes.Pop();
            }

            if (foundPlanarClosedPath)
            {
                // Nodes are mapped back to nominal occurrences in the parent part in the stack's
                // enumeration order, which for Stack<T> is newest first.
                foreach (LoopEdgeNode node in loopedEdgeNodes)
                {
                    INominalEdge nomEdge = (INominalEdge)Occurrence.GetEquivalentOccurrence(parent, nomForm.GetDesignEdge(node.edge));
                    nomEdges.Add(nomEdge);
                }
            }
            return nomEdges;
        }
        /// <summary>
        /// Checks whether the given nominal edges form exactly one laminar loop. An empty
        /// collection gives false.
        /// </summary>
        public static bool IsLaminarEdgeLoop(ICollection<INominalEdge> nomEdges)
        {
            if (nomEdges.Count == 0)
                return false;

            ICollection<IEdge> edges = NominalHelper.GetModelerEdges(nomEdges);
            IEdge seed = edges.GetFirstMember();
            // A lone edge qualifies when it has exactly one fin and no unique laminar neighbour at
            // its Start.
            if (edges.Count == 1)
            {
                //Check if we have a vertical seam.
                return (seed.Fins.Count == 1) && !GetNextLaminarEdgeInLoop(seed, EdgeVertex.Start, out IEdge next, out EdgeVertex nextVertex);
            }

            ICollection<IEdge> loop;
            // With several edges, the laminar walk from the first edge must give the same edges as
            // the input, as judged by CollectionHelper.Equals. Any edge missing from the walk, or
            // any extra one, makes the result false.
            if (!TryGetLaminarEdgeLoop(seed, out loop))
                return false;

            return CollectionHelper.Equals(edges, loop);
        }

        /// <summary>
        /// Collects the laminar edges reached from edge by GetNextLaminarEdgeInLoop. When it fails,
        /// loop is set to the shared empty collection.
        /// </summary>
        public static bool TryGetLaminarEdgeLoop(IEdge edge, out ICollection<IEdge> loop)
        {
            // An edge on more than one face (SubD) or with more than one fin (other edges) counts
            // as a seam and yields no loop.
            bool hasVerticalSeam = false;
            if (edge is ISubDivEdge subDivEdge)
                hasVerticalSeam = subDivEdge.Faces.Count > 1;
            else
                hasVerticalSeam = edge.Fins.Count > 1;

            if (hasVerticalSeam)
            {
                loop = EmptyCollection<IEdge>.Default;
                return false;
            }

            // Walks from the seed's Start only. It adds each edge and steps to the unique laminar
            // neighbour at the current end. It stops at a dead end, at a branch with two laminar
            // neighbours, or on reaching an edge already in the loop.
            loop = new Set<IEdge>();
            IEdge v = edge;
            EdgeVertex vertex = EdgeVertex.Start;
            bool found;
            do
            {
                IEdge laminarEdge = v;
                EdgeVertex currentVertex = vertex;
                loop.Add(laminarEdge);
                found = GetNextLaminarEdgeInLoop(laminarEdge, currentVertex, out v, out vertex);
            } while (found && !loop.Contains(v));
            // Success needs only more than one edge, so an open laminar chain that ends at a dead
            // end also returns true.
            if (loop.Count > 1)
                return true;

            loop = EmptyCollection<IEdge>.Default;
            return false;
        }

        /// <summary>
        /// Finds the single laminar edge at the given end of edge and the end of that edge from
        /// which a walk continues.
        /// </summary>
        private static bool GetNextLaminarEdgeInLoop(IEdge edge, EdgeVertex vertex, out IEdge next, out EdgeVertex nextVertex)
        {
            next = null;
            nextVertex = EdgeVertex.Start;
            foreach (IEdge v in edge.GetEdgesAtVertex(vertex))
            {
                // Edges that are not SubD always pass this filter, and SubD edges pass only when
                // they bound exactly one face. After that, only laminar edges count.
                if (!(v is ISubDivEdge subDivEdge) || subDivEdge.Faces.Count == 1)
                {
                    if (v.Type == EdgeType.Laminar)
                    {
                        // A second laminar candidate makes the step ambiguous. Both outputs are
                        // reset and false is returned, even though one candidate was found.
                        if (next != null)
                        {
                            next = null;
                            nextVertex = EdgeVertex.Start;
                            return false;
                        }

                        next = v;
                        // nextVertex names the candidate's far end: if its Start lies closer to
                        // the shared point, the walk continues from its End. Example: shared point
                        // (0,0,0) and candidate (0,0,0)→(5,0,0) give 0 < 25, so nextVertex is End.
                        Point3D sourcePoint = GetEdgeVertex(edge, vertex);
                        if ((EdgeHelper.Start(v) - sourcePoint).MagnitudeSquared < (EdgeHelper.End(v) - sourcePoint).MagnitudeSquared)
                            nextVertex = EdgeVertex.End;
                        else
                            nextVertex = EdgeVertex.Start;
                    }
                }
            }
            return next != null;
        }

        /// <summary>
        /// With one nominal face, that face is returned whatever side is. Otherwise the master
        /// edge's modeler face at index side is matched to a nominal face through masters, and null
        /// is returned when none matches. side must be a valid index into the modeler edge's faces.
        /// </summary>
        public static INominalFace GetAdjacentFace(INominalEdge nomEdge, int side)
        {
            INominalFace[] faces = nomEdge.Faces.ToArray();
            if (faces.Length == 1)
                return faces[0];
            IFace modelerFace = Occurrence.GetMaster(nomEdge).ModelerEdge.Faces.ToArray()[side];
            for (int i = 0; i < faces.Length; i++)
            {
                if (Occurrence.GetMaster(faces[i]).ModelerFace == modelerFace)
                    return faces[i];
            }
            return null;
        }

        /// <summary>
        /// Get the faces that adjacent to a smooth edge from left and right with respect to the edge direction.
        /// </summary>
        /// <param name="nomEdge">The input NominalEdge, which is a smooth NominalEdge with Curve Geometry. </param>
        /// <param name="left">The output left NominalFace. If they are same NominalFace, set it to the left.</param>
        /// <param name="right">The output right NominalFace. If they are same, the right NominalFace is set to null.</param>
        /// <returns> False when nomEdge is null, or is deleted or is a seam or has no curve geometry; otherwise true. </returns>
        public static bool GetLeftAndRightFaces(INominalEdge nomEdge, out INominalFace left, out INominalFace right)
        {
            left = right = null;
            if (nomEdge == null || nomEdge.IsDeleted)
                return false;

            INominalEdge masterEdge = Occurrence.GetMaster(nomEdge);

            IFace leftFace = null, rightFace = null;
            // EdgeHelper decides which modeler face is left and which is right. Its failure ends
            // the method before any nominal face is examined.
            if (!EdgeHelper.GetLeftAndRightFace(masterEdge.ModelerEdge, out leftFace, out rightFace))
                return false;

            // Left is tested first, so a face on both sides is stored only in left. Nominal faces
            // that match neither side are ignored, so left or right can stay null even when true
            // is returned.
            foreach (INominalFace adjFace in nomEdge.Faces)
            {
                IFace modelerFace = Occurrence.GetMaster(adjFace).ModelerFace;
                if (modelerFace == leftFace)
                    left = adjFace;
                else if (modelerFace == rightFace)
                    right = adjFace;
            }

            return true;
        }

        /// <summary>
        /// Gets the loop of nominal edges through the given nominal edge that lies in the given nominal face.
        /// </summary>
        /// <param name="nomEdge">The given nominal edge.</param>
        /// <param name="nomFace">The nominal face that has to contain the loop.</param>
        /// <param name="nomEdges">The output loop edges.</param>
        /// <param name="side">The output side of the nominal edge, or -1.</param>
        /// <returns>True if the loop edges are successfully given.</returns> 
        public static bool GetLoopEdges(INominalEdge nomEdge, INominalFace nomFace, out ICollection<INominalEdge> nomEdges, out int side)
        {
            // Sides 0 and 1 are tried in order. The first non-empty loop whose edges all belong,
            // by master, to the master face's edges wins, and a loop lying partly outside the face
            // is rejected.
            INominalFace nFace = Occurrence.GetMaster(nomFace);
            ICollection<INominalEdge> nomFaceEdges = nFace.Edges;
            for (int i = 0; i < 2; i++)
            {
                ICollection<INominalEdge> nomTrailEdges = GetLoopEdges(nomEdge, i);

                if (nomTrailEdges.Count != 0)
                {
                    bool inFace = true;
                    foreach (INominalEdge nomTrailEdge in nomTrailEdges)
                    {
                        if (!nomFaceEdges.Contains(Occurrence.GetMaster(nomTrailEdge)))
                        {
                            inFace = false;
                        }
                    }
                    if (inFace)
                    {
                        side = i;
                        nomEdges = nomTrailEdges;
                        return true;
                    }
                }
            }
            side = -1;
            nomEdges = EmptyCollection<INominalEdge>.Default;
            return false;
        }

        /// <summary>
        /// Gets tangent chains for the given nominal face. It's guaranteed that all these nominal faces are in the 
        /// same nomimal body.
        /// </summary>
        /// <param name="nomFace">Given nominal face.</param>       
        public static ICollection<INominalFace> GetTangentChain(INominalFace nomFace)
        {
            // Works on the master face's modeler face, then maps each modeler face back to its
            // design face and to the occurrence in the caller's part.
            INominalFace nomFaceTemplate = Occurrence.GetMaster(nomFace);
            INominalForm nomForm = nomFaceTemplate.Parent.Form;

            IPart part = nomFace.GetParent<IPart>();
            List<INominalFace> nomFaces = new List<INominalFace>();
            foreach (IFace dsnFace in GetTangentChain(nomFaceTemplate.ModelerFace))
            {
                INominalFace nomTaceTemp = (INominalFace)Occurrence.GetEquivalentOccurrence(part, nomForm.GetDesignFace(dsnFace));
                nomFaces.Add(nomTaceTemp);
            }
            return nomFaces;
        }

        /// <summary>
        /// Grows breadth-first from seedFace across smooth, non-laminar edges. Each round marks the
        /// current frontier visited, then collects unvisited neighbours as the next frontier. The
        /// result always includes seedFace, so a face with no such edges returns just itself.
        /// </summary>
        public static ICollection<IFace> GetTangentChain(IFace seedFace)
        {
            Set<IFace> visitedFaces = new Set<IFace>();         // record visited faces
            Set<IFace> currFaces = new Set<IFace>();          // the faces to be searched
            currFaces.Add(seedFace);
            // since a chain will not contain all faces in a body, so use this to prevent a loop infinitely.
            int faceCount = ((IBodyWithFacesInternal)seedFace.Body).Faces.Count;
            while (currFaces.Count > 0)
            {
                // The frontier is marked visited before its neighbours are gathered, so two
                // frontier faces next to each other do not add each other again.
                visitedFaces.AddRange(currFaces);
                Set<IFace> newFaces = new Set<IFace>();

                foreach (IFace face in currFaces)
                {
                    foreach (IEdge edge in face.Edges)
                    {
                        // Laminar edges and edges that EdgeHelper.EdgeIsSmooth rejects end the
                        // chain. A null from GetAdjacentFace is ignored.
                        if (edge.Type != EdgeType.Laminar && EdgeHelper.EdgeIsSmooth(edge))
                        {
                            IFace adjFace = face.GetAdjacentFace(edge);
                            if (adjFace != null && !visitedFaces.Contains(adjFace))
                                newFaces.Add(adjFace);
                        }
                    }
                }

                currFaces = newFaces;

                // The guard compares the visited count with the seed body's face count, read once
                // before the loop.
                if (visitedFaces.Count > faceCount)
                    break;
            }

            return visitedFaces;
        }

        /// <summary>
        /// Give the nominal faces belonging to the chain of rounds of the given face.
        /// </summary>
        /// <param name="nomFace">Given nominal face.</param>       
        public static ICollection<INominalFace> GetTangentFilletChain(INominalFace nomFace)
        {
            // Rounds are collected from the master face by NominalBlendsTracer.CollectRounds and
            // mapped to occurrences in the caller's part. When it returns null, an empty set is
            // returned.
            Set<INominalFace> nomFaces = new Set<INominalFace>();
            INominalBlends blends = NominalBlendsTracer.CollectRounds(Occurrence.GetMaster(nomFace), null, false, true);
            if (blends != null)
            {
                IPart part = nomFace.GetParent<IPart>();
                foreach (INominalFace nomFaceTemp in blends.NominalFaces)
                {
                    INominalFace nomFaceOcc = (INominalFace)Occurrence.GetEquivalentOccurrence(part, nomFaceTemp);
                    nomFaces.Add(nomFaceOcc);
                }
            }
            return nomFaces;
        }

        /// <summary>
        /// Gets tangent chains for the given nominal edge. It's guaranteed that all these nominal edges are 
        /// in the same nomimal body.
        /// </summary>
        /// <param name="nomEdge">Given nominal edge.</param>       
        public static ICollection<INominalEdge> GetTangentChain(INominalEdge nomEdge)
        {
            // Traversal is not limited, and the closed-loop flag is discarded.
            bool isClosedLoop;
            return GetTangentChain(nomEdge, null, out isClosedLoop);
        }

        /// <summary>
        /// Gets tangent chains for the given nominal edge. It's guaranteed that all these nominal edges are 
        /// in the same nomimal body.
        /// </summary>
        /// <param name="nomEdge">Given nominal edge.</param>
        /// <param name="limitNomEdges">A limited nominal edge collection for traversing.</param>  
        /// <param name="isClosedLoop">Whether the traverse result source nominal edge or not.</param>        
        private static ICollection<INominalEdge> GetTangentChain(INominalEdge nomEdge, ICollection<INominalEdge> limitNomEdges, out bool isClosedLoop)
        {
            isClosedLoop = false;
            INominalEdge nomEdgeTemplate = Occurrence.GetMaster(nomEdge);
            IEdge edge = nomEdgeTemplate.ModelerEdge;
            // An edge whose VertexType is Periodic is returned alone, as the given occurrence,
            // without walking.
            if (edge.VertexType == VertexType.Periodic)
                return new List<INominalEdge>(new INominalEdge[] { nomEdge });

            ICollection<IEdge> edges = new Set<IEdge>(); // here we use ICollection to prevent any wrong traversing
            // The limit is compared on modeler edges, so the nominal limit edges are converted
            // once before walking.
            ICollection<IEdge> limitEdges = limitNomEdges == null ? null : NominalHelper.GetModelerEdges(limitNomEdges);

            // First walk: from the seed's Start, step repeatedly to the unique tangent
            // continuation at the current far end. It stops when GetTangentEdge finds none or
            // several, leaving v null, when v is already collected, or when v lies outside
            // limitEdges.
            IEdge v = edge;
            IEdge currEdge;
            EdgeVertex currVert = EdgeVertex.Start;
            do
            {
                currEdge = v;       // store v, just in case the object v is cleared in GetTangentEdge method.
                edges.Add(currEdge);
            } while (GetTangentEdge(currEdge, currVert, out v, out currVert) && !edges.Contains(v)
                && ((limitEdges == null) || limitEdges.Contains(v))
                );
            // v stays non-null only when the walk ended on an edge already collected or outside
            // limitEdges, and either case sets isClosedLoop.
            if (v != null)
                isClosedLoop = true;

            // Second walk: the same stepping from the seed's End, covering the other direction of
            // the chain.
            v = edge;
            currVert = EdgeVertex.End;
            do
            {
                currEdge = v;
                edges.Add(currEdge);
            } while (GetTangentEdge(currEdge, currVert, out v, out currVert) && !edges.Contains(v)
                && ((limitEdges == null) || limitEdges.Contains(v))
                );
            if (v != null)
                isClosedLoop = true;

            // delete some simple geometries
            if (edges.Count < 2)
                return EmptyCollection<INominalEdge>.Default;

            // Occurrence mapping is applied only when the caller's part is an IPartOcc. Otherwise
            // the design edges are returned as they are.
            IPartOcc parentOcc = nomEdge.GetParent<IPart>() as IPartOcc;
            INominalForm nomForm = nomEdgeTemplate.Parent.Form;
            List<INominalEdge> chainEdges = new List<INominalEdge>();
            foreach (IEdge edgeTemp in edges)
            {
                INominalEdge nomEdgeTemp = (INominalEdge)nomForm.GetDesignEdge(edgeTemp);
                // If any chain edge has no design edge, the whole result is cleared, so callers
                // get an empty chain rather than a partial one.
                if (nomEdgeTemp == null)
                {
                    chainEdges.Clear();
                    break;
                }

                if (parentOcc != null)
                    nomEdgeTemp = parentOcc.GetEquivalentOccurrence(nomEdgeTemp);

                chainEdges.Add(nomEdgeTemp);
            }

            return chainEdges;
        }

        /// <summary>
        /// Splits the input into tangent chains, each computed with the input itself as the
        /// traversal limit so a chain never leaves it. Deleted edges and edges already placed in an
        /// earlier chain are skipped as starting points.
        /// </summary>
        public static IList<IList<INominalEdge>> GetTangentEdgeChains(ICollection<INominalEdge> nomEdges)
        {
            List<IList<INominalEdge>> nomEdgesList = new List<IList<INominalEdge>>();
            // The pool holds the edges not yet placed in any chain. Each input edge is processed
            // only while it is still in the pool.
            List<INominalEdge> nomEdgesPool = new List<INominalEdge>(nomEdges);
            foreach (INominalEdge nomEdge in nomEdges)
            {
                if (!nomEdgesPool.Contains(nomEdge))
                    continue;

                if (nomEdge.IsDeleted)
                {
                    nomEdgesPool.Remove(nomEdge);
                    continue;
                }

                bool isClosed;
                IList<INominalEdge> tangentChainEdges = new List<INominalEdge>(GetTangentChain(nomEdge, nomEdges, out isClosed));
                if (tangentChainEdges.Count > 0)
                {
                    nomEdgesList.Add(tangentChainEdges);
                    List<INominalEdge> toRemoveNomEdges = new List<INominalEdge>();
                    // Chain edges still in the pool are taken out of it. Those already used by an
                    // earlier chain are removed from this chain afterwards, since a List cannot be
                    // edited while it is being enumerated.
                    foreach (INominalEdge nomEdgeTemp in tangentChainEdges)
                    {
                        if (nomEdgesPool.Contains(nomEdgeTemp))
                            nomEdgesPool.Remove(nomEdgeTemp);
                        else
                            toRemoveNomEdges.Add(nomEdgeTemp);
                    }
                    foreach (INominalEdge nomEdgeTemp in toRemoveNomEdges)
                    {
                        tangentChainEdges.Remove(nomEdgeTemp);
                    }
                }
                else
                {
                    // if GetTangentChain gets nothing, means that the input edge is a single tangent edge chain.
                    nomEdgesList.Add(new List<INominalEdge>(new INominalEdge[] { nomEdge }));
                    nomEdgesPool.Remove(nomEdge);
                }

                // Stops early once every input edge is placed.
                if (nomEdgesPool.Count == 0)
                    break;
            }
            return nomEdgesList;
        }

        /// <summary>
        /// Any value other than EdgeVertex.Start selects the end point.
        /// </summary>
        public static Point3D GetEdgeVertex(IEdge edge, EdgeVertex vertex)
        {
            return vertex != EdgeVertex.Start ? EdgeHelper.End(edge) : EdgeHelper.Start(edge);
        }

        /// <summary>
        /// Gets edge adjacent to the given edge in context of traversing vertices around a face.
        /// </summary>
        /// <param name="edge">The given edge.</param>
        /// <param name="face">The face to specify the traversal direction.</param>
        /// <param name="vertexPoint">The vertex point of the given edge to specify the direction.</param>
        /// <param name="next">Output next edge.</param>
        /// <param name="nextVertexPoint">Output vertex point of the next edge.</param>
        /// <returns>True if adjacent edge is found, otherwise false.</returns>
        public static bool GetNextEdge(IEdge edge, IFace face, Point3D vertexPoint, out IEdge next, out Point3D nextVertexPoint)
        {
            next = null;
            nextVertexPoint = Point3D.UnDefined;

            EdgeVertex vertex;
            // The point is matched to an end of edge within LengthAccuracy, with Start taking
            // precedence when both ends are that close. A point near neither end yields false.
            if (vertexPoint.IsInVicinity(edge.StartVertexPoint, Accuracy.LengthAccuracy))
                vertex = EdgeVertex.Start;
            else if (vertexPoint.IsInVicinity(edge.EndVertexPoint, Accuracy.LengthAccuracy))
                vertex = EdgeVertex.End;
            else
                return false;

            EdgeVertex nextVertex;
            bool found = GetNextEdge(edge, face, vertex, out next, out nextVertex);

            if (found)
            {
                // If the edge found at that end touches the point at neither of its ends, the
                // search is repeated from edge's opposite end.
                if (!next.StartVertexPoint.IsInVicinity(vertexPoint, Accuracy.LengthAccuracy) &&
                    !next.EndVertexPoint.IsInVicinity(vertexPoint, Accuracy.LengthAccuracy))
                {
                    EdgeVertex invertVertexOfEdge = vertex == EdgeVertex.Start ? EdgeVertex.End : EdgeVertex.Start;
                    found = GetNextEdge(edge, face, invertVertexOfEdge, out next, out nextVertex);
                }
            }

            if (!found)
                return false;

            // The output point is next's far end relative to vertexPoint. Example: vertexPoint
            // (1,0,0) near next.StartVertexPoint gives next.EndVertexPoint, and a next that
            // touches the point at neither end gives false.
            if (next.StartVertexPoint.IsInVicinity(vertexPoint, Accuracy.LengthAccuracy))
                nextVertexPoint = next.EndVertexPoint;
            else if (next.EndVertexPoint.IsInVicinity(vertexPoint, Accuracy.LengthAccuracy))
                nextVertexPoint = next.StartVertexPoint;
            else
                return false;

            return next != null;
        }

        /// <summary>
        /// Scans the edges at the given end and keeps the last one that bounds face, with its far
        /// end relative to the shared point. The scan does not stop at the first match, so
        /// enumeration order decides between several candidates.
        /// </summary>
        public static bool GetNextEdge(IEdge edge, IFace face, EdgeVertex vertex,
                                       out IEdge next, out EdgeVertex nextVertex)
        {
            ICollection<IEdge> edges = edge.GetEdgesAtVertex(vertex);
            Point3D sourcePoint = GetEdgeVertex(edge, vertex);

            next = null;
            nextVertex = EdgeVertex.Start;
            foreach (IEdge edge1 in edges)
            {
                if (!edge1.Faces.Contains(face))
                    continue;

                // The candidate end nearer the shared point is where the walk enters it, so
                // nextVertex is set to its other end.
                if ((EdgeHelper.Start(edge1) - sourcePoint).MagnitudeSquared < (EdgeHelper.End(edge1) - sourcePoint).MagnitudeSquared)
                {
                    next = edge1;
                    nextVertex = EdgeVertex.End;
                }
                else
                {
                    next = edge1;
                    nextVertex = EdgeVertex.Start;
                }
            }

            return next != null;
        }

        /// <summary>
        /// Get the shortest edge chain between two given edges.
        /// If the given two edges are not tangent edges the chain of the input edges would be returned instead.
        /// </summary>
        /// <param name="nomEdgeA">First given nomialEdge.</param>
        /// <param name="nomEdgeB">Second given nomialEdge.</param>
        public static ICollection<INominalEdge> GetEdgeChainSegment(INominalEdge nomEdgeA, INominalEdge nomEdgeB)
        {
            ICollection<INominalEdge> loop = null;

            // 1. Looking for the free or hinge loop (the output of GetTangentChain can be closed or opened).
            bool isClosedLoop;
            ICollection<INominalEdge> loop1 = GetTangentChain(nomEdgeA, null, out isClosedLoop);
            if (loop1.Contains(nomEdgeB))
                loop = loop1;

            // 2. Looking for hard edge loop.
            if (loop == null)
            {
                loop1 = ConnectivityHelper.GetLoopEdges(nomEdgeA, 0);
                if (loop1.Contains(nomEdgeB))
                {
                    loop = loop1;
                    // A hard loop from either side is treated as closed, so the segment may wrap
                    // around it.
                    isClosedLoop = true;
                }
                else
                {
                    loop1 = ConnectivityHelper.GetLoopEdges(nomEdgeA, 1);
                    if (loop1.Contains(nomEdgeB))
                    {
                        loop = loop1;
                        isClosedLoop = true;
                    }
                }
            }

            // If B lies neither on A's tangent chain nor on a hard loop through A, the result is
            // empty.
            if (loop == null)
                return EmptyCollection<INominalEdge>.Default;

            double lengthA, lengthB;
            // Both directions are measured, A to B and B to A, each able to wrap past the end of a
            // closed loop. Example: loop [A, x, B, y] gives [A, x, B] with length len(x) and [B,
            // y, A] with length len(y). A and B add no length, so only the edges between them are
            // compared.
            ICollection<INominalEdge> loopSegmentMinor = GetEdgeChainSegmentImpl(loop, nomEdgeA, nomEdgeB, isClosedLoop, out lengthA);
            ICollection<INominalEdge> loopSegmentMajor = GetEdgeChainSegmentImpl(loop, nomEdgeB, nomEdgeA, isClosedLoop, out lengthB);

            ICollection<INominalEdge> segment;
            // The shorter segment wins, and a tie picks B to A. When one direction finds nothing,
            // the other is used, which may also be empty.
            if (loopSegmentMinor.Count > 0 && loopSegmentMajor.Count > 0)
                segment = lengthA < lengthB ? loopSegmentMinor : loopSegmentMajor;
            else
                segment = (loopSegmentMinor.Count == 0) ? loopSegmentMajor : loopSegmentMinor;

            return segment;
        }

        /// <summary>
        /// Collects the edges from the first A to the first B after it, following loop's
        /// enumeration order. length sums GetApproximateLength of the edges strictly between them.
        /// A equal to B, or no B after A, gives an empty list and length 0.
        /// </summary>
        private static ICollection<INominalEdge> GetEdgeChainSegmentImpl(ICollection<INominalEdge> loop,
            INominalEdge nomEdgeA, INominalEdge nomEdgeB, bool isPeriodic, out double length)
        {
            if (nomEdgeA == nomEdgeB)
            {
                length = 0.0;
                return EmptyCollection<INominalEdge>.Default;
            }

            bool skip = false;
            length = 0.0;
            List<INominalEdge> closedEdgeChainSegment = new List<INominalEdge>();
            // A second pass over loop is made only when isPeriodic. It lets the segment run past
            // the last element and continue from the first.
            for (int j = 0; j < (isPeriodic ? 2 : 1); j++)
            {
                foreach (INominalEdge nomEdge in loop)
                {
                    if (nomEdge == nomEdgeA)
                    {
                        closedEdgeChainSegment.Add(nomEdge);
                        skip = true;
                    }
                    else if (skip && nomEdge == nomEdgeB)
                    {
                        closedEdgeChainSegment.Add(nomEdge);
                        return closedEdgeChainSegment;
                    }
                    else if (skip)
                    {
                        closedEdgeChainSegment.Add(nomEdge);
                        length += GetApproximateLength(nomEdge);
                    }
                }
            }

            length = 0.0;
            return EmptyCollection<INominalEdge>.Default;
        }

        /// <summary>
        /// Sums the two chords from start to mid and from mid to end, which never exceeds the arc
        /// length. Example: a half circle of radius 1 gives 2√2 ≈ 2.83 against π ≈ 3.14, and a
        /// straight segment is exact.
        /// </summary>
        private static double GetApproximateLength(INominalEdge nomEdge)
        {
            ITrimmedCurve curve = nomEdge.TrimmedCurve;
            return (curve.StartPoint - curve.MidPoint).Magnitude + (curve.EndPoint - curve.MidPoint).Magnitude;
        }

        /// <summary>
        /// Finds the single edge at the given end whose out-tangent at the shared point is opposite
        /// to edge's out-tangent there, within angularThreshold. Each candidate's tangent is taken
        /// at whichever of its ends lies nearer the shared point, and nextVertex names its other
        /// end. Zero or two such edges give false, with both outputs reset.
        /// </summary>
        public static bool GetTangentEdge(IEdge edge, EdgeVertex vertex,
                                          out IEdge next, out EdgeVertex nextVertex)
        {
            ICollection<IEdge> edges = edge.GetEdgesAtVertex(vertex);
            Point3D sourcePoint = GetEdgeVertex(edge, vertex);
            Direction nextInDir =
                vertex == EdgeVertex.Start ? EdgeHelper.StartTangentOut(edge) : EdgeHelper.EndTangentOut(edge);

            next = null;
            nextVertex = EdgeVertex.Start;
            foreach (IEdge edge1 in edges)
            {
                // If the edges at the vertex include edge itself, its tangent at this end equals
                // nextInDir rather than its opposite, so it is not picked.
                if ((EdgeHelper.Start(edge1) - sourcePoint).MagnitudeSquared < (EdgeHelper.End(edge1) - sourcePoint).MagnitudeSquared)
                {
                    Direction nextStart = EdgeHelper.StartTangentOut(edge1);
                    if (nextStart.IsOppositeTo(nextInDir, angularThreshold))
                    {
                        // A second edge that passes the tangent test makes the continuation
                        // ambiguous, so the step fails even though one edge matched.
                        if (next != null)
                        {
                            next = null;
                            nextVertex = EdgeVertex.Start;
                            return false;
                        }

                        next = edge1;
                        nextVertex = EdgeVertex.End;
                    }
                }
                else
                {
                    Direction nextEnd = EdgeHelper.EndTangentOut(edge1);
                    if (nextEnd.IsOppositeTo(nextInDir, angularThreshold))
                    {
                        if (next != null)
                        {
                            next = null;
                            nextVertex = EdgeVertex.Start;
                            return false;
                        }

                        next = edge1;
                        nextVertex = EdgeVertex.Start;
                    }
                }
            }

            return next != null;
        }

        /// <summary>
        /// Converts the nominal edges to their own modeler edges, without a master lookup, and
        /// leaves loop finding to EdgeHelper.TryGetClosedLoops. The modeler results are then mapped
        /// back to the given nominal edges. On failure both outputs are null. On success they are
        /// new sets, possibly empty.
        /// </summary>
        public static bool TryGetClosedLoops(ICollection<INominalEdge> nomEdges,
            out Set<IList<INominalEdge>> closedNomChains, out Set<INominalEdge> nomEdgesNotInClosedChains)
        {
            ICollection<IEdge> modEdges = new Set<IEdge>();

            foreach (INominalEdge nomEdge in nomEdges)
            {
                modEdges.Add(nomEdge.ModelerEdge);
            }

            Set<IList<IEdge>> modLoops;
            Set<IEdge> modEdgesNotInClosedChains;
            bool success = EdgeHelper.TryGetClosedLoops(modEdges, out modLoops, out modEdgesNotInClosedChains);

            if (!success)
            {
                closedNomChains = null;
                nomEdgesNotInClosedChains = null;
                return false;
            }

            closedNomChains = new Set<IList<INominalEdge>>();
            nomEdgesNotInClosedChains = new Set<INominalEdge>();

            Set<INominalEdge> nomEdgesLeft = new Set<INominalEdge>();
            nomEdgesLeft.AddRange(nomEdges);
            // Marks every nominal edge whose modeler edge EdgeHelper left out of all loops. The
            // scan stops early once as many nominal edges are marked as there are such modeler
            // edges, and at once when there are none.
            foreach (INominalEdge nomEdge in nomEdgesLeft)
            {
                if (modEdgesNotInClosedChains == null || modEdgesNotInClosedChains.Count == 0)
                    break;

                if (modEdgesNotInClosedChains.Count == nomEdgesNotInClosedChains.Count)
                    break;

                foreach (IEdge modEdge in modEdgesNotInClosedChains)
                {
                    if (nomEdge.ModelerEdge.Equals(modEdge))
                        nomEdgesNotInClosedChains.Add(nomEdge);
                }
            }
            nomEdgesLeft.RemoveRange(nomEdgesNotInClosedChains);
            // For each modeler loop, nominal edges are gathered in the loop's edge order, and
            // several nominal edges over one modeler edge all join the same chain, next to each
            // other. Edges used by a chain are removed, so later loops cannot take them.
            foreach (IList<IEdge> edges in modLoops)
            {
                List<INominalEdge> ordNomEdges = new List<INominalEdge>();
                for (int i = 0; i < edges.Count; i++)
                {
                    foreach (INominalEdge nomEdge in nomEdgesLeft)
                    {
                        if (!ordNomEdges.Contains(nomEdge) && nomEdge.ModelerEdge.Equals(edges[i]))
                            ordNomEdges.Add(nomEdge);
                    }
                }
                // A modeler loop that matches no remaining nominal edge adds no chain.
                if (ordNomEdges.Count > 0)
                {
                    closedNomChains.Add(ordNomEdges);
                    nomEdgesLeft.RemoveRange(ordNomEdges);
                }
            }
            return success;
        }

        /// <summary>
        /// With a cache, the first lookup of an edge stores its current Start and End, and every
        /// later lookup returns that stored pair. Without a cache, the edge is read directly.
        /// </summary>
        private static void GetVertices(IEdge edge, IDictionary<IEdge, Pair<IVertex, IVertex>> edgesToVertices, out IVertex start, out IVertex end)
        {
            if (edgesToVertices == null)
            {
                start = edge.Start;
                end = edge.End;
            }
            else
            {
                Pair<IVertex, IVertex> pair;
                if (!edgesToVertices.TryGetValue(edge, out pair))
                {
                    pair = new Pair<IVertex, IVertex>(edge.Start, edge.End);
                    edgesToVertices.Add(edge, pair);
                }

                start = pair.First;
                end = pair.Second;
            }
        }

        /// <returns>True: nomEdge1 and nomEdge2 should be the same edge, or, there might be similar edges
        /// that have been visited before.
        /// False: there is no common vertex for nomEdge1 and nomEdge2.</returns>
        private static bool TryGetCommonVertices(INominalEdge nomEdge1, INominalEdge nomEdge2, IDictionary<IEdge, Pair<IVertex, IVertex>> edgesToVertices, out IList<IVertex> commonVertices)
        {
            commonVertices = new List<IVertex>();

            if (nomEdge1.IsDeleted || nomEdge2.IsDeleted)
                return false;

            IEdge modEdge1 = nomEdge1.ModelerEdge;
            IEdge modEdge2 = nomEdge2.ModelerEdge;

            if (modEdge1 == null || modEdge2 == null)
                return false;

            IVertex start1, end1;
            GetVertices(modEdge1, edgesToVertices, out start1, out end1);

            IVertex start2, end2;
            GetVertices(modEdge2, edgesToVertices, out start2, out end2);

            // Collects up to two shared vertices, recorded as vertices of the first edge. Example:
            // P→Q with Q→P gives [P, Q], and P→Q with Q→R gives [Q]. Deleted edges or missing
            // modeler edges give false with an empty list.
            if (start1 == start2 || start1 == end2)
                commonVertices.Add(start1);

            if (end1 == start2 || end1 == end2)
                commonVertices.Add(end1);

            if (commonVertices.Count == 0)
                return false;

            return true;
        }
        /// <summary>
        /// Reads the vertices straight from the edges, with no cache.
        /// </summary>
        public static bool TryGetCommonVertices(INominalEdge nomEdge1, INominalEdge nomEdge2, out IList<IVertex> commonVertices)
        {
            return TryGetCommonVertices(nomEdge1, nomEdge2, null, out commonVertices);
        }

        /// <summary>
        /// Groups the live input edges by connectivity, as decided by EdgeHelper.GetConnectedGroup,
        /// and maps each modeler group back to its nominal edges. Deleted edges are dropped. If
        /// EdgeHelper reports failure, an empty list is returned.
        /// </summary>
        public static IList<IList<INominalEdge>> GetConnectedEdgeGroups(ICollection<INominalEdge> nomEdges)
        {
            IList<IList<INominalEdge>> connectedEdgeGroups = new List<IList<INominalEdge>>();

            IDictionary<IEdge, INominalEdge> modEdgeToNomEdgeMapping = new Dictionary<IEdge, INominalEdge>();
            foreach (INominalEdge nomEdge in nomEdges)
            {
                // Two live input edges with the same modeler edge make Dictionary.Add throw
                // ArgumentException.
                if (!nomEdge.IsDeleted)
                    modEdgeToNomEdgeMapping.Add(nomEdge.ModelerEdge, nomEdge);
            }

            if (modEdgeToNomEdgeMapping.Keys.Count == 0)
                return connectedEdgeGroups;

            ICollection<Set<IEdge>> modEdgeGroups = null;

            if (!EdgeHelper.GetConnectedGroup(modEdgeToNomEdgeMapping.Keys, out modEdgeGroups))
                return connectedEdgeGroups;

            foreach (Set<IEdge> modEdgeGroup in modEdgeGroups)
            {
                IList<INominalEdge> nomEdgeGroup = new List<INominalEdge>();

                foreach (IEdge modEdge in modEdgeGroup)
                {
                    nomEdgeGroup.Add(modEdgeToNomEdgeMapping[modEdge]);
                }

                connectedEdgeGroups.Add(nomEdgeGroup);
            }

            return connectedEdgeGroups;
        }

        /// <summary>
        /// Returns the other edges at vertexOfEdge whose tangent at the vertex position is
        /// parallel, by Direction.IsParallelTo, to edge's tangent there. A null or deleted edge, a
        /// null vertex, or a vertex that does not carry edge gives an empty list.
        /// </summary>
        public static IList<IEdge> GetAdjacentTangentEdges(IEdge edge, IVertex vertexOfEdge)
        {
            List<IEdge> adjacentTangentEdges = new List<IEdge>();

            if (edge == null || vertexOfEdge == null || edge.IsDeleted)
                return adjacentTangentEdges;

            if (!vertexOfEdge.Edges.Contains(edge))
                return adjacentTangentEdges;

            Point3D v = vertexOfEdge.Position;

            Direction edgeTangent = EdgeHelper.GetEdgeTangent(edge, v);

            foreach (IEdge edgeTemp in vertexOfEdge.Edges)
            {
                if (edgeTemp == edge)
                    continue;

                Direction tangent = EdgeHelper.GetEdgeTangent(edgeTemp, v);

                if (edgeTangent.IsParallelTo(tangent))
                    adjacentTangentEdges.Add(edgeTemp);
            }

            return adjacentTangentEdges;
        }

        /// <summary>
        /// True only when the live edges form exactly one group. An empty array, all-deleted edges,
        /// or a failed grouping give zero groups and false.
        /// </summary>
        public static bool IsConnected(params INominalEdge[] edges)
        {
            return GetConnectedEdgeGroups(edges.ToList()).Count == 1;
        }

        /// <summary>
        /// Grouping with no limit on which neighbours may be crossed to.
        /// </summary>
        public static ICollection<ICollection<INominalFace>> GetConnectedFaceGroups(ICollection<INominalFace> nomFaces)
        {
            return GetConnectedFaceGroups(nomFaces, null);
        }

        /// <summary>
        /// Faces are first split by parent body with SortFaces, so faces of different bodies never
        /// share a group. Within a body, groups grow from a seed through adjacency and take only
        /// input faces. limitedTraversalNomFaces, when given, further restricts which neighbours
        /// may be reached. Each modeler group is mapped back to nominal faces of that body
        /// occurrence.
        /// </summary>
        public static ICollection<ICollection<INominalFace>> GetConnectedFaceGroups(ICollection<INominalFace> nomFaces, ICollection<INominalFace> limitedTraversalNomFaces)
        {
            if (nomFaces.Count == 0)
                return EmptyCollection<ICollection<INominalFace>>.Default;

            // Lookup table for nominal faces.
            ICollection<INominalFace> masterNomFaces = limitedTraversalNomFaces != null ? Occurrence.GetMasters(limitedTraversalNomFaces) : null;
            // The limit set is converted once to master modeler faces, because adjacency is tested
            // on modeler faces.
            Set<IFace> faceDomain = masterNomFaces != null ? new Set<IFace>(NominalHelper.GetModelerFaces(masterNomFaces)) : null;

            List<ICollection<INominalFace>> connectedNomGroups = new List<ICollection<INominalFace>>();
            foreach (KeyValuePair<INominalBody, ICollection<INominalFace>> pair in SortFaces(nomFaces))
            {
                INominalBody parentBodyOcc = pair.Key;
                ICollection<INominalFace> occFaces = pair.Value;

                Set<IFace> modFacesLeft = new Set<IFace>();
                foreach (INominalFace nomFace in occFaces)
                {
                    IFace modFace = Occurrence.GetMaster(nomFace).ModelerFace;
                    modFacesLeft.Add(modFace);
                }

                while (modFacesLeft.Count > 0)
                {
                    // Each seed is removed from the remaining faces before the traversal, so it
                    // cannot be reached again and added twice.
                    IFace seedFace = modFacesLeft.GetFirstMember();
                    Set<IFace> modGroup = new Set<IFace>();
                    modGroup.Add(seedFace);
                    modFacesLeft.Remove(seedFace);

                    ProcessAdjacentFaces(seedFace, modGroup, modFacesLeft, faceDomain);

                    connectedNomGroups.Add(new List<INominalFace>(NominalHelper.GetNominalFaces(parentBodyOcc, modGroup)));
                }
            }
            return connectedNomGroups;
        }

        /// <summary>
        /// The same grouping on modeler faces directly. A face outside limitedTraversalFaces can
        /// still start its own group as a seed, but it is never reached as a neighbour.
        /// </summary>
        public static ICollection<ICollection<IFace>> GetConnectedFaceGroups(ICollection<IFace> faces, ICollection<IFace> limitedTraversalFaces)
        {
            if (faces.Count == 0)
                return EmptyCollection<ICollection<IFace>>.Default;

            Set<IFace> faceDomain = limitedTraversalFaces == null ? null : new Set<IFace>(limitedTraversalFaces);

            List<ICollection<IFace>> connectedGroups = new List<ICollection<IFace>>();
            Set<IFace> facesLeft = new Set<IFace>(faces);
            while (facesLeft.Count > 0)
            {
                IFace seedFace = facesLeft.GetFirstMember();
                Set<IFace> group = new Set<IFace>();
                group.Add(seedFace);
                facesLeft.Remove(seedFace);

                ProcessAdjacentFaces(seedFace, group, facesLeft, faceDomain);
                connectedGroups.Add(group);
            }
            return connectedGroups;
        }

        /// <summary>
        /// Moves every face reachable from seedFace through faces still in facesToProcess, and in
        /// the limit set if one is given, from facesToProcess into adjacentFaces. Both variants
        /// give the same members. The iterative one, chosen once 6000 or more faces remain, uses a
        /// queue, so its call-stack depth does not grow with the number of faces.
        /// </summary>
        private static void ProcessAdjacentFaces(IFace seedFace, Set<IFace> adjacentFaces,
            Set<IFace> facesToProcess, Set<IFace> limitedTraversalNomFaces)
        {
            if (facesToProcess.Count < 6000)
                ProcessAdjacentFacesRecursive(seedFace, adjacentFaces, facesToProcess, limitedTraversalNomFaces);
            else
                ProcessAdjacentFacesIterative(seedFace, adjacentFaces, facesToProcess, limitedTraversalNomFaces);
        }

        /// <summary>
        /// Breadth-first. A face is removed from facesToProcess when it is enqueued, so no face is
        /// queued twice.
        /// </summary>
        private static void ProcessAdjacentFacesIterative(IFace seedFace, Set<IFace> adjacentFaces,
                    Set<IFace> facesToProcess, Set<IFace> limitedTraversalFaces)
        {
            Queue<IFace> facesToProcessQueue = new Queue<IFace>();
            facesToProcessQueue.Enqueue(seedFace);
            while (facesToProcessQueue.Count > 0)
            {
                ICollection<IFace> adjFaces;
                IFace faceToProcess = facesToProcessQueue.Dequeue();
                if (limitedTraversalFaces == null)
                    adjFaces = faceToProcess.AdjacentFaces;
                else
                {
                    adjFaces = new List<IFace>();
                    foreach (IFace adjFace in faceToProcess.AdjacentFaces)
                    {
                        if (limitedTraversalFaces.Contains(adjFace))
                        {
                            adjFaces.Add(adjFace);
                        }
                    }
                }
                foreach (IFace adjFace in adjFaces)
                {
                    if (facesToProcess.Contains(adjFace))
                    {
                        adjacentFaces.Add(adjFace);
                        facesToProcess.Remove(adjFace);
                        facesToProcessQueue.Enqueue(adjFace);
                    }
                }
            }
        }

        /// <summary>
        /// Depth-first. Each newly found face is removed from facesToProcess before recursing, so
        /// no face is entered twice, and the depth can reach the number of faces found.
        /// </summary>
        private static void ProcessAdjacentFacesRecursive(IFace seedFace, Set<IFace> adjacentFaces,
            Set<IFace> facesToProcess, Set<IFace> limitedTraversalFaces)
        {
            ICollection<IFace> adjFaces;
            if (limitedTraversalFaces == null)
                adjFaces = seedFace.AdjacentFaces;
            else
            {
                adjFaces = new List<IFace>();
                foreach (IFace adjFace in seedFace.AdjacentFaces)
                {
                    if (limitedTraversalFaces.Contains(adjFace))
                    {
                        adjFaces.Add(adjFace);
                    }
                }
            }
            foreach (IFace adjFace in adjFaces)
            {
                if (facesToProcess.Contains(adjFace))
                {
                    adjacentFaces.Add(adjFace);
                    facesToProcess.Remove(adjFace);
                    ProcessAdjacentFacesRecursive(adjFace, adjacentFaces, facesToProcess, limitedTraversalFaces);
                }
            }
        }

        /// <summary>
        /// Buckets faces by their Parent body occurrence, one Set per body. The dictionary's
        /// enumeration order sets the group order in GetConnectedFaceGroups.
        /// </summary>
        public static IDictionary<INominalBody, ICollection<INominalFace>> SortFaces(IEnumerable<INominalFace> nomFaces)
        {
            Dictionary<INominalBody, ICollection<INominalFace>> result = new Dictionary<INominalBody, ICollection<INominalFace>>();
            foreach (INominalFace nomFace in nomFaces)
            {
                ICollection<INominalFace> occFaces;
                INominalBody parent = nomFace.Parent;
                if (!result.TryGetValue(parent, out occFaces))
                {
                    occFaces = new Set<INominalFace>();
                    result[parent] = occFaces;
                }
                occFaces.Add(nomFace);
            }
            return result;
        }

        /// <summary>
        /// Splits faces into groups connected through adjacency that stays inside faces. Each group
        /// is removed from the remaining faces, so every face ends up in exactly one group.
        /// </summary>
        public static ICollection<Set<IFace>> FindConnectedGroups(Set<IFace> faces)
        {
            ICollection<Set<IFace>> groups = new List<Set<IFace>>();
            Set<IFace> facesLeft = new Set<IFace>(faces);
            while (facesLeft.Count > 0)
            {
                Set<IFace> group = FindConnectedGroup(facesLeft.GetFirstMember(), faces);
                groups.Add(group);
                facesLeft.RemoveRange(group);
            }
            return groups;
        }

        /// <summary>
        /// Each round gathers the neighbours of the last round's new faces, drops those already in
        /// the group and, with a domain, those outside it, and adds the rest. Old frontier members
        /// are stripped by RemoveRange(group), since they are already in it. The loop ends when a
        /// round adds nothing. With a null domain it spans the whole adjacency-connected set.
        /// </summary>
        private static Set<IFace> FindConnectedGroup(IFace seed, Set<IFace> domain)
        {
            Set<IFace> group = new Set<IFace>();
            Set<IFace> searching = new Set<IFace>();
            Set<IFace> recentlyAdded = new Set<IFace>();
            group.Add(seed);
            recentlyAdded.Add(seed);
            while (recentlyAdded.Count > 0)
            {
                searching.Clear();
                searching.AddRange(recentlyAdded);
                foreach (IFace face in searching)
                {
                    recentlyAdded.AddRange(face.AdjacentFaces);
                }
                recentlyAdded.RemoveRange(group);
                if (domain != null)
                {
                    // Faces outside the domain are removed through the modifier from GetModifier
                    // while recentlyAdded is being enumerated.
                    using (CollectionModifier<IFace> mod = recentlyAdded.GetModifier())
                    {
                        foreach (IFace face in recentlyAdded)
                        {
                            if (!domain.Contains(face))
                                mod.Remove(face);
                        }
                    }
                }
                group.AddRange(recentlyAdded);
            }
            return group;
        }

        /// <summary>
        /// True when every edge's curve lies in plane, as tested by Contains. An empty collection
        /// gives true.
        /// </summary>
        public static bool AreAllEdgesInPlane(ICollection<INominalEdge> nomEdges, IPlane plane)
        {
            foreach (INominalEdge nomEdge in nomEdges)
            {
                if (!Contains(plane, nomEdge.TrimmedCurve))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// On the ACIS modeler the modeler's own curve containment test is used. Otherwise only the
        /// start, mid and end points are tested, so a curve that leaves the surface between those
        /// three points still passes.
        /// </summary>
        private static bool Contains(ISurface surface, ITrimmedCurve curve)
        {
            return DefaultModeler.IsAcis
              ? DefaultModeler.Modeler.ContainsCurve(surface, curve, true)
              : surface.ContainsPoint(curve.StartPoint) && surface.ContainsPoint(curve.MidPoint) &&
                surface.ContainsPoint(curve.EndPoint);
        }

        /// <summary>
        /// The faces must share one nominal body, else the result is empty. The result is the union
        /// of all their neighbours minus the input faces themselves.
        /// </summary>
        public static ICollection<INominalFace> GetAdjacentFaces(ICollection<INominalFace> nomFaces)
        {
            if (nomFaces.Count == 0)
                return EmptyCollection<INominalFace>.Default;

            INominalBody parent;
            if (!NominalHelper.TryGetCommonNominalBody(nomFaces, out parent))
                return EmptyCollection<INominalFace>.Default;

            Set<INominalFace> adjacentNomFaces = new Set<INominalFace>();
            foreach (INominalFace nomFace in nomFaces)
            {
                adjacentNomFaces.AddRange(nomFace.AdjacentFaces);
            }
            adjacentNomFaces.RemoveRange(nomFaces);
            return adjacentNomFaces;
        }

        /// <summary>
        /// Records every face bordering every edge. The result is true only when exactly one
        /// distinct face appears across all of them and that face is not deleted. Example: two
        /// edges that each border only face F give F. An edge bordering F and G gives two keys and
        /// false, and an empty input gives none and false.
        /// </summary>
        public static bool GetSingleCommonFace(ICollection<INominalEdge> nomEdges, out INominalFace commonFace)
        {
            commonFace = null;
            MultiValueDictionary<INominalFace, INominalEdge> faceToEdges = new MultiValueDictionary<INominalFace, INominalEdge>();
            foreach (INominalEdge nomEdge in nomEdges)
            {
                foreach (INominalFace nomFace in nomEdge.Faces)
                {
                    faceToEdges.Add(nomFace, nomEdge);
                }
            }
            if (faceToEdges.Keys.Count != 1)
                return false;

            commonFace = faceToEdges.Keys.GetFirstMember();
            if (commonFace.IsDeleted)
                return false;
            return true;
        }

        //Gets nominal faces which are common to all edges in nomEdges.
        //Notice: the result may not contain all the faces which contain the input edges.
        public static ICollection<INominalFace> GetCommonFaces(ICollection<INominalEdge> nomEdges)
        {
            // A null collection or a single edge gives an empty result, and so does an empty
            // collection, because the loop never runs.
            if (nomEdges == null || nomEdges.Count == 1)
                return EmptyCollection<INominalFace>.Default;

            Set<INominalFace> commonFaces = new Set<INominalFace>();

            foreach (INominalEdge nomEdge in nomEdges)
            {
                // The first edge's faces seed the set. Because the method returns as soon as the
                // set is empty, this branch runs only for the first edge.
                if (commonFaces.Count == 0)
                {
                    commonFaces.AddRange(nomEdge.Faces);
                }
                else
                {
                    // Each later edge's faces are combined with the set through the Set ^
                    // operator.
                    commonFaces = commonFaces ^ new Set<INominalFace>(nomEdge.Faces);
                }

                if (commonFaces.Count == 0)
                    return commonFaces;
            }
            return commonFaces;
        }

        /// <summary>
        /// Get a chain of nominal edges between the two faces.
        /// The nominal edges are allowed to be topologically invalid.
        /// For example if the common edge between the faces is 34 then it is not necessary 
        /// that 3 and 4 are connected, they are just common to the two nominal faces.
        /// In contrast with the above method which returns the the edge chain perpendicular to the given side, 
        /// it is guaranteed that the edge chain returned by this method is in the above two nominal faces.
        /// </summary>
        /// <param name="nomFace1">The first given nominal face.</param>       
        /// <param name="nomFace2">The second given nominal face.</param>
        /// <returns>The common nominal edges.</returns>
        public static ICollection<INominalEdge> GetCommonEdges(INominalFace nomFace1, INominalFace nomFace2)
        {
            // Null or deleted faces give an empty result. The master modeler faces are compared,
            // and the edges are mapped into nomFace1's body occurrence only.
            if (nomFace1 == null || nomFace2 == null || nomFace1.IsDeleted || nomFace2.IsDeleted)
                return EmptyCollection<INominalEdge>.Default;

            return GetCommonEdges(nomFace1.Parent,
                Occurrence.GetMaster(nomFace1).ModelerFace, Occurrence.GetMaster(nomFace2).ModelerFace);
        }

        /// <summary>
        /// Maps each modeler edge shared by face1 and face2 to its design edge in parentBodyOcc's
        /// form, then to the occurrence in that body.
        /// </summary>
        private static ICollection<INominalEdge> GetCommonEdges(INominalBody parentBodyOcc, IFace face1, IFace face2)
        {
            Set<INominalEdge> commEdges = new Set<INominalEdge>();
            foreach (IEdge edgeSeed in face1.GetCommonEdges(face2))
            {
                commEdges.Add((INominalEdge)Occurrence.GetEquivalentOccurrence(parentBodyOcc,
                        parentBodyOcc.Form.GetDesignEdge(edgeSeed)));
            }
            return commEdges;
        }

        /// <summary>
        /// Gets the edges the given nominal face shares with any of the given right nominal faces.
        /// </summary>
        /// <param name="nomFace">The left nominal face.</param>
        /// <param name="nomFacesRight">The right nominal faces.</param>
        /// <returns>The common nominal edges.</returns>
        private static ICollection<INominalEdge> GetCommonEdges(INominalFace nomFace, ICollection<INominalFace> nomFacesRight)
        {
            // Null or deleted right faces are skipped. Every edge in the result is mapped into
            // nomFace's own body occurrence.
            if (nomFace == null || nomFace.IsDeleted)
                return EmptyCollection<INominalEdge>.Default;

            Set<INominalEdge> commEdges = new Set<INominalEdge>();
            INominalBody parentBodyOcc = nomFace.Parent;

            IFace face1 = Occurrence.GetMaster(nomFace).ModelerFace;

            foreach (INominalFace rightFace in nomFacesRight)
            {
                if (rightFace == null || rightFace.IsDeleted)
                    continue;

                commEdges.AddRange(GetCommonEdges(parentBodyOcc, face1, Occurrence.GetMaster(rightFace).ModelerFace));
            }

            return commEdges;
        }

        /// <summary>
        /// Union, over all left faces, of the edges each shares with any right face.
        /// </summary>
        public static ICollection<INominalEdge> GetCommonEdges(ICollection<INominalFace> nomFacesLeft, ICollection<INominalFace> nomFacesRight)
        {
            Set<INominalEdge> commEdges = new Set<INominalEdge>();

            foreach (INominalFace nomFace in nomFacesLeft)
            {
                commEdges.AddRange(GetCommonEdges(nomFace, nomFacesRight));
            }

            return commEdges;
        }

        /// <summary>
        /// Starting from a copy of the list, the head is removed before each face is processed, so
        /// each face is compared only with the faces after it, once per unordered pair. Example:
        /// [F1, F2, F3] compares F1 with F2 and F3, then F2 with F3, then F3 with nothing.
        /// </summary>
        public static ICollection<INominalEdge> GetCommonEdges(IList<INominalFace> nomFaces)
        {
            Set<INominalEdge> edges = new Set<INominalEdge>();
            IList<INominalFace> nomFacesRight = new List<INominalFace>();

            foreach (INominalFace nomFace in nomFaces)
            {
                nomFacesRight.Add(nomFace);
            }

            foreach (INominalFace nomFaceLeft in nomFaces)
            {
                nomFacesRight.RemoveHead();
                edges.AddRange(GetCommonEdges(nomFaceLeft, nomFacesRight));
            }

            return edges;
        }

        /// <summary>
        /// Side 2 first looks for a free loop. Other sides, or side 2 when that finds nothing
        /// beyond the seed, look for a hard loop along one face of the edge. The seed is always the
        /// first element of the result.
        /// </summary>
        public static ICollection<IBlockEdge> GetLoopBlockEdges(IBlockEdge blockEdge, int side)
        {
            List<IBlockEdge> loopEdges = new List<IBlockEdge>();
            loopEdges.Add(blockEdge);

            if (side == 2)          // find free loop
            {
                bool continues = false;
                IBlockEdge currEdge = blockEdge, currEdge1 = blockEdge;
                IBlockVertex nextSharingVertex = currEdge.StartVertex;
                IBlockVertex nextSharingVertex1 = currEdge.EndVertex;
                // Each round extends the start-side end by one edge that is not yet in the loop
                // and shares no block face with the current end edge. Only when that fails is the
                // end-side end extended. The walk stops when neither end can grow.
                do
                {
                    continues = false;
                    foreach (IBlockEdge nextEdge in nextSharingVertex.BlockEdges)
                    {
                        if (loopEdges.Contains(nextEdge))
                            continue;
                        if (currEdge.BlockFaces.GetCommonValues(nextEdge.BlockFaces).Count != 0)
                            continue;

                        loopEdges.Add(nextEdge);
                        currEdge = nextEdge;
                        continues = true;
                        nextSharingVertex = (nextEdge.StartVertex == nextSharingVertex) ?
                            nextEdge.EndVertex : nextEdge.StartVertex;
                        break;
                    }
                    if (continues)  // if have found one, then continue finding, no need to go to another direction
                        continue;

                    foreach (IBlockEdge nextEdge1 in nextSharingVertex1.BlockEdges)
                    {
                        if (loopEdges.Contains(nextEdge1))
                            continue;
                        if (currEdge1.BlockFaces.GetCommonValues(nextEdge1.BlockFaces).Count != 0)
                            continue;

                        loopEdges.Add(nextEdge1);
                        currEdge1 = nextEdge1;
                        continues = true;
                        nextSharingVertex1 = (nextEdge1.StartVertex == nextSharingVertex1) ?
                            nextEdge1.EndVertex : nextEdge1.StartVertex;
                        break;
                    }

                } while (continues);

                if (loopEdges.Count > 1)
                    return loopEdges; // we have found the free loop
            }
            // start to find hard loop
            int i = 0;
            // The face at position side among blockEdge's faces is used. i advances only on
            // skipped faces, so if that face gives nothing beyond the seed, i stays equal to side
            // and the following faces are tried as well.
            foreach (IBlockFace blkFace in blockEdge.BlockFaces)
            {
                if (side != i)
                {
                    i++;
                    continue;
                }

                IBlockVertex start = blockEdge.StartVertex;
                IBlockVertex end = blockEdge.EndVertex;
                List<IBlockEdge> faceEdges = new List<IBlockEdge>(blkFace.BlockEdges);

                // Grows the chain from both ends across this face's edges. Each pass takes the
                // first remaining face edge touching the start end, else the end end, moves that
                // end to the edge's far vertex, and removes the edge from faceEdges. faceEdges
                // still contains blockEdge, and AddUnique keeps it from appearing twice.
                bool continues = false;
                do
                {
                    continues = false;
                    foreach (IBlockEdge loopEdge in faceEdges)
                    {
                        if (loopEdge.StartVertex == start || loopEdge.EndVertex == start)
                        {
                            start = (loopEdge.StartVertex == start) ? loopEdge.EndVertex : loopEdge.StartVertex;
                            continues = true;
                        }
                        else if (loopEdge.StartVertex == end || loopEdge.EndVertex == end)
                        {
                            end = (loopEdge.StartVertex == end) ? loopEdge.EndVertex : loopEdge.StartVertex;
                            continues = true;
                        }

                        if (continues) // find a right block edge
                        {
                            loopEdges.AddUnique(loopEdge);
                            faceEdges.Remove(loopEdge);
                            break;
                        }
                    }
                } while (continues);

                if (loopEdges.Count > 1)
                    break;
            }
            return loopEdges;
        }

        /// <summary>
        /// Returns all edges of perferredBlockFace when it is one of blockEdge's faces, else an
        /// empty list. side is incremented only on a match, so it ends as 0 when the face is not
        /// among blockEdge's faces.
        /// </summary>
        public static ICollection<IBlockEdge> GetLoopBlockEdges(IBlockEdge blockEdge, IBlockFace perferredBlockFace, out int side)
        {
            List<IBlockEdge> nomEdges = new List<IBlockEdge>();
            side = 0;
            foreach (IBlockFace blk in blockEdge.BlockFaces)
            {
                if (blk == perferredBlockFace)
                {
                    foreach (IBlockEdge currBlkEdge in blk.BlockEdges)
                    {
                        nomEdges.Add(currBlkEdge);
                    }
                    side++;
                    if (nomEdges.Count > 0)
                        break;
                }
            }
            return nomEdges;
        }

        /// <summary>
        /// Needs at least two vertices. For each vertex it gathers the volumes of all block faces
        /// at that vertex. The first vertex's set seeds the result, and each later set is combined
        /// into it with the Set ^ operator.
        /// </summary>
        public static ICollection<IBlockVolume> GetCommonBlockVolume(ICollection<IBlockVertex> blkVertices)
        {
            if (blkVertices == null || blkVertices.Count < 2)
                return EmptyCollection<IBlockVolume>.Default;

            Set<IBlockVolume> blkVolumes = new Set<IBlockVolume>();
            bool isFirst = true;
            foreach (IBlockVertex blkVertex in blkVertices)
            {
                Set<IBlockVolume> faceToBlkVolumes = new Set<IBlockVolume>();
                foreach (IBlockFace blkFace in blkVertex.BlockFaces)
                {
                    faceToBlkVolumes.AddUnique(blkFace.BlockVolumes);
                }
                if (isFirst && blkVolumes.Count == 0)
                {
                    blkVolumes.AddUnique(faceToBlkVolumes);
                    isFirst = false;
                    continue;
                }

                blkVolumes = blkVolumes ^ faceToBlkVolumes;
            }
            return blkVolumes;
        }

        /// <summary>
        /// A null face gives an empty collection. Otherwise the search is left to the face's
        /// FindAlignedBlockFaces with the given angle.
        /// </summary>
        public static ICollection<IEvaluation> GetAlignedBlockFaces(IBlockFace blkFace, double angle)
        {
            if (blkFace == null)
                return EmptyCollection<IEvaluation>.Default;
            return blkFace.FindAlignedBlockFaces(angle);
        }

        /// <summary>
        /// Find the shorter tangent chain of a given nominal face, based on SubD topology.
        /// </summary>
        /// <param name="nomFace">Given nominal face.</param>       
        public static ICollection<INominalFace> GetShorterSubDivTangentChain(INominalFace nomFace)
        {
            // From each edge of the SubD face, walks across quad faces. The next face is one
            // across the current edge that is not yet in the chain, and the walk goes on through
            // that face's edge opposite the entry edge. It stops at a non-quad face, when there is
            // no unvisited neighbour, or when the entry edge is missing from the face. The
            // smallest chain wins, ties keep the earlier one, and a face with no edges returns
            // null.
            if (nomFace == null)
                return EmptyCollection<INominalFace>.Default;

            if (nomFace.ModelerFace as ISubDivFace == null)
                return EmptyCollection<INominalFace>.Default;

            ICollection<INominalFace> shorterNomFaces = null; // the shorer tangent chain
            foreach (INominalEdge nomEdge in nomFace.Edges)
            {
                HashSet<INominalFace> currNomFaces = new HashSet<INominalFace>();
                // The start face belongs to every chain, so even an immediate stop gives a chain
                // of one face.
                currNomFaces.Add(nomFace);

                bool done = false;

                INominalEdge currEdge = nomEdge;
                INominalFace nextFace = null;
                do
                {
                    nextFace = null;
                    foreach (INominalFace adjNomFace in currEdge.Faces)
                    {
                        if (currNomFaces.Contains(adjNomFace) == false)
                        {
                            nextFace = adjNomFace;
                            break;
                        }
                    }

                    if (nextFace != null && nextFace.Edges.Count == 4)
                    {
                        currNomFaces.Add(nextFace);

                        INominalEdge[] edges = nextFace.Edges.ToArray();
                        int currEdgeIdx = -1;
                        for (int i = 0; i < 4; i++)
                        {
                            if (edges[i] == currEdge)
                            {
                                currEdgeIdx = i;
                                break;
                            }
                        }
                        if (currEdgeIdx != -1)
                        {
                            // Positions i and i+2 (mod 4) of the edge array are treated as
                            // opposite sides: 0↔2 and 1↔3, so index 3 maps to 1.
                            int nextEdgeIdx = (currEdgeIdx + 2) > 3 ? currEdgeIdx - 2 : currEdgeIdx + 2;
                            currEdge = edges[nextEdgeIdx];
                        }
                        else
                            done = true;
                    }
                    else
                        done = true;

                } while (done == false);

                if (shorterNomFaces == null)
                {
                    shorterNomFaces = currNomFaces;
                    continue;
                }

                if (shorterNomFaces.Count > currNomFaces.Count)
                    shorterNomFaces = currNomFaces;
            }

            return shorterNomFaces;
        }
    }
}
