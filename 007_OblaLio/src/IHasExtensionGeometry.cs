using OblaLio.Geometry;

using OblaLio.Annotations;
using OblaLio;

namespace OblaLio {
  /// <summary>
  /// Extension lines and their reference intervals are addressed by the same index. CreateDisplay
  /// takes the untrimmed geometry, detail settings and a position. prefferedIndex may be null when
  /// no extension line is preferred.
  /// </summary>
  public interface IHasExtensionGeometry : IDimensionGeometryData {
    /// <summary>
    /// Gets an extension line by index.
    /// </summary>
    ILine GetExtensionLine(int index);

    /// <summary>
    /// Gets the reference interval of an extension line by index.
    /// </summary>
    Interval GetExtensionReferenceInterval(int index);

    /// <summary>
    /// Creates the extension display.
    /// </summary>
    IExtensionDisplay CreateDisplay(IDimensionGeometryData untrimmedGeometry, IDetailSettings settings, IDimensionPosition position, int? prefferedIndex);
  }
}
