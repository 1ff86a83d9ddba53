/*
 * Adapts a body's precomputed properties, taken from a StandardBodyInfo at construction, to the
 * IABrEvaluator interface. Only MassProp and Range return values, and only when
 * UseCADMassProperties was set; otherwise they throw through Error.NotImplementedException, as
 * Length, Normal, Position, Project and Tessellation always do. MassProp reports volume for closed
 * bodies and surface area for open ones, while Range reads the bounding box from the body at call
 * time rather than from the captured info.
 */
using Melmedex.Common.Interop.MelmedexBRep;
using SyreNor.Utilities;
using System;
using OblaLio;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Modeler;

namespace SyreNor.BRep
{
    internal class BodyEvaluator : IABrEvaluator
    {
        /// <summary>
        /// Volume, area and the closed flag are copied into value fields here, so MassProp reports
        /// them as they were when the evaluator was built.
        /// </summary>
        public BodyEvaluator(StandardBodyInfo bodyCreationInfo)
        {
            this.body = bodyCreationInfo.Body;
            this.volume = bodyCreationInfo.Volume;
            this.surfaceArea = bodyCreationInfo.SurfaceArea;
            this.isClosed = bodyCreationInfo.IsClosed;
            this.useInternalMassProperties = bodyCreationInfo.UseCADMassProperties;
        }

        void IABrEvaluator.Length(double s1, double s2, out double dLen)
        {
            dLen = 0.0;
            throw Error.NotImplementedException(this);
        }

        /// <summary>
        /// The same UseCADMassProperties gate guards Range; without it neither member returns a
        /// value.
        /// </summary>
        void IABrEvaluator.MassProp(out double dMassProp)
        {
            if (!useInternalMassProperties)
            {
                throw Error.NotImplementedException(this);
            }

            // Example: a closed body with Volume 2.5 yields 2.5, while an open body yields its
            // SurfaceArea instead.
            dMassProp = isClosed ? volume : surfaceArea;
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
            if (!useInternalMassProperties)
            {
                throw Error.NotImplementedException(this);
            }

            Box boundingBox = body.GetBoundingBox(Matrix.Identity, true);

            // Callers must pass arrays of at least three elements; each corner's X, Y and Z go to
            // indices 0, 1 and 2.
            Point minCorner = boundingBox.MinCorner;
            dBoxMin[0] = minCorner.X;
            dBoxMin[1] = minCorner.Y;
            dBoxMin[2] = minCorner.Z;
            Point maxCorner = boundingBox.MaxCorner;
            dBoxMax[0] = maxCorner.X;
            dBoxMax[1] = maxCorner.Y;
            dBoxMax[2] = maxCorner.Z;
        }

        void IABrEvaluator.Tessellation(out int piIndexArraySize, out IntPtr piIndexArray, out int piPointsSize, out IntPtr pdPoints, out IntPtr pdNormals)
        {
            throw Error.NotImplementedException(this);
        }

        private readonly Body body;
        private readonly double volume;
        private readonly double surfaceArea;
        private readonly bool isClosed;
        private readonly bool useInternalMassProperties;
    }
}
