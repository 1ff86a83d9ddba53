namespace OblaLio.Api.V16.Geometry
{
    /// <summary>An unbounded curve; a circle is wrapped as a <see cref="Circle"/>.</summary>
    /// <remarks>Use the Wrap and Unwrap methods to convert between OblaLio.Api.V16.Geometry.Curve and OblaLio.Geometry.ICurve(internal).</remarks>
    public class Curve
    {
        readonly OblaLio.Geometry.ICurve subject;

        internal Curve(OblaLio.Geometry.ICurve subject)
        {
            this.subject = subject;
        }

        internal static Curve Wrap(OblaLio.Geometry.ICurve subject)
        {
            if (subject == null)
                return null;
            if (subject is OblaLio.Geometry.Circle)
                return new Circle((OblaLio.Geometry.Circle)subject);
            return new Curve(subject);
        }

        internal static OblaLio.Geometry.ICurve Unwrap(string argName, Curve wrapper)
        {
            return wrapper == null ? null : wrapper.subject;
        }

        /// <summary>Evaluates the curve at parameter t.</summary>
        public CurveEvaluation Evaluate(double t)
        {
            return CurveEvaluation.Wrap(subject.Evaluate(t));
        }
    }
}
