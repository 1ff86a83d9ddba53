/*
 * Exposes a trimmed edge and its curve as an IABrEvaluator for one-parameter queries. Each public
 * interface method forwards to a private Impl method. Position, Normal, Project and Length work on
 * the curve and throw when no curve was supplied, while Range and MassProp use the trimmed edge
 * itself and so work without one. Only st[0] is read as the curve parameter, and Tessellation
 * always throws.
 */
using System;
using Ans.ComponentSystem;
using Melmedex.Common.Interop.MelmedexBRep;
using OblaLio;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23;

namespace SyreNor.BRep
{
    internal class EdgeEvaluator : IABrEvaluator
    {
        /// <summary>
        /// Trimmed edge used for the bounding box and length; it is queried even when _curve is
        /// null.
        /// </summary>
        OblaLio.Api.V23.Geometry.ITrimmedCurve _edge;
        /// <summary>
        /// Curve used for evaluation and projection; when null, Position, Normal, Project and
        /// Length throw.
        /// </summary>
        OblaLio.Api.V23.Geometry.Curve _curve;

        public EdgeEvaluator(OblaLio.Api.V23.Geometry.ITrimmedCurve edge,
            OblaLio.Api.V23.Geometry.Curve curve, int[] intValues, double[] doubleValues)
        {
            _edge = edge;
            _curve = curve;
        }

        public void Position(double[] st, double[] dPnt)
        {
            PositonImpl(st, dPnt);
        }

        public void Normal(double[] st, double[] dNormal)
        {
            NormalImpl(st, dNormal);
        }

        public void Project(double[] dPnt, double[] st, double[] dSurfPnt)
        {
            ProjectImpl(dPnt, st, dSurfPnt);
        }

        public void Length(double s1, double s2, out double dLen)
        {
            LengthImpl(s1, s2, out dLen);
        }

        public void Range(double[] dBoxMin, double[] dBoxMax)
        {
            RangeImpl(dBoxMin, dBoxMax);
        }

        public void MassProp(out double dVol)
        {
            MassPropImpl(out dVol);
        }

        public void Tessellation(out int piIndexArraySize, out IntPtr piIndexArray, out int piPointsSize,
            out IntPtr pdPoints, out IntPtr pdNormals)
        {
            throw new NotImplementedException();
        }

        private void PositonImpl(double[] st, double[] dPnt)
        {
            if (_curve == null)
            {
                throw Error.NotImplementedException(this);
            }

            // Only st[0] is used: the curve is evaluated at that single parameter.
            var result = _curve.Evaluate(st[0]);

            Point pResult = result.Point;
            dPnt[0] = pResult.X;
            dPnt[1] = pResult.Y;
            dPnt[2] = pResult.Z;
        }

        private void NormalImpl(double[] st, double[] dNormal)
        {
            if (_curve == null)
            {
                throw Error.NotImplementedException(this);
            }

            var result = _curve.Evaluate(st[0]);

            // dNormal receives the curve's derivative at st[0], which for a curve is its tangent
            // vector.
            Vector drNormal = result.Derivative;
            dNormal[0] = drNormal.X;
            dNormal[1] = drNormal.Y;
            dNormal[2] = drNormal.Z;
        }

        private void ProjectImpl(double[] dPnt, double[] st, double[] dSurfPnt)
        {
            if (_curve == null)
            {
                throw Error.NotImplementedException(this);
            }

            // The projection is onto _curve, not the trimmed edge; st[0] gets the curve parameter
            // of the closest point and dSurfPnt that point.
            var result = _curve.ProjectPoint(Point.Create(dPnt[0], dPnt[1], dPnt[2]));

            st[0] = result.Param;
            Point pResult = result.Point;
            dSurfPnt[0] = pResult.X;
            dSurfPnt[1] = pResult.Y;
            dSurfPnt[2] = pResult.Z;
        }

        private void LengthImpl(double s1, double s2, out double dLen)
        {
            if (_curve == null)
            {
                throw Error.NotImplementedException(this);
            }

            // The length is measured along the curve between parameters s1 and s2.
            Interval interval = Interval.Create(s1, s2);
            dLen = _curve.GetLength(interval);
        }

        private void RangeImpl(double[] dBoxMin, double[] dBoxMax)
        {
            // Does not need _curve: the box comes from the trimmed edge under the identity
            // transform.
            Box box = this._edge.GetBoundingBox(Matrix.Identity, true);
            Point minCorner = box.MinCorner;
            dBoxMin[0] = minCorner.X;
            dBoxMin[1] = minCorner.Y;
            dBoxMin[2] = minCorner.Z;
            Point maxCorner = box.MaxCorner;
            dBoxMax[0] = maxCorner.X;
            dBoxMax[1] = maxCorner.Y;
            dBoxMax[2] = maxCorner.Z;
        }

        private void MassPropImpl(out double dVol)
        {
            // For an edge the mass property is its length, taken from the trimmed edge rather than
            // from _curve.
            dVol = this._edge.Length;
        }
    }
}
