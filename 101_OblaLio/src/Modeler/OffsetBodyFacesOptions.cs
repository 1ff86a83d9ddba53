namespace OblaLio.Modeler
{
    /// <summary>
    /// Options for <see cref="IModeler.OffsetBodyFaces"/>.
    /// </summary>
    public class OffsetBodyFacesOptions
    {
        /// <summary>
        /// The distance tolerance of the offset.
        /// </summary>
        public double Tolerance { get; set; }
    }
}
