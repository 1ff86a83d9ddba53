using OblaLio.Geometry;
using OblaLio.Annotations;
using OblaLio;

namespace OblaLio {
  /// <summary>
  /// Handle on a hole table axis; IsX is true for the X axis and false for the Y axis.
  /// </summary>
  public interface IHoleTableAxisHandle : IHoleTableHandle, IHasImplicitEvalIndex {
    /// <summary>
    /// True if this axis handle is X axis. False if it is Y axis.
    /// </summary>
     bool IsX { get; }
  }
}
