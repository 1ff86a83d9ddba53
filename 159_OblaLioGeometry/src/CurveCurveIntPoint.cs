using System;
using System.ComponentModel;

namespace OblaLio.Geometry
{
    /// <summary>
    /// A point where two curves meet, at param1 on the first and param2 on the second.
    /// </summary>
    public sealed class CurveCurveIntPoint : ICurveCurveIntPoint
    {
        readonly IHasGeometry curve1;
        readonly ICurveEvaluation first;
        readonly ICurveEvaluation second;

        public CurveCurveIntPoint(IHasCurve curve1, IHasCurve curve2, double param1, double param2)
        {
            this.curve1 = curve1;
            first = curve1.Evaluate(param1);
            second = curve2.Evaluate(param2);
        }

        /// <summary>
        /// The point of two evaluations already made; its geometry is the first one's trimmed curve, if it has one.
        /// </summary>
        public CurveCurveIntPoint(ICurveEvaluation first, ICurveEvaluation second)
        {
            curve1 = (first as ITrimmedCurveEvaluation)?.TrimmedCurveOwner;
            this.first = first;
            this.second = second;
        }

        public ICurveEvaluation First
        {
            get { return first; }
        }

        public ICurveEvaluation Second
        {
            get { return second; }
        }

        /// <summary>
        /// The point on the first curve.
        /// </summary>
        public Point3D Point
        {
            get { return first.Point; }
        }

        public IntersectionPointType Type
        {
            get { return IntersectionPointType.Basic; }
        }

        public IHasGeometry Geometry
        {
            get { return curve1; }
        }
    }
}
