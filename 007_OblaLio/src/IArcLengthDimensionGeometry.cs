using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// Geometry of an arc-length dimension: the measured arc and its radial extension lines.
    /// </summary>
    public interface IArcLengthDimensionGeometry : IDimensionGeometryData, IHasCircleDimensionGeometry, IHasExtensionGeometry
    {
        /// <summary>
        /// True when the dimension line is drawn linear rather than along the arc.
        /// </summary>
        bool IsLinear { get; }
        ILine StartRadialExtensionLine { get; }
        ILine EndRadialExtensionLine { get; }
        Direction StartDirection { get; }
        Direction EndDirection { get; }
        new IArcLengthDimensionDisplay CreateDisplay(IDimensionGeometryData untrimmedGeometry, IDetailSettings settings, IDimensionPosition position, int? preferredIndex);
        new IArcLengthDimensionGeometry CreateTransformedCopy(Matrix trans);
    }
}
