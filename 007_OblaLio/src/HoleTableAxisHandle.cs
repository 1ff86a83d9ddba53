using OblaLio.Annotations;

namespace OblaLio
{
  /// <summary>
  /// Handle on the X or Y axis line of a hole table.
  /// </summary>
  public class HoleTableAxisHandle : HoleTableHandle, IHoleTableAxisHandle
  {
    private readonly bool isX;

    public HoleTableAxisHandle(IHoleTable parent, bool isX)
      : base(parent, isX ? "AxisX" : "AxisY")
    {
      this.isX = isX;
    }

    public bool IsX
    {
      get { return this.isX; }
    }
  }
}
