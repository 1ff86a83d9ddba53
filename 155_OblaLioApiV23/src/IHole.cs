using System.Collections.Generic;
using OblaLio.Api.V23.Geometry;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// A hole feature of a part: its faces and the standard hole values it was made with.
    /// </summary>
    public interface IHole : IDocObject, IHasAxis
    {
        IPart Parent { get; }
        bool CosmeticThread { get; }
        double? CounterboreDepth { get; }
        double? CounterboreDiameter { get; }
        double? CountersinkAngle { get; }
        double? CountersinkDiameter { get; }
        HoleDepthMeasurementType? DepthMeasurement { get; }
        double? DrillPointAngle { get; }
        string DrillSize { get; }
        ICollection<IDesignFace> Faces { get; }
        string FastenerName { get; }
        double? HoleDepth { get; }
        double HoleDiameter { get; }
        HoleFit? HoleFit { get; }
        string SeriesName { get; }
        bool Tapped { get; }
        double? TapDepth { get; }
    }
}
