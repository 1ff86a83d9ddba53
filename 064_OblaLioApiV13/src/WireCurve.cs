namespace OblaLio.Api.V13
{
    /// <summary>
    /// A wire curve, the base of design curves and section curves (IWireCurve.Master).
    /// </summary>
    public class WireCurve : DocObject
    {
        internal WireCurve(OblaLio.Sketch.ISketchCurve subject)
            : base(subject)
        {
        }
    }
}
