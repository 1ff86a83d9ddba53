/*
 * Answers curve queries for one trimmed edge: each public interface method forwards to a private
 * implementation, which evaluates the stored curve for position, projection and length and uses
 * the trimmed edge for the bounding box and mass property. Only the first parameter, st[0], is
 * read or written, since a curve has a single parameter. Curve-based queries throw when no curve
 * was supplied, while Range and MassProp use only the edge and still work then.
 */
using System;
using Melmedex.Common.Interop.MelmedexBRep;
using OblaLio.Api.V18;
using OblaLio.Api.V18.Geometry;
using OblaLio.Api.V18.Modeler;
using Error = OblaLio.Error;

namespace SyreNor.BRep
{
    internal class EdgeEvaluator : IABrEvaluator
    {
        #region Private/Protected Variables & Properties


        ITrimmedCurve _edge;
        OblaLio.Api.V18.Geometry.Curve _curve;

        #endregion

        #region Constructor

        public EdgeEvaluator(ITrimmedCurve edge, OblaLio.Api.V18.Geometry.Curve curve, int[] intValues, double[] doubleValues)
        {           
            _edge = edge;
            _curve = curve;
        }

        #endregion

        #region IABrEvaluator Implementation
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
        public void Tessellation(out int piIndexArraySize, out IntPtr piIndexArray, out int piPointsSize, out IntPtr pdPoints, out IntPtr pdNormals)
        {
            throw new NotImplementedException();
        }
        #endregion

        #region Private Methods
        void PositonImpl(double[] st, double[] dPnt)
        {
            if (_curve == null)
            {
                throw Error.NotImplementedException(this);
            }

            // Evaluates at st[0] only, so any further entries of st are ignored; dPnt must hold at
            // least three slots.
            Point pt = _curve.Evaluate(st[0]).Point;

            dPnt[0] = pt.X;
            dPnt[1] = pt.Y;
            dPnt[2] = pt.Z;
        }

        void NormalImpl(double[] st, double[] dNormal)
        {
            if (_curve == null)
            {
                throw Error.NotImplementedException(this);
            }

            CurveEvaluation curveEval = _curve.Evaluate(st[0]);
            Direction curveNormal = curveEval.Derivative;
            dNormal[0] = curveNormal.X;
            dNormal[1] = curveNormal.Y;
            dNormal[2] = curveNormal.Z;
        }

        void ProjectImpl(double[] dPnt, double[] st, double[] dSurfPnt)
        {
            if (_curve == null)
            {
                throw Error.NotImplementedException(this);
            }

            // Projects the given point onto the curve, writing the resulting curve parameter to
            // st[0] and the projected point to dSurfPnt, so st is output here rather than input.
            CurveEvaluation curveEval = _curve.ProjectPoint(Point.Create(dPnt[0], dPnt[1], dPnt[2]));
            st[0] = curveEval.Param;

            Point surfPt = curveEval.Point;
            dSurfPnt[0] = surfPt.X;
            dSurfPnt[1] = surfPt.Y;
            dSurfPnt[2] = surfPt.Z;
        }

        void LengthImpl(double s1, double s2, out double dLen)
        {
            if (_curve == null)
            {
                throw Error.NotImplementedException(this);
            }

            // Length is measured over the parameter interval from s1 to s2 on the underlying
            // curve, not over the edge's trimmed bounds.
            dLen = _curve.GetLength(Interval.Create(s1, s2));
        }

        void RangeImpl(double[] dBoxMin, double[] dBoxMax)
        {
            // The edge is cast to IBounded to get its box, so the box follows the trimmed edge
            // rather than the whole curve.
            Box box = ((IBounded)_edge).GetBoundingBox(Matrix.Identity, true);

            Point min = box.MinCorner;
            dBoxMin[0] = min.X;
            dBoxMin[1] = min.Y;
            dBoxMin[2] = min.Z;

            Point max = box.MaxCorner;
            dBoxMax[0] = max.X;
            dBoxMax[1] = max.Y;
            dBoxMax[2] = max.Z;
        }

        void MassPropImpl(out double dVol)
        {
            // The mass property of an edge is its trimmed length; this needs no curve, so it works
            // even when _curve is null.
            dVol = _edge.Length;
        }
        #endregion
    }
}
