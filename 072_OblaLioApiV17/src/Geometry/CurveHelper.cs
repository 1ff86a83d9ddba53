using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;

namespace OblaLio.Api.V17.Geometry
{
    /// <summary>
    /// Curve intersections for the V17 wrappers (as V19's CurveHelper).
    /// </summary>
    internal static class CurveHelper
    {
        /// <summary>
        /// Both curves are taken untrimmed, over their whole parameter range.
        /// </summary>
        public static ICollection<IntPoint<CurveEvaluation, CurveEvaluation>> IntersectCurve(ICurve curveA, ICurve curveB)
        {
            return WrapIntersections(TrimHelper.IntersectCurves(OblaLio.Geometry.TrimmedCurve.Create(curveA), OblaLio.Geometry.TrimmedCurve.Create(curveB)));
        }

        /// <summary>
        /// Keeps the kernel's pairing: First becomes EvaluationA and Second EvaluationB, with the
        /// shared point.
        /// </summary>
        public static ICollection<IntPoint<CurveEvaluation, CurveEvaluation>> WrapIntersections(ICollection<ICurveCurveIntPoint> intersections)
        {
            return intersections.Select(intersection =>
                new IntPoint<CurveEvaluation, CurveEvaluation>(
                    CurveEvaluation.Wrap(intersection.First),
                    CurveEvaluation.Wrap(intersection.Second),
                    Point.Wrap(intersection.Point))).ToArray();
        }
    }
}
