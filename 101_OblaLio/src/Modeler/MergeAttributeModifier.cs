/*
 * Temporarily marks a set of edges, plus the vertices whose every edge is in that set, as not
 * mergeable on the ACIS modeler, and marks them mergeable again on disposal. The constructor
 * gathers the topologies once into a set and applies the attribute, and Dispose reapplies it with
 * the opposite flag to that same set. The attribute stays cleared until Dispose runs. Nothing is
 * collected or changed unless DefaultModeler.IsAcis is true.
 */
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio.Modeler
{
    public class MergeAttributeModifier<T> : Disposable where T : class, ITopology // LW6-1308 some edges will be merged even though they won't be passed to Acis To Fix this we pass a collection that includes these edges.
    {
        /// <summary>
        /// Filled once in the constructor and reused by Dispose, so clearing and restoring act on
        /// exactly the same topologies.
        /// </summary>
        private readonly ICollection<ITopology> topologies;
        /// <summary>
        /// new_merge is the flag applied at construction (false) and final_merge is the flag
        /// restored in Dispose (true).
        /// </summary>
        private readonly bool new_merge;
        private readonly bool final_merge;

        /// <summary>
        /// Marks the edges (with the vertices all of whose edges are among them) as not to be
        /// merged until disposed, when they are marked mergeable again.
        /// </summary>
        public MergeAttributeModifier(ICollection<T> collection)
        {
            topologies = new Set<ITopology>();
            new_merge = false;
            final_merge = true;
            CollectingTopologies(collection, true);
            SetMergeAttribute(topologies, new_merge);
        }

        /// <summary>
        /// Takes each non-deleted edge or vertex and skips other kinds. When collectingEdgeVertices
        /// is true, the edges' endpoints become candidates for the vertex pass.
        /// </summary>
        private void CollectingTopologies(ICollection<T> collection, bool collectingEdgeVertices)
        {
            if (!DefaultModeler.IsAcis)
                return;

            var vertices = new Set<IVertex>();
            foreach (var topology in collection)
            {
                var e = topology as IEdge;
                var v = topology as IVertex;
                if (e != null && !e.IsDeleted)
                {
                    topologies.Add(e);
                    if (collectingEdgeVertices)
                    {
                        vertices.Add(e.Start);
                        vertices.Add(e.End);
                    }
                }
                else if (v != null && !v.IsDeleted)
                {
                    topologies.Add(v);
                }
            }

            if (!new_merge)
            {
                // if all the topologies of an edge-edge vertex has been collected, we collect that vertex as well.
                foreach (var vertex in vertices)
                {
                    // type holds the first edge's curve type. The vertex is rejected if that edge
                    // starts and ends at it, or if a later edge has the same type. Example: edges
                    // line, arc, line are rejected at the third edge; edges line and arc, both
                    // collected, add the vertex.
                    CurveType? type = null;
                    var collected = true;
                    bool selfLoop = false;

                    foreach (var edge in vertex.Edges)
                    {
                        if (type == null)
                        {
                            selfLoop = edge.Start == edge.End;
                            type = TrimmedCurve.GetCurveType(edge);
                        }
                        else if (!selfLoop && type.Value == TrimmedCurve.GetCurveType(edge))
                            selfLoop = true;

                        // The loop keeps going after a missing edge so that the type check still
                        // sees every edge.
                        if (collected && !topologies.Contains(edge))
                            collected = false;
                    }

                    if (collected && !selfLoop)
                        topologies.Add(vertex);
                }
            }
        }

        /// <summary>
        /// Groups edges and vertices by owning Body so that each body gets one call per kind.
        /// </summary>
        private static void SetMergeAttribute(IEnumerable<ITopology> collection, bool merge)
        {
            if (collection == null || !DefaultModeler.IsAcis)
                return;

            var bodyEdges = new MultiValueDictionary<IBodyWithEdges, IEdge>();
            var bodyVertices = new MultiValueDictionary<IBodyWithVertices, IVertex>();

            foreach (var topology in collection)
            {
                var e = topology as IEdge;
                var v = topology as IVertex;
                if (e != null && !e.IsDeleted)
                    bodyEdges.Add(e.Body, e);
                else if (v != null && !v.IsDeleted)
                    bodyVertices.Add(v.Body, v);
            }

            foreach (var bodyEdge in bodyEdges.Keys)
            {
                ((IBodyWithEdgesInternal)bodyEdge).SetEdgesMergeAttribute(bodyEdges.GetValues(bodyEdge), merge);
            }

            foreach (var bodyVertex in bodyVertices.Keys)
            {
                ((IBodyWithVerticesInternal)bodyVertex).SetVerticesMergeAttribute(bodyVertices.GetValues(bodyVertex), merge);
            }
        }

        /// <summary>
        /// base.Dispose runs in finally, so the base disposal still happens if restoring throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                SetMergeAttribute(topologies, final_merge);
            }
            finally
            {
                base.Dispose(disposing);
            }
        }
    }
}
