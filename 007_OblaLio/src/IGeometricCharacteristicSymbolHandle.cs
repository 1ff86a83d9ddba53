using OblaLio.Geometry;

using OblaLio.Annotations;
using OblaLio;

namespace OblaLio {
  /// <summary>
  /// Handle exposing the geometric characteristic symbol as text.
  /// </summary>
  public interface IGeometricCharacteristicSymbolHandle : IFeatureControlFrameSymbolElementHandle, IEvaluationProvider<IEvaluation> {
    /// <summary>
    /// The underline loyout text element wraps.
    /// </summary>
    IText Symbol { get; }
  }
}
