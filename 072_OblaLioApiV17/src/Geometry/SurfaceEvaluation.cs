namespace OblaLio.Api.V17.Geometry
{
    /// <summary>
    /// A point of a surface at a parameter (as V19's): the parameter, the point and the surface
    /// normal there.
    /// </summary>
    public class SurfaceEvaluation : RemoteObject
    {
        readonly OblaLio.Geometry.ISurfaceEvaluation subject;

        internal SurfaceEvaluation(OblaLio.Geometry.ISurfaceEvaluation subject)
        {
            this.subject = subject;
        }

        /// <summary>
        /// A copy of another evaluation of the same point; results that are evaluations use it.
        /// </summary>
        internal SurfaceEvaluation(SurfaceEvaluation other)
        {
            this.subject = other.subject;
        }

        /// <summary>
        /// Null gives null.
        /// </summary>
        internal static SurfaceEvaluation Wrap(OblaLio.Geometry.ISurfaceEvaluation subject)
        {
            return subject == null ? null : new SurfaceEvaluation(subject);
        }

        /// <summary>
        /// The parameter used to specify this point in the surface's parameterization.
        /// </summary>
        public PointUV Param
        {
            get { return PointUV.Create(subject.Param.U, subject.Param.V); }
        }

        /// <summary>
        /// The position of the point on the surface at the parameter.
        /// </summary>
        public Point Point
        {
            get { return Point.Wrap(subject.Point); }
        }

        /// <summary>
        /// The normal direction to the surface at the parameter.
        /// </summary>
        public Direction Normal
        {
            get { return Direction.Wrap(subject.Normal); }
        }
    }
}
