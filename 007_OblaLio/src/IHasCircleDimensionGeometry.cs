using OblaLio.Geometry;

using OblaLio.Annotations;
using OblaLio;

namespace OblaLio {
  /// <summary>
  /// Geometry for circle and arc dimensions: a measurement center, radius data and the measured
  /// Arc.
  /// </summary>
  public interface IHasCircleDimensionGeometry : IHasMeasurementCenter, IDimensionGeometryData, IHasRadiusDimension, OblaLio.Geometry.IHasRadius {
    /// <summary>
    /// Gets the measured arc.
    /// </summary>
    Arc Arc { get; }
  }
}
