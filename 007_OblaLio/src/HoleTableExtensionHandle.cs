using OblaLio.Annotations;

namespace OblaLio
{
  /// <summary>
  /// Handle on the X or Y extension line of a hole table.
  /// </summary>
  public class HoleTableExtensionHandle : HoleTableHandle, IHoleTableExtensionHandle
  {
    private readonly bool isX;

    public HoleTableExtensionHandle(IHoleTable parent, bool isX)
      : base(parent, isX ? "ExtensionX" : "ExtensionY")
    {
      this.isX = isX;
    }

    public bool IsX
    {
      get { return this.isX; }
    }
  }
}
