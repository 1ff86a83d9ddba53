using System;
using System.Collections.Generic;
using DxWrapper;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// The highlighted piece of a mesh that a mesh tool previews (the shell to detach or join): the
    /// chosen facets of one mesh, as triangles in the mesh's master space. EnsureGraphics rebuilds them
    /// when the mesh or the facet set changes; Draw draws them with whatever program the scene has set.
    /// </summary>
    public class MeshAreaDisplay : IDisposable
    {
        internal IMesh mesh;
        private HashSet<int> facets;
        private CustomVertex.PositionNormal[] vertices;

        /// <summary>
        /// Takes the facets (indices into the mesh's facet list) of the mesh as the area to draw.
        /// </summary>
        public void EnsureGraphics(IMesh mesh, HashSet<int> facets)
        {
            if (vertices != null && ReferenceEquals(this.mesh, mesh) && ReferenceEquals(this.facets, facets))
                return;

            this.mesh = mesh;
            this.facets = facets;
            vertices = null;

            ConnectedMesh connectedMesh = mesh == null ? null : GraphicsSceneContext.GetTriangleIndexMesh(mesh);
            if (connectedMesh == null || facets == null)
                return;

            ConnectedMesh.FaceList faces = connectedMesh.Faces;
            ConnectedMesh.VerticesPositions positions = connectedMesh.GetVerticesPositions();
            var facetVertices = new List<CustomVertex.PositionNormal>(facets.Count * 3);
            foreach (int index in facets)
            {
                if (index < 0 || index >= faces.Count)
                    continue;
                ConnectedMeshFace face = faces[index];
                Direction normal = face.Normal;
                facetVertices.Add(new CustomVertex.PositionNormal(positions[face.V0], normal));
                facetVertices.Add(new CustomVertex.PositionNormal(positions[face.V1], normal));
                facetVertices.Add(new CustomVertex.PositionNormal(positions[face.V2], normal));
            }
            vertices = facetVertices.ToArray();
        }

        /// <summary>
        /// Draws the area's triangles through the device's dynamic buffer.
        /// </summary>
        public void Draw()
        {
            if (vertices == null || vertices.Length == 0)
                return;

            GraphicsBufferPositionNormal buffer = Gx.Device.DynamicPositionNormal;
            Gx.Device.Dynamic.Lock(vertices.Length, buffer);
            for (int i = 0; i < vertices.Length; i++)
                buffer[i] = vertices[i];
            Gx.Device.Dynamic.Unlock();
            Gx.Device.SetVertexBuffer(0, Gx.Device.Dynamic, 0, CustomVertex.PositionNormal.StrideSize);
            Gx.Device.DrawPrimitives(PrimitiveType.TriangleList, 0, vertices.Length);
        }

        public void Dispose()
        {
            vertices = null;
            facets = null;
            mesh = null;
        }
    }
}
