#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;

using OblaLio.Collections;
using OblaLio.Geometry;

#endregion

namespace OblaLio.Modeler
{
    /// <summary>
    /// a connected collection of curve edges
    /// </summary>
    public class CurveEdgeTable
    {
        /// <summary>
        /// Represents a direction trimmed segment of a potential Edge.
        /// </summary>
        public struct ProtoEdge
        {
            /// <summary>
            /// Attempts to create an instance, may return false if, for instance, the interval given is zero length.
            /// </summary>
            /// <param name="sourceCurve"></param>
            /// <param name="sourceCurveIndex"></param>
            /// <param name="start"></param>
            /// <param name="end"></param>
            /// <param name="isReversed"></param>
            /// <param name="protoEdge"></param>
            /// <returns></returns>
            public static bool TryCreate(ITrimmedCurve sourceCurve, int sourceCurveIndex, double start, double end, bool isReversed, out ProtoEdge protoEdge)
            {
                IParameterization parameterization
                    = sourceCurve.Parameterization;
                // The interval is conditioned against the parameterization before measuring, so
                // wrapped periodic ranges are handled; a zero-length result fails creation.
                Interval interval = Interval.ConditionInterval(new Interval(start, end), parameterization);
                if (Accuracy.LengthIsZero(sourceCurve.Curve.GetLength(interval)))
                    return TryGetHelper.Failed(out protoEdge);
                protoEdge = new ProtoEdge(sourceCurve, sourceCurveIndex, interval, isReversed);
                return true;
            }

            private ProtoEdge(ITrimmedCurve sourceCurve, int sourceCurveIndex, Interval interval, bool isReversed)
            {
                this.sourceCurve = sourceCurve;
                this.sourceCurveIndex = sourceCurveIndex;
                this.interval = interval;
                this.isReversed = isReversed;
            }

            /// <summary>
            /// Returns a ProtoEdge referencing the same source curve, with direction and interval reversed.
            /// </summary>
            /// <returns></returns>
            public ProtoEdge Reverse()
            {
                return new ProtoEdge(sourceCurve, sourceCurveIndex, interval, !isReversed);
            }

            /// <summary>
            /// The full curve shape and draw orientation that this ProtoEdge refers to
            /// </summary>
            public ITrimmedCurve SourceCurve { get { return sourceCurve; } }

            /// <summary>
            /// whether the ProtoEdge runs in a opposite of the SourceCurve
            /// </summary>
            public bool IsReversed { get { return isReversed; } }

            /// <summary>
            /// curve shape that this proto edge originally came from, with parameterization corresponding
            /// to <see cref="Interval"/>
            /// </summary>
            public ITrimmedCurve EdgeTrimmedCurve
            {
                get
                {
                    ITrimmedCurve trimmedCurve = TrimmedCurve.Create(SourceCurve.Curve, Interval);
                    // When the interval crosses the seam of a periodic curve the trimmed curve can
                    // have sub-curves, and only the first is used as the shape.
                    if (trimmedCurve.SubCurves.Count > 0)
                        trimmedCurve = trimmedCurve.SubCurves[0];
                    return (IsReversed)
                        ? TrimmedCurve.ReverseTrimmedCurve(trimmedCurve)
                        : trimmedCurve;
                }
            }

            /// <summary>
            /// the non-directional interval of SourceCurve
            /// </summary>
            public Interval Interval { get { return interval; } }

            /// <summary>
            /// The source index corresonding to this curve in a given CurveToVertex, used internally for sorting
            /// </summary>
            public int SourceCurveIndex { get { return sourceCurveIndex; } }

            private readonly int sourceCurveIndex;
            private readonly ITrimmedCurve sourceCurve;
            private readonly Interval interval;
            private readonly bool isReversed;
        }

        /// <summary>
        /// This type represents a unique split segment of one or more source curves.
        /// Examples:
        /// <ul>
        ///   <li>
        ///     An instance representing a closed curve cut twice would have two vertices, two edges and periodic ProtoEdges.
        ///   </li>
        ///   <li>
        ///     An instance representing a case of two coincide overlapping curves with the same number of split points
        ///     may have only a single edge, and the protoEdges may be confined by the parameters of both source curves.  
        ///   </li>
        /// </ul>
        /// It is possible for a given vertex to have only a single edge, and for said edge to be disconnected from
        /// any other edges.  This occurs in the case of a closed curve, which starts and ends at the same point.
        /// </summary>
        public class Edge
        {
            internal Edge(int id, Vertex start, Vertex end, ProtoEdge[] protoEdges)
            {
                this.id = id;
                this.start = start;
                this.end = end;
                this.protoEdges = protoEdges;
                // Proto edges are kept ordered by source index; CompareEdgesBySourceCurves depends
                // on this order and Shape takes the first one.
                Array.Sort(protoEdges, ((a, b)=>a.SourceCurveIndex.CompareTo(b.SourceCurveIndex)));
            }

            /// <summary>
            /// Edges are numbered starting with zero with unique integers, that may or may not coincided with the
            /// number of edges in the containing table, but are guaranteed to be unique within a given CurveEdgeTable.
            /// </summary>
            public int Id { get { return id; } }

            /// <summary>
            /// The start Vertex of this edge.  May be null in the case of curves that do not have split points,
            /// owing to BRep model requirements that edges should start and end on vertices.  All edges have an End
            /// Vertex, but may or may not share Vertices with other edges.
            /// </summary>
            public Vertex Start { get { return start; } }

            /// <summary>
            /// Refer to <see cref="Start"/> for more information.
            /// </summary>
            public Vertex End { get { return end; } }

            /// <summary>
            /// Internal protoEdges that make up this edge.  These may not be the same direction as the actual edge.
            /// </summary>
            internal ProtoEdge[] ProtoEdges { get { return protoEdges; } }

            /// <summary>
            /// One representative ITrimmedCurve whose shape is equivalent to all the curves represented by
            /// ProtoEdges
            /// </summary>
            public ITrimmedCurve Shape
            {
                get
                {
                    return ProtoEdges.First().EdgeTrimmedCurve;
                }
            }

            /// <summary>
            /// A set of source curves that can lead to the Shape of this Edge.  Note that due to shape "stitching" in the
            /// case of coincident overlaps, the set of SourceCurves may change after the multiple CurveEdgeTables
            /// have been merged into in a single final table.
            /// </summary>
            public ICollection<ITrimmedCurve> SourceTrimmedCurves
            {
                get { return ProtoEdges.Select(p => p.SourceCurve).ToArray(); }
            }

            /// <summary>
            /// co-indexed with SourceTrimmedCurves, a set of collections the intervals that would intersect with the
            /// source tm curves
            /// </summary>
            public ICollection<Interval> SourceIntervals
            {
                get { return ProtoEdges.Select(p => p.Interval).ToArray(); }
            }

            /// <summary>
            /// Enumerates all source curve evaluations corresponding to one end of this edge
            /// </summary>
            /// <param name="start">whether to do evaluations on the start point of the edge (if false, do on the end)</param>
            /// <returns></returns>
            public IEnumerable<ITrimmedCurveEvaluation> GetCurveEvaluations(bool start)
            {
                foreach (ProtoEdge protoEdge in protoEdges)
                {
                    double t;
                    // Chooses the interval end when start and IsReversed are equal: the end of the
                    // edge for a forward proto edge, or the start of the edge for a reversed one.
                    if (!(start ^ protoEdge.IsReversed))
                    {
                        t = protoEdge.Interval.End;
                        // Snaps the parameter to the source curve's exact bound when it is within
                        // tolerance, so evaluation lands exactly on the trimmed end.
                        if (protoEdge.SourceCurve.Curve.Parameterization.ClampedEqualParameters(protoEdge.Interval.End, protoEdge.SourceCurve.Interval.End))
                            t = protoEdge.SourceCurve.Interval.End;
                    }
                    else
                    {
                        t = protoEdge.Interval.Start;
                        if (protoEdge.SourceCurve.Curve.Parameterization.ClampedEqualParameters(protoEdge.Interval.Start, protoEdge.SourceCurve.Interval.Start))
                            t = protoEdge.SourceCurve.Interval.Start;
                    }
                    ICurveEvaluation curveEvaluation = protoEdge.SourceCurve.Evaluate(t);
                    ITrimmedCurveEvaluation trimmedCurveEvaluation
                           = TrimmedCurveEvaluationHelper.GetBestEvaluation(protoEdge.SourceCurve, curveEvaluation);
                    // Evaluations that GetBestEvaluation cannot resolve are skipped, so fewer
                    // results than proto edges may be yielded.
                    if (trimmedCurveEvaluation != null)
                        yield return trimmedCurveEvaluation;
                }
            }

            /// <summary>
            /// sorting helper to ensure breaking ties on array of protoedges consistantly
            /// </summary>
            internal static int CompareEdgesBySourceCurves(Edge a, Edge b)
            {
                // Orders edges by source indices element by element, then by proto edge count,
                // then by interval starts, so that ties sort the same way each time.
                ProtoEdge[] arrayA = a.ProtoEdges;
                ProtoEdge[] arrayB = b.ProtoEdges;
                int i = 0;
                int result;
                for (; i < arrayA.Length && i < arrayB.Length; i++)
                {
                    result = arrayA[i].SourceCurveIndex.CompareTo(arrayB[i].SourceCurveIndex);
                    if(result != 0)
                        return result;
                }
                result = arrayA.Length.CompareTo(arrayB.Length);
                if (result != 0)
                    return result;
                for (i = 0; i < arrayA.Length && i < arrayB.Length; i++)
                {
                    Interval interval = arrayA[i].Interval;
                    double start = interval.Start;
                    result = start.CompareTo(arrayB[i].Interval.Start);
                    if(result != 0)
                        return result;
                }
                return 0;
            }

            private readonly int id;
            private readonly Vertex start;
            private readonly Vertex end;
            private readonly ProtoEdge[] protoEdges;

        }

        /// <summary>
        /// A unique position in space, where one or more curve edges frequent and exist in a list of representative
        /// Edges.
        /// May or may not reference all edges that end at this position.
        /// </summary>
        public class Vertex : IHasPosition
        {
            /// <summary>
            /// Creates a new Vertex
            /// </summary>
            /// <param name="id"></param>
            /// <param name="position"></param>
            /// <param name="edges"></param>
            internal Vertex(int id, Point3D position, List<Edge> edges)
            {
                this.position = position;
                this.edges = edges;
                this.id = id;
            }

            /// <summary>
            /// Position in space of this Vertex
            /// </summary>
            public Point3D Position { get { return position; } }

            /// <summary>
            /// Representative set of edges which terminate at this vertex
            /// </summary>
            public IList<Edge> Edges { get { return edges.AsReadOnly(); } }

            /// <summary>
            /// A value that uniquely identifies this vertex within it's given CurveEdgeTable.
            /// </summary>
            public int Id { get { return id; } }

            private readonly int id;
            private readonly Point3D position;
            private readonly List<Edge> edges = new List<Edge>();
        }

        /// <summary>
        /// Creates a collection of edge tables from a set of curves and corresponding vertices
        /// </summary>
        /// <param name="allCurves">A list of curves, which may reference the same underlying source curve</param>
        /// <param name="vertexTable">A list of split vertices, in the form len(vertices) = len(curves);
        /// vertices[0] is a read-only list of split verices for curves[0] in increasing parameter order.</param>
        /// <param name="taskTracker"></param>
        /// <returns></returns>
        public static ICollection<CurveEdgeTable> Create(IEnumerable<ITrimmedCurve> allCurves, CurveIntersectionTable vertexTable, ITaskTracker taskTracker = null)
        {
            List<CurveEdgeTable> results = new List<CurveEdgeTable>();
            TaskTrackerHelper.StartTasks(taskTracker, 2);
            // for each pair of vertices, find all curves between them
            var groupedProtoEdges = GroupVerticesIntoPairs(vertexTable.CurveArray, vertexTable.CurveToVertex,
                out var soloVertices, out var noVertices, taskTracker);
            Set<Edge> edges = new Set<Edge>();
            List<Vertex> newVertices = new List<Vertex>(vertexTable.Vertices.Count);
            var vertexEdgeLists = new List<List<Edge>>(vertexTable.Vertices.Count);
            for (var index = 0; index < vertexTable.Vertices.Count; index++)
            {
                var vertex = vertexTable.Vertices[index];
                vertexEdgeLists.Add(new List<Edge>());
                // Each Vertex shares the list object just added to vertexEdgeLists, so edges added
                // to that list later become visible through Vertex.Edges.
                newVertices.Add(new Vertex(newVertices.Count, vertex.Position, ListHelper.GetTail(vertexEdgeLists)));
            }
            TaskTrackerHelper.NextTask(taskTracker);
            int count = 0;
            TaskTrackerHelper.StartCount(taskTracker, groupedProtoEdges.Count, 10, out var countId);
            foreach (var vertexProtoEdgePair in groupedProtoEdges)
            {
                // The edge count passed in serves as the next id, keeping ids unique within the
                // set.
                edges.AddRange(CreateCurveEdge(edges.Count, newVertices, vertexEdgeLists, vertexTable.Vertices, vertexProtoEdgePair.Key, vertexProtoEdgePair.Value));
                TaskTrackerHelper.StepCount(taskTracker, countId, count++);
            }

            foreach (KeyValuePair<int, List<Pair<bool, ProtoEdge>>> vertexUniquePair in soloVertices)
                foreach (var protoEdgePair in vertexUniquePair.Value)
                {
                    ProtoEdge[] protoEdgeArray = new[] {protoEdgePair.Second};
                    // The list and Vertex at the shared vertex are reused; the other end of the
                    // solo segment gets a fresh Vertex with its own list.
                    List<Edge> startList = protoEdgePair.First ? vertexEdgeLists[vertexUniquePair.Key] : new List<Edge>();
                    List<Edge> endList = !protoEdgePair.First ? vertexEdgeLists[vertexUniquePair.Key] : new List<Edge>();
                    Vertex startUniqueVertex = protoEdgePair.First ? (newVertices[vertexUniquePair.Key]) : new Vertex(newVertices.Count, protoEdgePair.Second.EdgeTrimmedCurve.StartPoint, startList);
                    // When the shared vertex is the start, the new end vertex takes the next free
                    // index; both branches give newVertices.Count, since only one new vertex is
                    // made per solo segment.
                    Vertex endUniqueVertex = !protoEdgePair.First ? (newVertices[vertexUniquePair.Key]) : new Vertex(protoEdgePair.First ? newVertices.Count : newVertices.Count + 1, protoEdgePair.Second.EdgeTrimmedCurve.EndPoint, endList);
                    Edge newEdge = new Edge(edges.Count, startUniqueVertex, endUniqueVertex, protoEdgeArray);
                    edges.Add(newEdge);
                    startList.Add(newEdge);
                    endList.Add(newEdge);
                    // The fresh vertex is appended after the edge is built, so its id matches its
                    // index in newVertices.
                    if(!protoEdgePair.First)
                        newVertices.Add(startUniqueVertex);
                    if (protoEdgePair.First)
                        newVertices.Add(endUniqueVertex);
                }

            // Vertices are grouped by edge connectivity; each group becomes its own table.
            foreach (HashSet<Vertex> group in Walk.GroupItemsIntoConnectedComponents(newVertices, GetAdjacent))
            {
                Vertex[] vertexSubset = new Vertex[group.Count];
                List<Edge> edgeSubset = new List<Edge>();
                int i = 0;
                foreach (var vertex in group)
                {
                    vertexSubset[i++] = vertex;
                    foreach (var edge in vertex.Edges)
                    {
                        // Each edge is taken once, by the first vertex that reaches it, because it
                        // is removed from the set afterwards; an edge listed at both ends is
                        // therefore not added twice.
                        if (edges.Contains(edge))
                        {
                            edgeSubset.Add(edge);
                            edges.Remove(edge);
                        }
                    }
                }

                /// sort by edge "shape" so as to ensure somewhat stable ordering in the edge list
                edgeSubset.Sort(Edge.CompareEdgesBySourceCurves);
                Edge[] edgesSorted = new Edge[edgeSubset.Count];
                edgeSubset.CopyTo(edgesSorted, 0);
                results.Add(new CurveEdgeTable(vertexSubset, edgesSorted));
            }
            // create non-connnected subsets of edges from curves - closed curves never touch the rest of the
            // edges, and the subset occurs when the input curve set has no split points.  
            foreach (int soloNoSplitCurveIndex in noVertices)
            {
                ITrimmedCurve curve = vertexTable.CurveArray[soloNoSplitCurveIndex];
                // Curves with no split points form a table of one edge; if the curve has zero
                // length, no table is made.
                if (ProtoEdge.TryCreate(curve, soloNoSplitCurveIndex, curve.Interval.Start, curve.Interval.End, false, out var protoEdge))
                {
                    ProtoEdge[] protoEdgeArray = new[] { protoEdge };
                    Vertex startUniqueVertex = null;
                    Vertex endUniqueVertex = null;
                    List<Edge> startList = null;
                    List<Edge> endList = null;
                    bool closed = TrimmedCurve.IsClosed(curve);
                    // A periodic curve gets no vertices, so its edge has null Start and End; a
                    // closed non-periodic curve uses one vertex for both ends.
                    if(!TrimmedCurve.IsPeriodic(curve))
                    {
                        startList = new List<Edge>();
                        // Ids 0 and 1 are local to this one-edge table, so they may repeat ids
                        // used by other tables.
                        startUniqueVertex = new Vertex(0, curve.StartPoint, startList);
                        if(!closed)
                        {
                            endList = new List<Edge>();
                            endUniqueVertex = new Vertex(1, curve.EndPoint, endList);
                        }
                        else
                        {
                            endList = startList;
                            endUniqueVertex = startUniqueVertex;
                        }
                    }
                    Edge newEdge = new Edge(0, startUniqueVertex, endUniqueVertex, protoEdgeArray);
                    Vertex[] vertices = new Vertex[] { }; // sequence of 0-1 unique vertices
                    if (startUniqueVertex != null) 
                    { 
                        startList.Add(newEdge);
                        newVertices.Add(startUniqueVertex);
                        vertices = new[] { startUniqueVertex };
                        // A closed curve shares one vertex, so the edge is added to that vertex's
                        // list once rather than twice.
                        if(endUniqueVertex != startUniqueVertex)
                        {
                            endList.Add(newEdge);
                            newVertices.Add(endUniqueVertex);
                            vertices = new[] { startUniqueVertex, endUniqueVertex };
                        }
                    }
                    results.Add(new CurveEdgeTable(vertices, new[] { newEdge })); // cross link edges and vertices
                }
            }
            return results;
        }

        /// <summary>
        /// Creates the edge instances found for one pair of vertices and all the connecting protoedges.
        /// </summary>
        /// <param name="startIndex">where to start the ids of the created edge instances, so as to ensure unique ids across calls</param>
        /// <param name="newVertices">the new Vertex collection - contains Vertex objects with empty edge lists which are filled in by this method</param>
        /// <param name="vertexEdgeLists">corresponding to each vertex in the new vertices list, contains links to related edges that are filled in by this method</param>
        /// <param name="vertices">the vertex pair objects with position and original claim of adjacent curves, used for comparisons</param>
        /// <param name="vertexPair">pair of vertex ids, which index both into the "vertices" and "tmVertexEdgeLists" input collections</param>
        /// <param name="protoEdges">the proto edges being linked into existing vertices, possibly multiple source curves per proto edge</param>
        /// <returns></returns>
        private static IEnumerable<Edge> CreateCurveEdge(int startIndex, IList<Vertex> newVertices, List<List<Edge>> vertexEdgeLists, IList<CurveIntersectionTable.Vertex> vertices, Pair<int, int> vertexPair, IEnumerable<ProtoEdge> protoEdges)
        {
            List<List<ProtoEdge>> edgeLists = new List<List<ProtoEdge>>();

            Point3D positionA = newVertices[vertexPair.First].Position;
            Point3D positionB = newVertices[vertexPair.Second].Position;
            foreach (ProtoEdge protoEdge in protoEdges)
            {
                // When both vertices coincide, direction relative to them cannot be decided, so
                // each proto edge gets its own list unchanged.
                if (positionA == positionB)
                {
                    edgeLists.Add(new List<ProtoEdge> { protoEdge });
                    continue;
                }
                ITrimmedCurve trimCurve = protoEdge.EdgeTrimmedCurve;
                bool reversed = false;
                if (trimCurve.StartPoint != trimCurve.EndPoint)
                {
                    // Each end of the trimmed segment is compared by distance to A and to B; the
                    // segment is reversed only when both ends are decidable and its start is
                    // nearer B, so every list runs from A to B.
                    int r1 = Accuracy.CompareLength((trimCurve.StartPoint - positionA).Magnitude, (trimCurve.StartPoint - positionB).Magnitude);
                    int r2 = Accuracy.CompareLength((trimCurve.EndPoint - positionA).Magnitude, (trimCurve.EndPoint - positionB).Magnitude);
                    if (r1 != 0 && r2 != 0)
                        reversed = r1 == 1;
                }
                edgeLists.Add(new List<ProtoEdge> { reversed ? protoEdge.Reverse() : protoEdge });
            }
            int listC = edgeLists.Count;
            bool wasChanged;
            // Lists are merged pairwise until nothing changes; after a merge the scan restarts,
            // because the enlarged list may now match lists it was already compared with.
            do
            {
                wasChanged = false;
                for (int i = 0; i < listC - 1 && !wasChanged; i++)
                {
                    for (int j = i + 1; j < listC && !wasChanged; j++)
                    {
                        // CoincidentLists tests every proto edge pair across the two lists, so
                        // coincidence with any member is enough to join them.
                        if (CoincidentLists(edgeLists[i], edgeLists[j], vertices[vertexPair.First], vertices[vertexPair.Second]))
                        {
                            edgeLists[i].AddRange(edgeLists[j]);
                            edgeLists.RemoveAt(j);
                            listC--;
                            wasChanged = true;
                        }
                    }
                }
            }
            while (wasChanged);
            Edge[] edges = new Edge[edgeLists.Count];
            for (int i = 0; i < edgeLists.Count; i++)
            {
                ProtoEdge[] protoEdgeArray = new ProtoEdge[edgeLists[i].Count];
                edgeLists[i].CopyTo(protoEdgeArray);
                // Ids run on from startIndex, which the caller passes as the current edge count,
                // so ids stay unique across calls.
                edges[i] = new Edge(startIndex + i, newVertices[vertexPair.First], newVertices[vertexPair.Second], protoEdgeArray);
                vertexEdgeLists[vertexPair.First].Add(edges[i]);
                vertexEdgeLists[vertexPair.Second].Add(edges[i]);
            }
            return edges;
        }

        /// <summary>
        /// Returns true if both lists are internally coincident.  Used by <see cref="CreateCurveEdge"/> to figure out when to stitch multiple directional curves together.  
        /// Both input lists are assumed to of one or more Curve arrays that overlap in the same direction that only differ in that some or none of the tips overlap.  
        /// As an example, consider the two lists containing  curves AB and BC forming list {A, B] and [B, C] where "A" is a start point of a curve, 
        /// and "B" the end point of both tips and then "C" is the end point of the second tip, then this function will return true and store the stitched curve in A, C in the
        /// appropriate list.  Additionally, consider the cases wherein A = B, indicating and endless edge, and where [A,B] is {A, B, C} and [B, C], showing a longer trim
        /// may stich into [A, C] as well.  In the case that both and reversed and in overlapping coincident position, then it is possible to craete a closed system such as:
        /// A (edgeListA) --> B (edgeListA) --> C (edgeListA) 
        /// A (edgeListB) --> C (edgeListB) 
        /// In this case, A is in reality just one curve but has represents two disjoint lists of works form this curve.  If the edges are directionally lined up, then
        /// this function will *fail* to stitch the edges into one "hole", and rather generate lists such as
        /// B (edgeListA) --> C (edgeListA)
        /// A (edgeListB) --> C (edgeListB)
        /// Where A is in a unique vertex to B?
        /// </summary>
        /// <param name="edgeListA"></param>
        /// <param name="edgeListB"></param>
        /// <param name="vertexA"></param>
        /// <param name="vertexB"></param>
        /// <returns></returns>
        private static bool CoincidentLists(IList<ProtoEdge> edgeListA, IList<ProtoEdge> edgeListB, CurveIntersectionTable.Vertex vertexA, CurveIntersectionTable.Vertex vertexB)
        {
            foreach (ProtoEdge edgeA in edgeListA)
                foreach (ProtoEdge edgeB in edgeListB)
                {
                    double startA = edgeA.IsReversed ? edgeA.Interval.End : edgeA.Interval.Start;
                    double startB = edgeB.IsReversed ? edgeB.Interval.End : edgeB.Interval.Start;
                    double endA = edgeA.IsReversed ? edgeA.Interval.Start : edgeA.Interval.End;
                    double endB = edgeB.IsReversed ? edgeB.Interval.Start : edgeB.Interval.End;
                    bool isCoincident = vertexA.CoincidentHere(edgeA.SourceCurve, edgeB.SourceCurve, startA, startB) && vertexB.CoincidentHere(edgeA.SourceCurve, edgeB.SourceCurve, endA, endB);
                    bool midpointsCoincide = edgeA.EdgeTrimmedCurve.MidPoint == edgeB.EdgeTrimmedCurve.MidPoint;
                    // Two segments match when their ends coincide at both vertices or their
                    // midpoints match, and their tangents agree in direction once each IsReversed
                    // flag is taken into account; at a single shared vertex the tangent test is
                    // skipped.
                    if ((isCoincident || midpointsCoincide) && (vertexA.Position == vertexB.Position ||
                        (((Accuracy.LengthIsNegative(Vector.Dot(edgeA.SourceCurve.Evaluate(startA).Tangent,
                         edgeB.SourceCurve.Evaluate(startB).Tangent)) == edgeA.IsReversed) ^ edgeB.IsReversed)
                        && ((Accuracy.LengthIsNegative(Vector.Dot(edgeA.SourceCurve.Evaluate(endA).Tangent,
                         edgeB.SourceCurve.Evaluate(endB).Tangent)) == edgeA.IsReversed) ^ edgeB.IsReversed))))
                        return true;
                }
            return false;
        }

        /// <summary>
        /// Given Vertex Positions and Curves, separates curves into lists associated to pairs of start and end points,
        /// or into a special collections of singleton vertices (closed curves where start points and the end points have
        /// no way to be directionally represented as matching or distinct)
        /// </summary>
        /// <param name="curves">list of source curves</param>
        /// <param name="curveToVertex">list co-indexed with curves, see <see cref="CurveEdgeTable.Create"/></param>
        /// <param name="singleVertices">open end segments of curves, keyed by the id of the vertex they touch, flagged true when that vertex is the start of the segment</param>
        /// <param name="noVertices">list of curves that had no split points, and so will form separate subsets of edges not connected to any other curves</param>
        /// <param name="taskTracker">Optional task monitor</param>
        /// <returns></returns>
        private static Dictionary<Pair<int, int>, List<ProtoEdge>> GroupVerticesIntoPairs(IList<ITrimmedCurve> curves, IList<List<Pair<double, CurveIntersectionTable.Vertex>>> curveToVertex, out Dictionary<int, List<Pair<bool, ProtoEdge>>> singleVertices, out List<int> noVertices, ITaskTracker taskTracker = null)
        {
            Dictionary<Pair<int, int>, List<ProtoEdge>> result = new Dictionary<Pair<int, int>, List<ProtoEdge>>();
            singleVertices = new Dictionary<int, List<Pair<bool, ProtoEdge>>>();
            noVertices = new List<int>();
            TaskTrackerHelper.StartCount(taskTracker, curves.Count, 10, out var countID);
            for (int i = 0; i < curves.Count; i++)
            {
                List<Pair<double, CurveIntersectionTable.Vertex>> verexArray = curveToVertex[i];
                // Curves with no split points are returned separately and become standalone tables
                // in Create.
                if (verexArray.Count == 0)
                {
                    noVertices.Add(i);
                    continue;
                }
                // Split points are sorted by parameter in place, which changes the caller's list;
                // consecutive entries then bound each segment.
                verexArray.Sort(Compare);
                ITrimmedCurve trimmedCurve = curves[i];
                IParameterization param = trimmedCurve.Parameterization;
                Interval interval = trimmedCurve.Interval;
                bool closed = TrimmedCurve.IsClosed(trimmedCurve);
                bool periodic = TrimmedCurve.IsPeriodic(trimmedCurve);
                int vertexCount = verexArray.Count;
                // For closed or periodic curves the closing segment from the last split point back
                // to the first is needed unless the split points already sit on both trimmed ends;
                // raising vertexCount by one makes the loop below emit it.
                if (closed || periodic)
                {
                    // A single split point on a closed curve still needs one wrap-around segment,
                    // so the count goes from 1 to 2 and the loop runs once.
                    if (vertexCount == 1)
                    {
                        vertexCount++;
                    }
                    else
                    {
                        bool matchingEnds = true;
                        if ((periodic && !param.ClampedEqualParameters(verexArray[vertexCount - 1].First, verexArray[0].First) ||
                            vertexCount == 1))
                            matchingEnds = false;
                        else if(!param.ClampedEqualParameters(verexArray[0].First, trimmedCurve.Interval.Start)
                            || !param.ClampedEqualParameters(verexArray[vertexCount - 1].First, trimmedCurve.Interval.End))
                            matchingEnds = false;
                        if (!matchingEnds)
                            vertexCount++;
                    }
                }
                else
                {
                    Pair<double, CurveIntersectionTable.Vertex> firstVertex = verexArray[0];
                    Pair<double, CurveIntersectionTable.Vertex> lastVertex = verexArray.Last();
                    ProtoEdge protoEdge;
                    // The open leading piece before the first split point becomes a solo segment
                    // only if neither end split lies on the curve start; its false flag means the
                    // vertex is at the segment's end.
                    if (!param.ClampedEqualParameters(firstVertex.First, interval.Start)
                        && !param.ClampedEqualParameters(lastVertex.First, interval.Start)
                        && ProtoEdge.TryCreate(trimmedCurve, i, interval.Start, firstVertex.First, false, out protoEdge))
                    {
                        List<Pair<bool, ProtoEdge>> soloEdges;
                        if (!singleVertices.TryGetValue(firstVertex.Second.Id, out soloEdges))
                        {
                            soloEdges = new List<Pair<bool, ProtoEdge>>();
                            singleVertices[firstVertex.Second.Id] = soloEdges;
                        }
                        soloEdges.Add(new Pair<bool, ProtoEdge>(false, protoEdge));
                    }
                    // Likewise for the trailing piece after the last split point; the true flag
                    // means the shared vertex is at the segment's start.
                    if (!param.ClampedEqualParameters(lastVertex.First, interval.End)
                        && !param.ClampedEqualParameters(firstVertex.First, interval.End)
                        && ProtoEdge.TryCreate(trimmedCurve, i, lastVertex.First, interval.End, false, out protoEdge))
                    {
                        List<Pair<bool, ProtoEdge>> soloEdge;
                        if (!singleVertices.TryGetValue(lastVertex.Second.Id, out soloEdge))
                        {
                            soloEdge = new List<Pair<bool, ProtoEdge>>();
                            singleVertices[lastVertex.Second.Id] = soloEdge;
                        }
                        soloEdge.Add(new Pair<bool, ProtoEdge>(true, protoEdge));
                    }
                }
                for (int j = 0; j < vertexCount - 1; j++)
                {
                    // k wraps to 0 only when j + 1 reaches the vertex count, which happens only
                    // when vertexCount was raised by one for a closed or periodic curve; it adds
                    // the segment from the last split point back around to the first.
                    int k = (j + 1) % verexArray.Count;
                    Pair<int, int> vertexPair = new Pair<int, int>(verexArray[j].Second.Id, verexArray[k].Second.Id);
                    List<ProtoEdge> currentList;
                    // The pair is looked up in both orders so that segments running A to B and B
                    // to A share one list and can later be merged into one edge.
                    if (!result.TryGetValue(vertexPair, out currentList) && !result.TryGetValue(new Pair<int, int>(vertexPair.Second, vertexPair.First), out currentList))
                    {
                        currentList = new List<ProtoEdge>();
                        result[vertexPair] = currentList;
                    }
                    double v1 = verexArray[j].First;
                    double v2 = verexArray[k].First;
                    // With a single split point on a periodic curve, k equals j, so the segment
                    // spans one full period from that point instead of a zero-length interval,
                    // which TryCreate would reject.
                    if (k == j && param.IsPeriodic)
                        v2 = v1 + param.Range.Span;
                    else if (k == j && (param.ClampedEqualParameters(v1, interval.Start) || param.ClampedEqualParameters(v1, interval.End)))
                    {
                        v1 = interval.Start;
                        v2 = interval.End;
                    }
                    if (ProtoEdge.TryCreate(trimmedCurve, i, v1, v2, false, out var protoEdge))
                    {
                        ITrimmedCurve trimEdgeCurve = protoEdge.EdgeTrimmedCurve;
                        double length = trimEdgeCurve.Length;
                        double dist1 = (trimEdgeCurve.StartPoint - verexArray[j].Second.Position).Magnitude;
                        double dist2 = (trimEdgeCurve.EndPoint - verexArray[k].Second.Position).Magnitude;
                        // only add edges that aren't overly short with no good reason to.  These could
                        // potentially be added for better model quality but the use case of this algorithm
                        // is to construct svelt models without aritifacts.
                        if (Accuracy.CompareLength(length, dist1) == 1 && Accuracy.CompareLength(length, dist2) == 1)
                            currentList.Add(protoEdge);
                    }
                }
                TaskTrackerHelper.StepCount(taskTracker, countID, i);
            }
            return result;
        }

        private static int Compare(Pair<double, CurveIntersectionTable.Vertex> a, Pair<double, CurveIntersectionTable.Vertex> b)
        {
            return a.First.CompareTo(b.First);
        }

        private static IEnumerable<Vertex> GetAdjacent(Vertex start)
        {
            Set<Vertex> set = new Set<Vertex>();
            foreach (Edge edge in start.Edges)
            {
                // Null ends are skipped, and reference comparison stops a vertex from listing
                // itself through an edge whose ends are both that vertex.
                if(!ReferenceEquals(edge.Start, start) && edge.Start != null)
                    set.Add(edge.Start);
                if(!ReferenceEquals(edge.End, start) && edge.End != null)
                    set.Add(edge.End);
            }
            return set;
        }

        /// <summary>
        /// factory for a table given the vertices and edges.  Does not otherwise verify that the inputs are correct.
        /// </summary>
        /// <param name="vertices">vertices in the collection</param>
        /// <param name="edges">edges in the collection</param>
        private CurveEdgeTable(Vertex[] vertices, Edge[] edges)
        {
            this.vertices = vertices;
            this.edges = edges;
        }

        /// <summary>
        /// The set of vertices contained in this collection
        /// </summary>
        public IList<Vertex> Vertices { get { return vertices.AsReadOnly(); } }
        /// <summary>
        /// The set of edges contained in this collection
        /// </summary>
        public IList<Edge> Edges { get { return edges.AsReadOnly(); } }

        /// <summary>
        /// Creates a new CurveEdgeTable based on this collection but without the given edges. 
        /// Vertices that no longer reference any edges will be removed.
        /// </summary>
        /// <param name="edgesToDelete">the edges to remove to create a new collection</param>
        /// <returns></returns>
        public CurveEdgeTable Delete(ICollection<Edge> edgesToDelete)
        {
            // Edges are matched by reference, so only Edge objects from this table are removed.
            HashSet<Edge> edges = new HashSet<Edge>(this.edges);
            foreach (Edge edge in edgesToDelete)
                edges.Remove(edge);

            List<Edge> sortedSubsetOfEdges = new List<Edge>();
            List<Vertex> subsetOfVertices = new List<Vertex>();
            List<List<Edge>> vertiseToEdges = new List<List<Edge>>();
            Dictionary<Vertex,int> vertexToNewVertex = new Dictionary<Vertex, int>();
            foreach (Vertex vertex in this.vertices)
                if (vertex.Edges.Any(edges.Contains))
                {
                    List<Edge> edgeList = new List<Edge>();
                    subsetOfVertices.Add(new Vertex(vertex.Id, vertex.Position, edgeList));
                    vertiseToEdges.Add(edgeList);
                    vertexToNewVertex.Add(vertex, subsetOfVertices.Count - 1);
                }
            foreach (Edge edge in edges)
            {
                int startIndex = -1, endIndex = -1;
                Vertex start = null;
                Vertex end = null;
                if (edge.Start != null)
                {
                    // Both ends of a surviving edge are in the map, because their vertex still has
                    // that surviving edge.
                    startIndex = vertexToNewVertex[edge.Start];
                    start = subsetOfVertices[startIndex];
                }
                if (edge.End != null)
                {
                    endIndex = vertexToNewVertex[edge.End];
                    end = subsetOfVertices[endIndex];
                }
                // New Edge and Vertex objects are built so that the original table's lists are
                // left unchanged; the proto edge array is shared, and the constructor sorts it
                // again in place.
                Edge newEdge = new Edge(edge.Id, start, end, edge.ProtoEdges);
                if (startIndex >= 0)
                    vertiseToEdges[startIndex].Add(newEdge);
                if (endIndex >= 0)
                    vertiseToEdges[endIndex].Add(newEdge);
                sortedSubsetOfEdges.Add(newEdge);
            }
            return new CurveEdgeTable(subsetOfVertices.ToArray(), sortedSubsetOfEdges.ToArray());
        }


        private readonly Vertex[] vertices;
        private readonly Edge[] edges;
    }
}
