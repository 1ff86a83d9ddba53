namespace OblaLio.Api.V18.Geometry
{
    /// <summary>
    /// A point of a surface at a parameter (as V17's): the point on the surface.
    /// </summary>
    public class SurfaceEvaluation : RemoteObject
    {
        readonly OblaLio.Geometry.ISurfaceEvaluation subject;

        internal SurfaceEvaluation(OblaLio.Geometry.ISurfaceEvaluation subject)
        {
            this.subject = subject;
        }

        /// <summary>
        /// Null gives null.
        /// </summary>
        internal static SurfaceEvaluation Wrap(OblaLio.Geometry.ISurfaceEvaluation subject)
        {
            return subject == null ? null : new SurfaceEvaluation(subject);
        }

        /// <summary>
        /// The position of the point on the surface at the parameter.
        /// </summary>
        public Point Point
        {
            get { return Point.Wrap(subject.Point); }
        }
    }
}
