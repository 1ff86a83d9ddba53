/*
 * Draws and picks the arrow-head handle of a hole table axis. Draw skips a missing or degenerate
 * parent table. It switches the device depth state for the draw and restores it afterward. It then
 * draws the arrow as a dimension leader in the plane spanned by the table frame's origin and its X
 * and Y directions. GetSelectionHit builds the same plane and tests the cursor ray against the
 * handle's arrow head, so drawing and picking use one geometry.
 */
using DxWrapper;
using OblaLio.Annotations;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
  [Extension(typeof(IHoleTableAxisArrowHandle))]
  public class HoleTableAxisArrowHandleDrawMethods : IDrawMethods
  {
    public void Draw(DrawMethodsParams data)
    {
      IEvaluation master = data.Master;
      GraphicsScene scene = data.Scene;
      SelectionStyle selectionStyle = data.SelectionStyle;
      IHoleTableAxisArrowHandle arrowHandle = master as IHoleTableAxisArrowHandle;
      if (arrowHandle == null || arrowHandle.Parent == null || arrowHandle.Parent.IsDegenerate)
        return;
      // SetDepthState returns the previous state. While the arrow draws, depth testing follows the
      // scene's hide-annotations-behind-model setting.
      int depthState = Gx.Device.SetDepthState(Gx.DepthState(scene.HideAnnotationsBehindModel, false));
      try
      {       
        HoleTableAxisArrowHandleDrawMethods.DrawHoleTableAxisArrow(arrowHandle, scene, selectionStyle);
      }
      finally
      {
        // Restoring in finally puts the device state back even if drawing throws.
        Gx.Device.SetDepthState(depthState);
      }
    }

    public SelectionHit GetSelectionHit(IEvaluation subject, ICursorRay cursorRay)
    {
      IHoleTableAxisArrowHandle axisArrowHandle = subject as IHoleTableAxisArrowHandle;
      if (axisArrowHandle == null)
        return null;
      IHoleTable holeTable = axisArrowHandle.Parent;
      if (holeTable == null || holeTable.IsDegenerate)
        return null;
      GraphicsScene view = ((CursorRay) cursorRay).View;
      ArrowHeadDisplay arrowHead = axisArrowHandle.ArrowHead;
      var frame = holeTable.Frame;
      IPlane plane = new OblaLio.Geometry.Plane(frame.Origin, frame.DirX, frame.DirY);
      Point3D hitPoint;
      if (!DimensionPresentationDrawMethods.TrySelectDimensionArrow(cursorRay, view, plane, arrowHead, out hitPoint))
        return null;
      // The hit point is projected back onto the ray to get its parameter along the ray, which the
      // hit carries.
      double param = ((IHasCurve) cursorRay.Ray).ProjectPoint(hitPoint).Param;
      return new SelectionHit(subject, hitPoint, param);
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

    private static void DrawHoleTableAxisArrow(IHoleTableAxisArrowHandle holeTableAxisArrowHandle, GraphicsScene scene, SelectionStyle selectionStyle)
    {
      IHoleTable holeTable = holeTableAxisArrowHandle.Parent;
      var frame = holeTable.Frame;
      IPlane plane = new OblaLio.Geometry.Plane(frame.Origin, frame.DirX, frame.DirY);
      System.Drawing.Color color = AppearanceHelper.GetColor(holeTable, scene.VisualOverrides);
      bool lineWeight = scene.IsLineWeightEnabled;
      double effectiveWeight;
      double? nullable;
      double nominalWidth;
      LineStyleHelper.GetEffectiveOverrideLineWeight(LineWeight.Thin, holeTable, scene.VisualOverrides, new double?(), false, out effectiveWeight, out nullable, out nominalWidth);
      effectiveWeight = 0.0;
      // The arrow uses the handle's own arrow-head length and the table's color. The weight
      // argument is zero while the scene's line-weight flag is still forwarded.
      scene.DrawDimensionLeader(plane, holeTableAxisArrowHandle.ArrowHead, holeTableAxisArrowHandle.ArrowHead.Length, selectionStyle, color, lineWeight, effectiveWeight);
    }
  }
}
