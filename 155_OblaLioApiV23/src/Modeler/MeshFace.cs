using System;
using System.Collections.Generic;
using System.Linq;
using Geometry = OblaLio.Api.V23.Geometry;

namespace OblaLio.Api.V23.Modeler
{
    public class MeshFace : MeshTopology
    {
        internal MeshFace(ConnectedMesh mesh, int index, global::OblaLio.Geometry.Matrix transform)
            : base(mesh, index, transform)
        {
        }

        /// <summary>
        /// The normal has the transform applied, unlike edge direction and vertex position.
        /// </summary>
        public Geometry.Direction Normal
        {
            get
            {
                var face = InternalMesh.Faces[Index];
                return Geometry.Direction.Wrap(_transfrom * face.Normal);
            }
        }

        public IList<MeshVertex> Vertices
        {
            get
            {
                var mesh = InternalMesh;
                var face = mesh.Faces[Index];
                return new[]
                    {
                        new MeshVertex(mesh, face.V0, _transfrom), new MeshVertex(mesh, face.V1, _transfrom),
                        new MeshVertex(mesh, face.V2, _transfrom)
                    };
            }
        }

        public IList<MeshEdge> Edges
        {
            get
            {
                var mesh = InternalMesh;
                var face = mesh.Faces[Index];
                // The edges are listed starting from E1, not E0.
                return new[]
                           {
                               new MeshEdge(mesh, face.E1, _transfrom), 
                               new MeshEdge(mesh, face.E2, _transfrom),
                               new MeshEdge(mesh, face.E0, _transfrom)
                           };
            }
        }

        public IList<MeshFace> AdjacentFaces
        {

            get
            {
                var mesh = InternalMesh;
                var index = Index;
                var face = mesh.Faces[index];
                var edges = mesh.Edges;
                // A face that touches this one along two edges appears twice, because duplicates
                // are not removed.
                return new[] { face.E0, face.E1, face.E2 }.SelectMany(e => edges[e].Faces).Where(f => f != index)
                    .Select(f => new MeshFace(mesh, f, _transfrom)).ToArray();
            }
        }
    }
}
