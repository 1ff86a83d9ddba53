namespace OblaLio.Api.V16.Geometry
{
    /// <summary>The result of evaluating a surface at a parameter, as CurveEvaluation is for curves.</summary>
    public class SurfaceEvaluation
    {
        readonly OblaLio.Geometry.ISurfaceEvaluation subject;

        internal SurfaceEvaluation(OblaLio.Geometry.ISurfaceEvaluation subject)
        {
            this.subject = subject;
        }

        /// <summary>A copy of another evaluation, for results that extend it.</summary>
        internal SurfaceEvaluation(SurfaceEvaluation other)
            : this(other.subject)
        {
        }

        /// <summary>An evaluation made on the given surface (a face's, for results that name the
        /// face as their parent); the evaluation carries its own point.</summary>
        internal SurfaceEvaluation(Surface surface, OblaLio.Geometry.ISurfaceEvaluation subject)
            : this(subject)
        {
        }

        internal static SurfaceEvaluation Wrap(OblaLio.Geometry.ISurfaceEvaluation subject)
        {
            return subject == null ? null : new SurfaceEvaluation(subject);
        }

        /// <summary>The point on the surface.</summary>
        public Point Point
        {
            get { return Point.Wrap(subject.Point); }
        }
    }
}
