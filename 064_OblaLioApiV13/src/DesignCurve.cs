namespace OblaLio.Api.V13
{
    /// <summary>
    /// A design curve of a part, datum plane or drawing sheet (IDesignCurve.Master).
    /// </summary>
    public class DesignCurve : WireCurve
    {
        internal DesignCurve(OblaLio.Sketch.ISketchCurve subject)
            : base(subject)
        {
        }
    }
}
