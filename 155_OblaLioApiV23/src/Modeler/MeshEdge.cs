using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V23.Geometry;
using Matrix = OblaLio.Api.V23.Geometry.Matrix;

namespace OblaLio.Api.V23.Modeler
{
    public class MeshEdge : MeshTopology
    {
        internal MeshEdge(ConnectedMesh mesh, int index, OblaLio.Geometry.Matrix transform) : base(mesh, index, transform)
        {
        }

        /// <summary>
        /// Gets the direction of this edge.
        /// </summary>
        public Direction Direction
        {
            get
            {
                var mesh = InternalMesh;
                var edge = mesh.Edges[Index];
                var start = edge.Start;
                var end = edge.End;
                var positions = mesh.GetVerticesPositions();
                // Points from start to end; if the two positions are the same, the difference is
                // the zero vector and its direction is not defined.
                return Direction.Wrap((positions[end] - positions[start]).Direction);
            }
        }

        /// <summary>
        /// Gets the (two) vertices of this <see cref="MeshEdge"/>.
        /// </summary>
        /// <value>The vertices.</value>
        public IList<MeshVertex> Vertices
        {
            get
            {
                var mesh = InternalMesh;
                var edge = mesh.Edges[Index];
                // Always two vertices, in the order start then end, which matches the sign of
                // Direction.
                return new[]
                {
                    new MeshVertex(mesh, edge.Start, _transfrom),
                    new MeshVertex(mesh, edge.End, _transfrom)
                };
            }
        }

        /// <summary>
        /// Gets the faces that are adjacent to this <see cref="MeshEdge"/>.
        /// </summary>
        /// <value>The faces.</value>
        public ICollection<MeshFace> Faces
        {
            get
            {
                var mesh = InternalMesh;
                // Holds one face per adjacent face index of the edge; an edge on an open border
                // can have fewer than two faces.
                return mesh.Edges[Index].Faces.Select(face => new MeshFace(mesh, face, _transfrom)).ToArray();
            }
        }
    }
}
