/*
 * Runs an interactive tool that turns a drawing view into a broken view from two picked break
 * locations, using a straight or freehand spline cut in a horizontal, vertical or aligned
 * direction. Cut style, cut direction and default gap are static, so every instance shares them,
 * and the static command handlers reach them through whichever BrokenViewTool is the active window
 * tool. Mouse input goes to a BrokenViewWorkflowManager, which forwards each event to its current
 * state. For spline cuts the tool hands input to a SplineHandler after the first pick, checks the
 * sketch, stores it in a nominal frame and then hands input back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using OblaLio.Commands;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Numeric;
using OblaLio.Properties;
using OblaLio.UICommands;
using OblaLio.UserInterface;

namespace OblaLio.UserInterface
{
  /// <summary>
  /// Allows selection of bodies and sketches, draws the first-break sprite, supplies step prompts
  /// as hints and owns the shared options panel for the gap.
  /// </summary>
  public class BrokenViewTool : WindowTool, ICustomSelection, IHasToolOptions, IContextMenu, ICustomRender,
    IHasToolHints
  {
    /// <summary>
    /// Static, so the chosen style carries over between activations and is shared by all instances;
    /// the type constructor starts it at Straight.
    /// </summary>
    private static BrokenViewCutStyle cutStyle;
    /// <summary>
    /// Spline in the nominal frame built by TryTransformToNominalSpline. It stays null until
    /// splineHandler_SplineCreated accepts a sketch, and while it is null a FreehandSpline first
    /// pick starts sketching.
    /// </summary>
    private ITrimmedCurve splineCurveDefinition;
    /// <summary>
    /// Static like cutStyle; the type constructor starts it at Horizontal.
    /// </summary>
    private static BrokenViewCutDirection cutDirection;
    private BrokenViewWorkflowManager workflowManager;
    private SplineHandler splineHandler;
    /// <summary>
    /// Static and shared, but each instance constructor overwrites it with a unit-dependent
    /// default.
    /// </summary>
    private static double defaultGap;
    /// <summary>
    /// Raised while OnDefaultGapChanged writes the combo box text, and handed to
    /// OptionsPanelHelper.ExecuteSetValueCommand together with the gap text.
    /// </summary>
    private static readonly Flag disableScaleCommandExecute;

    public BrokenViewCutStyle CutStyle
    {
      get
      {
        return BrokenViewTool.cutStyle;
      }
      internal set
      {
        BrokenViewTool.cutStyle = value;
      }
    }

    public ITrimmedCurve SplineCurveDefinition
    {
      get
      {
        return this.splineCurveDefinition;
      }
      internal set
      {
        this.splineCurveDefinition = value;
      }
    }

    public BrokenViewCutDirection CutDirection
    {
      get
      {
        return BrokenViewTool.cutDirection;
      }
      internal set
      {
        BrokenViewTool.cutDirection = value;
      }
    }

    public double DefaultGap
    {
      get
      {
        return BrokenViewTool.defaultGap;
      }
      set
      {
        // Values below Accuracy.LengthAccuracy, including zero and negatives, are dropped without
        // notice, so the stored gap stays at least that large.
        if ((value < Accuracy.LengthAccuracy))
          return;
        // A value equal within tolerance writes nothing and does not refresh the panel, so
        // re-entering the same gap causes no extra combo box update.
        if ((!Accuracy.EqualDoubles(value, BrokenViewTool.defaultGap)))
        {
          BrokenViewTool.defaultGap = value;
          this.OnDefaultGapChanged();
        }
      }
    }

    private void OnDefaultGapChanged()
    {
      // Only the tool that is active in the active window drives the shared options panel. Other
      // instances still share the static value but leave the panel alone.
      if ((BrokenViewTool.ActiveBrokenViewTool != this))
        return;
      // SetFlag raises the shared flag for the length of the using block, so it covers exactly
      // this programmatic text write.
      using (new SetFlag(BrokenViewTool.disableScaleCommandExecute, true, true))
        BrokenViewToolOptionsPanel.Instance.DefaultGapComboBox.Text = this.DefaultGapText;
    }

    internal IUnits Units
    {
      get
      {
        // Falls back to Numeric.Units.Default when there is no window or root context, so parsing
        // and formatting always have units to work with.
        return this.Window != null && this.Window.RootContext != null ? this.Window.RootContext.Units : Numeric.Units.Default;
      }
    }

    /// <summary>
    /// Parses in the current units. It fails through TryGetHelper.Failed, which supplies the out
    /// value, when the text does not parse or the length is below LengthAccuracy. So text that
    /// parses to zero is still rejected.
    /// </summary>
    public bool ParseDefaultGapText(string text, out double defaultGap)
    {
      IUnits units = this.Units;
      if ((!Length.Parse(text, units, out defaultGap)))
        return TryGetHelper.Failed(out defaultGap);
      else if ((defaultGap < Accuracy.LengthAccuracy))
        return TryGetHelper.Failed(out defaultGap);
      else
        return true;
    }

    public string DefaultGapText
    {
      get
      {
        // Formats the shared static gap, so every instance shows the same text in its own units.
        return Length.Format(BrokenViewTool.defaultGap, this.Units, false);
      }
      set
      {
        double gap;
        // Text that does not parse, or parses too small, leaves the gap unchanged and gives no
        // feedback.
        if ((!this.ParseDefaultGapText(value, out gap)))
          return;
        this.DefaultGap = gap;
      }
    }

    /// <summary>
    /// Found through the active window rather than a stored reference, so the static handlers
    /// always act on the current tool. It is null when no window is active or the active tool is
    /// something else.
    /// </summary>
    private static BrokenViewTool ActiveBrokenViewTool
    {
      get
      {
        return InteractionWindow.ActiveWindow != null ? InteractionWindow.ActiveWindow.ActiveTool as BrokenViewTool : (BrokenViewTool) null;
      }
    }

    /// <summary>
    /// Each Execute/Update pair only binds one fixed direction or style to the shared handler
    /// below, so a command ID maps to a single enum value.
    /// </summary>
    private static void ExecuteBrokenViewToolCutDirectionHorizontal(object sender, UICommandEventArgs e)
    {
      BrokenViewTool.ExecuteBrokenViewToolCutDirection(sender, e, BrokenViewCutDirection.Horizontal);
    }

    private static void UpdateBrokenViewToolCutDirectionHorizontal(object sender, EventArgs e)
    {
      BrokenViewTool.UpdateBrokenViewToolCutDirection(sender, e, BrokenViewCutDirection.Horizontal);
    }

    private static void ExecuteBrokenViewToolCutDirectionVertical(object sender, UICommandEventArgs e)
    {
      BrokenViewTool.ExecuteBrokenViewToolCutDirection(sender, e, BrokenViewCutDirection.Vertical);
    }

    private static void UpdateBrokenViewToolCutDirectionVertical(object sender, EventArgs e)
    {
      BrokenViewTool.UpdateBrokenViewToolCutDirection(sender, e, BrokenViewCutDirection.Vertical);
    }

    private static void ExecuteBrokenViewToolCutDirectionAligned(object sender, UICommandEventArgs e)
    {
      BrokenViewTool.ExecuteBrokenViewToolCutDirection(sender, e, BrokenViewCutDirection.Aligned);
    }

    private static void UpdateBrokenViewToolCutDirectionAligned(object sender, EventArgs e)
    {
      BrokenViewTool.UpdateBrokenViewToolCutDirection(sender, e, BrokenViewCutDirection.Aligned);
    }

    /// <summary>
    /// Writes the static direction through the active instance. It does nothing when no broken view
    /// tool is active, so the menu command cannot change settings from another tool.
    /// </summary>
    private static void ExecuteBrokenViewToolCutDirection(object sender, UICommandEventArgs e, BrokenViewCutDirection cutDirection)
    {
      BrokenViewTool activeBrokenViewTool = BrokenViewTool.ActiveBrokenViewTool;
      if (activeBrokenViewTool == null)
        return;
      activeBrokenViewTool.CutDirection = cutDirection;
    }

    /// <summary>
    /// Disables and unchecks the command when the tool is not active. Otherwise it checks only the
    /// command whose direction matches, so the three direction commands behave like a radio group.
    /// </summary>
    private static void UpdateBrokenViewToolCutDirection(object sender, EventArgs e, BrokenViewCutDirection cutDirection)
    {
      BrokenViewTool activeBrokenViewTool = BrokenViewTool.ActiveBrokenViewTool;
      UICommand uiCommand = (UICommand)sender;
      if (activeBrokenViewTool == null)
      {
        uiCommand.Enabled = false;
        uiCommand.Checked = false;
      }
      else
      {
        uiCommand.Enabled = true;
        uiCommand.Checked = (activeBrokenViewTool.CutDirection == cutDirection);
      }
    }

    private static void ExecuteBrokenViewToolCutStyleStraight(object sender, UICommandEventArgs e)
    {
      BrokenViewTool.ExecuteBrokenViewToolCutStyle(sender, e, BrokenViewCutStyle.Straight);
    }

    private static void UpdateBrokenViewToolCutStyleStraight(object sender, EventArgs e)
    {
      BrokenViewTool.UpdateBrokenViewToolCutStyle(sender, e, BrokenViewCutStyle.Straight);
    }

    private static void ExecuteBrokenViewToolCutStyleFreehandSpline(object sender, UICommandEventArgs e)
    {
      BrokenViewTool.ExecuteBrokenViewToolCutStyle(sender, e, BrokenViewCutStyle.FreehandSpline);
    }

    private static void UpdateBrokenViewToolCutStyleFreehandSpline(object sender, EventArgs e)
    {
      BrokenViewTool.UpdateBrokenViewToolCutStyle(sender, e, BrokenViewCutStyle.FreehandSpline);
    }

    /// <summary>
    /// Same pattern as ExecuteBrokenViewToolCutDirection, applied to the static cut style.
    /// </summary>
    private static void ExecuteBrokenViewToolCutStyle(object sender, UICommandEventArgs e, BrokenViewCutStyle cutStyle)
    {
      BrokenViewTool activeBrokenViewTool = BrokenViewTool.ActiveBrokenViewTool;
      if (activeBrokenViewTool == null)
        return;
      activeBrokenViewTool.CutStyle = cutStyle;
    }

    /// <summary>
    /// Radio-group update for the two style commands. Both are disabled and unchecked while no
    /// broken view tool is active.
    /// </summary>
    private static void UpdateBrokenViewToolCutStyle(object sender, EventArgs e, BrokenViewCutStyle cutStyle)
    {
      BrokenViewTool activeBrokenViewTool = BrokenViewTool.ActiveBrokenViewTool;
      UICommand uiCommand = (UICommand)sender;
      if (activeBrokenViewTool == null)
      {
        uiCommand.Enabled = false;
        uiCommand.Checked = false;
      }
      else
      {
        uiCommand.Enabled = true;
        uiCommand.Checked = (activeBrokenViewTool.CutStyle == cutStyle);
      }
    }

    /// <summary>
    /// The three overloads send plain events (Enter key, lost focus) and UI command events down one
    /// path. This overload casts the sender with as, so a sender that is not an IComponent arrives
    /// as null.
    /// </summary>
    private static void setDefaultGapCommand_Execute(object sender, EventArgs e)
    {
      BrokenViewTool.setDefaultGapCommand_Execute(sender as System.ComponentModel.IComponent);
    }

    private static void setDefaultGapCommand_Execute(object sender, UICommandEventArgs e)
    {
      BrokenViewTool.setDefaultGapCommand_Execute(e.Component);
    }

    /// <summary>
    /// Passes the active tool, the sending component, the tool's current formatted gap and the
    /// shared flag to OptionsPanelHelper, which runs SetBrokenViewToolDefaultGapCommand. Without an
    /// active tool nothing runs.
    /// </summary>
    private static void setDefaultGapCommand_Execute(System.ComponentModel.IComponent sender)
    {
      BrokenViewTool activeBrokenViewTool = BrokenViewTool.ActiveBrokenViewTool;
      if (activeBrokenViewTool == null)
        return;
      OptionsPanelHelper.ExecuteSetValueCommand<SetBrokenViewToolDefaultGapCommand>(activeBrokenViewTool, sender, activeBrokenViewTool.DefaultGapText, BrokenViewTool.disableScaleCommandExecute);
    }

    /// <summary>
    /// Called once from the type constructor, so the singleton panel's combo box gets these
    /// handlers a single time.
    /// </summary>
    private static void AttachHandlersToSetDefaultGapCombo()
    {
      OptionsPanelHelper.AttachKeypressHandlersToOptionsPanelComboBox(BrokenViewToolOptionsPanel.Instance.DefaultGapComboBox, new KeyPressEventHandler(BrokenViewTool.setDefaultGapCommandComboBoxEx_KeyPress), new EventHandler(BrokenViewTool.setDefaultGapComboBoxEx_LostFocus));
    }

    /// <summary>
    /// Leaving the combo box commits its value just as Enter does, but only while a broken view
    /// tool is active.
    /// </summary>
    private static void setDefaultGapComboBoxEx_LostFocus(object sender, EventArgs e)
    {
      if (BrokenViewTool.ActiveBrokenViewTool == null)
        return;
      BrokenViewTool.setDefaultGapCommand_Execute(sender, e);
    }

    /// <summary>
    /// Components added later for the gap command get the key press handler only; the lost-focus
    /// handler is attached to the panel combo box alone.
    /// </summary>
    private static void setDefaultGap_ComponentAdded(object sender, UICommandEventArgs e)
    {
      OptionsPanelHelper.AttachKeypressHandlersToOptionsPanelComboBoxWhenAdded(e.Component, new KeyPressEventHandler(BrokenViewTool.setDefaultGapCommandComboBoxEx_KeyPress));
    }

    /// <summary>
    /// Only a carriage return commits the typed gap; every other key passes through untouched.
    /// </summary>
    private static void setDefaultGapCommandComboBoxEx_KeyPress(object sender, KeyPressEventArgs e)
    {
      if (BrokenViewTool.ActiveBrokenViewTool == null)
        return;
      if (e.KeyChar != '\r')
        return;
      BrokenViewTool.setDefaultGapCommand_Execute(sender, (EventArgs) e);
    }

    /// <summary>
    /// Runs once, before the type is first used. Initial style and direction and every command
    /// handler are therefore set here once, while defaultGap is set by each instance constructor.
    /// </summary>
    static BrokenViewTool()
    {
      BrokenViewTool.cutStyle = BrokenViewCutStyle.Straight;
      BrokenViewTool.cutDirection = BrokenViewCutDirection.Horizontal;
      BrokenViewTool.disableScaleCommandExecute = (Flag) false;
      UICommandHelper.SetCommandHandlers("BrokenViewToolCutDirectionVertical", new UICommandEventHandler(BrokenViewTool.ExecuteBrokenViewToolCutDirectionVertical), new EventHandler(BrokenViewTool.UpdateBrokenViewToolCutDirectionVertical), true);
      UICommandHelper.SetCommandHandlers("BrokenViewToolCutDirectionHorizontal", new UICommandEventHandler(BrokenViewTool.ExecuteBrokenViewToolCutDirectionHorizontal), new EventHandler(BrokenViewTool.UpdateBrokenViewToolCutDirectionHorizontal), true);
      UICommandHelper.SetCommandHandlers("BrokenViewToolCutDirectionAligned", new UICommandEventHandler(BrokenViewTool.ExecuteBrokenViewToolCutDirectionAligned), new EventHandler(BrokenViewTool.UpdateBrokenViewToolCutDirectionAligned), true);
      UICommandHelper.SetCommandHandlers("BrokenViewToolStraightCut", new UICommandEventHandler(BrokenViewTool.ExecuteBrokenViewToolCutStyleStraight), new EventHandler(BrokenViewTool.UpdateBrokenViewToolCutStyleStraight), true);
      UICommandHelper.SetCommandHandlers("BrokenViewToolFreehandSplineCut", new UICommandEventHandler(BrokenViewTool.ExecuteBrokenViewToolCutStyleFreehandSpline), new EventHandler(BrokenViewTool.UpdateBrokenViewToolCutStyleFreehandSpline), true);
      // The gap command has no update handler (null) but does get a component-added handler, so
      // combo boxes created for it later receive the Enter key hook.
      UICommandHelper.SetCommandHandlers(BrokenViewToolOptionsPanel.DefaultGapComboBoxCommand, new UICommandEventHandler(BrokenViewTool.setDefaultGapCommand_Execute), (EventHandler) null, new UICommandEventHandler(BrokenViewTool.setDefaultGap_ComponentAdded), true);
      BrokenViewTool.AttachHandlersToSetDefaultGapCombo();
    }

    /// <summary>
    /// Gives prompts only while the workflow manager is the interaction handler; with any other
    /// handler, such as the SplineHandler during sketching, the hint is empty. Before the first
    /// pick, the sketch prompt appears only for FreehandSpline with no stored spline.
    /// </summary>
    string IHasToolHints.Hint
    {
      get
      {
        BrokenViewWorkflowManager normalWorkflowManager = this.NormalWorkflowManager;
        SplineHandler splineHandler = this.SplineHandler;
        if (this.InteractionHandler == normalWorkflowManager)
        {
          if (normalWorkflowManager.FirstBreakLocation == null)
          {
            if (this.CutStyle == BrokenViewCutStyle.FreehandSpline && this.SplineCurveDefinition == null)
              return Resources.PickFirstBreakLocationAndSketchSpline;
            return Resources.PickFirstBreakLocation;
          }
          return Resources.PickSecondBreakLocation;
        }
        return string.Empty;
      }
    }

    /// <summary>
    /// Created on first use; its constructor immediately enters a BrokenViewToolInitialState.
    /// </summary>
    public BrokenViewWorkflowManager NormalWorkflowManager
    {
      get
      {
        if (this.workflowManager == null)
          this.workflowManager = new BrokenViewWorkflowManager(this.Window, this);
        return this.workflowManager;
      }
    }

    /// <summary>
    /// Created on first use with the sheet plane when the current context is a drawing sheet,
    /// otherwise with a null plane. The handler is cached, so the plane chosen then stays for this
    /// tool's lifetime.
    /// </summary>
    public SplineHandler SplineHandler
    {
      get
      {
        if (this.splineHandler == null)
        {
          IDrawingSheetContext drawingSheetContext = this.CurrentContext as IDrawingSheetContext;
          IPlane plane = null;
          if (drawingSheetContext != null)
            plane = drawingSheetContext.Sheet.Plane;
          this.splineHandler = new SplineHandler(this.Window, false, false, plane);
        }
        return this.splineHandler;
      }
    }

    /// <summary>
    /// Raised before the SplineHandler commits a sketch, so CheckSplineIsValid can reject it or
    /// swap in a projected candidate.
    /// </summary>
    private void splineHandler_SplineToBeCreated(object sender, EventArgs e)
    {
      SplineSketchEventArgs splineSketchEventArgs = e as SplineSketchEventArgs;
      if (splineSketchEventArgs == null)
        return;
      BrokenViewTool.BrokenViewWorkflowManager normalWorkflowManager = this.NormalWorkflowManager;
      if (normalWorkflowManager == null)
        return;
      BrokenViewTool.CheckSplineIsValid(splineSketchEventArgs, normalWorkflowManager);
    }

    /// <summary>
    /// A two-vertex sketch is accepted with no checks. Otherwise the sketch is rejected when its
    /// last vertex equals its first, the fitted spline is missing or self-intersects, trimming or
    /// XY projection fails, no alignment frame exists, or the resulting cut clipping is invalid. On
    /// acceptance the candidate becomes the projected curve, which splineHandler_SplineCreated
    /// reads back.
    /// </summary>
    private static void CheckSplineIsValid(SplineSketchEventArgs splineEvents, BrokenViewTool.BrokenViewWorkflowManager manager)
    {
      if ((splineEvents.Vertices.Count == 2))
      {
        splineEvents.IsValid = true;
      }
      else
      {
        bool isValidCut = true;
        ITrimmedCurve trimmedCurve = null;
        try
        {
          // A sketch ending where it started would be closed, and is rejected before any fitting.
          if ((splineEvents.Vertices[0] == splineEvents.Vertices[splineEvents.Vertices.Count - 1]))
          {
            isValidCut = false;
          }
          else
          {
            // Fits through the vertices with both end tangents left empty.
            ISpline splineCurve = SplineHandler.GetSplineCurve(splineEvents.Vertices, new Vector?(), new Vector?());
            if ((splineCurve == null || splineCurve.FindSelfIntersections(splineCurve.GetInterval()).Count > 0))
            {
              isValidCut = false;
            }
            else
            {
              ITrimmedCurve splineTrimmedCurve = TrimmedCurve.Create((ICurve) splineCurve);
              if ((splineTrimmedCurve == null))
              {
                isValidCut = false;
              }
              else
              {
                // Projects onto the XY plane, the sheet plane that every break point and preview
                // in this type uses.
                trimmedCurve = ProjectionHelper.ProjectTrimmedCurve(splineTrimmedCurve, Plane.PlaneXY);
                if ((trimmedCurve == null))
                {
                  isValidCut = false;
                }
                else
                {
                  ITrimmedCurve nominalSpline;
                  // Checks that a frame can be built at the first break point for the current
                  // direction. Aligned with no stored alignment geometry fails here.
                  if (!BrokenViewTool.TryTransformToNominalSpline(trimmedCurve, manager.ViewToBreak, manager.FirstBreakPoint, manager.Tool.CutDirection, manager.AlignmentGeometry, out nominalSpline))
                  {
                    isValidCut = false;
                  }
                  else
                  {
                    if ((!BrokenViewTool.IsSplineValidForBrokenCut(nominalSpline, manager.ViewToBreak, manager.FirstBreakPoint, manager.Tool.CutDirection, manager.AlignmentGeometry)))
                      isValidCut = false;
                  }
                }
              }
            }
          }
        }
        finally
        {
          // The single finally block handles every rejection branch: it posts the status message
          // and sets IsValid to false. An accepted result replaces ModifiedCandidate.
          if ((!isValidCut))
          {
            Session.Current.StatusQueue.ReportStatus(Resources.InvalidBrokenViewSpline, StatusMessageType.Information);
            splineEvents.IsValid = false;
          }
          else if ((trimmedCurve != null))
            splineEvents.ModifiedCandidate = trimmedCurve;
        }
      }
    }

    /// <summary>
    /// Re-projects the accepted candidate, converts it to the nominal frame using the manager's
    /// first break point and direction, stores it, and returns input to the workflow manager. If
    /// any step fails it returns early and sketching stays active.
    /// </summary>
    private void splineHandler_SplineCreated(object sender, EventArgs e)
    {
      SplineSketchEventArgs splineSketchEventArgs = e as SplineSketchEventArgs;
      if (splineSketchEventArgs == null)
        return;
      BrokenViewTool.BrokenViewWorkflowManager normalWorkflowManager = this.NormalWorkflowManager;
      if (normalWorkflowManager == null)
        return;
      ITrimmedCurve projectedCurve = ProjectionHelper.ProjectTrimmedCurve(splineSketchEventArgs.ModifiedCandidate, Plane.PlaneXY);
      if ((projectedCurve == null))
        return;
      ITrimmedCurve nominalSpline;
      if (!BrokenViewTool.TryTransformToNominalSpline(projectedCurve, normalWorkflowManager.ViewToBreak, normalWorkflowManager.FirstBreakPoint, normalWorkflowManager.Tool.CutDirection, normalWorkflowManager.AlignmentGeometry, out nominalSpline))
        return;
      this.SplineCurveDefinition = nominalSpline;
      this.StopSplineSketching();
    }

    /// <summary>
    /// Builds the cut frame at firstBreakPoint. Aligned with geometry takes its line from
    /// BrokenViewCutOrientation.TryGetAlignmentDirection, Horizontal uses a line along X and
    /// Vertical a line along Y. Aligned with null geometry falls into the else branch, matches
    /// neither case and returns false.
    /// </summary>
    public static bool TryGetAlignmentFrame(IDrawingView viewToBreak, Point3D firstBreakPoint, IDerivedPlanarGeometry alignmentGeometry, BrokenViewCutDirection direction, out IFrame alignmentFrame, out Point3D attachPt, out Matrix transToCurve)
    {
      // Out values are set first, so a failing call leaves null, Origin and Identity.
      alignmentFrame = (IFrame) null;
      attachPt = Point3D.Origin;
      transToCurve = Matrix.Identity;

      if ((alignmentGeometry != null && direction == BrokenViewCutDirection.Aligned))
      {
        ILine alignmentDirection;
        bool flipCutDirection;
        Point3D attachPoint;
        if ((BrokenViewCutOrientation.TryGetAlignmentDirection(viewToBreak.Context, alignmentGeometry, new CutOrientation?(), viewToBreak.TransformToSheet, out alignmentDirection, out flipCutDirection, out attachPoint)))
        {
          IFrame localCutFrame;
          return BrokenViewHelper.TryGetAlignmentFrame(viewToBreak.Scale, viewToBreak.TransformToSheet, (double) 0, firstBreakPoint, alignmentDirection, out alignmentFrame, out attachPt, out transToCurve, out localCutFrame);
        }
      }
      else
      {
        if ((direction == BrokenViewCutDirection.Horizontal))
        {
          IFrame localCutFrame;
          return BrokenViewHelper.TryGetAlignmentFrame(viewToBreak.Scale, viewToBreak.TransformToSheet, (double) 0, firstBreakPoint, (ILine) new Line(Point3D.Origin, Geometry.Direction.DirX), out alignmentFrame, out attachPt, out transToCurve, out localCutFrame);
        }
        else if ((direction == BrokenViewCutDirection.Vertical))
        {
          IFrame localCutFrame;
          return BrokenViewHelper.TryGetAlignmentFrame(viewToBreak.Scale, viewToBreak.TransformToSheet, (double) 0, firstBreakPoint, (ILine) new Line(Point3D.Origin, Geometry.Direction.DirY), out alignmentFrame, out attachPt, out transToCurve, out localCutFrame);
        }
      }
      return false;
    }

    /// <summary>
    /// Maps a sheet-space curve into the nominal frame from GetTransformToNominalSpline, using the
    /// view, alignment frame and attach point. GetBreakLines later maps it back to any break
    /// location. It returns false for a null curve or view, or when no frame can be built.
    /// </summary>
    private static bool TryTransformToNominalSpline(ITrimmedCurve projectedCurve, IDrawingView view, Point3D paperSpaceOrigin, BrokenViewCutDirection cutDirection, IDerivedPlanarGeometry alignmentGeometry, out ITrimmedCurve nominalSpline)
    {
      nominalSpline = (ITrimmedCurve) null;
      if (projectedCurve == null || view == null)
        return false;

      IFrame alignmentFrame;
      Point3D attachPt;
      Matrix transToCurve;
      if (!BrokenViewTool.TryGetAlignmentFrame(view, paperSpaceOrigin, alignmentGeometry, cutDirection, out alignmentFrame, out attachPt, out transToCurve)) return false;
      Matrix transformToNominalSpline = BrokenViewHelper.GetTransformToNominalSpline(view, alignmentFrame, attachPt);
      nominalSpline = TrimmedCurve.Create(projectedCurve, transformToNominalSpline);
      return true;
    }

    /// <summary>
    /// Turns the nominal spline with a rotation built from the frame's DirX and DirY. It then asks
    /// BrokenViewHelper for the clipping half-space that this cut makes against the view's clipping
    /// trajectory, and checks the resulting profile on the XY plane carried into model space. Any
    /// failing step, including a view with no clipping trajectory, returns false.
    /// </summary>
    private static bool IsSplineValidForBrokenCut(ITrimmedCurve nominalSpline, IDrawingView view, Point3D paperSpaceOrigin, BrokenViewCutDirection cutDirection, IDerivedPlanarGeometry alignmentGeometry)
    {
      IFrame alignmentFrame;
      Point3D attachPt;
      Matrix transToCurve;
      if ((!BrokenViewTool.TryGetAlignmentFrame(view, paperSpaceOrigin, alignmentGeometry, cutDirection, out alignmentFrame, out attachPt, out transToCurve)))
        return false;
      Matrix m = Matrix.CreateRotation(alignmentFrame.DirX, alignmentFrame.DirY);
      ITrimmedCurve curve = TrimmedCurve.Create(nominalSpline, m);
      ITrimmedCurve viewClippingTrajectory = ViewRegionHelper.GetDrawingViewClippingTrajectory(view);
      if ((viewClippingTrajectory == null))
        return false;
      ICollection<ITrimmedCurve> clipProfileCurves;
      ITrimmedCurve boundaryCurve;
      Point3D[] points;
      Direction binormalDirection;
      ICollection<ITrimmedCurve> stashProfileCurves;
      if ((!BrokenViewHelper.TryGetCutClippingHalfSpace(transToCurve, attachPt, false, view, alignmentFrame, curve, BrokenViewCutStyle.FreehandSpline, viewClippingTrajectory, out clipProfileCurves, out boundaryCurve, out points, out binormalDirection, out stashProfileCurves)))
        return false;
      if ((!ClippingHelper.IsValidClippingProfile(Plane.PlaneXY.CreateTransformedCopy(view.TransformToModel), clipProfileCurves)))
        return false;
      return true;
    }

    /// <summary>
    /// Registers the EndSpline handlers (final argument true) and moves input from the workflow
    /// manager to the SplineHandler. The manager is disabled before the spline handler is enabled;
    /// StopSplineSketching undoes both steps in reverse order.
    /// </summary>
    public void StartSplineSketching()
    {
      UICommandHelper.SetCommandHandlers("EndSpline", new UICommandEventHandler(this.endSplineCommand_Execute), new EventHandler(this.endSplineCommand_Update), true);
      this.EnableHandler((IInteractionHandler) this.NormalWorkflowManager, false);
      this.EnableHandler((IInteractionHandler) this.SplineHandler, true);
    }

    public void StopSplineSketching()
    {
      UICommandHelper.SetCommandHandlers("EndSpline", new UICommandEventHandler(this.endSplineCommand_Execute), new EventHandler(this.endSplineCommand_Update), false);
      this.EnableHandler((IInteractionHandler) this.SplineHandler, false);
      this.EnableHandler((IInteractionHandler) this.NormalWorkflowManager, true);
    }

    /// <summary>
    /// End Spline is enabled only after the SplineHandler has received a click. While this tool or
    /// the spline handler is inactive, the command state is left as it is.
    /// </summary>
    private void endSplineCommand_Update(object sender, EventArgs e)
    {
      if (!this.IsActive)
        return;
      if (!this.SplineHandler.IsEnabled)
        return;
      UICommand uiCommand = (UICommand)sender;
      uiCommand.Enabled = this.SplineHandler.IsClicked;
    }

    /// <summary>
    /// Finishes sketching by aborting the SplineHandler's current mouse operation.
    /// </summary>
    private void endSplineCommand_Execute(object sender, UICommandEventArgs e)
    {
      if (!this.IsActive)
        return;
      if (!this.SplineHandler.IsEnabled)
        return;
      this.SplineHandler.AbortMouseOperation();
    }

    /// <summary>
    /// Each new instance overwrites the shared gap, so an earlier user choice is replaced when
    /// another instance is built. Units is read after base(window), so the window's context units
    /// apply when they exist.
    /// </summary>
    public BrokenViewTool(IInteractionWindow window)
      : base(window)
    {
      if (this.Units.IsMetric)
        BrokenViewTool.defaultGap = 0.01;
      else
        BrokenViewTool.defaultGap = 0.01016;
    }

    /// <summary>
    /// A repeated value returns early, so spline events are never subscribed twice. Removing
    /// through new delegate instances works because delegates compare equal by target and method.
    /// The workflow manager is enabled or disabled to match at the end.
    /// </summary>
    public override bool IsEnabled
    {
      get
      {
        return base.IsEnabled;
      }
      set
      {
        if (value == this.IsEnabled)
          return;
        base.IsEnabled = value;
        // On enable, the shared panel is brought up to date with the static gap, which another
        // instance may have changed.
        if (value)
          this.OnDefaultGapChanged();
        if (value)
        {
          this.SplineHandler.SplineCreated += new EventHandler(this.splineHandler_SplineCreated);
          this.SplineHandler.SplineToBeCreated += new EventHandler(this.splineHandler_SplineToBeCreated);
          this.SplineHandler.SplineSketchingAborted += new EventHandler(this.SplineHandler_SplineSketchingAborted);
        }
        else
        {
          this.SplineHandler.SplineCreated -= new EventHandler(this.splineHandler_SplineCreated);
          this.SplineHandler.SplineToBeCreated -= new EventHandler(this.splineHandler_SplineToBeCreated);
          this.SplineHandler.SplineSketchingAborted -= new EventHandler(this.SplineHandler_SplineSketchingAborted);
        }
        this.EnableHandler((IInteractionHandler) this.NormalWorkflowManager, value);
      }
    }

    /// <summary>
    /// An aborted sketch returns input to the workflow manager and replaces its state with a fresh
    /// initial state. The manager's first break data is not cleared here.
    /// </summary>
    private void SplineHandler_SplineSketchingAborted(object sender, EventArgs e)
    {
      SplineSketchEventArgs splineSketchEventArgs = e as SplineSketchEventArgs;
      if (splineSketchEventArgs == null)
        return;
      this.StopSplineSketching();
      this.NormalWorkflowManager.MoveToState((BrokenViewTool.IBrokenViewStateHandle) new BrokenViewTool.BrokenViewToolInitialState(this.Window));
    }

    public UserControl OptionsPanel
    {
      get
      {
        return (UserControl) BrokenViewToolOptionsPanel.Instance;
      }
    }

    public string OptionsPanelName
    {
      get
      {
        return Resources.BrokenViewToolOptions;
      }
    }

    public event EventHandler PanelChanged;

    protected virtual void OnPanelChanged()
    {
      if (PanelChanged != null)
        PanelChanged((object)this, EventArgs.Empty);
    }

    /// <summary>
    /// Bodies and sketches may be selected; faces and plane curves may not. Every other type
    /// returns an empty bool? and so gets no decision here.
    /// </summary>
    bool? ICustomSelection.IsSelectionAllowed(CustomSelectionType customSelectionType)
    {
      switch (customSelectionType)
      {
        case CustomSelectionType.Body:
          return new bool?(true);
        case CustomSelectionType.Face:
          return new bool?(false);
        case CustomSelectionType.Sketch:
          return new bool?(true);
        case CustomSelectionType.PlaneCurve:
          return new bool?(false);
        default:
          return new bool?();
      }
    }

    public void MenuOpening(MenuEventArgs e)
    {
    }

    /// <summary>
    /// Draws the attachment sprite at the first break point only while a first break exists and the
    /// workflow manager is disabled, for example after StartSplineSketching. While the manager is
    /// enabled, its state draws the preview instead.
    /// </summary>
    bool ICustomRender.Render(IGraphics render, double pixelSize, bool highLight)
    {
      if ((this.NormalWorkflowManager.FirstBreakLocation != null && !this.NormalWorkflowManager.IsEnabled))
        SnapAnnotation.RenderSprite(render, "OblaLio.Resources.DetailViewAttachmentPoint.png", this.NormalWorkflowManager.FirstBreakPoint);
      return true;
    }

    /// <summary>
    /// Detail views cannot be broken; any other non-null view can.
    /// </summary>
    public static bool CanBreakView(IDrawingView view)
    {
      if (view == null)
        return false;
      if (view.IsDetailView)
        return false;
      return true;
    }

    /// <summary>
    /// Only Horizontal maps to the X axis; Vertical and Aligned both give Y.
    /// </summary>
    public static Direction GetCutDirection(BrokenViewCutDirection dir)
    {
      switch (dir)
      {
        case BrokenViewCutDirection.Horizontal:
          return Direction.DirX;
        default:
          return Direction.DirY;
      }
    }

    public void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
    {
      if (!ApplicationHelper.Instance.IsDisco)
        throw new NotImplementedException();
    }

    /// <summary>
    /// The workflow's only state: follows the cursor, previews break lines, filters preselection
    /// and handles both picks. While entered it is pushed as the window's selection post filter, so
    /// IsValid applies to every candidate.
    /// </summary>
    public class BrokenViewToolInitialState : AbstractMouseInteractionHandler, BrokenViewTool.IBrokenViewStateHandle, ICustomRender, IClickInteractionHandler, IMultipleClickInteractionHandler, IInteractionHandler, IDrag, IMouseHandler, ISelectionPostFilter
    {
      private BrokenViewTool.IBrokenViewWorkflowManager manager;
      private Point3D cursorPosition;

      public BrokenViewToolInitialState(IInteractionWindow window)
        : base(window)
      {
      }

      public bool? PreselectionWhileDragging
      {
        get
        {
          return new bool?(true);
        }
      }

      /// <summary>
      /// Enter and Exit must pair. Exit pops the same post filter and drops the preselection
      /// handler that Enter added.
      /// </summary>
      public void Enter(BrokenViewTool.IBrokenViewWorkflowManager manager)
      {
        this.manager = manager;
        this.Window.PushSelectionPostFilter((ISelectionPostFilter) this, true);
        this.Window.PreselectionChanged += new EventHandler(this.Window_PreselectionChanged);
      }

      public void Exit(BrokenViewTool.IBrokenViewWorkflowManager manager)
      {
        this.Window.PopSelectionPostFilter((ISelectionPostFilter) this, true);
        this.Window.PreselectionChanged -= new EventHandler(this.Window_PreselectionChanged);
      }

      private void Window_PreselectionChanged(object sender, EventArgs e)
      {
      }

      public override void EndDrag(ILine cursorRay)
      {
      }

      public override void MouseDown(ILine cursorRay)
      {
      }

      /// <summary>
      /// Keeps the cursor point current on both mouse-move paths; a null cursor ray is ignored.
      /// </summary>
      public override void OnMouseMove(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
      {
        if (cursorRay == null)
          return;
        this.Refresh(cursorRay.Ray);
      }

      public override bool MouseMoved(ILine cursorRay)
      {
        this.Refresh(cursorRay);
        return true;
      }

      private void Refresh(ILine cursorRay)
      {
        this.UpdateCursorPoint(cursorRay);
      }

      private void UpdateCursorPoint(ILine ray)
      {
        Plane.PlaneXY.TryGetPointInPlane(ray, out this.cursorPosition);
      }

      /// <summary>
      /// Reads the preselection point and needs a context, a non-empty point with an approximate
      /// position, a target and that target's view. It prefers an anchor from
      /// PartialDetailViewTool.TryCreateDrawingViewAnchorPoint and otherwise falls back to a
      /// FreePoint at the approximate point carried into model space. paperSpacePt is that point
      /// projected onto sheet XY.
      /// </summary>
      private bool TryGetCurrentAttachmentInformation(out IDerivedGeometry derivedGeometry, out IDrawingView view, out Point3D paperSpacePt)
      {
        derivedGeometry = (IDerivedGeometry) null;
        view = (IDrawingView) null;
        paperSpacePt = Point3D.Origin;
        IInteractionContext currentContext = this.CurrentContext;
        if (currentContext == null)
          return false;
        SelectionPoint preselectionPoint = currentContext.PreselectionPoint;
        if (preselectionPoint.IsEmpty)
          return false;
        Point3D? approximatePoint = preselectionPoint.ApproximatePoint;
        if (!approximatePoint.HasValue)
          return false;
        IEvaluation target = preselectionPoint.Target;
        if (target == null)
          return false;
        view = target.TryGetView();
        if (view == null)
          return false;
        IDerivedPointGeometry derivedPointGeometry;
        Point3D model;
        if (PartialDetailViewTool.TryCreateDrawingViewAnchorPoint(false, false, target, approximatePoint, out derivedPointGeometry, out model))
          derivedGeometry = (IDerivedGeometry) derivedPointGeometry;
        else
          derivedGeometry = (IDerivedGeometry) new FreePoint(view.TransformToModel * approximatePoint.Value);
        paperSpacePt = Plane.PlaneXY.ProjectPoint(approximatePoint.Value).Point;
        return true;
      }

      /// <summary>
      /// Succeeds only when the preselected target yields a through-reference planar geometry and a
      /// non-zero alignment direction. The flip flag and attach point from the orientation lookup
      /// are discarded.
      /// </summary>
      private bool TryGetCurrentAlignmentDerivation(out IDerivedPlanarGeometry alignmentDerivation, out IDrawingView view, out Geometry.Direction alignmentDirection)
      {
        alignmentDerivation = (IDerivedPlanarGeometry) null;
        view = (IDrawingView) null;
        alignmentDirection = Geometry.Direction.Zero;
        IInteractionContext currentContext = this.CurrentContext;
        if (currentContext == null)
          return false;
        SelectionPoint preselectionPoint = currentContext.PreselectionPoint;
        if (preselectionPoint.IsEmpty)
          return false;
        Point3D? approximatePoint = preselectionPoint.ApproximatePoint;
        if (!approximatePoint.HasValue)
          return false;
        IEvaluation target = preselectionPoint.Target;
        if (target == null)
          return false;
        view = target.TryGetView();
        if (view == null)
          return false;
        if (!CrossSectionViewToolInitialState.TryGetThroughRefDerivedPlanarGeometry(approximatePoint.Value, target, view, out alignmentDerivation))
          return false;
        ILine alignmentLine;
        bool flipCutDirection;
        Point3D attachPoint;
        if (!BrokenViewCutOrientation.TryGetAlignmentDirection(view.Context, (IDerivedGeometry) alignmentDerivation, new CutOrientation?(), view.TransformToSheet, out alignmentLine, out flipCutDirection, out attachPoint))
          return false;
        alignmentDirection = alignmentLine.Direction;
        return !alignmentDirection.IsZero;
      }

      /// <summary>
      /// First pick (no FirstBreakLocation yet): Aligned needs an alignment reference under the
      /// cursor in a view compatible with the cursor view. The pick then records the view, location
      /// and sheet point, and starts sketching for FreehandSpline with no stored spline. The second
      /// pick needs a compatible view, then runs ConvertToBrokenViewCommand and resets.
      /// </summary>
      private void ProcessClick(ILine cursorRay)
      {
        IDerivedGeometry derivedGeometry;
        IDrawingView cursorView;
        Point3D paperSpacePt;
        if (!this.TryGetCurrentAttachmentInformation(out derivedGeometry, out cursorView, out paperSpacePt))
          return;
        if (this.manager.FirstBreakLocation == null)
        {
          if (this.manager.Tool.CutDirection == BrokenViewCutDirection.Aligned)
          {
            IDerivedPlanarGeometry alignmentDerivation;
            IDrawingView alignmentView;
            Geometry.Direction alignmentDirection;
            if (!this.TryGetCurrentAlignmentDerivation(out alignmentDerivation, out alignmentView, out alignmentDirection))
              return;
            if (!ConvertToBrokenViewCommand.AreViewsCompatibleForBreak(alignmentView, cursorView))
              return;
            this.manager.AlignmentGeometry = alignmentDerivation;
          }
          this.manager.ViewToBreak = cursorView;
          this.manager.FirstBreakLocation = derivedGeometry;
          this.manager.FirstBreakPoint = paperSpacePt;
          if (this.manager.Tool.CutStyle == BrokenViewCutStyle.FreehandSpline && this.manager.Tool.SplineCurveDefinition == null)
            this.manager.Tool.StartSplineSketching();
        }
        else
        {
          if ((!ConvertToBrokenViewCommand.AreViewsCompatibleForBreak(this.manager.ViewToBreak, cursorView)))
            return;
          BrokenViewTool.IBrokenViewWorkflowManager manager = this.manager;
          IDerivedPlanarGeometry derivedPlanarGeometry = manager.AlignmentGeometry;
          CutOrientation? cutOrientation = new CutOrientation?();
          if (this.manager.Tool.CutDirection == BrokenViewCutDirection.Aligned)
          {
            // An Aligned second pick needs the geometry stored by the first pick; without it the
            // click is ignored.
            if (manager.AlignmentGeometry == null)
              return;
          }
          else
          {
            // Direction and orientation are crossed: Horizontal passes CutOrientation.Vertical and
            // Vertical passes CutOrientation.Horizontal. Non-aligned cuts also pass null alignment
            // geometry, so any stored geometry is ignored.
            if (this.manager.Tool.CutDirection == BrokenViewCutDirection.Horizontal)
              cutOrientation = new CutOrientation?(CutOrientation.Vertical);
            else
              cutOrientation = new CutOrientation?(CutOrientation.Horizontal);
            derivedPlanarGeometry = (IDerivedPlanarGeometry) null;
          }
          ConvertToBrokenViewCommand.Execute(this.Window, manager.FirstBreakPoint, paperSpacePt, manager.ViewToBreak, cursorView, manager.FirstBreakLocation, derivedGeometry, this.manager.Tool.DefaultGap, cutOrientation, derivedPlanarGeometry, this.manager.Tool.SplineCurveDefinition, this.manager.Tool.CutStyle);
          // The tool's spline definition survives the reset, so the next break reuses the same
          // spline shape and skips sketching.
          this.Reset();
        }
      }

      /// <summary>
      /// Clearing FirstBreakLocation sends the workflow back to waiting for a first pick.
      /// FirstBreakPoint keeps its old value, but this type reads it only after a
      /// FirstBreakLocation check or during sketching.
      /// </summary>
      private void Reset()
      {
        this.manager.ViewToBreak = (IDrawingView) null;
        this.manager.FirstBreakLocation = (IDerivedGeometry) null;
        this.manager.AlignmentGeometry = (IDerivedPlanarGeometry) null;
      }

      /// <summary>
      /// Builds up to two preview polylines: one fixed at the first break, if placed, and one
      /// following the cursor. For spline cuts the nominal spline is mapped back with the inverse
      /// of the 1/scale step times the inverse frame transform. For a view at scale 2 the inverse
      /// scales the spline by 2 and places it in the frame at the attach point.
      /// </summary>
      private void GetBreakLines(out ICollection<Point3D[]> breakLines)
      {
        breakLines = (ICollection<Point3D[]>) new List<Point3D[]>();
        IFrame alignmentFrame = null;
        Point3D attachPt = Point3D.Origin;
        if (this.manager.FirstBreakLocation != null && BrokenViewTool.TryGetAlignmentFrame(this.manager.ViewToBreak, this.manager.FirstBreakPoint, this.manager.AlignmentGeometry, this.manager.Tool.CutDirection, out alignmentFrame, out attachPt, out Matrix _))
        {
          ITrimmedCurve curve = null;
          if (this.manager.Tool.SplineCurveDefinition != null && this.manager.Tool.CutStyle == BrokenViewCutStyle.FreehandSpline)
          {
            Matrix m = Matrix.CreateScaleAboutPoint(1.0 / this.manager.ViewToBreak.Scale, Point3D.Origin) * Matrix.CreateTransformToFrame(alignmentFrame.CreateTransformedCopy(Matrix.CreateTranslation(attachPt - alignmentFrame.Origin))).Inverse;
            curve = TrimmedCurve.Create(this.manager.Tool.SplineCurveDefinition, m.Inverse);
          }
          Point3D[] breakLine;
          if (this.TryGetBreakLine(attachPt, this.manager.ViewToBreak, alignmentFrame, this.manager.Tool.CutStyle, curve, out breakLine))
            breakLines.Add(breakLine);
        }
        IDerivedGeometry derivedGeometry;
        IDrawingView cursorView;
        Point3D paperSpacePt;
        if (!this.TryGetCurrentAttachmentInformation(out derivedGeometry, out cursorView, out paperSpacePt))
          return;
        if (this.manager.ViewToBreak != null)
        {
          if ((!ConvertToBrokenViewCommand.AreViewsCompatibleForBreak(this.manager.ViewToBreak, cursorView)))
            return;
        }
        // Once a first pick exists, the cursor preview is drawn in the stored view, so both lines
        // sit in the view being broken.
        if (this.manager.ViewToBreak != null)
          cursorView = this.manager.ViewToBreak;
        IDerivedPlanarGeometry alignmentGeometry = this.manager.AlignmentGeometry;
        // Before an aligned first pick, the alignment comes from the current preselection. The
        // return value is ignored, so whatever the call leaves in alignmentGeometry is used, and
        // for Aligned a missing frame just drops the cursor line.
        if (alignmentGeometry == null)
        {
          IDrawingView alignmentView;
          Geometry.Direction alignmentDirection;
          this.TryGetCurrentAlignmentDerivation(out alignmentGeometry, out alignmentView, out alignmentDirection);
        }
        IFrame cursorFrame = null;
        Point3D cursorAttachPt;
        Matrix cursorTransToCurve;
        if (!BrokenViewTool.TryGetAlignmentFrame(cursorView, paperSpacePt, alignmentGeometry, this.manager.Tool.CutDirection, out cursorFrame, out cursorAttachPt, out cursorTransToCurve))
          return;
        ITrimmedCurve cursorCurve = null;
        if (this.manager.Tool.SplineCurveDefinition != null && this.manager.Tool.CutStyle == BrokenViewCutStyle.FreehandSpline)
        {
          // A null alignmentFrame means no first break has been placed, so the spline is mapped at
          // the cursor's own frame.
          if (alignmentFrame == null)
          {
            Matrix m = Matrix.CreateScaleAboutPoint(1.0 / cursorView.Scale, Point3D.Origin) * Matrix.CreateTransformToFrame(cursorFrame.CreateTransformedCopy(Matrix.CreateTranslation(cursorAttachPt - cursorFrame.Origin))).Inverse;
            cursorCurve = TrimmedCurve.Create(this.manager.Tool.SplineCurveDefinition, m.Inverse);
          }
          else
          {
            // With a first break placed, the cursor spline is the first-break spline moved along
            // the first frame's X axis to where the cursor frame origin projects. That keeps both
            // previews the same shape and orientation.
            Matrix m = Matrix.CreateScaleAboutPoint(1.0 / cursorView.Scale, Point3D.Origin) * Matrix.CreateTransformToFrame(alignmentFrame.CreateTransformedCopy(Matrix.CreateTranslation(attachPt - alignmentFrame.Origin))).Inverse;
            cursorCurve = TrimmedCurve.Create(TrimmedCurve.Create(this.manager.Tool.SplineCurveDefinition, m.Inverse), Matrix.CreateTranslation(new Line(alignmentFrame.Origin, alignmentFrame.DirX).ProjectPoint(cursorFrame.Origin).Point - alignmentFrame.Origin));
          }
        }
        Point3D[] cursorBreakLine;
        if (!this.TryGetBreakLine(cursorAttachPt, cursorView, cursorFrame, this.manager.Tool.CutStyle, cursorCurve, out cursorBreakLine))
          return;
        breakLines.Add(cursorBreakLine);
      }

      public override void StartClick(ILine cursorRay)
      {
        this.ProcessClick(cursorRay);
      }

      public override void Click(ILine cursorRay)
      {
        this.ProcessClick(cursorRay);
      }

      public bool CanAcceptHandleMessages
      {
        get
        {
          return false;
        }
      }

      public bool AllowBodySelection
      {
        get
        {
          return false;
        }
      }

      public bool AllowSketchSelection
      {
        get
        {
          return false;
        }
      }

      public bool AllowPreselection
      {
        get
        {
          return true;
        }
      }

      /// <summary>
      /// Null targets and drawing views pass, and broken view cut handles never pass. Once a view
      /// is chosen, targets in views not compatible for breaking with it are filtered out.
      /// </summary>
      public bool IsValid(IEvaluation target, bool preselection)
      {
        if ((target == null))
          return true;
        if (target is IDrawingView)
          return true;
        if (target is IBrokenViewCutHandle)
          return false;
        IDrawingView view = target.TryGetView();
        if ((view != null && this.manager.ViewToBreak != null && !ConvertToBrokenViewCommand.AreViewsCompatibleForBreak(this.manager.ViewToBreak, view)))
          return false;
        return true;
      }

      /// <summary>
      /// A spline style with a curve traces that curve. Otherwise a point curve at the attach
      /// point, with the frame's DirY, is passed to the helper for the straight cut. A null view or
      /// frame gives no line.
      /// </summary>
      private bool TryGetBreakLine(Point3D attachPt, IDrawingView view, IFrame alignmentFrame, BrokenViewCutStyle style, ITrimmedCurve curve, out Point3D[] breakLine)
      {
        breakLine = (Point3D[]) null;
        if (view == null || alignmentFrame == null)
          return false;
        if (style == BrokenViewCutStyle.FreehandSpline && curve != null)
          return BrokenViewHelper.TryGetTrimmedPolyline(alignmentFrame.DirY, curve, view, out breakLine);
        return BrokenViewHelper.TryGetTrimmedPolyline(alignmentFrame.DirY, TrimmedCurve.Create((ICurve) new PointGeometryCurve(attachPt)), view, out breakLine);
      }

      /// <summary>
      /// Recomputes both previews on every render and draws them as open blue polylines one unit
      /// wide.
      /// </summary>
      public bool Render(IGraphics render, double pixelSize, bool highLight)
      {
        ICollection<Point3D[]> breakLines;
        this.GetBreakLines(out breakLines);
        foreach (Point3D[] points in (IEnumerable<Point3D[]>) breakLines)
          render.DrawPolyline(points, false, Color.Blue, 1f);
        return false;
      }
    }

    /// <summary>
    /// Holds the pick data shared across states and forwards each input, render and selection query
    /// to CurrentState. The casts hold because IBrokenViewStateHandle inherits every interface cast
    /// to here.
    /// </summary>
    public class BrokenViewWorkflowManager : AbstractMouseInteractionHandler, ICustomRender, BrokenViewTool.IBrokenViewWorkflowManager, IDrawingInteractionHandler, IInteractionHandler, IDrag
    {
      private BrokenViewTool.IBrokenViewStateHandle currentState;
      private BrokenViewTool.IBrokenViewStateHandle previousState;
      private BrokenViewTool tool;
      private IDerivedGeometry firstBreakLocation;
      private IDerivedGeometry secondBreakLocation;
      private IDrawingView viewToBreak;
      private IDerivedPlanarGeometry alignmentGeometry;
      private Point3D firstBreakPoint;
      /// <summary>
      /// True only after a disable has exited the current state. It starts false because the
      /// constructor's MoveToState has already entered that state.
      /// </summary>
      private bool currentStateExited;

      public BrokenViewWorkflowManager(IInteractionWindow window, BrokenViewTool tool)
        : base(window)
      {
        this.tool = tool;
        // The initial state is entered right away, so its post filter is pushed when the manager
        // is built, before any enable call.
        this.MoveToState((BrokenViewTool.IBrokenViewStateHandle) new BrokenViewTool.BrokenViewToolInitialState(window));
      }

      public BrokenViewTool Tool
      {
        get
        {
          return this.tool;
        }
      }

      public IDerivedPlanarGeometry AlignmentGeometry
      {
        get
        {
          return this.alignmentGeometry;
        }
        set
        {
          this.alignmentGeometry = value;
        }
      }

      public IDrawingView ViewToBreak
      {
        get
        {
          return this.viewToBreak;
        }
        set
        {
          this.viewToBreak = value;
        }
      }

      public Point3D FirstBreakPoint
      {
        get
        {
          return this.firstBreakPoint;
        }
        set
        {
          this.firstBreakPoint = value;
        }
      }

      public IDerivedGeometry FirstBreakLocation
      {
        get
        {
          return this.firstBreakLocation;
        }
        set
        {
          this.firstBreakLocation = value;
        }
      }

      public IDerivedGeometry SecondBreakLocation
      {
        get
        {
          return this.secondBreakLocation;
        }
        set
        {
          this.secondBreakLocation = value;
        }
      }

      /// <summary>
      /// Disabling exits the current state, which pops its selection filter and preselection
      /// handler. Enabling re-enters only a state exited that way, so the state entered by the
      /// constructor is not entered twice; a repeated value leaves the state as it is.
      /// </summary>
      public override bool IsEnabled
      {
        get
        {
          return base.IsEnabled;
        }
        set
        {
          bool wasEnabled = base.IsEnabled;
          base.IsEnabled = value;
          BrokenViewTool.IBrokenViewStateHandle currentState = this.CurrentState;
          if (currentState != null && value != wasEnabled && value == this.currentStateExited)
          {
            if (value)
              currentState.Enter((BrokenViewTool.IBrokenViewWorkflowManager) this);
            else
              currentState.Exit((BrokenViewTool.IBrokenViewWorkflowManager) this);
            this.currentStateExited = !value;
          }
          // Reset on every write to IsEnabled, whether or not the enabled state changed.
          GraphicsSceneContext.SuspendClippedBodyDisplays = false;
        }
      }

      public override void Click(ILine cursorRay)
      {
        ((IClickInteractionHandler) this.CurrentState).Click(cursorRay);
      }

      public override void MouseDown(ILine cursorRay)
      {
        ((IInteractionHandler) this.CurrentState).MouseDown(cursorRay);
      }

      public override bool MouseMoved(ILine cursorRay)
      {
        return ((IInteractionHandler) this.CurrentState).MouseMoved(cursorRay);
      }

      public override bool AbortMouseOperation()
      {
        return ((IInteractionHandler) this.CurrentState).AbortMouseOperation();
      }

      public override bool DoubleClick(MouseEventArgs e)
      {
        return ((IMultipleClickInteractionHandler) this.CurrentState).DoubleClick(e);
      }

      public override void EndDrag(ILine cursorRay)
      {
        ((IInteractionHandler) this.CurrentState).EndDrag(cursorRay);
      }

      public override void StartClick(ILine cursorRay)
      {
        ((IClickInteractionHandler) this.CurrentState).StartClick(cursorRay);
      }

      public override void OnMouseMove(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
      {
        ((IMouseHandler) this.CurrentState).OnMouseMove(eventArgs, cursorRay);
      }

      public override ICollection<Point3D[]> GetRendering(IGraphics render, double pixelSize)
      {
        return ((IInteractionHandler) this.CurrentState).GetRendering(render, pixelSize);
      }

      public override ICollection<Point3D[]> GetRendering(IGraphics render, double pixelSize, out LineAppearance renderingType)
      {
        return ((IInteractionHandler) this.CurrentState).GetRendering(render, pixelSize, out renderingType);
      }

      public bool AllowBodySelection
      {
        get
        {
          return this.CurrentState.AllowBodySelection;
        }
      }

      public bool AllowSketchSelection
      {
        get
        {
          return this.CurrentState.AllowSketchSelection;
        }
      }

      public bool AllowPreselection
      {
        get
        {
          return this.CurrentState.AllowPreselection;
        }
      }

      public BrokenViewTool.IBrokenViewStateHandle CurrentState
      {
        get
        {
          return this.currentState;
        }
        set
        {
          this.currentState = value;
        }
      }

      public BrokenViewTool.IBrokenViewStateHandle PreviousState
      {
        get
        {
          return this.previousState;
        }
        set
        {
          this.previousState = value;
        }
      }

      /// <summary>
      /// Exits the old state before entering the new one, so post filters are popped and pushed in
      /// stack order. The replaced state is kept as PreviousState.
      /// </summary>
      public void MoveToState(BrokenViewTool.IBrokenViewStateHandle newState)
      {
        if (this.CurrentState != null)
          this.CurrentState.Exit((BrokenViewTool.IBrokenViewWorkflowManager) this);
        this.PreviousState = this.CurrentState;
        this.CurrentState = newState;
        newState.Enter((BrokenViewTool.IBrokenViewWorkflowManager) this);
      }

      public override bool ProcessEscape()
      {
        return this.CurrentState.ProcessEscape();
      }

      public bool Render(IGraphics render, double pixelSize, bool highLight)
      {
        return ((ICustomRender) this.CurrentState).Render(render, pixelSize, highLight);
      }

      /// <summary>
      /// A state that does not implement IDrawingInteractionHandler, such as
      /// BrokenViewToolInitialState, leaves section geometry selectable in every view.
      /// </summary>
      public bool IsDrawingViewSectionGeometrySelectable(IDrawingView view)
      {
        IDrawingInteractionHandler currentState = this.CurrentState as IDrawingInteractionHandler;
        return currentState == null || currentState.IsDrawingViewSectionGeometrySelectable(view);
      }

      /// <summary>
      /// Same default as the section check: model geometry is selectable unless the current state
      /// says otherwise.
      /// </summary>
      public bool IsDrawingViewModelGeometrySelectable(IDrawingView view)
      {
        IDrawingInteractionHandler currentState = this.CurrentState as IDrawingInteractionHandler;
        return currentState == null || currentState.IsDrawingViewModelGeometrySelectable(view);
      }
    }

    /// <summary>
    /// Joins every handler interface the manager forwards to, so each cast in
    /// BrokenViewWorkflowManager works for any state.
    /// </summary>
    public interface IBrokenViewStateHandle : ICustomRender, IClickInteractionHandler, IMultipleClickInteractionHandler, IInteractionHandler, IDrag, IMouseHandler
    {
      void Enter(BrokenViewTool.IBrokenViewWorkflowManager manager);

      void Exit(BrokenViewTool.IBrokenViewWorkflowManager manager);

      bool ProcessEscape();

      bool CanAcceptHandleMessages { get; }

      bool? PreselectionWhileDragging { get; }

      bool AllowBodySelection { get; }

      bool AllowSketchSelection { get; }

      bool AllowPreselection { get; }
    }

    /// <summary>
    /// Gives states the shared pick data, the owning tool and state switching without tying them to
    /// the concrete manager.
    /// </summary>
    public interface IBrokenViewWorkflowManager
    {
      BrokenViewTool.IBrokenViewStateHandle CurrentState { get; set; }

      BrokenViewTool.IBrokenViewStateHandle PreviousState { get; set; }

      void MoveToState(BrokenViewTool.IBrokenViewStateHandle newState);

      BrokenViewTool Tool { get; }

      IDerivedGeometry FirstBreakLocation { get; set; }

      IDerivedGeometry SecondBreakLocation { get; set; }

      Point3D FirstBreakPoint { get; set; }

      IDerivedPlanarGeometry AlignmentGeometry { get; set; }

      IDrawingView ViewToBreak { get; set; }

      bool ProcessEscape();

      bool AllowBodySelection { get; }

      bool AllowSketchSelection { get; }
    }
  }
}
