/*
 * Draws and picks one extension line of a hole table's rectangular coordinate origin, chosen by
 * the handle's IsX flag. ExtensionXLineInModelSpace and ExtensionYLineInModelSpace map the stored
 * line ends into model space with TransformToModel, and both drawing and picking use them. Drawing
 * takes color, the thin-weight override and the annotation line style from the table and its
 * detail settings. When the table has a circular pattern, drawing adds a second segment crossing
 * the frame origin. Depth state is changed only around the draw and is restored in a finally
 * block.
 */
using DxWrapper;
using Matrix = OblaLio.Geometry.Matrix;
using OblaLio.Annotations;
using OblaLio.Geometry;
using System.Collections.Generic;
using System.Drawing;

namespace OblaLio.UserInterface
{
  [Extension(typeof(IHoleTableExtensionHandle))]
  public class HoleTableExtensionHandleDrawMethods: IDrawMethods
  {
    public void Draw(DrawMethodsParams data)
    {
      IEvaluation master = data.Master;
      GraphicsScene scene = data.Scene;
      SelectionStyle selectionStyle = data.SelectionStyle;
      IHoleTableExtensionHandle extensionHandle = master as IHoleTableExtensionHandle;
      if (extensionHandle == null || extensionHandle.Parent == null || extensionHandle.Parent.IsDegenerate)
        return;
      HoleTableExtensionHandleDrawMethods.DrawHoleTableExtension(extensionHandle, scene, selectionStyle);
    }

    public SelectionHit GetSelectionHit(IEvaluation subject, ICursorRay cursorRay)
    {
      IHoleTableExtensionHandle holeTableExtensionHandle = subject as IHoleTableExtensionHandle;
      if (holeTableExtensionHandle == null)
        return null;
      IHoleTable holeTable = holeTableExtensionHandle.Parent;
      if (holeTable == null || holeTable.IsDegenerate)
        return null;
      Matrix transformToModel = holeTable.TransformToModel;
      Point3D[] innerLinePoints;
      if (holeTableExtensionHandle.IsX)
        innerLinePoints = HoleTableExtensionHandleDrawMethods.ExtensionXLineInModelSpace(holeTable);
      else
        innerLinePoints = HoleTableExtensionHandleDrawMethods.ExtensionYLineInModelSpace(holeTable);
      GraphicsScene view = ((CursorRay) cursorRay).View;
      double effectiveWeight;
      double? nullable1;
      double nominalWidth;
      // Picking resolves the same thin-weight override that drawing uses, and a zero result falls
      // back to the plain polyline pick.
      LineStyleHelper.GetEffectiveOverrideLineWeight(LineWeight.Thin, holeTable, view.VisualOverrides, new double?(), false, out effectiveWeight, out nullable1, out nominalWidth);
      bool useLineWeight = view.IsLineWeightEnabled;
      if (Accuracy.LengthIsZero(effectiveWeight))
        useLineWeight = false;
      // With a real weight, the line is tested as a band of that width in the table frame's plane;
      // otherwise the bare two-point line is tested. The hit test covers only this extension line,
      // not the extra segment drawn for circular patterns.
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
    /// Returns the start and end of the X extension line in model space. DrawHoleTableExtension
    /// uses element 0 as the anchor for the circular-pattern segment.
    /// </summary>
    public static Point3D[] ExtensionXLineInModelSpace(IHoleTable holeTable)
    {
      Matrix transformToModel = holeTable.TransformToModel;
      return new Point3D[2] { transformToModel * holeTable.RectangularCoordinateOrigin.ExtXLine.StartPoint, transformToModel * holeTable.RectangularCoordinateOrigin.ExtXLine.EndPoint };
    }

    public static Point3D[] ExtensionYLineInModelSpace(IHoleTable holeTable)
    {
      Matrix transformToModel = holeTable.TransformToModel;
      return new Point3D[2] { transformToModel * holeTable.RectangularCoordinateOrigin.ExtYLine.StartPoint, transformToModel * holeTable.RectangularCoordinateOrigin.ExtYLine.EndPoint };
    }

    private static void DrawHoleTableExtension(IHoleTableExtensionHandle holeTableExtensionHandle, GraphicsScene scene, SelectionStyle selectionStyle)
    {
      // The saved state is put back in finally, which also covers the early return for a
      // degenerate table.
      int depthState = Gx.Device.SetDepthState(Gx.DepthState(scene.HideAnnotationsBehindModel, false));
      try
      {
        IHoleTable holeTable = holeTableExtensionHandle.Parent;
        if (holeTable.IsDegenerate)
          return;
        Point3D[] startPoint;
        if (holeTableExtensionHandle.IsX)
          startPoint = HoleTableExtensionHandleDrawMethods.ExtensionXLineInModelSpace(holeTable);
        else
          startPoint = HoleTableExtensionHandleDrawMethods.ExtensionYLineInModelSpace(holeTable);
        IDetailSettings settings = DetailSettingsHelper.GetSettings((IEvaluation) holeTable);
        Color color = AppearanceHelper.GetColor(holeTable, scene.VisualOverrides);
        double effectiveWeight;
        double? nullable;
        double nominalWidth;
        LineStyleHelper.GetEffectiveOverrideLineWeight(LineWeight.Thin, holeTable, scene.VisualOverrides, new double?(), false, out effectiveWeight, out nullable, out nominalWidth);
        LineStyleId lineStyleId;
        LineStyleHelper.TryGetLineStyleFromObjectType(settings, UserDetailSettings.AnnotationType, out lineStyleId);
        bool lineWeight = scene.IsLineWeightEnabled;
        // When line weight is off or the override is zero, both the flag and the weight are
        // cleared so the line draws thin.
        if (!lineWeight || Accuracy.LengthIsZero(effectiveWeight))
        {
          effectiveWeight = 0.0;
          lineWeight = false;
        }
        Point3D[][][] lines;
        // The extra segment runs through the frame origin along the start-to-origin direction,
        // reaching two thirds of that distance to each side. With start (0,0,0) and origin
        // (3,0,0), the vector is (3,0,0), vcDir is (2,0,0), and the segment goes from (1,0,0) to
        // (5,0,0).
        if (holeTable.CircularPattern != null)
        {
          Point3D origin = holeTable.Frame.Origin;
          Vector vector = origin - startPoint[0];
          Vector vcDir = 2.0 * vector.Magnitude / 3.0 * vector.Direction;
          Point3D[] extraCrossPoints = new Point3D[] { origin - vcDir, origin + vcDir };
          // build a new line structure
          Point3D[][] cube_lines = new Point3D[][] { startPoint, extraCrossPoints };
          lines = new Point3D[][][] { cube_lines };
        }
        else
        {
          // Without a circular pattern, the group holds only the extension line.
          lines = new Point3D[1][][]
          {
              new Point3D[] [] { startPoint}
          };
        }
        scene.DrawAnnotationLines<Point3D[][]>(lineStyleId, lines, false, lineWeight, effectiveWeight, new double?(), color, selectionStyle);
      }
      finally
      {
        Gx.Device.SetDepthState(depthState);
      }
    }

    #endregion
  }
}
