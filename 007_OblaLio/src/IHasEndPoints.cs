using OblaLio.Geometry;

using OblaLio.Annotations;
using OblaLio;

namespace OblaLio {
  /// <summary>
  /// MeasurementStartPoint and MeasurementEndPoint are the ends of the measurement. GetEndPoint
  /// reads an end point by index, and the valid index range is up to the implementation.
  /// </summary>
  public interface IHasEndPoints : IDimensionDisplayData {
    /// <summary>
    /// Gets the start point of the measurement.
    /// </summary>
    Point3D MeasurementStartPoint { get; }

    /// <summary>
    /// Gets the end point of the measurement.
    /// </summary>
    Point3D MeasurementEndPoint { get; }

    /// <summary>
    /// Gets an end point by index.
    /// </summary>
    Point3D GetEndPoint(int index);
  }
}
