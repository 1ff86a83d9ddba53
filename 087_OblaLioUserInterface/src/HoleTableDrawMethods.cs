/*
 * Draws a hole table, then each of its children, and tests the cursor against the table's axis
 * labels. Draw hands the table to the scene. For each child, it then looks up that child's own
 * draw methods and draws the child's master with no selection style, keeping the parent's dimmed
 * flag. The label tests intersect the cursor ray with the table frame's plane and check the point
 * against a label's box in table coordinates.
 */
using OblaLio.Annotations;
using OblaLio.Geometry;
using System.Drawing;
using System.Windows.Forms;

namespace OblaLio.UserInterface
{
  [Extension(typeof(IHoleTable))]
  public class HoleTableDrawMethods : IDrawMethods
  {
    public static void DrawHoleTable(IHoleTable holeTable, GraphicsScene scene, IEvaluation skip, SelectionStyle selectionStyle)
    {
      Color color = AppearanceHelper.GetColor(holeTable, scene.VisualOverrides);
      DrawHoleTable(holeTable, scene, skip, selectionStyle, color);
    }

    public static void DrawHoleTable(IHoleTable holeTable, GraphicsScene scene, IEvaluation skip, SelectionStyle selectionStyle, Color color)
    {
      if (holeTable == null)
        return;

      // A table equal to skip is not drawn. Draw passes null, so there the table is always drawn.
      if (holeTable != skip)
      {
        scene.DrawHoleTable(holeTable, selectionStyle, color);
      }
    }

    public void Draw(DrawMethodsParams data)
    {
      IEvaluation master = data.Master;
      GraphicsScene scene = data.Scene;
      SelectionStyle selectionStyle = data.SelectionStyle;
      bool dimmed = data.IsDimmed;
      HoleTableDrawMethods.DrawHoleTable((IHoleTable) master, scene, null, selectionStyle);

      IDrawMethods drawMethods = null;
      System.Type drawnType = null;
      foreach (IEvaluation evaluation in master.GetChildren<IEvaluation>())
      {
        System.Type type = evaluation.GetType();
        // The lookup is repeated only when a child's type differs from the previous child's, so a
        // run of same-type children shares one lookup.
        if (drawnType == null || drawnType != type)
        {
          drawnType = type;
          drawMethods = DrawMethods.Manager.GetExtension(evaluation);
        }

        // Children draw with SelectionStyle.None, whatever style the table itself was drawn with.
        drawMethods.Draw(new DrawMethodsParams(Occurrence.GetMaster<IEvaluation>(evaluation), scene, SelectionStyle.None, dimmed));
      }
    }

    public SelectionHit GetSelectionHit(IEvaluation subject, ICursorRay cursorRay)
    {
      // The table itself yields no hit from this class.
      return null;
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

    public static bool TrySelectAxisXLabelBox(IHoleTable holeTable, ICursorRay cursorRay, out Point3D hitPoint)
    {
      return TrySelectHoleTableText(holeTable, cursorRay, holeTable.RectangularCoordinateOrigin.LabelX, out hitPoint);
    }

    public static bool TrySelectAxisYLabelBox(IHoleTable holeTable, ICursorRay cursorRay, out Point3D hitPoint)
    {
      return TrySelectHoleTableText(holeTable, cursorRay, holeTable.RectangularCoordinateOrigin.LabelY, out hitPoint);
    }

    public static bool TrySelectHoleTableText(IHoleTable holeTable, ICursorRay cursorRay, IText label, out Point3D hitPoint)
    {
        var frame = holeTable.Frame;
      IPlane plane = new OblaLio.Geometry.Plane(frame.Origin, frame.DirX, frame.DirY);
      return TrySelectHoleTableText(holeTable, cursorRay, label, plane, out hitPoint);
    }

    public static bool TrySelectHoleTableText(IHoleTable holeTable, ICursorRay cursorRay, IText label, IPlane plane, out Point3D hitPoint)
    {
      hitPoint = Point3D.Origin;
      if (!plane.TryGetPointInPlane(cursorRay.Ray, out hitPoint))
        return false;

      Point3D point = holeTable.TransformFromModel * hitPoint;
      Point3D origin = label.Origin;
      // The box test is inclusive on all four edges, in table coordinates. A label at origin (10,
      // 5) with width 20 and height 4 accepts local point (15, 7) and rejects (31, 7). hitPoint
      // keeps the model-space point on the plane.
      return point.X >= origin.X && point.X <= origin.X + label.Width && (point.Y >= origin.Y && point.Y <= origin.Y + label.Height);
    }

    #endregion
  }
}
