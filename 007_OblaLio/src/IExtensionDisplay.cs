using OblaLio.Geometry;

using OblaLio.Annotations;
using OblaLio;

namespace OblaLio {
  /// <summary>
  /// Display data for extension lines, keeping the geometry it was calculated from so the display
  /// can be traced back to its source.
  /// </summary>
  public interface IExtensionDisplay : IHasEndPoints, IDimensionDisplayData {
    /// <summary>
    /// Gets the geometry information used when calculating this IExtensionDisplay
    /// </summary>
    IHasExtensionGeometry Geometry { get; }
  }
}
