/*
 * Treats a set of faces and their tessellations as one object: Range merges the faces' bounding
 * boxes into a single box, and Tessellation joins every face's triangle mesh into one shared set
 * of unmanaged index, point and normal buffers. Tessellation walks the dictionary in separate
 * passes for sizing, indices and vertex data. The index offsets stay correct only if each pass
 * lists the faces in the same order, which holds while the dictionary is not changed during the
 * call.
 */
using Melmedex.Common.Interop.MelmedexBRep;
using Melmedex.Utilities.Generics;
using OblaLio.Api.V18;
using OblaLio.Api.V18.Geometry;
using OblaLio.Api.V18.Modeler;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Error = OblaLio.Error;
using Interval = OblaLio.Api.V18.Geometry.Interval;
using Line = OblaLio.Api.V18.Geometry.Line;
using Matrix = OblaLio.Api.V18.Geometry.Matrix;

namespace SyreNor.BRep
{
    internal class LightWeightFaceEvaluator : IABrEvaluator
    {
        #region Private/Protected Variables & Properties
        /// <summary>
        /// Keys supply the bounding boxes and values supply the tessellation data; every value is
        /// read in each Tessellation pass, so none may be null.
        /// </summary>
        private readonly IDictionary<Face, FaceTessellation> _usedFaces;

        #endregion

        #region Constructor
        public LightWeightFaceEvaluator(IDictionary<Face, FaceTessellation> usedFaces)
        {
            _usedFaces = usedFaces;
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
            // This flag stays false until the first face's box has been copied in; that box seeds
            // both corners, so later faces can only widen them. If the dictionary is empty,
            // dBoxMin and dBoxMax are left as the caller passed them.
            bool firstPass = false;
            foreach (KeyValuePair<Face, FaceTessellation> usedFace in _usedFaces)
            {
                Face face = usedFace.Key;
                Box box = face.GetBoundingBox(Matrix.Identity, true);

                Point min = box.MinCorner;
                Point max = box.MaxCorner;

                if (!firstPass)
                {
                    dBoxMin[0] = min.X;
                    dBoxMin[1] = min.Y;
                    dBoxMin[2] = min.Z;

                    dBoxMax[0] = max.X;
                    dBoxMax[1] = max.Y;
                    dBoxMax[2] = max.Z;

                    firstPass = true;
                    continue;
                }

                // Each axis is widened on its own. Example: boxes with x ranges 0 to 2 and -1 to 1
                // merge to -1 to 2.
                if (min.X < dBoxMin[0])
                {
                    dBoxMin[0] = min.X;
                }

                if (min.Y < dBoxMin[1])
                {
                    dBoxMin[1] = min.Y;
                }

                if (min.Z < dBoxMin[2])
                {
                    dBoxMin[2] = min.Z;
                }

                if (max.X > dBoxMax[0])
                {
                    dBoxMax[0] = max.X;
                }

                if (max.Y > dBoxMax[1])
                {
                    dBoxMax[1] = max.Y;
                }

                if (max.Z > dBoxMax[2])
                {
                    dBoxMax[2] = max.Z;
                }
            }

        }

        void IABrEvaluator.Tessellation(out int piIndexArraySize, out IntPtr piIndexArray, out int piPointsSize,
            out IntPtr pdPoints, out IntPtr pdNormals)
        {
            // The first pass sizes the index array at four ints per facet over all faces, so the
            // buffer can be allocated once. Example: faces with 2 and 3 facets give 20 ints.
            piIndexArraySize = 0;
            foreach (KeyValuePair<Face, FaceTessellation> keyValuePair in _usedFaces)
            {
                FaceTessellation tessellation = keyValuePair.Value;
                piIndexArraySize += 4 * tessellation.Facets.Count;
            }
            // All three buffers come from Marshal.AllocCoTaskMem and are not freed here, so the
            // caller owns them and would release them with Marshal.FreeCoTaskMem.
            piIndexArray = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(int)) * piIndexArraySize);
            int[] indexArray = new int[piIndexArraySize];
            int j = 0;
            int vertexOffset = 0;

            foreach (KeyValuePair<Face, FaceTessellation> keyValuePair in _usedFaces)
            {
                FaceTessellation tessellation = keyValuePair.Value;
                foreach (Facet facet in tessellation.Facets)
                {
                    indexArray[j++] = 3;
                    // Facet indices are offset by the vertices of earlier faces, so they point
                    // into the combined point array.
                    indexArray[j++] = vertexOffset + facet.Vertex0;
                    indexArray[j++] = vertexOffset + facet.Vertex1;
                    indexArray[j++] = vertexOffset + facet.Vertex2;
                }
                // Example: if the first face has 4 vertices, a facet (0, 1, 2) of the second face
                // is written as 3, 4, 5, 6.
                vertexOffset += tessellation.Vertices.Count;
            }
            Marshal.Copy(indexArray, 0, piIndexArray, indexArray.Length);

            // The total point count is the sum of every face's vertex count, which matches the
            // offsets used in the index pass.
            piPointsSize = 0;
            foreach (KeyValuePair<Face, FaceTessellation> keyValuePair in _usedFaces)
            {
                FaceTessellation tessellation = keyValuePair.Value;
                piPointsSize += tessellation.Vertices.Count;
            }
            pdPoints = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(float)) * 3 * piPointsSize);
            pdNormals = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(float)) * 3 * piPointsSize);

            float[] points = new float[3 * piPointsSize];
            float[] normals = new float[3 * piPointsSize];
            j = 0;
            foreach (KeyValuePair<Face, FaceTessellation> keyValuePair in _usedFaces)
            {
                FaceTessellation tessellation = keyValuePair.Value;
                // Vertices are appended face by face in the same order as the offsets, so global
                // index k lands at floats 3k to 3k+2 in both arrays, narrowed from double to
                // float.
                foreach (var vertex in tessellation.Vertices)
                {
                    points[j] = (float)vertex.Position.X;
                    normals[j++] = (float)vertex.Normal.X;
                    points[j] = (float)vertex.Position.Y;
                    normals[j++] = (float)vertex.Normal.Y;
                    points[j] = (float)vertex.Position.Z;
                    normals[j++] = (float)vertex.Normal.Z;
                }
            }
            Marshal.Copy(points, 0, pdPoints, points.Length);
            Marshal.Copy(normals, 0, pdNormals, normals.Length);
        }
        #endregion
    }
}
