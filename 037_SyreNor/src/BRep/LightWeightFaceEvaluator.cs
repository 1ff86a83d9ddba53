/*
 * Treats a set of faces and their tessellations as one combined evaluator. Range merges each
 * face's identity-transform bounding box into one envelope. Tessellation concatenates all facets
 * and vertices into single COM-allocated arrays, offsetting each face's vertex indices by the
 * vertex counts of the faces before it. The index pass and the vertex pass each enumerate
 * _usedFaces separately, so both rely on getting the same order, and the dictionary must not
 * change during a call. Length, MassProp, Normal, Position and Project always throw.
 */
using Melmedex.Common.Interop.MelmedexBRep;
using OblaLio;
using OblaLio.Api.V23.Display;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Modeler;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace SyreNor.BRep
{
    internal class LightWeightFaceEvaluator : IABrEvaluator
    {
        /// <summary>
        /// The dictionary is kept by reference, so faces added or removed later change what Range
        /// and Tessellation report.
        /// </summary>
        public LightWeightFaceEvaluator(IDictionary<Face, FaceTessellation> usedFaces)
        {
            _usedFaces = usedFaces;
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
            // While firstTime is false, the first face's box seeds both outputs; every later face
            // can only widen them.
            bool firstTime = false;

            // With an empty dictionary the loop never runs, and dBoxMin and dBoxMax keep whatever
            // the caller passed in.
            foreach (KeyValuePair<Face, FaceTessellation> keyValue in _usedFaces)
            {
                Box box = keyValue.Key.GetBoundingBox(Matrix.Identity, true);
                Point minCorner = box.MinCorner;
                Point maxCorner = box.MaxCorner;

                if (!firstTime)
                {
                    dBoxMin[0] = minCorner.X;
                    dBoxMin[1] = minCorner.Y;
                    dBoxMin[2] = minCorner.Z;
                    dBoxMax[0] = maxCorner.X;
                    dBoxMax[1] = maxCorner.Y;
                    dBoxMax[2] = maxCorner.Z;
                    firstTime = true;
                }
                else
                {
                    // Per-axis union of boxes; e.g. x ranges [0, 2] and [1, 5] give [0, 5].
                    if (minCorner.X < dBoxMin[0])
                    {
                        dBoxMin[0] = minCorner.X;
                    }

                    if (minCorner.Y < dBoxMin[1])
                    {
                        dBoxMin[1] = minCorner.Y;
                    }

                    if (minCorner.Z < dBoxMin[2])
                    {
                        dBoxMin[2] = minCorner.Z;
                    }

                    if (maxCorner.X > dBoxMax[0])
                    {
                        dBoxMax[0] = maxCorner.X;
                    }

                    if (maxCorner.Y > dBoxMax[1])
                    {
                        dBoxMax[1] = maxCorner.Y;
                    }

                    if (maxCorner.Z > dBoxMax[2])
                    {
                        dBoxMax[2] = maxCorner.Z;
                    }
                }
            }
        }

        void IABrEvaluator.Tessellation(out int piIndexArraySize, out IntPtr piIndexArray,
            out int piPointsSize, out IntPtr pdPoints, out IntPtr pdNormals)
        {
            // Face Facets
            piIndexArraySize = 0;

            // The first pass adds 4 ints per facet across all faces, so one index block can be
            // allocated.
            foreach (KeyValuePair<Face, FaceTessellation> keyValue in _usedFaces)
            {
                FaceTessellation ft = keyValue.Value;
                piIndexArraySize = piIndexArraySize + 4 * ft.Facets.Count;
            }

            piIndexArray = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(int)) * piIndexArraySize);
            int[] indices = new int[piIndexArraySize];
            int index = 0;
            int vertexOffset = 0;

            foreach (KeyValuePair<Face, FaceTessellation> keyValue in _usedFaces)
            {
                // Facet vertex indices are offset by the vertex counts of the preceding faces, so
                // they point into the combined point array.
                foreach (Facet facet in keyValue.Value.Facets)
                {
                    indices[index++] = 3;
                    indices[index++] = vertexOffset + facet.Vertex0;
                    indices[index++] = vertexOffset + facet.Vertex1;
                    indices[index++] = vertexOffset + facet.Vertex2;
                }

                // Example: if face A has 4 vertices, face B's facet (0, 1, 2) is written as (4, 5,
                // 6).
                vertexOffset = vertexOffset + keyValue.Value.Vertices.Count;
            }

            Marshal.Copy(indices, 0, piIndexArray, indices.Length);

            // Face Vertices
            piPointsSize = 0;

            // The total vertex count equals the final vertexOffset from the index pass, so every
            // offset index falls within the combined arrays.
            foreach (KeyValuePair<Face, FaceTessellation> keyValue in _usedFaces)
            {
                FaceTessellation ft = keyValue.Value;
                piPointsSize = piPointsSize + ft.Vertices.Count;
            }

            // Each array holds 3 floats per vertex; e.g. 10 vertices give 30 floats, or 120 bytes.
            pdPoints = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(float)) * 3 * (piPointsSize));
            pdNormals = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(float)) * 3 * (piPointsSize));
            var points = new float[3 * piPointsSize];
            var normals = new float[3 * piPointsSize];
            index = 0;

            // Vertices are written in the same face order as the offsets, so index vertexOffset +
            // k lands on that face's k-th vertex.
            foreach (KeyValuePair<Face, FaceTessellation> keyValue in _usedFaces)
            {
                foreach (PositionNormalTextured node in keyValue.Value.Vertices)
                {
                    points[index] = (float)node.Position.X;
                    normals[index++] = (float)node.Normal.X;

                    points[index] = (float)node.Position.Y;
                    normals[index++] = (float)node.Normal.Y;

                    points[index] = (float)node.Position.Z;
                    normals[index++] = (float)node.Normal.Z;
                }
            }

            Marshal.Copy(points, 0, pdPoints, points.Length);
            // The three blocks are not freed here; the caller owns them and must release them with
            // Marshal.FreeCoTaskMem or CoTaskMemFree.
            Marshal.Copy(normals, 0, pdNormals, normals.Length);
        }

        private readonly IDictionary<Face, FaceTessellation> _usedFaces;
    }
}
