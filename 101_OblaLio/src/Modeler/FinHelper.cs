/*
 * Reads a fin's end points, tangents, vertices and normals from its edge, swapping the edge's
 * start and end whenever the fin is reversed. It also finds a fin's single partner on the same
 * edge. GetFinSlope rates how steeply a fin runs across its face by comparing the fractions of the
 * face's U and V spans that the fin's UV box covers.
 */
using System;
using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio.Modeler
{
    public static class FinHelper
    {
        /// <summary>
        /// Start and End go through EdgeHelper, while the extension methods below read the edge's
        /// own vertex points and vertices; all of them swap the two ends on the fin's IsReversed
        /// flag alone.
        /// </summary>
        public static Point3D Start(IFin fin)
        {
            if (fin.IsReversed)
            {
                return EdgeHelper.End(fin.Edge);
            }
            return EdgeHelper.Start(fin.Edge);
        }

        public static Point3D End(IFin fin)
        {
            if (fin.IsReversed)
            {
                return EdgeHelper.Start(fin.Edge);
            }
            return EdgeHelper.End(fin.Edge);
        }

        public static Point3D StartVertexPoint(this IFin fin)
        {
            if (fin.IsReversed)
            {
                return fin.Edge.EndVertexPoint;
            }
            return fin.Edge.StartVertexPoint;
        }

        public static Point3D EndVertexPoint(this IFin fin)
        {
            if (fin.IsReversed)
            {
                return fin.Edge.StartVertexPoint;
            }
            return fin.Edge.EndVertexPoint;
        }

        public static Direction StartTangentOut(this IFin fin)
        {
            if (fin.IsReversed)
            {
                return EdgeHelper.EndTangentOut(fin.Edge);
            }
            return EdgeHelper.StartTangentOut(fin.Edge);
        }

        public static Direction EndTangentOut(this IFin fin)
        {
            if (fin.IsReversed)
            {
                return EdgeHelper.StartTangentOut(fin.Edge);
            }
            return EdgeHelper.EndTangentOut(fin.Edge);
        }

        public static IVertex StartVertex(this IFin fin)
        {
            if (fin.IsReversed)
            {
                return fin.Edge.End;
            }

            return fin.Edge.Start;
        }

        public static IVertex EndVertex(this IFin fin)
        {
            if (fin.IsReversed)
            {
                return fin.Edge.Start;
            }

            return fin.Edge.End;
        }

        /// <summary>
        /// The tangent at the point projected onto the edge curve is negated only when exactly one
        /// of the fin and the edge is reversed, so two reversals cancel out.
        /// </summary>
        public static Direction GetTangent(IFin fin, Point3D pt)
        {
            IEdge edge = fin.Edge;
            if (fin.IsReversed != edge.IsReversed)
            {
                return -edge.ProjectPointToCurve(pt).Tangent;
            }
            return edge.ProjectPointToCurve(pt).Tangent;
        }

        /// <summary>
        /// Crosses the curve tangent at the projected point with the face normal there, using the
        /// face of the fin's loop; the result is negated when the fin and edge reversal flags
        /// differ, the same rule as in GetTangent.
        /// </summary>
        public static Direction OutwardNormal(this IFin fin, Point3D point)
        {
            IEdge edge = fin.Edge;
            ICurveEvaluation eval = edge.ProjectPointToCurve(point);
            Point3D onPoint = eval.Point;
            Direction tangent = eval.Tangent;
            Direction normal = FaceGeometry.Normal(fin.Loop.Face, onPoint);
            Direction result = Direction.Cross(tangent, normal);
            if (edge.IsReversed == fin.IsReversed) return result;
            else return -result;
        }

        /// <summary>
        /// Returns the curve of a copy of the fin's trimmed curve; isReversed is set only when the
        /// edge point at interval position 0.0 equals the fin curve point at position 1.0 under ==.
        /// </summary>
        public static ICurve GetFinCurve(this IFin fin, IEdge edge, out bool isReversed)
        {
            isReversed = false;
            IEdge elem = edge;
            Interval intervalEdge = elem.Interval;
            ITrimmedCurve trimmedCurveCopy = fin.GetTrimmedCurveCopy();
            ICurve curveFin = trimmedCurveCopy.Curve;
            Interval intervalFin = trimmedCurveCopy.Interval;
            ICurveEvaluation edgeStartEval = elem.Evaluate(edge.Interval[0.0]);
            ICurveEvaluation edgeEndEval = elem.Evaluate(intervalEdge[1.0]);
            ICurveEvaluation finStartEval = curveFin.Evaluate(intervalFin[0.0]);
            ICurveEvaluation finEndEval = curveFin.Evaluate(intervalFin[1.0]);
            Point3D edgeStart = edgeStartEval.Point;
            Point3D edgeEnd = edgeEndEval.Point;
            Point3D finStart = finStartEval.Point;
            Point3D finEnd = finEndEval.Point;
            if (edgeStart == finEnd)
                isReversed = true;
            return curveFin;
        }

        /// <summary>
        /// Returns the only other fin on the edge, or null when the edge has no other fin or has
        /// two or more, so an edge with three fins gives null.
        /// </summary>
        public static IFin GetPartner(this IFin fin)
        {
            IFin retVal = null;

            ICollection<IFin> fins = fin.Edge.Fins;
            foreach (IFin f in fins)
            {
                if (f == fin)
                    continue;

                if (retVal != null)
                {
                    return null;
                }
                else
                {
                    retVal = f;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Reports true only for NoError and drops which error occurred.
        /// </summary>
        public static bool GetFinSlope(IFin fin, bool alongU, out double slope)
        {
            return DoGetFinSlope(fin, alongU, out slope) == FinSlopeStatus.NoError;
        }

        /// <summary>
        /// Each fraction is the fin's UV interval clamped to the face's, divided by the face span;
        /// a fin covering 2 of a 10-wide U span and 5 of a 10-wide V span gives |0.5 / 0.2| = 2.5
        /// along U.
        /// </summary>
        public static FinSlopeStatus DoGetFinSlope(IFin fin, bool alongU, out double slope)
        {
            // A null or deleted fin gives slope 0 and ErrorFailed.
            if (fin == null || fin.IsDeleted)
            {
                slope = 0;
                return FinSlopeStatus.ErrorFailed;
            }

            IEdge edge = fin.Edge;
            IFace face = fin.Face;

            BoxUV uvSpace = face.BoxUV;
            BoxUV uvFin = fin.BoxUV;
            UV<IParameterization> param = face.Parameterization;
            Interval uFinInterval = param.U.Clamp(uvFin.IntervalU, uvSpace.IntervalU);
            Interval vFinInterval = param.V.Clamp(uvFin.IntervalV, uvSpace.IntervalV);
            double fractionUInterval = uFinInterval.Span / uvSpace.IntervalU.Span;
            double fractionVInterval = vFinInterval.Span / uvSpace.IntervalV.Span;
            if (alongU)
            {
                // A fin with no U extent, within the angle tolerance, gets slope 0 and
                // ErrorInfinite instead of a division; the V branch below does the same.
                if (!Accuracy.EqualAngles(uFinInterval.Span, 0))
                {
                    slope = Math.Abs(fractionVInterval / fractionUInterval);
                }
                else
                {
                    slope = 0;
                    return FinSlopeStatus.ErrorInfinite;
                }
            }
            else
            {
                if (!Accuracy.EqualAngles(vFinInterval.Span, 0))
                {
                    slope = Math.Abs(fractionUInterval / fractionVInterval);
                }
                else
                {
                    slope = 0;
                    return FinSlopeStatus.ErrorInfinite;
                }
            }
            return FinSlopeStatus.NoError;
        }
    }
}
