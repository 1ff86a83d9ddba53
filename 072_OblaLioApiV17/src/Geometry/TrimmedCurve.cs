namespace OblaLio.Api.V17.Geometry
{
    /// <summary>
    /// Converts between the program's trimmed curves and V17's (as V16's): every trimmed curve is
    /// wrapped as a <see cref="CurveSegment"/>; null gives null.
    /// </summary>
    internal static class TrimmedCurve
    {
        internal static ITrimmedCurve Wrap(OblaLio.Geometry.ITrimmedCurve subject)
        {
            return subject == null ? null : new CurveSegment(subject);
        }

        internal static OblaLio.Geometry.ITrimmedCurve Unwrap(string argName, ITrimmedCurve wrapper)
        {
            return wrapper == null ? null : (OblaLio.Geometry.ITrimmedCurve)((CurveSegment)wrapper).RawSubject;
        }
    }
}
