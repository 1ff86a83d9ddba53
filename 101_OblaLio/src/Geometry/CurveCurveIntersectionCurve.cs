using System;

namespace OblaLio.Geometry
{
    /// <summary>
    /// A stretch where two curves overlap: from startParamOnFirst to endParamOnFirst on the first
    /// curve, and the matching parameters on the second.
    /// </summary>
    public sealed class CurveCurveIntersectionCurve : IIntersectionCurve
    {
        readonly ITrimmedCurve curve;
        readonly double startParamOnFirst;
        readonly double startParamOnSecond;
        readonly double endParamOnFirst;
        readonly double endParamOnSecond;

        public CurveCurveIntersectionCurve(IHasCurve first, double startParamOnFirst, double startParamOnSecond, double endParamOnFirst, double endParamOnSecond)
        {
            this.startParamOnFirst = startParamOnFirst;
            this.startParamOnSecond = startParamOnSecond;
            this.endParamOnFirst = endParamOnFirst;
            this.endParamOnSecond = endParamOnSecond;
            curve = TrimmedCurve.Create(first.Curve, new Interval(startParamOnFirst, endParamOnFirst));
        }

        /// <summary>
        /// The overlap, as the first curve trimmed to it.
        /// </summary>
        public ITrimmedCurve Curve
        {
            get { return curve; }
        }

        public double StartParamOnFirst
        {
            get { return startParamOnFirst; }
        }

        public double StartParamOnSecond
        {
            get { return startParamOnSecond; }
        }

        public double EndParamOnFirst
        {
            get { return endParamOnFirst; }
        }

        public double EndParamOnSecond
        {
            get { return endParamOnSecond; }
        }

        IHasGeometry IIntersectionGeometry.Geometry
        {
            get { return curve; }
        }
    }
}
