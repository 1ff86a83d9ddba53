namespace OblaLio.Api.V13.Unsupported
{
    /// <summary>
    /// A pen stroke drawn on a part, datum plane or drawing sheet (IPenStroke.Master).
    /// </summary>
    public class PenStroke : DocObject
    {
        internal PenStroke(OblaLio.Sketch.IPenStroke subject)
            : base(subject)
        {
        }
    }
}
