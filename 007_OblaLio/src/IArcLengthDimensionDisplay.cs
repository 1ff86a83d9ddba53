namespace OblaLio
{
    /// <summary>
    /// Display of an arc-length dimension.
    /// </summary>
    public interface IArcLengthDimensionDisplay : IDimensionDisplayData, ICurveAndExtensionDisplay
    {
        new IArcLengthDimensionGeometry Geometry { get; }
    }
}
