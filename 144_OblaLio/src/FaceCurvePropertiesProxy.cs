namespace OblaLio
{
    /// <summary>
    /// The properties of a curve being drawn on the faces of a solid, as the properties panel shows
    /// them while the sketch-on-solid tool runs; the tool adds none of its own.
    /// </summary>
    public class FaceCurvePropertiesProxy : DynamicPropertyList
    {
        public override string JournalIdentifier
        {
            get { return "FaceCurve"; }
        }
    }
}
