using OblaLio.Geometry;
using OblaLio.Annotations;
using OblaLio;

namespace OblaLio {
  /// <summary>
  /// Hole label handle in a hole table: a label and its numeric id, for use through the implicit
  /// eval index.
  /// </summary>
  public interface IHoleTableHoleLabelHandle : IHoleTableHandle, IHasImplicitEvalIndex {
    /// <summary>
    /// Gets the label id
    /// </summary>
    ulong LableId { get; }

    /// <summary>
    /// Gets the label of this masker
    /// </summary>
    IHoleTableLabel Label { get; }
  }
}
