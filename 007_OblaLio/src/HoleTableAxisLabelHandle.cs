using OblaLio.Annotations;

namespace OblaLio
{
  /// <summary>
  /// Handle on the X or Y axis label of a hole table.
  /// </summary>
  public class HoleTableAxisLabelHandle : HoleTableHandle, IHoleTableAxisLabelHandle
  {
    private readonly bool isX;

    public HoleTableAxisLabelHandle(IHoleTable parent, bool isX)
      : base(parent, isX ? "AxisLabelX" : "AxisLabelY")
    {
      this.isX = isX;
    }

    public bool IsX
    {
      get { return this.isX; }
    }
  }
}
