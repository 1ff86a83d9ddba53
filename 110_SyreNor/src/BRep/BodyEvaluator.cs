/*
 * Wraps one body together with the volume, surface area and closed flag taken from its creation
 * info, and answers the evaluator queries that have a body-level result. MassProp reports the
 * volume for a closed body and the surface area for an open one, and Range reports the body's
 * bounding box. Every value except the box is copied at construction, so later changes to the body
 * do not alter what MassProp returns.
 */
using Melmedex.Common.Interop.MelmedexBRep;
using SyreNor.Utilities;
using OblaLio.Api.V18;
using OblaLio.Api.V18.Geometry;
using OblaLio.Api.V18.Modeler;
using System;
using Error = OblaLio.Error;
using Matrix = OblaLio.Api.V18.Geometry.Matrix;

namespace SyreNor.BRep
{
    internal class BodyEvaluator : IABrEvaluator
    {
        #region Private/Protected Variables & Properties

        private readonly Body body;
        private readonly double volume;
        private readonly double surfaceArea;
        private readonly bool isClosed;

        #endregion

        /// <summary>
        /// Copies the three numeric values out of the creation info once; only the body is kept by
        /// reference, so Range reflects the body as it is at the time of the call.
        /// </summary>
        public BodyEvaluator(StandardBodyInfo bodyCreationInfo)
        {
            body = bodyCreationInfo.Body;
            volume = bodyCreationInfo.Volume;
            surfaceArea = bodyCreationInfo.SurfaceArea;
            isClosed = bodyCreationInfo.IsClosed;
        }

        #region IABrEvaluator Implementation

        void IABrEvaluator.Length(double s1, double s2, out double dLen)
        {
            dLen = 0;
            throw Error.NotImplementedException(this);
        }

        void IABrEvaluator.MassProp(out double dMassProp)
        {
            // Example: a closed body with volume 8 and area 24 reports 8, while an open sheet with
            // area 24 reports 24.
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
            Box boundingBox = body.GetBoundingBox(Matrix.Identity, true);

            Point min = boundingBox.MinCorner;
            dBoxMin[0] = min.X;
            dBoxMin[1] = min.Y;
            dBoxMin[2] = min.Z;

            Point max = boundingBox.MaxCorner;
            dBoxMax[0] = max.X;
            dBoxMax[1] = max.Y;
            dBoxMax[2] = max.Z;
        }

        void IABrEvaluator.Tessellation(out int piIndexArraySize, out IntPtr piIndexArray, out int piPointsSize,
            out IntPtr pdPoints, out IntPtr pdNormals)
        {
            throw Error.NotImplementedException(this);
        }

        #endregion
    }
}
