using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio.Commands
{
    /// <summary>
    /// Helpers of the move and dimension tools: where a picked point on a curve snaps to.
    /// </summary>
    public static partial class TransformHelper
    {
        /// <summary>
        /// The points that divide the curve into the given number of equal parts, its ends
        /// included; a closed curve's end, which is its start, comes once.
        /// </summary>
        public static IList<Point3D> GetEqualPartedPoints(ITrimmedCurve curve, int parts)
        {
            var points = new List<Point3D>();
            int last = curve.StartPoint == curve.EndPoint ? parts - 1 : parts;
            for (int i = 0; i <= last; i++)
                points.Add(curve.EvalProportion((double)i / parts).Point);
            return points;
        }

        /// <summary>
        /// The squared distance within which a point picked on the curve snaps to one of its
        /// snap points: an eighth of the curve's length; null for a curve of no length.
        /// </summary>
        public static double? GetSqToleranceForCurveSnap(ITrimmedCurve curve)
        {
            double tolerance = curve.Length / 8;
            return tolerance > 0 ? tolerance * tolerance : (double?)null;
        }

        /// <summary>
        /// The snap point nearest to where the picked point lies on the curve, if it lies within
        /// the squared tolerance (any distance when the tolerance is null); else the fallback.
        /// </summary>
        public static Point3D GetBestSnappedPoint(ICollection<Point3D> snapPoints, Point3D pickedPoint, ITrimmedCurve curve, double? sqTolerance, Point3D fallback)
        {
            Point3D onCurve = curve.ProjectPointToCurve(pickedPoint).Point;
            Point3D best = fallback;
            double bestSq = sqTolerance ?? double.MaxValue;
            foreach (Point3D point in snapPoints)
            {
                double sq = (point - onCurve).MagnitudeSquared;
                if (sq <= bestSq)
                {
                    best = point;
                    bestSq = sq;
                }
            }
            return best;
        }

        /// <summary>
        /// The direction an object gives: along a line-like object or axis (straight edge, datum
        /// axis, cylinder), else the normal of a planar object (planar face, datum plane, sketch),
        /// with a point on it; null, with no point, for anything else.
        /// </summary>
        public static Direction? GetDirectionFromObject(object obj, out Point3D? point)
        {
            point = null;
            IEvaluation eval = obj as IEvaluation;
            if (eval == null)
                return null;
            ILine axis = LineFactory.GetAxisFromObject(eval);
            if (axis != null)
            {
                point = axis.Origin;
                return axis.Direction;
            }
            IPlane plane = PlaneFactory.GetPlaneFromObject(eval);
            if (plane != null)
            {
                point = plane.Frame.Origin;
                return plane.Frame.DirZ;
            }
            return null;
        }
    }
}
