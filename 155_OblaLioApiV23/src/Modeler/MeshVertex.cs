using System;
using System.Collections.Generic;
using System.Linq;
using Geometry = OblaLio.Api.V23.Geometry;

namespace OblaLio.Api.V23.Modeler
{
    public class MeshVertex : MeshTopology, Geometry.IHasPosition
    {
        internal MeshVertex(ConnectedMesh mesh, int index, global::OblaLio.Geometry.Matrix transform)
            : base(mesh, index, transform)
        {
        }

        public Geometry.Point Position
        {
            get
            {
                var internalMesh = InternalMesh;
                // The position is taken without the transform.
                return Geometry.Point.Wrap(internalMesh.GetVerticesPositions()[Index]);
            }
        }

        public ICollection<MeshEdge> Edges
        {
            get
            {
                var mesh = InternalMesh;
                return mesh.Vertices[Index].Edges.Select(edge => new MeshEdge(mesh, edge, _transfrom)).ToArray();
            }
        }

        public ICollection<MeshFace> Faces
        {
            // Distinct uses MeshTopology equality, so a face reached through two edges appears
            // once.
            get { return Edges.SelectMany(edge => edge.Faces).Distinct().ToArray(); }
        }
    }
}
