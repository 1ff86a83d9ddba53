/*
 * Finds laminar edges on a solid body that is not closed and groups them into candidate gaps or,
 * in inverse mode, missing faces. FindGaps and FindMissingFaces both pass to one lazy iterator
 * that yields nothing for closed bodies and reports the body's own laminar chains for subdivision
 * bodies. For other bodies it walks each laminar edge not yet visited into a chain of fins. It
 * tests each chain for corner pairs with a small turning angle, for edges close to
 * non-neighbouring edges, and for two-line chains, then merges the pairs into connected sets or,
 * in inverse mode, reports the whole chain. FindInterruptor lets a caller stop the walk between
 * chains.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using Point = OblaLio.Geometry.Point3D;

namespace OblaLio.Modeler
{
    public class FindHelper
    {
        /// <summary>
        /// Results are produced lazily, so the body is examined only as the caller enumerates;
        /// passing false selects the branch that merges edge pairs.
        /// </summary>
        public static IEnumerable<ICollection<IEdge>> FindGaps(ISolidBody body, double maxEdgeAngle, double maxEdgeDistance, FindInterruptor interruptor)
        {
            return FindGapEdgesImpl(body, maxEdgeAngle, maxEdgeDistance, false, interruptor);
        }

        /// <summary>
        /// The same search with inverse set, which yields whole laminar chains under fixed
        /// conditions instead of merged pairs.
        /// </summary>
        public static IEnumerable<ICollection<IEdge>> FindMissingFaces(ISolidBody nomBody, double minEdgeAngle, double minDistance, FindInterruptor interruptor)
        {
            return FindGapEdgesImpl(nomBody, minEdgeAngle, minDistance, true, interruptor);
        }

        /// <summary>
        /// Each yielded collection is a laminar chain or a merged set of edges; because this is an
        /// iterator, the interruptor is polled only when enumeration reaches a new seed edge.
        /// </summary>
        static IEnumerable<ICollection<IEdge>> FindGapEdgesImpl(ISolidBody body, double maxAngle, double maxDistance, bool inverse, FindInterruptor interruptor)
        {
            // A closed body yields an empty sequence.
            if (body.IsClosedBody)
            {
                yield break;
            }

            var time = SwissClock.SecondsTick;

            // Subdivision bodies skip every geometric test and report their laminar chains as the
            // body supplies them; a null result yields nothing.
            if (body.Body is ISubDivBody)
            {
                var laminarEdgeChains = body.GetLaminarEdgeChains();
                if (laminarEdgeChains != null)
                {
                    foreach (var laminarEdgeChain in laminarEdgeChains)
                    {
                        yield return laminarEdgeChain;
                    }
                }
            }
            else
            {
                // Edges already placed in a chain are skipped, so a chain reached from several of
                // its edges is processed once.
                var visitedEdges = new Set<IEdge>();
                var laminarEdges = body.GetLaminarEdges();
                foreach (var laminarEdge in laminarEdges)
                {
                    if (visitedEdges.Contains(laminarEdge))
                    {
                        continue;
                    }

                    // An interrupt ends the whole enumeration, not just this chain; anything
                    // already yielded has been handed to the caller.
                    if (interruptor != null && interruptor.Check())
                    {
                        break;
                    }

                    var edgePairs = new List<ICollection<IEdge>>();

                    IList<IEdge> edgeChain;
                    // Walks the chain from this edge and collects corner pairs whose turning angle
                    // is below maxAngle; the out parameter receives every edge the walk passed, in
                    // order.
                    var edgesSmallerThanAngle = GetEdgesSmallerThanAngle(laminarEdge, maxAngle, inverse, out edgeChain);
                    visitedEdges.AddRange(edgeChain);

                    // If the edge has a closed loop on itself and many edges with tangent alignment,
                    // then the internal edges on its body must also be checked. In the case of a
                    // closed loop, they will not come up individually in   laminarEdges.
                    foreach (var listEdges in edgesSmallerThanAngle)
                    {
                        // Endpoints of both edges in the corner pair, used to see whether the
                        // corner touches a non-manifold vertex.
                        var edgePairVerts = new List<IVertex>();
                        foreach (var edge in listEdges)
                        {
                            edgePairVerts.Add(edge.Start);
                            edgePairVerts.Add(edge.End);
                        }

                        body.GetNonManifoldTopology(out var nonManifoldEdges, out var nonManifoldVertices);
                        // A pair touching a non-manifold vertex is accepted without the distance
                        // check; every other pair must pass EdgeConcident within maxDistance, and
                        // with no non-manifold vertices at all every pair goes to that check.
                        bool concidentForSure = nonManifoldVertices.Count == 0
                            || !edgePairVerts.Any(v => nonManifoldVertices.Contains(v));

                        if (!concidentForSure)
                        { edgePairs.Add(listEdges); }
                        else if (EdgeConcident(listEdges.ToList(), maxDistance))
                        {
                            edgePairs.Add(listEdges);
                        }
                    }

                    // A chain of exactly two straight edges is kept as a pair whatever its angle
                    // or distance.
                    if (edgeChain.Count == 2
                        && edgeChain[0].GetCurve<ILine>() != null
                        && edgeChain[1].GetCurve<ILine>() != null)
                    {
                        edgePairs.Add(edgeChain);
                    }

                    // Adds pairs of chain edges that are not neighbours and lie within maxDistance
                    // of each other at the sampled points.
                    var edgesCloserThanDistance = GetEdgesCloserThanDistance(edgeChain, maxDistance);
                    foreach (var edges in edgesCloserThanDistance)
                    {
                        edgePairs.Add(edges);
                    }

                    // If we have no results, then lets see if our input is on an isolated,
                    // internal ring by itself on a face. Otherwise, we've probably over-filtered.
                    // We would also want this case when we're finding inverse gaps
                    if (inverse)
                    {
                        // In inverse mode the chain is reported whole or skipped. It is reported
                        // when no pairs were found and the body has several faces, or has one face
                        // on which the chain is an inner loop or is a single edge on a face
                        // periodic in U or V. It is also reported when exactly one pair was found
                        // in a three-edge chain.
                        var reportAnEmptyEdgeChain = false;

                        if (edgePairs.Count == 0)
                        {
                            if (edgeChain.Count > 0)
                            {
                                if (body.Faces.Count > 1)
                                {
                                    reportAnEmptyEdgeChain = true;
                                }
                                else if (body.Faces.Count == 1)
                                {
                                    var body2 = body.Faces.First();
                                    // A non-null loop means the chain matches an inner loop of the
                                    // body's single face.
                                    var loop = body.EdgeListIsInnerLoop(edgeChain);
                                    if (loop != null)
                                    {
                                        reportAnEmptyEdgeChain = true;
                                    }
                                    else
                                    {
                                        var uIsPeriodic = body2.ParameterizationU.IsPeriodic;
                                        var vIsPeriodic = body2.ParameterizationV.IsPeriodic;

                                        if ((uIsPeriodic || vIsPeriodic) && edgeChain.Count == 1)
                                        {
                                            reportAnEmptyEdgeChain = true;
                                        }
                                    }
                                }
                            }
                        }
                        else if (edgePairs.Count == 1)
                        {
                            if (edgeChain.Count == 3)
                            {
                                reportAnEmptyEdgeChain = true;
                            }
                        }

                        if (reportAnEmptyEdgeChain == false)
                        {
                            continue;
                        }

                        yield return edgeChain;
                    }
                    else
                    {
                        // The opposite of the inverse rule: one pair in a three-edge chain is
                        // dropped here instead of reported.
                        if (edgePairs.Count == 1)
                        {
                            if (edgeChain.Count == 3)
                            {
                                continue;
                            }
                        }

                        // Pairs that share an edge or an endpoint are joined into sets before
                        // being yielded.
                        var mergedEdgePairs = MergeAdjacentEdgePairs(edgePairs);
                        foreach (var edges in mergedEdgePairs)
                        {
                            yield return edges;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Follows fins from the seed edge's first fin through GetNextLaminarFin. It stops on
        /// returning to the start fin, on revisiting an edge, on an edge with more than two fins,
        /// or when there is no next fin or a missing vertex. At each corner it measures the angle
        /// between the current fin's outgoing end tangent and the next fin's start tangent. It
        /// records the pair (next edge, current edge) when that angle is below maxAngle and the
        /// turn passes the same-face orientation test.
        /// </summary>
        static ICollection<ICollection<IEdge>> GetEdgesSmallerThanAngle(IEdge seedEdge, double maxAngle, bool inverse, out IList<IEdge> laminarEdgeChain)
        {
            laminarEdgeChain = new List<IEdge>();
            var result = new LazyList<ICollection<IEdge>>();

            var fin = seedEdge.Fins.GetFirstMember();
            var startFin = fin;
            var visitedEdges = new Set<IEdge>();
            do
            {
                #region Build a chain of laminar edges

                // Added before the revisit check, so an edge reached a second time is appended
                // again just before the walk stops.
                laminarEdgeChain.Add(fin.Edge);

                if (visitedEdges.Contains(fin.Edge))
                {
                    break;
                }
                visitedEdges.Add(fin.Edge);

                // An edge with more than two fins ends the chain after being included in it.
                if (fin.Edge.Fins.Count > 2)
                {
                    break;
                }
                var endFin = GetNextLaminarFin(fin.Next);
                if (endFin == null || fin.End == null || fin.Start == null)
                {
                    break;
                }

                // In inverse mode, when the next fin stays on the same face and the end vertex
                // joins more than two edges, a single-fin edge starting at that vertex on another
                // face is used instead, so the chain crosses onto the neighbouring face.
                if (inverse)
                {
                    if (fin.Face == endFin.Face &&
                        fin.End.Edges.Count > 2)
                    {
                        foreach (var edge in fin.End.Edges)
                        {
                            if (edge.Fins.Count == 1 && edge.Fins.GetSingleMember().Start == fin.End && fin.Face != edge.Fins.GetSingleMember().Face)
                            {
                                endFin = edge.Fins.GetSingleMember();
                                break;
                            }
                        }
                    }
                }
                #endregion

                var finTangent0 = FinHelper.EndTangentOut(fin);
                var finTangent1 = FinHelper.StartTangentOut(endFin);
                var angle = AngleHelper.GetAngle(finTangent0, finTangent1);
                if (angle < maxAngle)
                {
                    var pairwiseTangentCheckPassed = false;
                    // On one face, the cross product of the two tangents must point along the face
                    // normal at the corner vertex, so only turns in one rotational sense count;
                    // corners between different faces skip this test.
                    if (fin.Face == endFin.Face)
                    {
                        var p = FinHelper.EndVertexPoint(fin);

                        var n = FaceGeometry.Normal(fin.Face, p);
                        var c = Vector.Cross(finTangent0, finTangent1);
                        if (Vector.Dot(n, c) > 0)
                        {
                            pairwiseTangentCheckPassed = true;
                        }
                    }
                    else
                    {
                        pairwiseTangentCheckPassed = true;
                    }

                    if (pairwiseTangentCheckPassed)
                    {
                        IList<IEdge> edgePair = ListHelper.Create(endFin.Edge, fin.Edge);
                        result.Add(edgePair);
                    }
                }
                // The do-while condition ends the walk when it comes back to the seed's first fin.
                fin = endFin;
            } while (fin != startFin);

            return result.List;
        }

        /// <summary>
        /// Compares every ordered pair of chain edges that are neither the same nor cyclic
        /// neighbours. A pair is kept when edge A's box, inflated by 1.2 times maxDistance,
        /// overlaps B's box and each sampled point of A projects onto B within maxDistance. Both
        /// orders are visited, so a close pair can appear twice, once as (A, B) and once as (B, A).
        /// </summary>
        static ICollection<ICollection<IEdge>> GetEdgesCloserThanDistance(IList<IEdge> edgeChain, double maxDistance)
        {
            // Squared so it can be compared with MagnitudeSquared without a square root.
            var maxDistanceSquared = maxDistance * maxDistance;
            var result = new LazyList<ICollection<IEdge>>();

            for (int i = 0; i < edgeChain.Count; i++)
            {
                // Caches edge A's evaluations by proportion, so each is computed once per outer
                // edge rather than once for every partner edge.
                var parameterEvaluations = new Dictionary<double, ICurveEvaluation>();
                var edgeA = edgeChain[i];
                var boundingBox = edgeA.GetBoundingBox(Matrix.Identity).Inflate(1.2 * maxDistance);
                for (int j = 0; j < edgeChain.Count; j++)
                {
                    if (i == j || AreAdjacentIndices(i, j, edgeChain.Count))
                    {
                        continue;
                    }

                    var edgeB = edgeChain[j];

                    var edgeBBox = edgeB.GetBoundingBox(Matrix.Identity);
                    if (Box.Intersect(boundingBox, edgeBBox).IsEmpty)
                    {
                        continue;
                    }

                    //Comparison of each parameter on edgeA to every point on edgeB is O(N^2) and slow for
                    //large components. Instead, we take 4 points on edgeA and look for the closest point on edgB.
                    //At most we do 4 * edgeB calculations instead of every point on edgeA compared to every point on edgeB.
                    //In very rare cases, we may miss gaps because they are somehow farther than our maxDistance, but
                    //this should never happen in practice due to bounding box and size of components.
                    var evaluationParameters = new[] { 0.0, 0.25, 0.75, 1.0 };

                    bool edgesOk = true;
                    var points = new List<Point>();

                    foreach (var evaluationParameter in evaluationParameters)
                    {
                        if (!parameterEvaluations.TryGetValue(evaluationParameter, out ICurveEvaluation evalA))
                        {
                            evalA = edgeA.EvalProportion(evaluationParameter);
                            parameterEvaluations[evaluationParameter] = evalA;
                        }

                        var pointA = evalA.Point;
                        var evalB = edgeB.ProjectPoint(pointA); // Lots of work here...

                        // A failed projection neither rejects nor supports the pair, so if no
                        // sample projects at all the pair is still kept.
                        if (evalB != null)
                        {
                            var pointB = evalB.Point;
                            var delta = pointB - pointA;
                            if (delta.MagnitudeSquared > maxDistanceSquared)
                            {
                                edgesOk = false;
                                break;
                            }
                            else
                            {
                                points.Add(pointB);
                            }
                        }
                    }

                    // Rejects the pair when two samples project to the same point and that point
                    // is B's start or end; the break leaves only the inner loop, but the flag
                    // stays set.
                    bool duplicatePointFound = false;
                    for (int l = 0; l < points.Count; l++)
                    {
                        for (int k = 0; k < points.Count; k++)
                        {
                            if (l != k && points[l] == points[k])
                            {
                                if (points[l] == edgeB.StartPoint || points[l] == edgeB.EndPoint)
                                {
                                    duplicatePointFound = true;
                                    break;
                                }
                            }
                        }
                    }

                    if (edgesOk && !duplicatePointFound)
                    {
                        IList<IEdge> edgePair = ListHelper.Create((IEdge)edgeA, edgeB);
                        result.Add(edgePair);
                    }
                }
            }
            return result.List;
        }

        /// <summary>
        /// Applies the same sampled projection test as GetEdgesCloserThanDistance to exactly two
        /// edges, in both directions and without the neighbour skip, and returns true if either
        /// direction passes. A chain of any other length returns false.
        /// </summary>
        static bool EdgeConcident(IList<IEdge> edgeChain, double maxDistance)
        {
            var maxDistanceSquared = maxDistance * maxDistance;

            if (edgeChain.Count != 2)
            {
                return false;
            }

            var result = new LazyList<ICollection<IEdge>>();

            for (int i = 0; i < edgeChain.Count; i++)
            {
                var parameterEvaluations = new Dictionary<double, ICurveEvaluation>();
                var edgeA = edgeChain[i];
                var boundingBox = edgeA.GetBoundingBox(Matrix.Identity).Inflate(1.2 * maxDistance);
                for (int j = 0; j < edgeChain.Count; j++)
                {
                    if (i == j)
                    {
                        continue;
                    }

                    var edgeB = edgeChain[j];

                    var edgeBBox = edgeB.GetBoundingBox(Matrix.Identity);
                    if (Box.Intersect(boundingBox, edgeBBox).IsEmpty)
                    {
                        continue;
                    }

                    //Comparison of each parameter on edgeA to every point on edgeB is O(N^2) and slow for
                    //large components. Instead, we take 4 points on edgeA and look for the closest point on edgB.
                    //At most we do 4 * edgeB calculations instead of every point on edgeA compared to every point on edgeB.
                    //In very rare cases, we may miss gaps because they are somehow farther than our maxDistance, but
                    //this should never happen in practice due to bounding box and size of components.
                    var evaluationParameters = new[] { 0.0, 0.25, 0.75, 1.0 };

                    bool edgesOk = true;
                    var points = new List<Point>();

                    foreach (var evaluationParameter in evaluationParameters)
                    {
                        if (!parameterEvaluations.TryGetValue(evaluationParameter, out ICurveEvaluation evalA))
                        {
                            evalA = edgeA.EvalProportion(evaluationParameter);
                            parameterEvaluations[evaluationParameter] = evalA;
                        }

                        var pointA = evalA.Point;
                        var evalB = edgeB.ProjectPoint(pointA); // Lots of work here...

                        if (evalB != null)
                        {
                            var pointB = evalB.Point;
                            var delta = pointB - pointA;
                            if (delta.MagnitudeSquared > maxDistanceSquared)
                            {
                                edgesOk = false;
                                break;
                            }
                            else
                            {
                                points.Add(pointB);
                            }
                        }
                    }

                    bool duplicatePointFound = false;
                    for (int l = 0; l < points.Count; l++)
                    {
                        for (int k = 0; k < points.Count; k++)
                        {
                            if (l != k && points[l] == points[k])
                            {
                                if (points[l] == edgeB.StartPoint || points[l] == edgeB.EndPoint)
                                {
                                    duplicatePointFound = true;
                                    break;
                                }
                            }
                        }
                    }

                    if (edgesOk && !duplicatePointFound)
                    {
                        IList<IEdge> edgePair = ListHelper.Create((IEdge)edgeA, edgeB);
                        result.Add(edgePair);
                    }
                }
            }

            // Only whether some direction passed matters; the collected pairs themselves are not
            // returned.
            if (result.List.Count > 0)
            {
                return true;
            }


            return false;
        }

        /// <summary>
        /// True when j directly follows i or i directly follows j, wrapping around, so the first
        /// and last edges count as neighbours. With count 5, i = 4 and j = 0 give a = 0, so j == a
        /// and they are adjacent. With count 2 every distinct pair is adjacent, so a two-edge chain
        /// adds no distance pairs.
        /// </summary>
        static bool AreAdjacentIndices(int i, int j, int count)
        {
            var a = (i + 1) % count;
            var b = (j + 1) % count;
            return i == b || j == a;
        }

        /// <summary>
        /// The first pass merges every ordered pair of distinct, adjacent pairs into sets,
        /// comparing collections by reference. The second pass adds each pair that no set holds in
        /// full as a set of its own. A pair joins the first set holding its partner, and two
        /// existing sets are never joined to each other.
        /// </summary>
        static ICollection<ICollection<IEdge>> MergeAdjacentEdgePairs(IEnumerable<ICollection<IEdge>> edgePairs)
        {
            var mergedEdges = new List<ICollection<IEdge>>();
            foreach (var edgePairA in edgePairs)
            {
                foreach (var edgePairB in edgePairs)
                {
                    if (edgePairA != edgePairB)
                    {
                        if (AreEdgePairsAdjacent(edgePairA, edgePairB))
                        {
                            MergeEdges(mergedEdges, edgePairA, edgePairB);
                        }
                    }
                }
            }

            foreach (var edgePairA in edgePairs)
            {
                MergeEdges(mergedEdges, edgePairA);
            }

            return mergedEdges;
        }

        /// <summary>
        /// Extends the first set that holds all of one pair with the other pair, and changes
        /// nothing if a set already holds both. When no set holds either pair in full, a new set of
        /// both is added.
        /// </summary>
        static void MergeEdges(ICollection<ICollection<IEdge>> mergedEdges, ICollection<IEdge> edgePairA, ICollection<IEdge> edgePairB)
        {
            foreach (var mergedEdge in mergedEdges)
            {
                var containsA = mergedEdge.ContainsAll(edgePairA);
                var containsB = mergedEdge.ContainsAll(edgePairB);
                if (containsA && containsB)
                {
                    return;
                }
                else if (containsA && !containsB)
                {
                    CollectionHelper.AddRange(mergedEdge, edgePairB);
                    return;
                }
                else if (!containsA && containsB)
                {
                    CollectionHelper.AddRange(mergedEdge, edgePairA);
                    return;
                }
            }
            mergedEdges.Add(new Set<IEdge>(edgePairA, edgePairB));
        }

        /// <summary>
        /// Adds the pair as a new set unless some set already contains all of its edges.
        /// </summary>
        static void MergeEdges(ICollection<ICollection<IEdge>> mergedEdges, ICollection<IEdge> edgePairA)
        {
            foreach (var mergedEdge in mergedEdges)
            {
                if (mergedEdge.ContainsAll(edgePairA))
                {
                    return;
                }
            }
            mergedEdges.Add(new Set<IEdge>(edgePairA));
        }

        /// <summary>
        /// Pairs are adjacent when they share an edge or when an edge of one shares an endpoint
        /// vertex with an edge of the other; if TryGetMembers cannot take two edges from either
        /// collection, they are not adjacent.
        /// </summary>
        static bool AreEdgePairsAdjacent(IEnumerable<IEdge> edgePairA, IEnumerable<IEdge> edgePairB)
        {
            IEdge edgeA0;
            IEdge edgeA1;
            if (!edgePairA.TryGetMembers(out edgeA0, out edgeA1))
            {
                return false;
            }

            IEdge edgeB0;
            IEdge edgeB1;
            if (!edgePairB.TryGetMembers(out edgeB0, out edgeB1))
            {
                return false;
            }

            if (edgeA0 == edgeB0 || edgeA0 == edgeB1 ||
                    edgeA1 == edgeB0 || edgeA1 == edgeB1)
            {
                return true;
            }

            if (AreEdgesAdjacent(edgeA0, edgeB0) ||
                 AreEdgesAdjacent(edgeA1, edgeB1))
            {
                return true;
            }

            if (AreEdgesAdjacent(edgeA0, edgeB1) ||
                 AreEdgesAdjacent(edgeA1, edgeB0))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Compares vertices in both orientations, so two edges traversed in opposite directions
        /// still count as adjacent.
        /// </summary>
        static bool AreEdgesAdjacent(IEdge edgeA, IEdge edgeB)
        {
            return edgeA.Start == edgeB.Start || edgeA.End == edgeB.End ||
                   edgeA.Start == edgeB.End || edgeA.End == edgeB.Start;
        }

        /// <summary>
        /// Returns the fin itself when its edge has one fin. Otherwise it steps to the next fin
        /// after each partner fin, going around the vertex across neighbouring faces, until it
        /// reaches an edge with a single fin. It returns null on an edge already stepped over or a
        /// fin with no partner.
        /// </summary>
        static IFin GetNextLaminarFin(IFin fin)
        {
            if (fin.Edge.Fins.Count == 1)
            {
                return fin;
            }

            // Eg. endFin with multiple wires continues past end of first wire onto second wire 
            // until it loops around to handle this case A whole lot more wires around endFin complicate everything else though
            var visitedEdges = new Set<IEdge>();
            while (fin.Edge.Fins.Count > 1)
            {
                if (visitedEdges.Contains(fin.Edge))
                {
                    return null;
                }

                visitedEdges.Add(fin.Edge);

                var partner = FinHelper.GetPartner(fin);
                if (partner == null)
                {
                    return null;
                }

                fin = partner.Next;
            }

            return fin;
        }
    }

    /// <summary>
    /// Wraps a handler so an interrupt request is honoured only after the handler has reported no
    /// interrupt at least once; a request already pending at construction is ignored while it stays
    /// pending.
    /// </summary>
    public class FindInterruptor
    {
        /// <summary>
        /// Set once the handler has reported no interrupt, and never cleared afterwards.
        /// </summary>
        private bool wasUnset;
        /// <summary>
        /// Latched by the first honoured interrupt and cleared only by Reset.
        /// </summary>
        private bool interrupted;
        private IInterruptibleHandler handler;

        public FindInterruptor(IInterruptibleHandler handler)
        {
            this.handler = handler;
            // Sets wasUnset from the handler's state at construction.
            this.Check();
        }

        public bool Check()
        {
            // With no handler nothing can interrupt, so Check returns false.
            if (handler == null)
            {
                return false;
            }

            if (handler.CheckInterrupt())
            {
                if (wasUnset)
                {
                    interrupted = true;
                    return true;
                }
                return false;
            }
            else
            {
                wasUnset = true;
                return false;
            }
        }

        /// <summary>
        /// Clears only the latched flag; wasUnset stays set, so a request that is still pending is
        /// honoured again on the next Check.
        /// </summary>
        public void Reset()
        {
            interrupted = false;
        }

        public bool Interrupted { get { return interrupted; } }
    }
}
