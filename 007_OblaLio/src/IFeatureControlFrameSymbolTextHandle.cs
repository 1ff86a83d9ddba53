using OblaLio.Geometry;
using OblaLio.Annotations;
using OblaLio;

namespace OblaLio {
  /// <summary>
  /// Text handle inside a feature control frame. IsVisible lets callers skip hidden text.
  /// </summary>
  public interface IFeatureControlFrameSymbolTextHandle : IFeatureControlFrameSymbolElementHandle, IEvaluationProvider<IEvaluation> {
    /// <summary>
    /// The text this handle wraps.
    /// </summary>
    IText Text { get; }

    /// <summary>
    /// Gets whether the text is visible.
    /// </summary>
    bool IsVisible { get; }
  }
}
