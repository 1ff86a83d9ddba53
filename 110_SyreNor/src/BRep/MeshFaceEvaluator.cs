/*
 * Exposes a mesh body through the evaluator interface: Range returns the mesh's bounding box
 * placed with the design mesh's transform to master, and Tessellation turns the mesh faces into a
 * triangle index list plus point and normal buffers. Tessellation gives each distinct mesh vertex
 * one compact index in first-seen order and keeps those vertices in a list in the same order. It
 * then writes positions and normals from that list, so index k always addresses the k-th point.
 * Output positions and normals are transformed by the body info's Transform.
 */
using Melmedex.Common.Interop.MelmedexBRep;
using SyreNor.Utilities;
using Melmedex.Utilities.Generics;
using OblaLio.Api.V18;
using OblaLio.Api.V18.Geometry;
using OblaLio.Api.V18.Modeler;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Error = OblaLio.Error;
using Interval = OblaLio.Api.V18.Geometry.Interval;
using Line = OblaLio.Api.V18.Geometry.Line;
using Matrix = OblaLio.Api.V18.Geometry.Matrix;

namespace SyreNor.BRep
{
    internal class MeshFaceEvaluator : IABrEvaluator
    {
        #region Private/Protected Variables & Properties
        private readonly MeshBodyInfo meshBodyInfo;

        #endregion

        #region Constructor
        public MeshFaceEvaluator(MeshBodyInfo meshBodyInfo)
        {
            this.meshBodyInfo = meshBodyInfo;
        }
        #endregion

        #region IABrEvaluator Implementation
        
        void IABrEvaluator.Length(double s1, double s2, out double dLen)
        {
            dLen = 0;
            throw Error.NotImplementedException(this);
        }

        void IABrEvaluator.MassProp(out double dVol)
        {
            dVol = 0;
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
            Mesh mesh = meshBodyInfo.Mesh;
            DesignMesh designMesh = meshBodyInfo.DesMesh;
            Matrix transformToMaster = ((IDocObject)designMesh).TransformToMaster;
            // The box is computed through transformToMaster, which is read from the design mesh as
            // an IDocObject, so the box is in master coordinates rather than the mesh's local
            // ones.
            Box box = mesh.GetBoundingBox(transformToMaster, true);

            Point min = box.MinCorner;
            Point tMin = Matrix.Identity * min;
            dBoxMin[0] = tMin.X;
            dBoxMin[1] = tMin.Y;
            dBoxMin[2] = tMin.Z;

            Point max = box.MaxCorner;
            Point tMax = Matrix.Identity * max;
            dBoxMax[0] = tMax.X;
            dBoxMax[1] = tMax.Y;
            dBoxMax[2] = tMax.Z;

        }

        void IABrEvaluator.Tessellation(out int piIndexArraySize, out IntPtr piIndexArray, out int piPointsSize,
            out IntPtr pdPoints, out IntPtr pdNormals)
        {
            // Sized at four ints per mesh face: the value 3 followed by the face's vertex indices.
            piIndexArraySize = 4 * meshBodyInfo.AllMeshFaceIdsToMeshFace.Count;
            int[] indexArray = new int[piIndexArraySize];
            int faceIdx = 0;
            List<MeshVertex> orderList = new List<MeshVertex>();
            // Maps a mesh vertex's own Index to its compact output index, so a vertex shared by
            // several faces is emitted once. Example: faces with vertices (10, 11, 12) and (11,
            // 12, 13) become 0, 1, 2 and 1, 2, 3, giving 4 points.
            Dictionary<int, int> uniqueVertices = new Dictionary<int, int>();
            int idx = 0;
            foreach (MeshFace face in meshBodyInfo.AllMeshFaceIdsToMeshFace.Values)
            {
                indexArray[faceIdx++] = 3;
                foreach (MeshVertex vertex in face.Vertices)
                {
                    int vertexIdx;
                    if (!uniqueVertices.TryGetValue(vertex.Index, out vertexIdx))
                    {
                        vertexIdx = idx++;
                        uniqueVertices[vertex.Index] = vertexIdx;
                        orderList.Add(vertex);
                    }
                    indexArray[faceIdx++] = vertexIdx;
                }
            }
            // The unmanaged buffers come from Marshal.AllocCoTaskMem and are not freed here, so
            // the caller owns them.
            piIndexArray = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(int)) * piIndexArraySize);
            Marshal.Copy(indexArray, 0, piIndexArray, indexArray.Length);

            piPointsSize = uniqueVertices.Count;
            pdPoints = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(float)) * 3 * piPointsSize);
            pdNormals = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(float)) * 3 * piPointsSize);

            float[] points = new float[3 * piPointsSize];
            float[] normals = new float[3 * piPointsSize];
            // faceIdx is reused here as the float cursor, with three slots per vertex in each
            // array.
            faceIdx = 0;
            foreach (var vertex in orderList)
            {
                var position = vertex.Position;
                Point tPosition = meshBodyInfo.Transform * position;

                // Each vertex takes the normal of the first face listed for it, so a vertex shared
                // by faces meeting at an angle gets one of their normals, not an average.
                Direction normal = vertex.Faces.First().Normal;
                Direction tNormal = meshBodyInfo.Transform * normal;

                points[faceIdx] = (float)tPosition.X;
                normals[faceIdx++] = (float)tNormal.X;
                points[faceIdx] = (float)tPosition.Y;
                normals[faceIdx++] = (float)tNormal.Y;
                points[faceIdx] = (float)tPosition.Z;
                normals[faceIdx++] = (float)tNormal.Z;
            }
            Marshal.Copy(points, 0, pdPoints, points.Length);
            Marshal.Copy(normals, 0, pdNormals, normals.Length);
        }
        #endregion
    }
}
