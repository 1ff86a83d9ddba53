namespace OblaLio.Api.V16.Geometry
{
    /// <summary>
    /// A NURBS curve (as V18's): a Curve whose subject is the program's spline.
    /// </summary>
    public class NurbsCurve : Curve
    {
        readonly OblaLio.Geometry.ISpline subject;

        internal NurbsCurve(OblaLio.Geometry.ISpline subject)
            : base(subject)
        {
            this.subject = subject;
        }

        internal static OblaLio.Geometry.ISpline Unwrap(string argName, NurbsCurve wrapper)
        {
            return wrapper == null ? null : wrapper.subject;
        }
    }
}
