/*
 * Mouse and keyboard handler for the curve-table tool that lets a newly created snapshot point
 * table follow the cursor. In SnapShot mode with a live PointTable, MouseMoved fixes a plane and a
 * start point on the first move and installs a table dragger into the AnnotationsDragger. It then
 * drags by the offset from that start point to where the current ray meets the table plane. A
 * click ends the drag and completes the session command, while Escape during a drag aborts
 * instead. Enabling the handler records the undo steps, and disabling it clears the selection.
 */
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Properties;
using OblaLio.Sketch;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using IKeyboardHandler = OblaLio.UserInterface.IKeyboardHandler;
using OblaLio.Annotations;
using System.Linq;

namespace OblaLio.UserInterface
{
  internal class MfgCurveTableHandler : AbstractMouseInteractionHandler, IKeyboardHandler
  {
    private readonly MfgCurveTableTool mfgCurveTableTool;
    private Point3D? startPoint;
    private Point3D endPoint;
    private ILine cursorRay;
    private bool isDraggingPointTable;
    /// <summary>
    /// The constructor always replaces this null, so the field is non-null after construction.
    /// </summary>
    private readonly AnnotationsDragger dragger = null;
    private IPlanarEvaluation pointTablePlanarParent;
    private IPlane pointTablePlane;
    private IList<string> initialUndoSteps;
    internal IList<string> InitialUndoSteps => initialUndoSteps;

    public MfgCurveTableHandler(IInteractionWindow window, MfgCurveTableTool mfgCurveTableTool) : base(window)
    {
      this.mfgCurveTableTool = mfgCurveTableTool;
      dragger = new AnnotationsDragger(base.Window);
    }

    #region Mouse Handler Interface

    public bool IsDraggingPointTable => isDraggingPointTable;

    public ILine CursorRay => cursorRay;

    public override bool IsEnabled 
    { 
      get => base.IsEnabled; 
      set 
      { 
        // Repeated sets are ignored, so the undo snapshot is not overwritten and the selection is
        // not cleared twice.
        if (value == IsEnabled) return; 
        base.IsEnabled = value;
        if (value)
        {
          initialUndoSteps = UndoManagerBase.Instance.UndoSteps;
        }
        else
        {
          initialUndoSteps = null;
          // Selection validation is suspended only for the duration of the clearing, through the
          // disposable flag.
          using (new SetFlag(SetSelectionCommand.SuspendValidation, true))
          {
            CurrentContext.ClearSelection();
          }
        }
      } 
    }

    public override void StartClick(ILine cursorRay)
    {
      // A click without Control starts a fresh double-click collection; with Control held,
      // double-clicked curves keep accumulating across clicks.
      if (mfgCurveTableTool.DoubleClickedSktCrvs == null ||
          !ModifierKeyHelper.IsPressed(Keys.Control))
        mfgCurveTableTool.DoubleClickedSktCrvs = new List<ISketchCurve>();

      // While a table is being dragged, a click places it and skips normal selection handling.
      if (IsDraggingPointTable)
      {
        EndDrag(cursorRay);
        return;
      }
      var hs = base.Window as IHostWindow;
      hs?.HandleSelection();
    }

    public override bool DoubleClick(MouseEventArgs e)
    {
      // AddUnique keeps a curve from being recorded twice when the same preselection is
      // double-clicked again.
      mfgCurveTableTool.DoubleClickedSktCrvs.AddUnique(CurrentContext.Preselection as ISketchCurve);
      var hsds = base.Window as IHostWindow;
      hsds?.HandleDoubleClickSelection(this.CurrentContext);
      return true;
    }

    public override bool MouseMoved(ILine cursorRay)
    {
      if (mfgCurveTableTool.TableTypeOptionValue == MfgCurveTableTool.TableType.SnapShot
          && mfgCurveTableTool.PointTable != null
          && !mfgCurveTableTool.PointTable.IsDeleted)
      {
        // The parent, plane and start point are cached on the first move and kept until EndDrag or
        // AbortTableEdit clears them, so every later move measures from the same anchor.
        if (pointTablePlanarParent == null)
        {
          pointTablePlanarParent = mfgCurveTableTool.PointTable.Parent as IPlanarEvaluation;
        }
        if (pointTablePlane == null)
        {
          // A table with a planar parent uses that parent's plane; otherwise a plane through the
          // table frame origin, normal to its model Z direction, is used.
          pointTablePlane = pointTablePlanarParent == null
            ? new Plane(mfgCurveTableTool.PointTable.Frame.Origin, mfgCurveTableTool.PointTable.TransformToModel.DirZ)
            : pointTablePlanarParent.Plane;
        }
        if (startPoint == null)
        {
          // The anchor comes from the ray the tool stored in CursorRaySnapShot, not from the
          // current ray.
          pointTablePlane.TryGetPointInPlane(mfgCurveTableTool.CursorRaySnapShot, out var p);
          startPoint = p;
        }
        if (dragger != null && !dragger.IsSet)
        {
          dragger.Dragger = new MfgCurvesnapShotTableAnnotationDragger(this, base.Window, new IEvaluation[] { mfgCurveTableTool.PointTable });
        }
        // The end point is found on a plane rebuilt from the table frame on each move. For
        // example, a start of (0,0,0) and an end of (5,2,0) drag by (5,2,0); an identical next end
        // point sends nothing new.
        TryGetPointFromCursorUsingSelectedTables(cursorRay, out endPoint);
        dragger.Drag(endPoint - startPoint.Value);
        base.IsDragging = isDraggingPointTable = true;
        // The Contains check adds the table to the highlight list only once, however many moves
        // occur.
        if (!((IHostWindow)Window).ActiveView.ApplyCommandHighlightList.Contains(mfgCurveTableTool.PointTable))
        {
          ((IHostWindow)Window).ActiveView.ApplyCommandHighlightList.Add(mfgCurveTableTool.PointTable);
        }
        // Returning true marks the move as handled by the table drag.
        return true;
      }
      return false;
    }

    public override void OnMouseMove(MouseHandlerEventArgs eventArgs, ICursorRay csrRay)
    {

      // No dragging happens while any view manipulation is active.
      if (((IHostWindow)Window).ViewManipulation != ViewManipulation.None)
        return;
      // Only the first ray is stored in the field; later moves pass the fresh ray straight to
      // MouseMoved.
      if (cursorRay == null) cursorRay = csrRay.Ray;
      if (mfgCurveTableTool.TableTypeOptionValue == MfgCurveTableTool.TableType.SnapShot)
      {
        MouseMoved(csrRay.Ray);
      }
    }

    public override void EndDrag(ILine cursorRay)
    {
      // Every piece of drag state is cleared so the next snapshot table starts from scratch, and
      // then the pending session command is completed.
      base.IsDragging = isDraggingPointTable = false;
      mfgCurveTableTool.PointTable = null;
      dragger.Dragger = null;
      startPoint = null;
      pointTablePlane = null;
      pointTablePlanarParent = null;
      ((IHostWindow)Window).ActiveView.ApplyCommandHighlightList.Clear();
      ((IHostWindow)Window).Session.CompleteCommand();
    }

    #endregion
    #region Keyboard Handling

    bool IKeyboardHandler.ProcessKeyDown(KeyEventArgs e)
    {
      var handled = false;
      if (e.KeyCode == Keys.Escape)
      {
        // Escape is consumed only during a drag; otherwise it is left for other handlers.
        if (isDraggingPointTable)
        {
          AbortTableEdit(true);
          handled = true;
        }
      }
      return handled;
    }

    bool IKeyboardHandler.ProcessKeyPress(KeyPressEventArgs e)
    {
      return false;
    }

    bool IKeyboardHandler.ProcessKeyUp(KeyEventArgs e)
    {
      return false;
    }

    #endregion

    private bool TryGetPointFromCursorUsingSelectedTables(ILine ray, out Point3D point)
    {
      point = Point3D.Origin;
      // With no live table, the point stays at the origin and false is returned.
      if (mfgCurveTableTool.PointTable == null
          ||mfgCurveTableTool. PointTable.IsDeleted) return false;
      IPlane thisTablePlane = new Plane(mfgCurveTableTool.PointTable.Frame.Origin, mfgCurveTableTool.PointTable.TransformToModel.DirZ);
      return thisTablePlane.TryGetPointInPlane(ray, out point);
    }

    /// <summary>
    /// The flag is static, so a re-entrant abort from any handler instance returns early while one
    /// is running; the finally block resets it even if undo or cancel throws.
    /// </summary>
    static bool abortTableEditInProgress = false;

    public void AbortTableEdit(bool escapePressed = false)
    {
      // The highlight is cleared before the re-entrancy check, so even a skipped abort removes it.
      if (Window == null) return;
      ((IHostWindow)Window).ActiveView.ApplyCommandHighlightList.Clear();
      if (abortTableEditInProgress || InteractionWindow.ActiveWindow == null)
        return;

      try
      {
        abortTableEditInProgress = true;
        isDraggingPointTable = base.IsDragging = false;
        mfgCurveTableTool.PointTable = null;
        dragger.Dragger = null;
        startPoint = null;
        pointTablePlane = null;
        pointTablePlanarParent = null;
        ((IHostWindow)Window).Session.CompleteCommand();
        // The command is completed first, and then one step is undone; RemoveFutureSteps discards
        // what the undo made available for redo.
        Session.Current.Undo(1);
        UndoManagerBase.Instance.RemoveFutureSteps(null);
        // The window state is checked again before the active tool is cancelled.
        if(InteractionWindow.ActiveWindow != null && Window != null)
          ToolManager.Instance.CancelTool(((IHostWindow)Window).ActiveTool, Window);

      }
      finally
      {
        abortTableEditInProgress = false;
      }
    }

  }
}
