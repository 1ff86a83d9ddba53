using OblaLio.Annotations;

namespace OblaLio
{
  /// <summary>
  /// Handle on the origin of a hole table.
  /// </summary>
  public class HoleTableOriginHandle : HoleTableHandle, IHoleTableOriginHandle
  {
    public HoleTableOriginHandle(IHoleTable parent)
      : base(parent, "Origin")
    {
    }
  }
}
