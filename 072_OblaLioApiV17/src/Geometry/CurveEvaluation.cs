namespace OblaLio.Api.V17.Geometry
{
    /// <summary>
    /// A point of a curve at a parameter (as SurfaceEvaluation beside it, and V23's): the
    /// parameter, the point and the curve's tangent there.
    /// </summary>
    public class CurveEvaluation : RemoteObject
    {
        readonly OblaLio.Geometry.ICurveEvaluation subject;

        internal CurveEvaluation(OblaLio.Geometry.ICurveEvaluation subject)
        {
            this.subject = subject;
        }

        /// <summary>
        /// A copy of another evaluation of the same point; results that are evaluations use it.
        /// </summary>
        internal CurveEvaluation(CurveEvaluation other)
        {
            this.subject = other.subject;
        }

        /// <summary>
        /// Null gives null.
        /// </summary>
        internal static CurveEvaluation Wrap(OblaLio.Geometry.ICurveEvaluation subject)
        {
            return subject == null ? null : new CurveEvaluation(subject);
        }

        /// <summary>
        /// The parameter used to specify this point in the curve's parameterization.
        /// </summary>
        public double Param
        {
            get { return subject.Param; }
        }

        /// <summary>
        /// The position of the point on the curve at the parameter.
        /// </summary>
        public Point Point
        {
            get { return Point.Wrap(subject.Point); }
        }

        /// <summary>
        /// The tangent direction of the curve at the parameter.
        /// </summary>
        public Direction Tangent
        {
            get { return Direction.Wrap(subject.Tangent); }
        }
    }
}
