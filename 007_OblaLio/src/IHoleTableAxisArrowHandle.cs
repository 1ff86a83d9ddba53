using OblaLio.Geometry;
using OblaLio.Annotations;
using OblaLio;

namespace OblaLio {
  /// <summary>
  /// Arrow handle on a hole table axis; IsX is true for the X axis and false for the Y axis.
  /// ArrowHead is cached, and ClearArrowHeadDisplay drops the cache so the arrow is rebuilt on next
  /// use.
  /// </summary>
  public interface IHoleTableAxisArrowHandle : IHoleTableHandle, IHasImplicitEvalIndex {
    /// <summary>
    /// True if this axis handle is X axis. False if it is Y axis.
    /// </summary>
    bool IsX { get; }

    /// <summary>
    /// Gets the arrow head display of this axis
    /// </summary>
    ArrowHeadDisplay ArrowHead { get; }


    /// <summary>
    /// Clears the cached the arrow head display. 
    /// </summary>
    void ClearArrowHeadDisplay();
  }
}
