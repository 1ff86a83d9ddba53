using OblaLio.Geometry;
using OblaLio.Annotations;
using OblaLio;

namespace OblaLio {
  /// <summary>
  /// Tolerance value handle that also gives access to the feature-relating tolerance zone framework
  /// it wraps.
  /// </summary>
  public interface IFeatureRelatingToleranceZoneFrameworkHandle : IToleranceValueHandle {
    /// <summary>
    /// The underline loyout text element wraps.
    /// </summary>
    IFeatureRelatingToleranceZoneFramework FeatureRelatingToleranceZoneFramework { get; }
  }
}
