/*
 * Groups beams into sets whose curves touch at shared end points. WalkConnectedBeams wraps each
 * beam in a BeamEdge with start and end BeamVertex objects, sorts all vertices, and passes each
 * vertex whose point equals its predecessor's to Consume. It then runs a breadth-first search
 * through GetConnectedBeams from every edge whose beam is not yet grouped. A closed periodic curve
 * is yielded alone straight away and never joins a group. Because the method is an iterator, the
 * work runs only as the caller enumerates.
 */
using System;
using System.Collections.Generic;
using OblaLio.Api.V18;
using OblaLio.Api.V18.Geometry;
using OblaLio.Collections;

namespace SyreNor.Utilities
{
    class BeamEdge
    {
        private readonly IBeam beam;

        public BeamEdge(IBeam beam)
        {
            this.beam = beam;
        }

        public IBeam Beam => beam;

        public static IEnumerable<ICollection<IBeam>> WalkConnectedBeams(ICollection<IBeam> beams)
        {
            int beamCount = beams.Count;
            if (beams.Count == 0)
            {
                yield break;
            }
            else
            {
                List<BeamEdge> edges = new List<BeamEdge>(beamCount);
                List<BeamVertex> vertices = new List<BeamVertex>(beamCount * 2);
                foreach (IBeam item in beams)
                {
                    BeamEdge beamEdge = new BeamEdge(item);
                    ITrimmedCurve shape = item.Shape;
                    Point startPoint = shape.StartPoint;
                    Point endPoint = shape.EndPoint;
                    // When the ends coincide, a periodic curve is yielded alone and skipped. Any
                    // other closed curve gets one vertex that serves as both its start and its
                    // end.
                    if (startPoint == endPoint)
                    {
                        if (shape.Geometry.Parameterization.Form == ParamForm.Periodic)
                        {
                            yield return CollectionHelper.Collection(beamEdge.Beam);
                            continue;
                        }
                        BeamVertex beamVertex = new BeamVertex(beamEdge, startPoint);
                        beamEdge.StartVertex = beamVertex;
                        beamEdge.EndVertex = beamVertex;
                        vertices.Add(beamVertex);
                    }
                    else
                    {
                        BeamVertex beamVertex2 = new BeamVertex(beamEdge, startPoint);
                        beamEdge.StartVertex = beamVertex2;
                        vertices.Add(beamVertex2);
                        BeamVertex beamVertex3 = new BeamVertex(beamEdge, endPoint);
                        beamEdge.EndVertex = beamVertex3;
                        vertices.Add(beamVertex3);
                    }
                    edges.Add(beamEdge);
                }
                // The scan below only compares neighbours, so it relies on the sort placing
                // vertices with equal points next to each other.
                vertices.Sort();
                for (int i = 1; i < vertices.Count; i++)
                {
                    if (vertices[i - 1].Point == vertices[i].Point)
                    {
                        vertices[i].Consume(vertices[i - 1]);
                    }
                }
                // Beams already returned in a group are skipped, so no group is yielded twice.
                Set<IBeam> done = new Set<IBeam>(edges.Count);
                foreach (BeamEdge edge in edges)
                {
                    if (!done.Contains(edge.Beam))
                    {
                        ICollection<IBeam> connectedBeams = edge.GetConnectedBeams();
                        done.AddRange(connectedBeams);
                        yield return connectedBeams;
                    }
                }
            }
        }

        /// <summary>
        /// Breadth-first search over the edges that share a vertex, starting from this edge. The
        /// set holds each beam once and stops the search from revisiting beams on cycles. Without a
        /// start vertex, only this beam is returned.
        /// </summary>
        private ICollection<IBeam> GetConnectedBeams()
        {
            if (StartVertex == null)
            {
                return CollectionHelper.Collection(beam);
            }
            Set<IBeam> set = new Set<IBeam> { beam };
            Queue<BeamEdge> queue = new Queue<BeamEdge>();
            queue.Enqueue(this);
            while (queue.Count > 0)
            {
                BeamEdge edge = queue.Dequeue();
                // An edge's neighbours are the edges listed at its start vertex and at its end
                // vertex.
                IEnumerable<BeamEdge> enumerable = Walk.Over(edge.StartVertex.Edges, edge.EndVertex.Edges);
                foreach (BeamEdge item in enumerable)
                {
                    if (!set.Contains(item.Beam))
                    {
                        set.Add(item.Beam);
                        queue.Enqueue(item);
                    }
                }
            }
            return set;
        }

        public BeamVertex StartVertex
        {
            get;
            set;
        }

        public BeamVertex EndVertex
        {
            get;
            set;
        }
    }
}
