/*
 * Answers IABrEvaluator queries for one face from its surface and an optional precomputed
 * tessellation. Normal, Position and Project evaluate the surface at (U, V) = (st[0], st[1]) and
 * throw if no surface was given; Range uses the face's bounding box, and Length and MassProp
 * always throw. Tessellation converts facets and vertices into three blocks of COM task memory: an
 * index stream of [3, v0, v1, v2] per triangle, plus packed XYZ float arrays for positions and
 * normals. These blocks are not freed here, so the receiver must release them with
 * Marshal.FreeCoTaskMem or CoTaskMemFree.
 */
using Melmedex.Common.Interop.MelmedexBRep;
using OblaLio;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Display;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Modeler;
using System;
using System.Runtime.InteropServices;

namespace SyreNor.BRep
{
    internal class FaceEvaluator : IABrEvaluator
    {
        public FaceEvaluator(Face face, Surface surface, FaceTessellation tessellation)
        {
            this.face = face;
            this.surface = surface;
            this.tessellation = tessellation;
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
            if (surface == null)
            {
                throw Error.NotImplementedException(this);
            }

            // The normal comes from the underlying surface at (st[0], st[1]), not from the face.
            Direction thNormal = surface.Evaluate(PointUV.Create(st[0], st[1])).Normal;
            dNormal[0] = thNormal.X;
            dNormal[1] = thNormal.Y;
            dNormal[2] = thNormal.Z;
        }

        void IABrEvaluator.Position(double[] st, double[] dPnt)
        {
            if (surface == null)
            {
                throw Error.NotImplementedException(this);
            }

            var result = surface.Evaluate(PointUV.Create(st[0], st[1]));

            Point thPoint = result.Point;
            dPnt[0] = thPoint.X;
            dPnt[1] = thPoint.Y;
            dPnt[2] = thPoint.Z;
        }

        void IABrEvaluator.Project(double[] dPnt, double[] st, double[] dSurfPnt)
        {
            if (surface == null)
            {
                throw Error.NotImplementedException(this);
            }

            // st receives the surface UV of the projected point and dSurfPnt its 3D location, so
            // the arrays need room for two and three values.
            var result = surface.ProjectPoint(Point.Create(dPnt[0], dPnt[1], dPnt[2]));

            PointUV param = result.Param;
            st[0] = param.U;
            st[1] = param.V;
            Point thPoint = result.Point;
            dSurfPnt[0] = thPoint.X;
            dSurfPnt[1] = thPoint.Y;
            dSurfPnt[2] = thPoint.Z;
        }

        void IABrEvaluator.Range(double[] dBoxMin, double[] dBoxMax)
        {
            // The box is computed under the identity transform.
            Box box = this.face.GetBoundingBox(Matrix.Identity, true);
            Point minCorner = box.MinCorner;
            dBoxMin[0] = minCorner.X;
            dBoxMin[1] = minCorner.Y;
            dBoxMin[2] = minCorner.Z;
            Point maxCorner = box.MaxCorner;
            dBoxMax[0] = maxCorner.X;
            dBoxMax[1] = maxCorner.Y;
            dBoxMax[2] = maxCorner.Z;
        }

        void IABrEvaluator.Tessellation(out int piIndexArraySize, out IntPtr piIndexArray,
            out int piPointsSize, out IntPtr pdPoints, out IntPtr pdNormals)
        {
            if (tessellation == null)
            {
                // Without a tessellation an empty mesh is reported, with zero sizes and null
                // pointers, so the caller has nothing to free.
                piIndexArraySize = 0;
                piIndexArray = IntPtr.Zero;
                piPointsSize = 0;
                pdPoints = IntPtr.Zero;
                pdNormals = IntPtr.Zero;
            }
            else
            {
                // Face Facets
                piIndexArraySize = 4 * tessellation.Facets.Count;
                // Each triangle takes four ints, a count of 3 followed by its three vertex
                // indices; e.g. 2 facets give piIndexArraySize 8 and a 32-byte block.
                piIndexArray = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(int)) * piIndexArraySize);
                int[] indices = new int[piIndexArraySize];
                int index = 0;
                foreach (Facet facet in tessellation.Facets)
                {
                    // The leading 3 marks a triangle; the three following indices refer to
                    // positions in tessellation.Vertices.
                    indices[index++] = 3;
                    indices[index++] = facet.Vertex0;
                    indices[index++] = facet.Vertex1;
                    indices[index++] = facet.Vertex2;
                }

                // Copy to unmanaged memory
                Marshal.Copy(indices, 0, piIndexArray, indices.Length);

                // Face Vertices
                piPointsSize = tessellation.Vertices.Count;
                // Positions and normals are narrowed to float and stored three per vertex, so
                // vertex i occupies elements 3i to 3i+2 of each array; e.g. 5 vertices need 15
                // floats, or 60 bytes, per array.
                pdPoints = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(float)) * 3 * (piPointsSize));
                pdNormals = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(float)) * 3 * (piPointsSize));
                var points = new float[3 * piPointsSize];
                var normals = new float[3 * piPointsSize];
                index = 0;
                foreach (PositionNormalTextured node in tessellation.Vertices)
                {
                    // One index advances once per component, so points and normals stay in step.
                    points[index] = (float)node.Position.X;
                    normals[index++] = (float)node.Normal.X;

                    points[index] = (float)node.Position.Y;
                    normals[index++] = (float)node.Normal.Y;

                    points[index] = (float)node.Position.Z;
                    normals[index++] = (float)node.Normal.Z;
                }

                // Copy to unmanaged memory
                Marshal.Copy(points, 0, pdPoints, points.Length);
                Marshal.Copy(normals, 0, pdNormals, normals.Length);
            }
        }

        private readonly Face face;
        private readonly Surface surface;
        private readonly FaceTessellation tessellation;
    }
}
