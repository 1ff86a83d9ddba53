namespace OblaLio.Api.V16.Geometry
{
    /// <summary>The result of evaluating a curve at a parameter.</summary>
    public class CurveEvaluation
    {
        readonly OblaLio.Geometry.ICurveEvaluation subject;

        internal CurveEvaluation(OblaLio.Geometry.ICurveEvaluation subject)
        {
            this.subject = subject;
        }

        /// <summary>A copy of another evaluation, for results that extend it.</summary>
        internal CurveEvaluation(CurveEvaluation other)
            : this(other.subject)
        {
        }

        internal static CurveEvaluation Wrap(OblaLio.Geometry.ICurveEvaluation subject)
        {
            return subject == null ? null : new CurveEvaluation(subject);
        }

        /// <summary>The point on the curve.</summary>
        public Point Point
        {
            get { return Point.Wrap(subject.Point); }
        }
    }
}
