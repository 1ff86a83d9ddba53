using OblaLio.Geometry;

using OblaLio.Annotations;
using OblaLio;

namespace OblaLio {
  /// <summary>
  /// Geometry whose measurement runs along a single direction.
  /// </summary>
  public interface IHasMeasurementDirection : IDimensionGeometryData {
    /// <summary>
    /// Gets the direction of the measurement.
    /// </summary>
    Direction MeasurementDirection { get; }
  }
}
