/*
 * Draws and picks one axis line of a hole table's rectangular coordinate origin, chosen by the
 * handle's IsX flag. Both paths get the line from AxisXLineInModelSpace or AxisYLineInModelSpace,
 * which map the origin's stored line ends into model space with the table's TransformToModel, so
 * what is drawn is what is hit-tested. Drawing uses the table's color, the thin-weight override
 * and the annotation line style from the table's detail settings. It adds a small arrow at the
 * line start unless the settings keep dimension text horizontal. Depth state is changed only
 * around the draw and is restored in a finally block.
 */
using DxWrapper;
using Matrix = OblaLio.Geometry.Matrix;
using OblaLio.Annotations;
using OblaLio.Geometry;
using System.Collections.Generic;
using System.Drawing;

namespace OblaLio.UserInterface
{
  [Extension(typeof(IHoleTableAxisHandle))]
  public class HoleTableAxisHandleDrawMethods : IDrawMethods
  {
    public void Draw(DrawMethodsParams data)
    {
      IEvaluation master = data.Master;
      GraphicsScene scene = data.Scene;
      SelectionStyle selectionStyle = data.SelectionStyle;
      IHoleTableAxisHandle holeTableAxisHandle = master as IHoleTableAxisHandle;
      if (holeTableAxisHandle == null || holeTableAxisHandle.Parent == null || holeTableAxisHandle.Parent.IsDegenerate)
        return;
      HoleTableAxisHandleDrawMethods.DrawHoleTableAxis(holeTableAxisHandle, scene, selectionStyle);
    }

    public SelectionHit GetSelectionHit(IEvaluation subject, ICursorRay cursorRay)
    {
      IHoleTableAxisHandle holeTableAxisHandle = subject as IHoleTableAxisHandle;
      if (holeTableAxisHandle == null)
        return null;
      IHoleTable holeTable = holeTableAxisHandle.Parent;
      if (holeTable == null || holeTable.IsDegenerate)
        return null;
      Matrix transformToModel = holeTable.TransformToModel;
      Point3D[] innerLinePoints;
      if (holeTableAxisHandle.IsX)
        innerLinePoints = HoleTableAxisHandleDrawMethods.AxisXLineInModelSpace(holeTable);
      else
        innerLinePoints = HoleTableAxisHandleDrawMethods.AxisYLineInModelSpace(holeTable);
      GraphicsScene view = ((CursorRay) cursorRay).View;
      double effectiveWeight;
      double? nullable1;
      double nominalWidth;
      // Picking resolves the same thin-weight override that drawing uses, so the pick width
      // follows the drawn width.
      LineStyleHelper.GetEffectiveOverrideLineWeight(LineWeight.Thin, holeTable, view.VisualOverrides, new double?(), false, out effectiveWeight, out nullable1, out nominalWidth);
      bool useLineWeight = view.IsLineWeightEnabled;
      // A zero effective weight falls back to the plain polyline pick, just as a disabled
      // line-weight setting does.
      if (Accuracy.LengthIsZero(effectiveWeight))
        useLineWeight = false;
      // With a real weight, the line is tested as a band of that width in the table frame's plane.
      // The single two-point polyline is wrapped in an outer array because the helper takes a set
      // of polylines.
      if (useLineWeight)
      {
        var frame = holeTable.Frame;
        IPlane plane = new OblaLio.Geometry.Plane(frame.Origin, frame.DirX, frame.DirY);
        return DimensionCurveDrawMethods.GetSelectionHitOnPolylineWithLineweight(subject, new Point3D[1][]
        {
          innerLinePoints
        }, cursorRay, plane, effectiveWeight);
      }
      Point3D point3D;
      // Without a weight, the cursor ray is tested against the bare two-point line, and a miss
      // gives null.
      if (!CursorRay.IsSelectPolyline(cursorRay, (IList<Point3D>) innerLinePoints, out point3D))
        return null;
      double param = ((IHasCurve) cursorRay.Ray).ProjectPoint(point3D).Param;
      return new SelectionHit(subject, point3D, param);
    }

    public bool QuickRejectChildren(IEvaluation subject, ICursorRay cursorRay)
    {
      return false;
    }

    public bool RenderingIsClipped
    {
      get
      {
        return false;
      }
    }

    #region Helper Methods

    /// <summary>
    /// Returns the start and end of the X axis line, both mapped from table coordinates to model
    /// space. Element 0 is the start, which the arrow in DrawHoleTableAxis is anchored to.
    /// </summary>
    public static Point3D[] AxisXLineInModelSpace(IHoleTable holeTable)
    {
      Matrix transformToModel = holeTable.TransformToModel;
      return new Point3D[2] { transformToModel * holeTable.RectangularCoordinateOrigin.AxisXLine.StartPoint, transformToModel * holeTable.RectangularCoordinateOrigin.AxisXLine.EndPoint };
    }

    public static Point3D[] AxisYLineInModelSpace(IHoleTable holeTable)
    {
      Matrix transformToModel = holeTable.TransformToModel;
      return new Point3D[2] { transformToModel * holeTable.RectangularCoordinateOrigin.AxisYLine.StartPoint, transformToModel * holeTable.RectangularCoordinateOrigin.AxisYLine.EndPoint };
    }

    private static void DrawHoleTableAxis(IHoleTableAxisHandle holeTableAxisHandle, GraphicsScene scene, SelectionStyle selectionStyle)
    {
      // The previous depth state is saved here and put back in the finally block, so the early
      // return for a degenerate table also restores it.
      int depthState = Gx.Device.SetDepthState(Gx.DepthState(scene.HideAnnotationsBehindModel, false));
      try
      {
        IHoleTable holeTable = holeTableAxisHandle.Parent;
        if (holeTable.IsDegenerate)
          return;
        Point3D[] Points;
        if (holeTableAxisHandle.IsX)
          Points = HoleTableAxisHandleDrawMethods.AxisXLineInModelSpace(holeTable);
        else
          Points = HoleTableAxisHandleDrawMethods.AxisYLineInModelSpace(holeTable);
        IDetailSettings settings = DetailSettingsHelper.GetSettings((IEvaluation) holeTable);
        Color color = AppearanceHelper.GetColor(holeTable, scene.VisualOverrides);
        double effectiveWeight;
        double? nullable;
        double nominalWidth;
        LineStyleHelper.GetEffectiveOverrideLineWeight(LineWeight.Thin, holeTable, scene.VisualOverrides, new double?(), false, out effectiveWeight, out nullable, out nominalWidth);
        LineStyleId lineStyleId;
        LineStyleHelper.TryGetLineStyleFromObjectType(settings, UserDetailSettings.AnnotationType, out lineStyleId);
        bool lineWeight = scene.IsLineWeightEnabled;
        // When line weight is off or the override resolves to zero, both the flag and the weight
        // are cleared so the line draws thin.
        if (!lineWeight || Accuracy.LengthIsZero(effectiveWeight))
        {
          effectiveWeight = 0.0;
          lineWeight = false;
        }
        // The nesting is groups of polylines: here, one group holding one two-point polyline.
        scene.DrawAnnotationLines<Point3D[][]>(lineStyleId, new Point3D[1][][]
        {
          new Point3D[1][]
          {
            Points
          }
        }, false, lineWeight, effectiveWeight, new double?(), color, selectionStyle);
        // With horizontal dimension text, the axis is drawn without its arrow.
        if (settings.DimensionTextIsHorizontal)
          return;
        List<ArrowHeadDisplay> arrowHeads = new List<ArrowHeadDisplay>();
        // The arrow is half the leader arrow length from the settings, at full leader width. For
        // example, a setting of 3.0 gives a closed triangle 1.5 long.
        double leaderArrowLength = settings.LeaderArrowLength / 2.0;
        double leaderArrowWidth = settings.LeaderArrowWidth;
        LeaderTerminatorFillStyle leaderTerminatorFillStyle = LeaderTerminatorFillStyle.Closed;
        LeaderTerminatorShape leaderTerminatorShape = LeaderTerminatorShape.Triangle;
        // The arrow is placed at the first axis point and points along this handle's own axis
        // line, the X line for the X handle and the Y line for the Y handle.
        ArrowHeadDisplay.TryCreateAddArrowHeadDisplay((ICollection<ArrowHeadDisplay>) arrowHeads, Points[0], (Points[1] - Points[0]).Direction, leaderArrowLength, leaderArrowWidth, 0, leaderTerminatorFillStyle, leaderTerminatorShape);
        var frame = holeTable.Frame;
        IPlane plane = new OblaLio.Geometry.Plane(frame.Origin, frame.DirX, frame.DirY);
        // The arrow is drawn as a dimension leader in the frame plane with zero weight.
        scene.DrawDimensionLeader(plane, arrowHeads[0], arrowHeads[0].Length, selectionStyle, color, lineWeight, 0.0);
      }
      finally
      {
        Gx.Device.SetDepthState(depthState);
      }
    }

    #endregion
  }
}
