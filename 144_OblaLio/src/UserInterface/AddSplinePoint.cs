/*
 * Registers and implements the spline point commands. The update handlers enable or check each
 * command from the active window, its active tool and the current selection. Adding a point first
 * tries to insert a knot straight into the selected spline at the cursor. Only when that attempt
 * reports it could not act does it push an AddSplinePointTool for interactive placement. Removal
 * gathers selected spline points together with preselected and selected UV curves and deletes them
 * in one modification. With the SuperSketcher license, knot insertion goes through
 * DCMSplineModificationHelper, and curves filtered out by the mirror bucket are left out of the
 * constrained set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
  internal static class AddSplinePoint
  {
    /// <summary>
    /// Set before registration, so later calls to InitializeSplineCommands register nothing again.
    /// </summary>
    private static bool isInitialized;

    public static void InitializeSplineCommands()
    {
      if (!isInitialized)
      {
        isInitialized = true;
        // AddSplinePoint and AddControlCurve share the same execute and update handlers, so the
        // two commands behave identically.
        UICommandHelper.SetCommandHandlers("AddSplinePoint", new UICommandEventHandler(ExecuteAddSplinePoint), new EventHandler(UpdateAddSplinePoint), true);
        UICommandHelper.SetCommandHandlers("AddControlCurve", new UICommandEventHandler(ExecuteAddSplinePoint), new EventHandler(UpdateAddSplinePoint), true);
        UICommandHelper.SetCommandHandlers("RemoveSplinePoint", new UICommandEventHandler(ExecuteRemoveSplinePoint), new EventHandler(CanRemoveSplinePoint), true);
      }
    }

    /// <summary>
    /// With no window the command is disabled. While a PickFacesToEditTool is active it is enabled
    /// only if that tool's next selection bucket holds entries. In every other case it is enabled.
    /// Checked is true only while an AddSplinePointTool is the active tool.
    /// </summary>
    private static void UpdateAddSplinePoint(object sender, EventArgs e)
    {
      UICommand uc = (UICommand)sender;
      IInteractionWindow window = InteractionWindow.ActiveWindow;
      if (window == null)
      {
        uc.Enabled = false;
      }
      else if (window.ActiveTool is PickFacesToEditTool)
      {
        PickFacesToEditTool activeTool = (PickFacesToEditTool)window.ActiveTool;
        uc.Enabled = window.RootContext.BucketSelections[activeTool.NextSelectionBucket].Count > 0;
      }
      else
      {
        uc.Enabled = true;
      }
      uc.Checked = window != null && window.ActiveTool is AddSplinePointTool;
    }

    private static void CanRemoveSplinePoint(object sender, EventArgs e)
    {
      UICommand uc = (UICommand)sender;
      IInteractionWindow window = InteractionWindow.ActiveWindow;
      uc.Enabled = window != null && (AreSplinePointsSelected(window) || AreUVCurvesSelected(window));
    }

    /// <summary>
    /// True only for a single selection whose own or parent sketch curve is not a section curve and
    /// whose trimmed geometry is a spline.
    /// </summary>
    public static bool AreSplinesSelected(IInteractionWindow window)
    {
      IEvaluation selection = window.RootContext.SingleSelection;
      if (selection == null)
      {
        return false;
      }
      ISketchCurve targetSketchCurve = selection.GetParentOrSelf<ISketchCurve>();
      return targetSketchCurve != null && !(targetSketchCurve is ISectionCurve) && targetSketchCurve.TrimmedCurve.IsGeometry<ISpline>();
    }

    /// <summary>
    /// Spline points always qualify; end points qualify only when their parent curve is a spline,
    /// so end points of lines or arcs are excluded.
    /// </summary>
    private static bool CurvePointBelongsToSpline(ICurvePoint curvePoint)
    {
      return curvePoint.Evaluation is SplinePoint || (curvePoint.Evaluation is EndPoint && curvePoint.Parent.TrimmedCurve.IsGeometry<ISpline>());
    }

    public static bool AreSplinePointsSelected(IInteractionWindow window)
    {
      return SketchPopupHelper.GetSelectedCurvePoints(InteractionWindow.ActiveWindow).Any(CurvePointBelongsToSpline);
    }

    /// <summary>
    /// A hovered UV curve counts as well as a selected one, so the command can act on the curve
    /// under the cursor.
    /// </summary>
    public static bool AreUVCurvesSelected(IInteractionWindow window)
    {
      if (window.RootContext.Preselection is IUVSketchCurve)
      {
        return true;
      }
      return window.RootContext.Selection.OfType<IUVSketchCurve>().Any();
    }

    public static void ExecuteRemoveSplinePoint(object sender, EventArgs e)
    {
      IInteractionWindow window = InteractionWindow.ActiveWindow;
      if (window == null)
      {
        return;
      }
      // Spline points, the preselected UV curve and the selected UV curves all go into one list
      // before filtering.
      List<IEvaluation> pointsToRemove = SketchPopupHelper.GetSelectedCurvePoints(window).Where(CurvePointBelongsToSpline).Cast<IEvaluation>().ToList();
      if (window.RootContext.Preselection is IUVSketchCurve)
      {
        pointsToRemove.Add(window.RootContext.Preselection);
      }
      pointsToRemove.AddRange(window.RootContext.Selection.OfType<IUVSketchCurve>().Cast<IEvaluation>());
      // The result of Walk.Filter<ICurvePoint> is used both as the points to delete and as the
      // vertex list in the edit options.
      IEnumerable<ICurvePoint> curvePtsToBeRemoved = Walk.Filter<ICurvePoint>(pointsToRemove);
      // An empty sketch curve collection is passed, so only the filtered points are deleted; the
      // parameter is 0 because removal works from the point list.
      SketchCurveModificationCommand.DeleteSketchCurvesAndCurvePoints(InteractionWindow.ActiveWindow.RootContext, EmptyCollection<ISketchCurve>.Default, curvePtsToBeRemoved, new SplineEditOptions(SplineEditOperationType.RemoveSplineVertex, 0, curvePtsToBeRemoved.ToList()));
    }

    public static void ExecuteAddSplinePoint(object sender, EventArgs e)
    {
      UICommand uc = (UICommand)sender;
      IInteractionWindow window = InteractionWindow.ActiveWindow;
      if (window == null)
      {
        return;
      }
      // Direct insertion is tried first. Only if it returns false is the interactive tool pushed,
      // and never a second copy while one is already active.
      if (AddSplinePointToSelectedSpline(window, uc.Text))
      {
        return;
      }
      if (window.ActiveTool is AddSplinePointTool)
      {
        return;
      }
      window.PushTool(new AddSplinePointTool(window));
    }

    /// <summary>
    /// False tells the caller to fall back to the interactive tool. True means the request was
    /// handled, which includes AddKnot returning null without any change.
    /// </summary>
    private static bool AddSplinePointToSelectedSpline(IInteractionWindow window, string text)
    {
      if (window == null || !AreSplinesSelected(window))
      {
        return false;
      }
      SelectionPoint selPoint = window.RootContext.SingleSelectionPoint;
      ISketchCurve sketchCurve = selPoint.Target.GetParentOrSelf<ISketchCurve>();
      ISpline spline = sketchCurve.TrimmedCurve.GetGeometry<ISpline>();
      if (spline == null)
      {
        return false;
      }
      if (window.ActiveView.CursorLine == null)
      {
        return false;
      }
      // Projects the cursor line onto the trimmed curve to get the curve parameter where the knot
      // will go; if there is no hit, the method falls back to the tool.
      if (!TrimHelper.TryGetParamOnTrack(sketchCurve.TrimmedCurve, window.ActiveView.CursorLine, out double param, out _, false))
      {
        return false;
      }
      ISpline newSpline = spline.AddKnot(param, 1);
      if (newSpline == null)
      {
        // Returning true here stops ExecuteAddSplinePoint from pushing the tool even though
        // nothing was modified.
        return true;
      }
      ModifiedCurveTable newCurves = new ModifiedCurveTable();
      // The original interval is reused so the trim bounds of the curve stay as they were.
      newCurves.Add(sketchCurve, TrimmedCurve.Create(newSpline, sketchCurve.TrimmedCurve.Interval));
      SplineEditOptions opts = new SplineEditOptions(SplineEditOperationType.AddSplineVertex, param, null);
      if (!License.Instance.IsSuperSketcherEnabled)
      {
        SketchCurveModificationCommand.DoModification(window.RootContext, window.RootContext, text, SketchCommandType.ModifySketchCurves, newCurves, opts);
      }
      else
      {
        ModifiedCurveTable constrainedCurves = new ModifiedCurveTable();
        // notMirroredNewCurves starts from newCurves. When a mirror bucket exists,
        // SketchMirrorHelper.Filter is applied to it against the mirrored selection.
        ModifiedCurveTable notMirroredNewCurves = new ModifiedCurveTable(newCurves);
        ICollection<IEvaluation> mirroredSelection;
        if (window.RootContext.BucketSelections.TryGetValue(SelectionBucket.SketchMirror, out mirroredSelection))
        {
          SketchMirrorHelper.Filter(notMirroredNewCurves, mirroredSelection, window.RootContext.SketchingPlane, null);
        }
        // Each curve that remains is paired with its current, unmodified trimmed curve. The
        // command built from newCurves carries the new spline geometry.
        foreach (KeyValuePair<ISketchCurve, ICollection<ITrimmedCurve>> item in notMirroredNewCurves)
        {
          constrainedCurves.Add(item.Key, item.Key.TrimmedCurve);
        }
        SketchCurveModificationCommand cmd = SketchCurveModificationCommand.GetModificationCommand(window.RootContext, newCurves, window.RootContext, text, SketchCommandType.ModifySketchCurves, opts);
        DCMSplineModificationHelper.AddKnot(constrainedCurves, window.RootContext, cmd, opts);
      }
      // The knot position is evaluated on the original spline at param, and the curve point there
      // becomes the single selection.
      window.RootContext.SingleSelection = sketchCurve.GetCurvePoint(spline.Evaluate(param).Point);
      return true;
    }
  }
}
