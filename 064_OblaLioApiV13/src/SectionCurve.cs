namespace OblaLio.Api.V13
{
    /// <summary>
    /// A curve of a cross section (ISectionCurve.Master).
    /// </summary>
    public class SectionCurve : WireCurve
    {
        internal SectionCurve(OblaLio.Sketch.ISectionCurve subject)
            : base(subject)
        {
        }
    }
}
