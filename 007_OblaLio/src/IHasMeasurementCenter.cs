using OblaLio.Geometry;

using OblaLio.Annotations;
using OblaLio;

namespace OblaLio {
  /// <summary>
  /// Geometry whose measurement is taken about a center point.
  /// </summary>
  public interface IHasMeasurementCenter : IDimensionGeometryData {
    /// <summary>
    /// Gets the center point of the measurement.
    /// </summary>
    Point3D CenterPoint { get; }
  }
}
