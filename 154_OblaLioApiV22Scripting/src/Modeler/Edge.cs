using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V22.Geometry;

namespace OblaLio.Api.V22.Modeler
{
    /// <summary>
    /// An edge of a modeler body, as V23's (wrapping it), with the members the V22 callers use; two
    /// wrappers of one edge are equal (a dictionary key).
    /// </summary>
    public class Edge : ITrimmedCurve
    {
        internal readonly V23.Modeler.Edge Inner;

        internal Edge(V23.Modeler.Edge inner)
        {
            Inner = inner;
        }

        /// <summary>
        /// The faces that meet at the edge: one for an edge on an open boundary.
        /// </summary>
        public ICollection<Face> Faces
        {
            get { return Inner.Faces.Select(face => new Face(face)).ToList(); }
        }

        public Vertex StartVertex { get { return Vertex.Wrap(Inner.StartVertex); } }

        public Vertex EndVertex { get { return Vertex.Wrap(Inner.EndVertex); } }

        public Point StartPoint { get { return new Point(Inner.StartPoint); } }

        public Point EndPoint { get { return new Point(Inner.EndPoint); } }

        public Interval Bounds { get { return new Interval(Inner.Bounds); } }

        public override bool Equals(object obj)
        {
            Edge other = obj as Edge;
            return other != null && Inner == other.Inner;
        }

        public override int GetHashCode()
        {
            return Inner.GetHashCode();
        }
    }
}
