using DxWrapper;
using OblaLio.Annotations;
using OblaLio.Geometry;
using System.Drawing;

namespace OblaLio.UserInterface
{
  /// <summary>
  /// Draws and picks a hole table's axis labels. The label is drawn only as a highlight.
  /// </summary>
  [Extension(typeof(IHoleTableAxisLabelHandle))]
  public class HoleTableAxisLabelHandleDrawMethods : IDrawMethods
  {
    public void Draw(DrawMethodsParams data)
    {
      IEvaluation master = data.Master;
      GraphicsScene scene = data.Scene;
      SelectionStyle selectionStyle = data.SelectionStyle;
      IHoleTableAxisLabelHandle axisLabelHandle = master as IHoleTableAxisLabelHandle;
      if (axisLabelHandle == null || axisLabelHandle.Parent == null || axisLabelHandle.Parent.IsDegenerate)
        return;
      // Without a highlight style nothing is drawn here.
      if (!selectionStyle.IsHighlight)
        return;
      HoleTableAxisLabelHandleDrawMethods.PrehighlightHoleTableAxisLabel(axisLabelHandle, scene);
    }

    private static void PrehighlightHoleTableAxisLabel(IHoleTableAxisLabelHandle holeTableAxisLabelHandle, GraphicsScene scene)
    {
      IHoleTable holeTable = holeTableAxisLabelHandle.Parent;
      var frame = holeTable.Frame;
      IPlane plane = new OblaLio.Geometry.Plane(frame.Origin, frame.DirX, frame.DirY);
      IText text = holeTableAxisLabelHandle.IsX ? holeTable.RectangularCoordinateOrigin.LabelX : holeTable.RectangularCoordinateOrigin.LabelY;
      // The prehighlight fill is blue at alpha 40 of 255.
      scene.PrehighlightAnnotationText(holeTable, plane, text, Color.FromArgb(40, Color.Blue));
    }

    public SelectionHit GetSelectionHit(IEvaluation subject, ICursorRay cursorRay)
    {
      IHoleTableAxisLabelHandle axisLabelHandle = subject as IHoleTableAxisLabelHandle;
      if (axisLabelHandle == null)
        return null;
      IHoleTable holeTable = axisLabelHandle.Parent;
      if (holeTable == null || holeTable.IsDegenerate)
        return null;
      if (axisLabelHandle.IsX)
      {
        Point3D hitPoint;
        if (HoleTableDrawMethods.TrySelectAxisXLabelBox(holeTable, cursorRay, out hitPoint))
        {
          var holeTableNote = holeTable.Note;
          // This writes the label into the table's note before the lock test, so picking changes
          // the note. A locked note ignores the write, so it refuses the pick only while it
          // already holds this label.
          holeTableNote.NoteText = holeTable.RectangularCoordinateOrigin.LabelX;
          if (holeTableNote.LockText && holeTableNote.NoteText == holeTable.RectangularCoordinateOrigin.LabelX)
            return null;
          double param = ((IHasCurve) cursorRay.Ray).ProjectPoint(hitPoint).Param;
          return new SelectionHit(subject, hitPoint, param);
        }
      }
      else
      {
        Point3D hitPoint;
        if (HoleTableDrawMethods.TrySelectAxisYLabelBox(holeTable, cursorRay, out hitPoint))
        {
          var holeTableNote = holeTable.Note;
          // This writes the Y label into the table's note before the lock test, so picking changes
          // the note. A locked note ignores the write, so it refuses the pick only while it
          // already holds this label.
          holeTableNote.NoteText = holeTable.RectangularCoordinateOrigin.LabelY;
          if (holeTableNote.LockText && holeTableNote.NoteText == holeTable.RectangularCoordinateOrigin.LabelY)
            return null;
          double param = ((IHasCurve) cursorRay.Ray).ProjectPoint(hitPoint).Param;
          return new SelectionHit(subject, hitPoint, param);
        }
      }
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
  }
}
