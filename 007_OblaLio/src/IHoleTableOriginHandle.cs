using OblaLio.Geometry;
using OblaLio.Annotations;
using OblaLio;

namespace OblaLio {
  /// <summary>
  /// Handle on the origin of a hole table's rectangular coordinate origin.
  /// </summary>
  public interface IHoleTableOriginHandle : IHoleTableHandle, IHasImplicitEvalIndex {
  }
}
