namespace OblaLio.Api.V17
{
    /// <summary>
    /// Wrapper of a point on a curve (as V16's CurvePointGeneral), with its position.
    /// </summary>
    internal class CurvePointGeneral : DocObjectGeneral, ICurvePoint
    {
        internal CurvePointGeneral(OblaLio.ISegmentPoint subject)
            : base(subject)
        {
        }

        /// <summary>
        /// The position of the point.
        /// </summary>
        public Geometry.Point Position
        {
            get { return Geometry.Point.Wrap(((OblaLio.Geometry.ICurveEvaluation)Unwrap("this", this)).Point); }
        }

        /// <summary>
        /// Null gives null; the same subject always gives the same wrapper.
        /// </summary>
        internal static ICurvePoint Wrap(OblaLio.ISegmentPoint subject)
        {
            return DocObjectHelper.CreateWrapper<CurvePointGeneral>(subject, created => new CurvePointGeneral((OblaLio.ISegmentPoint)created));
        }

        internal static OblaLio.ISegmentPoint Unwrap(string argName, ICurvePoint wrapper)
        {
            return (OblaLio.ISegmentPoint)DocObjectGeneral.Unwrap(argName, wrapper);
        }
    }
}
