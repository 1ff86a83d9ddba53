namespace OblaLio.Modeler
{
    /// <summary>
    /// Options for simplifying the surface of a face.
    /// </summary>
    public class SimplifySurfaceOptions
    {
        /// <summary>
        /// The largest distance the simplified surface may deviate from the original.
        /// </summary>
        public double DistanceDeviation { get; set; }

        /// <summary>
        /// Whether the operation runs with its debug output.
        /// </summary>
        public bool DebugOperation { get; set; }
    }
}
