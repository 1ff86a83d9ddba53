using OblaLio.Geometry;
using OblaLio.Annotations;
using OblaLio;

namespace OblaLio {
  /// <summary>
  /// Handle on a hole table extension; IsX is true for the X axis and false for the Y axis.
  /// </summary>
  public interface IHoleTableExtensionHandle : IHoleTableHandle, IHasImplicitEvalIndex {
    /// <summary>
    /// True if this axis handle is X axis. False if it is Y axis.
    /// </summary>
    bool IsX { get; }

  }
}
