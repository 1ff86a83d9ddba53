using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// One region of a connected mesh, a group of its faces under one face label, as the Melmedex
    /// meshing reads it: whether it is closed, its bounds and its triangles.
    /// </summary>
    internal class MelmedexConnectedMesh : ElroNia.BRep.IMelmedexConnectedMesh
    {
        private readonly ConnectedMesh mesh;
        private readonly List<ConnectedMeshFace> faces;
        private readonly string faceLabel;

        public MelmedexConnectedMesh(ConnectedMesh mesh, string faceLabel, List<ConnectedMeshFace> faces)
        {
            this.mesh = mesh;
            this.faceLabel = faceLabel;
            this.faces = faces;
        }

        public string FaceLabel
        {
            get { return faceLabel; }
        }

        /// <summary>
        /// Closed when every edge of the region's faces is shared by two of them (no open boundary).
        /// </summary>
        public bool IsMeshClosed()
        {
            if (faces.Count == 0)
                return false;

            var edgeUses = new Dictionary<int, int>();
            foreach (ConnectedMeshFace face in faces)
            {
                foreach (int edge in new[] { face.E0, face.E1, face.E2 })
                {
                    int count;
                    edgeUses.TryGetValue(edge, out count);
                    edgeUses[edge] = count + 1;
                }
            }

            return edgeUses.Values.All(count => count == 2);
        }

        /// <summary>
        /// The box of the vertices of the region's faces.
        /// </summary>
        public Box BoundingBox
        {
            get
            {
                var vertices = mesh.Vertices;
                return new Box(RegionVertexIndices().Select(index => vertices[index].Position));
            }
        }

        /// <summary>
        /// The triangles as the other tessellations give them: the index array holds 3 and the three
        /// vertex numbers for each face; points and normals are three floats a vertex, the vertices
        /// numbered in the order first met. The arrays are allocated with AllocCoTaskMem for the
        /// caller to release.
        /// </summary>
        public void Tessellation(out int piIndexArraySize, out IntPtr piIndexArray,
            out int piPointsSize, out IntPtr pdPoints, out IntPtr pdNormals)
        {
            var vertexNumbers = new Dictionary<int, int>();
            var vertexOrder = new List<int>();
            piIndexArraySize = 4 * faces.Count;
            var indices = new int[piIndexArraySize];
            int index = 0;
            foreach (ConnectedMeshFace face in faces)
            {
                indices[index++] = 3;
                foreach (int vertex in new[] { face.V0, face.V1, face.V2 })
                {
                    int number;
                    if (!vertexNumbers.TryGetValue(vertex, out number))
                    {
                        number = vertexOrder.Count;
                        vertexNumbers[vertex] = number;
                        vertexOrder.Add(vertex);
                    }
                    indices[index++] = number;
                }
            }

            piIndexArray = Marshal.AllocCoTaskMem(sizeof(int) * Math.Max(1, piIndexArraySize));
            Marshal.Copy(indices, 0, piIndexArray, indices.Length);

            piPointsSize = vertexOrder.Count;
            var points = new float[3 * piPointsSize];
            var normals = new float[3 * piPointsSize];
            var vertices = mesh.Vertices;
            index = 0;
            foreach (int vertexIndex in vertexOrder)
            {
                ConnectedMeshVertex vertex = vertices[vertexIndex];
                points[index] = (float)vertex.Position.X;
                normals[index++] = (float)vertex.Normal.X;
                points[index] = (float)vertex.Position.Y;
                normals[index++] = (float)vertex.Normal.Y;
                points[index] = (float)vertex.Position.Z;
                normals[index++] = (float)vertex.Normal.Z;
            }

            pdPoints = Marshal.AllocCoTaskMem(sizeof(float) * Math.Max(1, points.Length));
            pdNormals = Marshal.AllocCoTaskMem(sizeof(float) * Math.Max(1, normals.Length));
            Marshal.Copy(points, 0, pdPoints, points.Length);
            Marshal.Copy(normals, 0, pdNormals, normals.Length);
        }

        private IEnumerable<int> RegionVertexIndices()
        {
            return faces.SelectMany(face => new[] { face.V0, face.V1, face.V2 }).Distinct();
        }
    }
}
