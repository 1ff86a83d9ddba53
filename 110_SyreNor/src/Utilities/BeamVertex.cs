/*
 * Represents a vertex in a graph of beam edges: its point, the edges that meet there, and a
 * distance from a fixed point that is computed once and used for ordering. Consume merges another
 * vertex into this one by moving each edge's end references and taking over the edge list.
 */
using System;
using System.Collections.Generic;
using OblaLio.Api.V18;
using OblaLio.Collections;
using OblaLio.Api.V18.Geometry;
using System.IO;

namespace SyreNor.Utilities
{
    class BeamVertex : IComparable<BeamVertex>
    {
        static readonly Point origin = Point.Create(0.279326, 1.957723, 0.634593);

        readonly Point point;
        readonly double dist;
        readonly List<BeamEdge> edges = new List<BeamEdge>();

        public BeamVertex(BeamEdge edge, Point point)
        {
            this.edges.Add(edge);
            this.point = point;
            this.dist = (point - origin).Magnitude;
        }

        public Point Point { get { return this.point; } }
        public ICollection<BeamEdge> Edges { get { return this.edges; } }

        public void Consume(BeamVertex other)
        {
            // An edge with both ends at the other vertex has both ends moved. Afterwards no edge
            // points at the other vertex, though its own list still holds the edges.
            foreach (BeamEdge edge in other.edges)
            {
                if (edge.StartVertex == other)
                    edge.StartVertex = this;
                if (edge.EndVertex == other)
                    edge.EndVertex = this;
            }
            this.edges.AddAssertUnique(other.edges);
        }

        public int CompareTo(BeamVertex other)
        {
            // Compares only the distances, so two different points at the same distance from
            // origin compare as equal.
            return Comparer<double>.Default.Compare(this.dist, other.dist);
        }
    }
}
