namespace OblaLio
{
    /// <summary>
    /// Display of an angular dimension: its dimension arc and extension lines.
    /// </summary>
    public interface IAngularDimensionDisplay : IDimensionDisplayData, ICurveAndExtensionDisplay
    {
        new IAngularDimensionGeometry Geometry { get; }
    }
}
