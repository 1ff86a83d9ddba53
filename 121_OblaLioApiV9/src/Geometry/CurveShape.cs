using System;

namespace OblaLio.Api.V9.Geometry
{
    /// <summary>
    /// A curve together with whether the shape runs against it: the shape a datum line or a
    /// coordinate system gives for its curve.
    /// </summary>
    [Serializable]
    internal class CurveShape<TCurve> : ICurveShape<TCurve> where TCurve : Curve
    {
        readonly TCurve curve;
        readonly bool reversed;

        public CurveShape(TCurve curve, bool reversed)
        {
            this.curve = curve;
            this.reversed = reversed;
        }

        public TCurve Geometry { get { return curve; } }

        Curve ICurveShape.Geometry { get { return Geometry; } }

        Geometry IShape.Geometry { get { return Geometry; } }

        public TFilter GetGeometry<TFilter>() where TFilter : Geometry
        {
            return (object)Geometry as TFilter;
        }

        public bool IsReversed { get { return reversed; } }
    }
}
