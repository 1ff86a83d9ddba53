using System;

namespace OblaLio.Api.V13.Geometry
{
    /// <summary>
    /// Represents a location on a curve; this is simply the curve and a parameter on that curve.
    /// </summary>
    [Serializable]
    public struct CurveParam
    {
        private readonly Curve curve;

        private readonly double param;

        /// <summary>
        /// Initializes an instance of <see cref="CurveParam"/> from the curve and parameter.
        /// </summary>
        public CurveParam(Curve curve, double param)
        {
            Argument.ObjectIsNotNull("curve", curve);
            this.curve = curve;
            this.param = param;
        }

        /// <summary>
        /// The curve.
        /// </summary>
        public Curve Curve { get { return curve; } }

        /// <summary>
        /// The parameter.
        /// </summary>
        public double Param { get { return param; } }
    }
}
