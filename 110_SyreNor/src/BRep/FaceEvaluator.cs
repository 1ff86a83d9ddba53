/*
 * Answers surface queries for one face: Position, Normal and Project evaluate the stored surface
 * at a (u, v) pair held in st[0] and st[1], Range uses the face's bounding box, and Tessellation
 * copies a stored triangle mesh into unmanaged buffers. Surface-based queries throw when no
 * surface was given, while a missing tessellation yields empty output instead.
 */
using Melmedex.Common.Interop.MelmedexBRep;
using Melmedex.Utilities.Generics;
using OblaLio.Api.V18;
using OblaLio.Api.V18.Geometry;
using OblaLio.Api.V18.Modeler;
using System;
using System.Runtime.InteropServices;
using Error = OblaLio.Error;
using Interval = OblaLio.Api.V18.Geometry.Interval;
using Line = OblaLio.Api.V18.Geometry.Line;
using Matrix = OblaLio.Api.V18.Geometry.Matrix;

namespace SyreNor.BRep
{
    internal class FaceEvaluator : IABrEvaluator
    {
        #region Private/Protected Variables & Properties
        private readonly Face face;
        private readonly Surface surface;
        private readonly FaceTessellation tessellation;

        #endregion

        #region Constructor
        public FaceEvaluator(Face face, Surface surface, FaceTessellation tessellation)
        {
            this.face = face;
            this.surface = surface;
            this.tessellation = tessellation;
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
            if (surface == null)
            {
                throw Error.NotImplementedException(this);
            }

            SurfaceEvaluation surfaceEval = surface.Evaluate(PointUV.Create(st[0], st[1]));
            var normal = surfaceEval.Normal;
            dNormal[0] = normal.X;
            dNormal[1] = normal.Y;
            dNormal[2] = normal.Z;

        }

        void IABrEvaluator.Position(double[] st, double[] dPnt)
        {
            if (surface == null)
            {
                throw Error.NotImplementedException(this);
            }

            SurfaceEvaluation surfaceEval = surface.Evaluate(PointUV.Create(st[0], st[1]));
            var point = surfaceEval.Point;
            dPnt[0] = point.X;
            dPnt[1] = point.Y;
            dPnt[2] = point.Z;
        }


        void IABrEvaluator.Project(double[] dPnt, double[] st, double[] dSurfPnt)
        {
            if (surface == null)
            {
                throw Error.NotImplementedException(this);
            }

            // Projection writes the surface parameters back into st as (u, v) and the projected
            // point into dSurfPnt, so st is output here, unlike in Position and Normal.
            var evaluation = surface.ProjectPoint(Point.Create(dPnt[0], dPnt[1], dPnt[2]));
            PointUV pointParams = evaluation.Param;
            st[0] = pointParams.U;
            st[1] = pointParams.V;

            Point point = evaluation.Point;
            dSurfPnt[0] = point.X;
            dSurfPnt[1] = point.Y;
            dSurfPnt[2] = point.Z;

        }

        void IABrEvaluator.Range(double[] dBoxMin, double[] dBoxMax)
        {
            var box = face.GetBoundingBox(Matrix.Identity, true);

            Point min = box.MinCorner;
            dBoxMin[0] = min.X;
            dBoxMin[1] = min.Y;
            dBoxMin[2] = min.Z;

            Point max = box.MaxCorner;
            dBoxMax[0] = max.X;
            dBoxMax[1] = max.Y;
            dBoxMax[2] = max.Z;

        }

        void IABrEvaluator.Tessellation(out int piIndexArraySize, out IntPtr piIndexArray, out int piPointsSize,
            out IntPtr pdPoints, out IntPtr pdNormals)
        {
            // With no tessellation, every size is zero and every pointer is IntPtr.Zero, so the
            // caller gets an empty mesh and has nothing to free.
            if (tessellation == null)
            {
                piIndexArraySize = 0;
                piIndexArray = IntPtr.Zero;
                piPointsSize = 0;
                pdPoints = IntPtr.Zero;
                pdNormals = IntPtr.Zero;
                return;
            }

            // Each facet takes four ints: a vertex count of 3 followed by its three vertex
            // indices. Example: 2 facets give an index array size of 8 and a 32-byte buffer.
            piIndexArraySize = 4 * tessellation.Facets.Count;
            // The buffers are allocated with Marshal.AllocCoTaskMem and are not freed in this
            // class, so the caller owns them and would release them with Marshal.FreeCoTaskMem.
            piIndexArray = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(int)) * piIndexArraySize);
            int[] indexArray = new int[piIndexArraySize];
            int j = 0;
            foreach (Facet face in tessellation.Facets)
            {
                indexArray[j++] = 3;
                indexArray[j++] = face.Vertex0;
                indexArray[j++] = face.Vertex1;
                indexArray[j++] = face.Vertex2;
            }
            // The managed array is filled first and then copied to the unmanaged buffer in a
            // single call.
            Marshal.Copy(indexArray, 0, piIndexArray, indexArray.Length);

            piPointsSize = tessellation.Vertices.Count;
            // Points and normals go into separate buffers of three floats per vertex; 5 vertices
            // need 15 floats, or 60 bytes, in each.
            pdPoints = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(float)) * 3 * piPointsSize);
            pdNormals = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(float)) * 3 * piPointsSize);
            
            float[] points = new float[3 * piPointsSize];
            float[] normals = new float[3 * piPointsSize];
            j = 0;
            foreach (var vertex in tessellation.Vertices)
            {
                // Position and normal are written into their own arrays at the same cursor, laid
                // out as x, y, z per vertex and narrowed from double to float.
                points[j] = (float)vertex.Position.X;
                normals[j++] = (float)vertex.Normal.X;
                points[j] = (float)vertex.Position.Y;
                normals[j++] = (float)vertex.Normal.Y;
                points[j] = (float)vertex.Position.Z;
                normals[j++] = (float)vertex.Normal.Z;
            }
            Marshal.Copy(points, 0, pdPoints, points.Length);
            Marshal.Copy(normals, 0, pdNormals, normals.Length);
        }
        #endregion
    }
}
