/*
 * Exposes a mesh body, described by a MeshBodyInfo, as an IABrEvaluator whose only working members
 * are Range and Tessellation. Tessellation walks every mesh face and renumbers the vertices it
 * meets into a compact 0-based sequence, in the order first seen. It writes an index stream with a
 * 3 before each face, then the positions and normals of the renumbered vertices transformed by
 * meshBodyInfo.Transform, all copied into COM task memory the caller must free. Range takes the
 * mesh's bounding box under DesMesh.TransformToMaster.
 */
using Melmedex.Common.Interop.MelmedexBRep;
using SyreNor.Utilities;
using OblaLio;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Modeler;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace SyreNor.BRep
{
    internal class MeshFaceEvaluator : IABrEvaluator
    {
        private readonly MeshBodyInfo meshBodyInfo;

        public MeshFaceEvaluator(MeshBodyInfo meshBodyInfo)
        {
            this.meshBodyInfo = meshBodyInfo;
        }

        void IABrEvaluator.Length(double s1, double s2, out double dLen)
        {
            dLen = 0.0;
            throw Error.NotImplementedException(this);
        }

        void IABrEvaluator.MassProp(out double dVol)
        {
            dVol = 0.0;
            throw Error.NotImplementedException(this);
        }

        void IABrEvaluator.Normal(double[] st, double[] dNormal)
        {
            throw Error.NotImplementedException(this);
        }

        void IABrEvaluator.Position(double[] st, double[] dPnt)
        {
            throw Error.NotImplementedException(this);
        }

        void IABrEvaluator.Project(double[] dPnt, double[] st, double[] dSurfPnt)
        {
            throw Error.NotImplementedException(this);
        }

        void IABrEvaluator.Range(double[] dBoxMin, double[] dBoxMax)
        {
            // The box uses DesMesh.TransformToMaster, while Tessellation uses
            // meshBodyInfo.Transform; the two come from separate properties.
            Box box = meshBodyInfo.Mesh.GetBoundingBox(meshBodyInfo.DesMesh.TransformToMaster, true);
            Point minCorner = box.MinCorner;
            Point transformedMinCorner = Matrix.Identity * minCorner;
            dBoxMin[0] = transformedMinCorner.X;
            dBoxMin[1] = transformedMinCorner.Y;
            dBoxMin[2] = transformedMinCorner.Z;
            Point maxCorner = box.MaxCorner;
            Point transformedMaxCorner = Matrix.Identity * maxCorner;
            dBoxMax[0] = transformedMaxCorner.X;
            dBoxMax[1] = transformedMaxCorner.Y;
            dBoxMax[2] = transformedMaxCorner.Z;
        }

        void IABrEvaluator.Tessellation(out int piIndexArraySize, out IntPtr piIndexArray, out int piPointsSize, out IntPtr pdPoints, out IntPtr pdNormals)
        {
            // Face Facets
            piIndexArraySize = 4 * meshBodyInfo.AllMeshFaceIdsToMeshFace.Count;
            // Sized at 4 ints per face, so each mesh face must have exactly three vertices; a face
            // with more would index past the end of tempindices.
            int[] tempindices = new int[piIndexArraySize];
            int index = 0;
            List<MeshVertex> nodesList = new List<MeshVertex>();
            // Maps a mesh vertex's Index to its compact position in nodesList, so a vertex shared
            // by several faces is emitted only once.
            Dictionary<int, int> mapNodeTagToPoints = new Dictionary<int, int>();
            int count = 0;
            foreach (MeshFace face in meshBodyInfo.AllMeshFaceIdsToMeshFace.Values)
            {
                tempindices[index++] = 3;
                foreach (MeshVertex node in face.Vertices)
                {
                    int mappedNode;
                    // Example: faces with vertex Index values (7, 9, 4) and (9, 4, 12) give
                    // indices 3,0,1,2,3,1,2,3 and four points in the order 7, 9, 4, 12.
                    if (!mapNodeTagToPoints.TryGetValue(node.Index, out mappedNode))
                    {
                        mappedNode = count++;
                        mapNodeTagToPoints[node.Index] = mappedNode;
                        nodesList.Add(node);
                    }
                    tempindices[index++] = mappedNode;
                }
            }

            // Copy to unmanaged memory
            piIndexArray = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(int)) * piIndexArraySize);
            Marshal.Copy(tempindices, 0, piIndexArray, tempindices.Length);

            // Face Vertices
            piPointsSize = mapNodeTagToPoints.Count;
            pdPoints = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(float)) * 3 * (piPointsSize));
            pdNormals = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(float)) * 3 * (piPointsSize));
            var points = new float[3 * piPointsSize];
            var normals = new float[3 * piPointsSize];
            index = 0;
            foreach (MeshVertex node in nodesList)
            {
                Point position = node.Position;
                // Positions and normals both go through meshBodyInfo.Transform.
                Point transformedPosition = meshBodyInfo.Transform * position;
                // Each vertex takes the normal of the first face in its Faces collection rather
                // than an average, and First() throws if that collection is empty.
                Direction normal = node.Faces.First().Normal;
                Direction transformedNormal = meshBodyInfo.Transform * normal;

                points[index] = (float)transformedPosition.X;
                normals[index++] = (float)transformedNormal.X;

                points[index] = (float)transformedPosition.Y;
                normals[index++] = (float)transformedNormal.Y;

                points[index] = (float)transformedPosition.Z;
                normals[index++] = (float)transformedNormal.Z;
            }

            // Copy to unmanaged memory
            Marshal.Copy(points, 0, pdPoints, points.Length);
            Marshal.Copy(normals, 0, pdNormals, normals.Length);
        }
    }
}
