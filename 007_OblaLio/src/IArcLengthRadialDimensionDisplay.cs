namespace OblaLio
{
    /// <summary>
    /// Display of an arc-length dimension drawn along an arc concentric with the measured one.
    /// </summary>
    public interface IArcLengthRadialDimensionDisplay : IArcLengthDimensionDisplay
    {
        /// <summary>
        /// Distance between the measured arc and the dimension arc.
        /// </summary>
        double OrthogonalDistance { get; }
        new IArcLengthDimensionGeometry Geometry { get; }
    }
}
