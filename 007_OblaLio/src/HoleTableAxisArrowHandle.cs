using OblaLio.Annotations;
using OblaLio.Geometry;

namespace OblaLio
{
  /// <summary>
  /// Handle on the arrow at the end of the X or Y axis line of a hole table. The arrow head is
  /// built on first use from the axis line in model space and the leader arrow size of the detail
  /// settings, and kept until ClearArrowHeadDisplay.
  /// </summary>
  public class HoleTableAxisArrowHandle : HoleTableHandle, IHoleTableAxisArrowHandle
  {
    private readonly bool isX;
    private ArrowHeadDisplay? arrowHead;

    public HoleTableAxisArrowHandle(IHoleTable parent, bool isX)
      : base(parent, isX ? "AxisArrowX" : "AxisArrowY")
    {
      this.isX = isX;
    }

    public bool IsX
    {
      get { return this.isX; }
    }

    public ArrowHeadDisplay ArrowHead
    {
      get
      {
        if (this.arrowHead == null)
        {
          IHoleTable holeTable = Parent;
          LineSegment axis = this.isX ? holeTable.RectangularCoordinateOrigin.AxisXLine : holeTable.RectangularCoordinateOrigin.AxisYLine;
          Point3D start = holeTable.TransformToModel * axis.StartPoint;
          Point3D end = holeTable.TransformToModel * axis.EndPoint;
          // The tip sits on the axis end and the head lies back along the axis, as the dimension
          // arrows are given.
          IDetailSettings settings = DetailSettingsHelper.GetSettings(holeTable);
          var arrowHeads = new System.Collections.Generic.List<ArrowHeadDisplay>();
          ArrowHeadDisplay.TryCreateAddArrowHeadDisplay(arrowHeads, end, (start - end).Direction, settings.LeaderArrowLength, settings.LeaderArrowWidth, 0, LeaderTerminatorFillStyle.Default, LeaderTerminatorShape.Arrow);
          this.arrowHead = arrowHeads.Count > 0 ? arrowHeads[0] : default(ArrowHeadDisplay);
        }
        return this.arrowHead.Value;
      }
    }

    public void ClearArrowHeadDisplay()
    {
      this.arrowHead = null;
    }
  }
}
