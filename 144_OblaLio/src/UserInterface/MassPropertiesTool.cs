/*
 * Measures the selection in one interaction window and shows the results as text fields, HUD rows
 * and clipboard text. It computes one of three result sets: projected area onto planar secondary
 * selections, section properties of a planar face or closed loop of section curves, or mass
 * properties of bodies, meshes and beams. Selection events pass through the post filter, the
 * pickbox plugin and WindowOnSelectionChanging, which lift picks to their owning body or mesh and
 * expand parts and components. window_SelectionChanged and Session_Updated then call
 * ProcessSelection. Setting IsEnabled to true subscribes every handler and measures the current
 * selection, so it must happen before the other members are used.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Journal;
using OblaLio.Modeler;
using OblaLio.Numeric;
using OblaLio.Sketch;
using OblaLio.SessionCore;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
  /// <summary>
  /// Per-window tool state lives in instance fields. SelectionMode and AltSelectionMode decide what
  /// a click picks. The cached* fields hold the section face between calls. The lastTotal* fields
  /// hold the projected-area totals that journal validation reads. Only showProjectedArea and the
  /// cursors are static, so those are shared by every instance.
  /// </summary>
  public class MassPropertiesTool : WindowTool, IHasToolOptions, IMassPropertiesTool, ISelectionPostFilter,
    IToolGuide, IJournalValidateClassProvider, ICustomRenderAfterSelection, IMiniToolbar,
    IHasToolHints, IHasUnits, ICustomCursor, IHasExpandedHudViewModelInfo, IHasHudViewModelInfo, IMeasurementTool
  {
    /// <summary>
    /// Primary pick mode. SelectBodies measures mass properties of bodies, meshes and beam sketch
    /// curves. SelectFaces measures section properties of one planar face or a closed set of
    /// section curves. It also changes the pickbox filter, hint, cursor and post-filter rules.
    /// </summary>
    private enum MassToolSelectMode
    {
      SelectBodies,
      SelectFaces
    }

    /// <summary>
    /// What an alternate pick (Window.NextSelectionAlt) targets. SelectOrigin takes a coordinate
    /// system or axis, whose frame becomes the reference for moments or section axes.
    /// SelectDatumPlane takes a plane or drawing view used for projected area.
    /// </summary>
    private enum MassToolAltSelectMode
    {
      SelectOrigin,
      SelectDatumPlane
    }
    /// <summary>
    /// Filled by ProcessSelection only when ApplicationHelper.Instance.IsDisco is true. Each tuple
    /// is the field caption, the formatted value, the derived value, and a flag that is true when
    /// that value has determinants in its context. It is cleared at the start of every
    /// ProcessSelection run.
    /// </summary>
    private readonly List<Tuple<string, string, IDerivedValue, bool>> measurementsValues = new List<Tuple<string, string, IDerivedValue, bool>>();

    #region IHasToolOptions Members and OptionsPanelGroup

    public UserControl OptionsPanel
    {
      get { throw new NotImplementedException(); }
    }

    public string OptionsPanelName
    {
      get
      {
        return Properties.Resources.MassPropertiesToolOptionsTitle;
      }
    }

    /// <summary>
    /// Created on enable and disposed on disable by InitializeToolOptions.
    /// optionsGroup_ValueChanged, Session_Updated and the HUD handlers read and write its precision
    /// and unit controls, so they expect it to be non-null.
    /// </summary>
    private MeasureToolOptionsPanelGroup measureOptionsGroup;
    /// <summary>
    /// Only built for non-viewer licenses, so it stays null in viewer mode; the disable path checks
    /// for that before disposing.
    /// </summary>
    private MassPropertiesToolOptionsPanelGroup massOptionsGroup;
    public event EventHandler PanelChanged;

    protected virtual void OnPanelChanged()
    {
      if (PanelChanged != null)
        PanelChanged(this, EventArgs.Empty);
    }

    /// <summary>
    /// The enable and disable calls must be paired. The disable branch dereferences
    /// measureOptionsGroup without a null check, so calling it with enable false before any enable
    /// call would throw.
    /// </summary>
    public void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
    {
      if (enable)
      {
        if (!License.Instance.IsViewer)
          massOptionsGroup = new MassPropertiesToolOptionsPanelGroup(optionsPanel, this);

        // The panel receives the document's small and large length-scale flags. Its precision
        // controls are then seeded from the saved user settings, so precision carries over between
        // sessions.
        measureOptionsGroup = new MeasureToolOptionsPanelGroup(optionsPanel, this, false, Window.RootContext.Units.IsLengthScaleSmall, Window.RootContext.Units.IsLengthScaleLarge);
        measureOptionsGroup.AngularPrecisionOverride.SetValue(UserSettings.Default.MeasureAngularPrecision);
        measureOptionsGroup.LengthPrecisionOverride.SetValue(UserSettings.Default.MeasureLengthPrecision);
        // The units control shows the tool's own override when one was chosen earlier. Otherwise
        // it shows the document's length type, both combined with the document's length scale.
        measureOptionsGroup.UnitsOverride.Value = MeasureToolOptionsPanelGroup.GetCurrentUnitOverride(UnitsOverride ?? Window.RootContext.Units.LengthProperties.Type, Window.RootContext.Units.LengthProperties.LengthScale);
      }

      // On disable, the precision values are written back to user settings before the group is
      // disposed. After disposal the controls can no longer be read.
      if (enable)
        measureOptionsGroup.ValueChanged += optionsGroup_ValueChanged;
      else
      {
        // Save values to user settings
        UserSettings.Default.MeasureAngularPrecision = measureOptionsGroup.AngularPrecisionOverride.GetIntegerValue();
        UserSettings.Default.MeasureLengthPrecision = measureOptionsGroup.LengthPrecisionOverride.GetIntegerValue();

        measureOptionsGroup.ValueChanged -= optionsGroup_ValueChanged;
        measureOptionsGroup.Dispose();
        measureOptionsGroup = null;

        if (massOptionsGroup != null)
        {
          massOptionsGroup.Dispose();
          massOptionsGroup = null;
        }
      }
    }
    #endregion

    #region Override ToolGuide
    /// <summary>
    /// Loaded once by the static constructor from resources embedded in the executing assembly. The
    /// Cursor property returns them by current mode.
    /// </summary>
    private static ColorCursor selectBodyCursor;
    private static ColorCursor selectOriginCursor;
    private static ColorCursor selectProjectionPlaneCursor;
    private static ColorCursor selectFaceCursor;
    #endregion

    /// <summary>
    /// Preview textures from the last projected-area calculation. Render draws them, ClearPreview
    /// disposes their graphics and resets the list to null, and ProcessSelection and
    /// ExecuteShowProjectedArea refill it.
    /// </summary>
    List<CreateImageCommandInfo> projectedAreaPreview = null;

    /// <summary>
    /// Sets InertiaString to "I", the prefix for the section moment labels built by
    /// BuildBeamInertiaTensorString. It also loads the four mode cursors from embedded resources
    /// before any instance exists.
    /// </summary>
    static MassPropertiesTool()
    {
      InertiaString = "I";
      Assembly asm = Assembly.GetExecutingAssembly();
      selectBodyCursor = new ColorCursor(asm, "OblaLio.Resources.MassPropSelectBody.cur");
      selectOriginCursor = new ColorCursor(asm, "OblaLio.Resources.SelectOrigin.cur");
      selectProjectionPlaneCursor = new ColorCursor(asm, "OblaLio.Resources.MassPropSelectProjectionPlane.cur");
      selectFaceCursor = new ColorCursor(asm, "OblaLio.Resources.MassPropSelectFace.cur");
    }

    /// <summary>
    /// Snapshot of the selection points taken when the tool is enabled under the current legacy
    /// behavior. CancelInteraction restores it, minus deleted points, when the tool sits above
    /// another tool on the stack.
    /// </summary>
    ICollection<SelectionPoint> savedSelection;
    /// <summary>
    /// True when the tool was entered over a PullTool or TransformTool (second entry on the tool
    /// stack) with a non-empty selection. It is passed to each MeasureToolTextBox that
    /// ProcessSelection creates.
    /// </summary>
    bool inPullMoveMeasure = false;

    public List<Tuple<string, string, IDerivedValue, bool>> MeasurementsValues
    {
      get
      {
        return measurementsValues;
      }
    }

    /// <summary>
    /// Chooses the hint with the same precedence as the cursor. An active alternate mode wins:
    /// datum plane gives the projection-plane hint, and origin gives the body or face
    /// coordinate-system hint. Without an alternate mode the hint follows SelectionMode.
    /// </summary>
    string IHasToolHints.Hint
    {
      get
      {
        MassToolAltSelectMode? altSelectModeNow = GetCurrentAltSelectMode();
        if (altSelectModeNow.HasValue)
        {
          if (altSelectModeNow.Value == MassToolAltSelectMode.SelectDatumPlane)
            return Properties.Resources.MassSelectProjectionPlaneHint;

          if (SelectionMode == MassToolSelectMode.SelectBodies)
            return Properties.Resources.SelectCoordSystemOrAxis;
          return Properties.Resources.MassSelectCoordSysHint;
        }
        if (SelectionMode == MassToolSelectMode.SelectBodies)
          return Properties.Resources.MassSelectBodiesHint;
        return Properties.Resources.MassSelectFaceHint;
      }
    }

    /// <summary>
    /// Returns null unless the next pick is an alternate pick. Otherwise precedence is: face mode
    /// always means origin, then an explicit choice from the tool guide, then the preselected
    /// object. In body mode a planar preselection means datum plane, and a coordinate system or
    /// axis means origin. Everything else falls back to datum plane.
    /// </summary>
    private MassToolAltSelectMode? GetCurrentAltSelectMode()
    {
      if (!Window.NextSelectionAlt)
        return null;
      if (SelectionMode == MassToolSelectMode.SelectFaces)
        return MassToolAltSelectMode.SelectOrigin;
      if (AltSelectionMode != null)
        return AltSelectionMode.Value;
      IInteractionContext context = CurrentContext;
      if (context != null)
      {
        IEvaluation preselection = context.Preselection;
        if (preselection != null)
        {
          IEvaluation eval;
          IPlane plane;
          if (SelectionMode == MassToolSelectMode.SelectBodies && GetPlanarEvalAndPlane(preselection, out eval, out plane))
            return MassToolAltSelectMode.SelectDatumPlane;
          if (preselection is ICoordinateSystem || preselection is ICoordinateSystemAxis)
            return MassToolAltSelectMode.SelectOrigin;
        }
      }
      return MassToolAltSelectMode.SelectDatumPlane;
    }

    /// <summary>
    /// Starts as SelectBodies, the first enum member, so the pickbox plugin built from GetFilter at
    /// construction uses the body filter.
    /// </summary>
    private MassToolSelectMode SelectionMode;
    /// <summary>
    /// Explicit alternate choice made from the tool guide. window_SelectionChanged clears it after
    /// every selection change, so it applies to one pick; the face and body mode commands also
    /// clear it.
    /// </summary>
    private MassToolAltSelectMode? AltSelectionMode = null;

    /// <summary>
    /// Arms a one-shot alternate pick that targets a coordinate system or axis. It sets the mode
    /// before the window flag, so GetCurrentAltSelectMode sees the choice as soon as
    /// NextSelectionAlt is true.
    /// </summary>
    private void ToolGuideMassToolOriginSelect_Execute(object sender, UICommandEventArgs e)
    {
      if (!IsActive)
        return;
      AltSelectionMode = MassToolAltSelectMode.SelectOrigin;
      Window.NextSelectionAlt = true;
    }

    /// <summary>
    /// Keeps the button hint in step with the mode: body mode accepts a coordinate system or axis,
    /// face mode only a coordinate system. The hint is assigned only when it differs, and the
    /// button is checked while the effective alternate mode is origin.
    /// </summary>
    private void ToolGuideMassToolOriginSelect_Update(object sender, EventArgs e)
    {
      if (!IsActive)
        return;
      UICommand cmd = (UICommand)sender;
      string hint = cmd.Hint;
      if (SelectionMode == MassToolSelectMode.SelectBodies)
        hint = Properties.Resources.SelectCoordSystemOrAxis;
      else
        hint = Properties.Resources.SelectCoordSystem;
      if (cmd.Hint != hint)
        cmd.Hint = hint;
      MassToolAltSelectMode? altSelectModeNow = GetCurrentAltSelectMode();
      cmd.Checked = altSelectModeNow.HasValue && altSelectModeNow.Value == MassToolAltSelectMode.SelectOrigin;
    }

    /// <summary>
    /// Arms a one-shot alternate pick for a projection plane. This only has an effect in body mode,
    /// because GetCurrentAltSelectMode returns origin whenever face mode is active.
    /// </summary>
    private void ToolGuideMassToolDatumSelect_Execute(object sender, UICommandEventArgs e)
    {
      if (!IsActive)
        return;
      AltSelectionMode = MassToolAltSelectMode.SelectDatumPlane;
      Window.NextSelectionAlt = true;
    }

    /// <summary>
    /// Disables the datum button in face mode, matching GetCurrentAltSelectMode, which never yields
    /// datum plane there. The button is checked while the effective alternate mode is datum plane.
    /// </summary>
    private void ToolGuideMassToolDatumSelect_Update(object sender, EventArgs e)
    {
      if (!IsActive)
        return;
      UICommand cmd = (UICommand)sender;
      bool isEnabled = (SelectionMode == MassToolSelectMode.SelectBodies);
      if (cmd.Enabled != isEnabled)
        cmd.Enabled = isEnabled;
      MassToolAltSelectMode? altSelectModeNow = GetCurrentAltSelectMode();
      cmd.Checked = altSelectModeNow.HasValue && altSelectModeNow.Value == MassToolAltSelectMode.SelectDatumPlane;
    }

    /// <summary>
    /// Adds or removes the four tool-guide command handlers as a group. IsEnabled calls it with the
    /// same flag on enable and disable so registrations stay balanced.
    /// </summary>
    protected virtual void SetCommandHandlers(bool add)
    {
      UICommandHelper.SetCommandHandlers("ToolGuideMassToolNormalSelect", ToolGuideMassToolNormalSelect_Execute, ToolGuideMassToolNormalSelect_Update, add);
      UICommandHelper.SetCommandHandlers("ToolGuideMassToolFaceSelect", ToolGuideMassToolFaceSelect_Execute, ToolGuideMassToolFaceSelect_Update, add);
      UICommandHelper.SetCommandHandlers("ToolGuideMassToolDatumSelect", ToolGuideMassToolDatumSelect_Execute, ToolGuideMassToolDatumSelect_Update, add);
      UICommandHelper.SetCommandHandlers("ToolGuideMassToolOriginSelect", ToolGuideMassToolOriginSelect_Execute, ToolGuideMassToolOriginSelect_Update, add);
    }

    /// <summary>
    /// Switches to section-properties picking. It cancels any armed alternate pick and rebuilds the
    /// pickbox filter, which in face mode depends on whether a sketching plane is active.
    /// </summary>
    private void ToolGuideMassToolFaceSelect_Execute(object sender, UICommandEventArgs e)
    {
      if (!IsActive)
        return;
      Window.NextSelectionAlt = false;
      SelectionMode = MassToolSelectMode.SelectFaces;
      SectionSketchPlugin.Filter = GetFilter();
      AltSelectionMode = null;
    }

    /// <summary>
    /// The face button shows as checked only while face mode is active and no alternate pick is
    /// armed.
    /// </summary>
    private void ToolGuideMassToolFaceSelect_Update(object sender, EventArgs e)
    {
      if (!IsActive)
        return;
      ((UICommand)sender).Checked = (SelectionMode == MassToolSelectMode.SelectFaces && !Window.NextSelectionAlt);
    }

    /// <summary>
    /// Switches back to body picking, cancelling any armed alternate pick and restoring the
    /// component, body and surface pickbox filter.
    /// </summary>
    private void ToolGuideMassToolNormalSelect_Execute(object sender, UICommandEventArgs e)
    {
      if (!IsActive)
        return;
      Window.NextSelectionAlt = false;
      SelectionMode = MassToolSelectMode.SelectBodies;
      SectionSketchPlugin.Filter = GetFilter();
      AltSelectionMode = null;
    }

    private void ToolGuideMassToolNormalSelect_Update(object sender, EventArgs e)
    {
      if (!IsActive)
        return;
      ((UICommand)sender).Checked = (SelectionMode == MassToolSelectMode.SelectBodies && !Window.NextSelectionAlt);
    }

    #region IToolGuide Members
    /// <summary>
    /// Builds the tool-guide buttons. The mode pair is always present. The datum and origin pair is
    /// added only for non-viewer licenses. The advanced-parameter completion button is added only
    /// when an IAdvancedParameterTool is somewhere on the tool stack.
    /// </summary>
    public void InitializeToolGuideDialog(IToolGuideDialog dialog)
    {
      dialog.AddButtonGroup(new UICommand[]
        {
          UICommandManager.Instance.GetUICommand("ToolGuideMassToolNormalSelect"),
          UICommandManager.Instance.GetUICommand("ToolGuideMassToolFaceSelect"),
        });
      if (!License.Instance.IsViewer)
      {
        dialog.AddButtonGroup(new UICommand[]
          {
            UICommandManager.Instance.GetUICommand("ToolGuideMassToolDatumSelect"),
            UICommandManager.Instance.GetUICommand("ToolGuideMassToolOriginSelect")
          });
      }
      if (Window.ToolStack.Any(p => p is IAdvancedParameterTool))
      {
        UICommand advancedCallbackUICommand = UICommandManager.Instance.GetUICommand("AdvParamComplete");
        dialog.AddButtonGroup(new UICommand[] { advancedCallbackUICommand });
      }

    }
    public bool Locked { get { return false; } }
    public event EventHandler Reset;
    public void ResetToolGuide()
    {
      if (Reset != null)
        Reset(this, EventArgs.Empty);
    }
    #endregion



    /// <summary>
    /// Registering the pickbox plugin here forces the lazy SectionSketchPlugin getter, so the
    /// plugin is built with the body-mode filter before the tool is enabled.
    /// </summary>
    public MassPropertiesTool(IInteractionWindow window)
      : base(window)
    {
      RegisterPlugin(SectionSketchPlugin);
    }

    /// <summary>
    /// Length type chosen in the options panel, or null to follow the document. Units passes it to
    /// MeasureTool.GetOverrideUnits.
    /// </summary>
    private Nullable<LengthType> unitsOverride = null;
    /// <summary>
    /// Document length type seen at the previous session update. Session_Updated uses it to detect
    /// a change of document units.
    /// </summary>
    private Nullable<LengthType> lastDocumentLengthType = null;
    private Nullable<LengthType> UnitsOverride
    {
      get
      {
        return unitsOverride;
      }
      set
      {
        unitsOverride = value;
      }
    }

    /// <summary>
    /// Static, so the projected-area overlay toggle is shared by all instances and survives
    /// disabling and re-enabling the tool.
    /// </summary>
    private static bool showProjectedArea = false;
    /// <summary>
    /// Per-instance toggle for the bounding-box extents row. Flipping it does not re-measure; the
    /// change shows at the next ProcessSelection.
    /// </summary>
    private bool displayExtents = false;

    private void MeasureToolDisplayExtents_Execute(object sender, EventArgs args)
    {
      displayExtents = !displayExtents;
    }

    private void MeasureToolDisplayExtents_Update(object sender, EventArgs args)
    {
      ((UICommand)sender).Checked = displayExtents;
    }

    /// <summary>
    /// Enabled only when an advanced-parameter tool is on the active window's stack and its measure
    /// script is non-empty and passes ParameterScriptHelper.IsMeasureScriptValid against the active
    /// document.
    /// </summary>
    private void AdvParamCompleteCommand_Update(object sender, EventArgs e)
    {
      UICommand cmd = (UICommand)sender;
      IAdvancedParameterTool advancedTool = (IAdvancedParameterTool)InteractionWindow.ActiveWindow.ToolStack.FirstOrDefault(p => p is IAdvancedParameterTool);

      if (advancedTool != null)
      {
        cmd.Enabled = !string.IsNullOrEmpty(advancedTool.MeasureScript) && ParameterScriptHelper.IsMeasureScriptValid(InteractionWindow.ActiveWindow.Document, advancedTool.MeasureScript);
      }
      else
      {
        cmd.Enabled = false;
      }
    }

    /// <summary>
    /// Pops the top tool off the window's tool stack, which returns control to the
    /// advanced-parameter tool below.
    /// </summary>
    private void AdvParamCompleteCommand_Execute(object sender, UICommandEventArgs e)
    {
      SetToolCommand.Execute(Window, null, null, SetToolOperation.Pop);
    }


    #region Tool Members

    /// <summary>
    /// Axis cylinder and cone sizes passed to the draw helpers by RenderAfterSelection.
    /// </summary>
    private const int cylinderLength = 50;
    private const int coneLength = 15;

    /// <summary>
    /// Toggling runs a fixed sequence. First command handlers, then the section cache, then window,
    /// session and scene events, then the selection post filter. On enable the current selection is
    /// refiltered and measured; on disable the text renderer and preview are removed. Event
    /// subscriptions are paired add/remove on the same flag, so setting the same value twice is
    /// ignored to avoid double subscription.
    /// </summary>
    public override bool IsEnabled
    {
      get
      {
        return base.IsEnabled;
      }
      set
      {
        if (value == IsEnabled)
          return;
        base.IsEnabled = value;

        InitializeUICommands(value);

        IInteractionWindow window = Window;
        // Resetting here disposes any temporary section body from an earlier session of the tool,
        // so stale geometry is not reused.
        ResetSectionCache();

        if (value)    
          window.SelectionChanged += window_SelectionChanged;
        else
          window.SelectionChanged -= window_SelectionChanged;

        if (value)
          window.Session.Updated += Session_Updated;
        else
          window.Session.Updated -= Session_Updated;

        if (value)
          window.SelectionChanging += WindowOnSelectionChanging;
        else
          window.SelectionChanging -= WindowOnSelectionChanging;

        if (value)
          window.SelectionReset += WindowOnSelectionReset;
        else
          window.SelectionReset -= WindowOnSelectionReset;

        if (value)
          window.PreselectionHitListChanged += window_PreselectionHitListChanged;
        else
          window.PreselectionHitListChanged -= window_PreselectionHitListChanged;

        if (value)
          InteractionWindow.ActiveWindowChanged += InteractionWindow_ActiveWindowChanged;
        else
          InteractionWindow.ActiveWindowChanged -= InteractionWindow_ActiveWindowChanged;

        // Pushing the post filter makes the window consult ISelectionPostFilter.IsValid for every
        // later pick while the tool is enabled.
        if (value)
          window.PushSelectionPostFilter(this, true);
        else
          window.PopSelectionPostFilter(this, true);


        // Removal with a new delegate instance works because delegates compare equal by target and
        // method.
        if (value)
          Window.SectionModeChanged += new EventHandler<ValueChangedEventArgs<SectionMode>>(SectionModeChanged);
        else
          Window.SectionModeChanged -= new EventHandler<ValueChangedEventArgs<SectionMode>>(SectionModeChanged);

        if (value)
        {
          // Under the current legacy behavior the incoming selection is saved first, so
          // CancelInteraction can restore it when leaving a pull or move measurement.
          if (LegacyBehavior.IsCurrent(1.26))
          {
            //record for tool state
            savedSelection = CurrentContext.SelectionPoints;
            inPullMoveMeasure = Window.ToolStack.Count > 1 && (Window.ToolStack[1] is PullTool || Window.ToolStack[1] is TransformTool) && CurrentContext.Selection.Count > 0; 

            //clear selection to avoid filtering in RefilterSelectionSet
            if (inPullMoveMeasure)
            {
              // Emptying the selection before the refilter below stops the pull or move selection
              // from being expanded into bodies by RefilterSelectionSet. SuspendValidation keeps
              // the assignment from being validated.
              using(new SetFlag(SetSelectionCommand.SuspendValidation, true))
                CurrentContext.Selection = EmptyCollection<IEvaluation>.Default;
            }
          }
          // Lifts and expands the existing selection to what the tool measures, with validation
          // suspended so the assignment is not rejected midway.
          using (new SetFlag(SetSelectionCommand.SuspendValidation, true))
          {
            CurrentContext.Selection = RefilterSelectionSet(CurrentContext.Selection);
          }
          ProcessAndValidateSelection();
        }
        else
          RemoveTextRenderer();

        if (value)
          GraphicsSceneContext.TessellationQualityChanged += new EventHandler(GraphicsSceneContext_TessellationQualityChanged);
        else
          GraphicsSceneContext.TessellationQualityChanged -= new EventHandler(GraphicsSceneContext_TessellationQualityChanged);

        if (!value)
        {
          ClearPreview();
        }

        SetCommandHandlers(value);

        // Mini-toolbar handlers are only added while a journal is running, but always removed on
        // disable; removing a handler that was never added is expected to do nothing.
        if (JournalManager.Instance.IsJournalRunning || !value)
        {
          SetMiniToolBarCommandHandlers(value);
        }
      }
    }

    /// <summary>
    /// Handlers for copy-text, flag-group and record-script buttons on the mini toolbar returned by
    /// MiniToolbarInstance.
    /// </summary>
    public void SetMiniToolBarCommandHandlers(bool add)
    {
      UICommandHelper.SetCommandHandlers("MeasureToolCopyText", MeasureToolCopyText_Execute, MeasureToolCopyText_Update, add);
      UICommandHelper.SetCommandHandlers("MeasureToolCreateFlagGroup", MeasureToolCreateFlagGroup_Execute, MeasureToolCreateFlagGroup_Update, add);
      UICommandHelper.SetCommandHandlers("MeasureToolRecordScript", MeasureToolRecordScript_Execute, MeasureToolRecordScript_Update, add);
    }

    /// <summary>
    /// Copies the text of the highlighted field in the first measure text box on the window. It
    /// does nothing if another window is active or the command is disabled.
    /// </summary>
    public void MeasureToolCopyText_Execute(object sender, UICommandEventArgs e)
    {
      IInteractionWindow window = InteractionWindow.ActiveWindow;
      if (window == null || window != Window) return;

      UICommand measureCopyTextCommand = sender as UICommand;
      if (measureCopyTextCommand == null || !measureCopyTextCommand.Enabled)
        return;

      MeasureToolTextBox measureTextboxUI = window.RootUIObject.UIObjects.OfType<MeasureToolTextBox>().FirstOrDefault();
      if (measureTextboxUI != null)
      {
        //get a collection of fields that are visible
        IList<UITextField> visibleFields = measureTextboxUI.VisibleFields;

        //get the field that is highlighted
        int fieldIndex = measureTextboxUI.highlightedIndex;

        //get the value of that field
        string highlightedValue = visibleFields[fieldIndex].ValueText;

        try
        {
          // Clipboard failures surface as ExternalException and are only logged, so the command
          // never fails because another process holds the clipboard.
          JournalClipboard.SetDataObject(highlightedValue, true, 30, 100);
        }
        catch (ExternalException eee)
        {
          DebugOrTrace.WriteLine(eee.Message);
        }
      }
    }

    public void MeasureToolCopyText_Update(object sender, EventArgs e)
    {
      IInteractionWindow window = InteractionWindow.ActiveWindow;
      if (window == null || window != Window) return;

      UICommand measureCopyTextCommand = sender as UICommand;
      if (measureCopyTextCommand != null)
      {
        measureCopyTextCommand.Enabled = true;
      }
    }

    /// <summary>
    /// Creates a flag group from the highlighted field's derived value. It requires a primary or
    /// secondary selection in the root context, and does nothing when the window has no measure
    /// text box.
    /// </summary>
    public void MeasureToolCreateFlagGroup_Execute(object sender, UICommandEventArgs e)
    {
      IInteractionWindow window = InteractionWindow.ActiveWindow;
      if (window == null || window != Window) return;

      UICommand flagCommand = sender as UICommand;
      if (flagCommand == null || !flagCommand.Enabled)
        return;

      IRootContext rootContext = window.RootContext;
      ICollection<IEvaluation> primarySelection = rootContext.Selection;
      ICollection<IEvaluation> secondarySelection = rootContext.SecondarySelection;

      if (!primarySelection.Any() && !secondarySelection.Any())
        return;

      MeasureToolTextBox measureTextboxUI = window.RootUIObject.UIObjects.OfType<MeasureToolTextBox>().FirstOrDefault();
      if (measureTextboxUI != null)
      {
        //get a collection of fields that are visible
        IList<UITextField> visibleFields = measureTextboxUI.VisibleFields;

        //get the field that is highlighted
        int fieldIndex = measureTextboxUI.highlightedIndex;
        // The cast assumes every visible field in a measure text box is a MeasureTextField, which
        // holds for boxes built by ProcessSelection.
        MeasureTextField textField = (MeasureTextField)visibleFields[fieldIndex];

        // The as-cast gives null for a field whose value is not a double, for example a centroid
        // point, and that null is passed to CreateFlagGroupCommand.
        IDerivedValue<double> derivedValue = textField.DerivedValue as IDerivedValue<double>;

        CreateFlagGroupCommand.Execute(window, derivedValue);
      }
    }

    public void MeasureToolCreateFlagGroup_Update(object sender, EventArgs e)
    {
      IInteractionWindow window = InteractionWindow.ActiveWindow;
      if (window == null || window != Window) return;

      UICommand measureCreateSubmodelCommand = sender as UICommand;
      if (measureCreateSubmodelCommand != null)
      {
        measureCreateSubmodelCommand.Enabled = true;
      }
    }

    /// <summary>
    /// Delegates to the measure tool's shared record-script command, only when this tool's window
    /// is the active one.
    /// </summary>
    public void MeasureToolRecordScript_Execute(object sender, UICommandEventArgs e)
    {
      IInteractionWindow window = InteractionWindow.ActiveWindow;
      if (window == null || window != Window) return;

      MeasureTool.ExecuteRecordScriptCommand(sender, window);
    }

    /// <summary>
    /// Static, unlike the other updates, so it checks only that an active window exists, not that
    /// it is this tool's window.
    /// </summary>
    public static void MeasureToolRecordScript_Update(object sender, EventArgs e)
    {
      if (InteractionWindow.ActiveWindow == null)
        return;

      UICommand measureClipboardCommand = sender as UICommand;
      if (measureClipboardCommand != null)
      {
        measureClipboardCommand.Enabled = true;
      }
    }
    /// <summary>
    /// GetFilter reads the sketching plane in face mode, so a section-mode change can switch the
    /// pickbox between Face and Sketch.
    /// </summary>
    void SectionModeChanged(object sender, ValueChangedEventArgs<SectionMode> e)
    {
      SectionSketchPlugin.Filter = GetFilter();
    }
    /// <summary>
    /// Outside legacy behavior the tool cancels itself instead of letting the base class cancel its
    /// interaction. It returns true to report the cancel as handled.
    /// </summary>
    public override bool CancelInteraction()
    {
      //do not cancel tool interaction for things that don't need it for geometry consistency, geometry legacy
      if (LegacyBehavior.IsLegacy(1.26))  //keep legacy behavior so measure and pull move follow selection and tool is dropped
        return base.CancelInteraction();
      else
      {
        // Only when another tool is below on the stack and a selection was saved. Deleted points
        // are dropped because they can no longer be selected.
        if (Window.ToolStack.Count > 1 && savedSelection != null)   // When measure with pull, restore selection. (Skip if no pull everything is fine.)
        {
          List<SelectionPoint> newSelection = new List<SelectionPoint>();
          foreach (SelectionPoint pt in savedSelection)
          {
            if(!pt.IsDeleted)
              newSelection.Add(pt);
          }
          // Unsubscribing first keeps the restored selection from triggering another measurement
          // while the tool is being cancelled.
          Window.SelectionChanged -= window_SelectionChanged;
          CurrentContext.SelectionPoints = newSelection;
        }
        ToolManager.Instance.CancelTool(this, Window);
        return true;
      }
    }

    /// <summary>
    /// No section requirement, so the tool runs whether or not a section mode is active.
    /// </summary>
    public override ToolSectionRequirement SectionRequirement
    {
      get { return ToolSectionRequirement.None; }
    }

    #endregion

    //HUD measure
    private bool _isExpanded;
    private HudMeasureToolExpendedOptionsGroup hudMeasureToolExpendedOptionsGroup;
    private HudMeasureToolCommonOptionsGroup hudMeasureToolCommonOptionsGroup;
    private ICheckBoxOption hudShowSihlouette;
    private ICheckBoxOption hudShowBodyExtend;
    /// <summary>
    /// Copies HUD precision and unit values into the options panel group, which holds the values
    /// that optionsGroup_ValueChanged saves and applies. Each HUD group is read only if it exists.
    /// </summary>
    private void HudMassPropertiesToolInput_Changed(object sender, EventArgs e)
    {
      if (hudMeasureToolCommonOptionsGroup != null)
      {
        measureOptionsGroup.LengthPrecisionOverride.Value = hudMeasureToolCommonOptionsGroup.hudLengthPrecisionOverride.Value;
      }
      if (hudMeasureToolExpendedOptionsGroup != null)
      {
        measureOptionsGroup.AngularPrecisionOverride.Value = hudMeasureToolExpendedOptionsGroup.hudAngularPrecisionOverride.Value;
        measureOptionsGroup.UnitsOverride.SelectedIndex = hudMeasureToolExpendedOptionsGroup.hudUnitsOverride.SelectedIndex;
      }
    }

    /// <summary>
    /// Reacts only to the options panel group. It saves both precisions to user settings and stores
    /// the chosen unit override, which the Units property reads, then re-measures with validation
    /// so the text uses the new format.
    /// </summary>
    private void optionsGroup_ValueChanged(object sender, InputValueChangedEventArgs e)
    {
      if (!(sender is MeasureToolOptionsPanelGroup))
        return;

      // Save values to user settings
      UserSettings.Default.MeasureAngularPrecision = measureOptionsGroup.AngularPrecisionOverride.GetIntegerValue();
      UserSettings.Default.MeasureLengthPrecision = measureOptionsGroup.LengthPrecisionOverride.GetIntegerValue();
      UnitsOverride = MeasureToolOptionsPanelGroup.GetCurrentOverrideIndex(measureOptionsGroup.UnitsOverride.Value);

      ProcessAndValidateSelection();
    }

    /// <summary>
    /// Picks up a measurement that ProcessSelection skipped because another window was active. It
    /// runs only when this tool's window becomes active again while enabled and a deferred update
    /// is pending.
    /// </summary>
    private void InteractionWindow_ActiveWindowChanged(object sender, ActiveWindowChangedEventArgs e)
    {
      if (InteractionWindow.ActiveWindow == Window && IsEnabled && this.updateDeferred)
      {
        Journal.JournalManager.Instance.JournalBeginInvoke(Window.Control, ProcessAndValidateSelection);
      }
    }

    /// <summary>
    /// Draws the section X and Y axes with labels at the section frame origin. This happens only in
    /// face mode, when section results exist and the frame origin is not coincident with the
    /// section plane. It returns false otherwise so nothing is drawn.
    /// </summary>
    bool ICustomRenderAfterSelection.RenderAfterSelection( IGraphics render, double pixelSize, bool highLight )
    {
      Matrix xform;
      IFrame beamFrame;
      AxisId xId;
      AxisId yId;
      BeamProperties beamProperties;
      Point3D? centroidLoc;
      bool coincident;
      if (((SelectionMode == MassToolSelectMode.SelectFaces))
        && (TryGetSectionResults(false, out coincident, out xform, out beamFrame, out xId, out yId, out beamProperties, out centroidLoc))
        && !coincident)
      {
        // xform is the drawing-view-to-sheet transform from GetSectionFace (identity outside a
        // drawing), so the axes appear where the face is displayed.
        beamFrame = beamFrame.CreateTransformedCopy(xform);
        CoordinateSystemAxisDrawMethods.DrawAxis(render, xId, beamFrame.Origin, beamFrame.DirX, cylinderLength, coneLength);
        CoordinateSystemDrawMethods.DrawLabel(render, xId, beamFrame.Origin, beamFrame.DirX, cylinderLength, coneLength);
        CoordinateSystemAxisDrawMethods.DrawAxis(render, yId, beamFrame.Origin, beamFrame.DirY, cylinderLength, coneLength);
        CoordinateSystemDrawMethods.DrawLabel(render, yId, beamFrame.Origin, beamFrame.DirY, cylinderLength, coneLength);

        return true;
      }
      return false;
    }
    
    /// <summary>
    /// render of visual things like arrows and projected area
    /// Graveyard of failed/superceded attempts:
    /// inspector.RenderHelper.DrawBox: can't positively orient. 
    /// ClippingHelper.CreateTrimmedSheets: Too invasive, shouldn't be making a body
    /// CreateTrimmedTangentialEdge: Could probably work, it is invasive
    /// creaded geometry to draw: couldn't get good looking translucids and orienting faces properly
    /// </summary>
    /// <param name="render"></param>
    /// <param name="pixelSize"></param>
    /// <param name="highLight"></param>
    /// <returns></returns>
    public override bool Render( IGraphics render, double pixelSize, bool highLight )
    {
      // The preview textures are drawn after the base rendering, and true is returned even when
      // there is no preview.
      base.Render( render, pixelSize, highLight );
      GraphicsScene scene = render as GraphicsScene;
      
      if (projectedAreaPreview != null)
      {
        foreach (CreateImageCommandInfo textureInfo in projectedAreaPreview)
        {
          scene.DrawTexture( textureInfo, false, true );
        }
      }
      
      return true;
    }

    /// <summary>
    /// Only projected-area results are recomputed when tessellation quality changes; mass and
    /// section results are left as they are.
    /// </summary>
    private void GraphicsSceneContext_TessellationQualityChanged(object sender, EventArgs e)
    {
      if (!IsEnabled)
        return;
      if (IsProjectedAreaMeasurement)
      {
        ProcessAndValidateSelection();
      }
    }

    #region IHasUnits Members

    /// <summary>
    /// Built on each read from the saved precision settings and the tool's unit override, so it
    /// reflects options changes immediately.
    /// </summary>
    public OblaLio.Numeric.IUnits Units
    {
      get
      {
        return MeasureTool.GetOverrideUnits(Window, UserSettings.Default.MeasureLengthPrecision, UserSettings.Default.MeasureAngularPrecision, unitsOverride);
      }
    }

    public OblaLio.Numeric.IUnits UnitsSecondary
    {
      get { throw new NotImplementedException(); }
    }

    #endregion

    /// <summary>
    /// Returns true if at least one of the secondary selections is planar or can be treated as planar for projected area, else false
    /// </summary>
    private bool IsProjectedAreaMeasurement
    {
      get
      {
        if (CurrentContext == null)
          return false;
        foreach (IEvaluation se in CurrentContext.SecondarySelection)
        {
          IEvaluation eval;
          IPlane plane;
          if (GetPlanarEvalAndPlane(se, out eval, out plane))
            return true;
        }
        return false;
      }
    }

    /// <summary>
    /// Body mode picks components, bodies and surfaces. Face mode picks faces, or sketch entities
    /// while the context has a sketching plane. CurrentContext must be non-null in face mode.
    /// </summary>
    private PickBoxFilter GetFilter()
    {
      if (SelectionMode == MassToolSelectMode.SelectBodies)
      {
        return PickBoxFilter.Component | PickBoxFilter.Body | PickBoxFilter.Surface;
      }
      if (CurrentContext.SketchingPlane == null)
      {
        return PickBoxFilter.Face;
      }

      return PickBoxFilter.Sketch;
    }

    /// <summary>
    /// A new mini toolbar is created on each read; null is returned while a context menu is open so
    /// the two do not overlap.
    /// </summary>
    public MiniToolbarBase MiniToolbarInstance
    {
      get
      {
        if (MenuManager.Instance.IsContextMenuOpen)
          return null;

        return new MeasureTool.MeasureToolMiniToolbar();
      }
    }

    public bool DisplayedOnSelection(object selectedObject)
    {
      return false;
    }

    #region Pickbox Plugin

    private MassPropertiesPickboxPlugin sectionSketchPlugin;
    /// <summary>
    /// Created on first use with the filter for the current SelectionMode. The mode commands later
    /// replace its Filter as the mode changes.
    /// </summary>
    private MassPropertiesPickboxPlugin SectionSketchPlugin
    {
      get
      {
        if (sectionSketchPlugin == null)
        {
          sectionSketchPlugin = new MassPropertiesPickboxPlugin(this, GetFilter(), visible => true);
        }
        return sectionSketchPlugin;
      }
    }

    /// <summary>
    /// Routes box selection through the same filtering as single picks. The box result is filtered
    /// and then merged with the earlier selection.
    /// </summary>
    private class MassPropertiesPickboxPlugin : PickboxPlugin
    {
      private readonly MassPropertiesTool tool;

      public MassPropertiesPickboxPlugin(MassPropertiesTool tool, PickBoxFilter pickBoxFilter, ShowPickboxDelegate showDelegate)
        : base(tool, pickBoxFilter, showDelegate, true)
      {
        this.tool = tool;
      }

      /// <summary>
      /// Treats a single secondary selection as a datum-plane setup, filters the box result with
      /// FilterSelections, and writes the merge of old and new points back to the context.
      /// </summary>
      protected override void Select(IPickBox pickBox, ICollection<SelectionPoint> originalSelection, ICollection<SelectionPoint> pickboxSelection)
      {
        Nullable<MassToolAltSelectMode> altSelectMode = null;
        if (tool.CurrentContext.SecondarySelection.Count == 1)
          altSelectMode = MassToolAltSelectMode.SelectDatumPlane;
        SelectionPointSet finalSelection = FilterSelections(pickboxSelection, tool.CurrentContext, altSelectMode);
        tool.CurrentContext.SelectionPoints = MergeSelection(originalSelection, finalSelection);
      }
    }

    #endregion
    #region Selection

    /// <summary>
    /// True when GetSectionFace can build a section face from the current selection. That call also
    /// fills the section cache for the TryGetSectionResults call that follows in ProcessSelection.
    /// </summary>
    private bool IsSectionProperties
    {
      get
      {
        IFace face = null;
        IPlane plane = null;
        Matrix transFromMaster;
        ISolidBody tempBody;
        Matrix trans;
        if (!GetSectionFace(out transFromMaster, out plane, out trans, out face, out tempBody))
          return false;
        return true;
      }
    }
    /// <summary>
    /// Refilters selections so attempts to select something that cannot be measured falls to parent.
    /// Call when selection changes and before measuring
    /// </summary>
    /// <param name="selection"></param>
    /// <returns>New filtered selection set</returns>
    public static ICollection<IEvaluation> RefilterSelectionSet(ICollection<IEvaluation> selection)
    {
      // Empty input is returned at once as an empty list, skipping the ProcessSelectionChanging
      // pass.
      List<IEvaluation> resultEvals = new List<IEvaluation>(selection);
      if (resultEvals.Count == 0)
        return resultEvals;
      //HashSet automatically ignores adding duplicate values
      HashSet<IEvaluation> secondaryEvals = new HashSet<IEvaluation>();

      foreach (IEvaluation eval in resultEvals)
      {
        //cover the body before its subelements
        INominalBody nominalBody = eval.GetParentOrSelf<INominalBody>();
        if (nominalBody != null)
        {
          secondaryEvals.AddUnique(nominalBody);
          continue;
        }
        //account for mesh bodies
        IMesh mesh = eval.GetParentOrSelf<IMesh>();
        if (mesh != null)
        {
          secondaryEvals.AddUnique(mesh);
          continue;
        }
        //nothing to special for, just add selected evaluation
        secondaryEvals.AddUnique(eval);
      }
      SelectionPointSet newSelections = new SelectionPointSet();
      //now finalize the selection
      SelectionPointSet originalSelections = new SelectionPointSet();
      originalSelections.AddRange(secondaryEvals);

      // An empty set is passed as the old selection, so ProcessSelectionChanging treats this as a
      // first selection and expands parts and components into originalSelections in place. It uses
      // the active window and its context, not this tool's window.
      ProcessSelectionChanging(newSelections, originalSelections, true, InteractionWindow.ActiveWindow, InteractionWindow.ActiveWindow.GetActiveContext<IInteractionContext>());

      return originalSelections.Evaluations;
    }

    /// <summary>
    /// In body mode, rewrites the preselection hit list so hovering a face or edge highlights the
    /// owning body or mesh. Alternate picks and face mode keep the raw hits.
    /// </summary>
    void window_PreselectionHitListChanged(object sender, PreselectionHitListEventArgs e)
    {
      if (e.Hitlist.Count == 0)
        return;
      if (Window.NextSelectionAlt || SelectionMode == MassToolSelectMode.SelectFaces)
        return;
      SelectionHitList newHitList = new SelectionHitList();
      // Sorting first makes the nearest hit on each body the one kept, because later hits on the
      // same body are skipped.
      e.Hitlist.Sort();
      foreach (SelectionHit hit in e.Hitlist)
      {
        if (hit.TargetEvaluation != null)
        {
          IEvaluation targetEval = hit.TargetEvaluation.GetParentOrSelf<INominalBody>();
          if (targetEval == null)
            targetEval = hit.TargetEvaluation.GetParentOrSelf<IMesh>();
          if (targetEval != null)
          {
            // Each body or mesh enters the new list once, at the approximate point and distance of
            // its first hit. Hits with no owning body or mesh pass through unchanged.
            if (!newHitList.Contains(targetEval))
              newHitList.Add(new SelectionHit(targetEval, hit.ApproximatePoint, hit.DistanceAlong));
            continue;
          }
        }
        newHitList.Add(hit);
      }
      
      e.Hitlist.Clear();
      e.Hitlist.AddRange(newHitList);
      e.Hitlist.Sort();
    }


    /// <summary>
    /// Expands a selection to everything measurable beneath it. A part yields its components,
    /// recursively with their children before each component, plus its visible bodies and visible
    /// meshes. A component with a source occurrence is expanded the same way through that
    /// occurrence. Any other evaluation is lifted to its body or mesh, or kept as is.
    /// </summary>
    private static SelectionPointSet ExtractMoreEvals(IInteractionWindow window, SelectionPointSet input)
    {
      SelectionPointSet output = new SelectionPointSet();
      foreach (var eval in input.Evaluations)
      {
        IPart part = eval as IPart;
        if (part != null)
        {
          foreach (IComponent component in part.Components)
          {
            SelectionPointSet childrenToRecursOn = new SelectionPointSet();
            childrenToRecursOn.Add(component);
            // Children are added before the component itself, so deeper items come first in the
            // output.
            output.AddRange(ExtractMoreEvals(window, childrenToRecursOn));
            output.Add(component);
          }
          // Only bodies returned by WalkVisibleBodies are added, so hidden bodies under a part are
          // left out of the measurement.
          foreach (var body in window.WalkVisibleBodies(part))
          {
            output.Add(body);
          }
          foreach (IMesh child in part.GetChildren<IMesh>())
          {
            if (AppearanceHelper.IsVisible(child, null))
              output.Add(child);
          }
          continue;
        }
        IComponent component2 = eval as IComponent;
        if (component2 != null && component2.SourceOccurrence != null)
        {
          foreach (IComponent component in component2.SourceOccurrence.Components)
          {
            SelectionPointSet childrenToRecursOn = new SelectionPointSet();
            childrenToRecursOn.Add(component);
            output.AddRange(ExtractMoreEvals(window, childrenToRecursOn));
            output.Add(component);
          }
          foreach (var body in window.WalkVisibleBodies(component2.SourceOccurrence))
          {
            output.Add(body);
          }
          foreach (IMesh child in component2.SourceOccurrence.GetChildren<IMesh>())
          {
            if (AppearanceHelper.IsVisible(child, null))
              output.Add(child);
          }
          continue;
        }
        // Faces and edges lift to their body, then to their mesh; evaluations with neither owner
        // are kept unchanged.
        IEvaluation bodyParent = eval.GetParentOrSelf<INominalBody>();
        if (bodyParent == null)
          bodyParent = eval.GetParentOrSelf<IMesh>();
        if (bodyParent != null)
        {
          output.Add(bodyParent);
          continue;
        }
        output.Add(eval);
      }

      return output;
    }

    /// <summary>
    /// Collects every component above each input by following ImmediateInstance from occurrence to
    /// occurrence until the chain stops. The inputs themselves are not added, only their ancestors.
    /// </summary>
    private static SelectionPointSet ExtractParents(SelectionPointSet input)
    {
      SelectionPointSet output = new SelectionPointSet();
      foreach (var eval in input.Evaluations)
      {
        IComponent occurrence = null;
        //handle body/component special case, want to handle several levlels deep., can't rely on get parent or self
        if (eval is IOccurrence)
          occurrence = ((IOccurrence)eval).ImmediateInstance as IComponent;
        else
          occurrence = null;
        while (occurrence != null)
        {
          output.Add(occurrence);
          if (occurrence is IOccurrence)
            occurrence = ((IOccurrence)occurrence).ImmediateInstance as IComponent;
          else
            occurrence = null;
        }
      }
      return output;
    }

    private void WindowOnSelectionReset( object sender, EventArgs e )
    {
    }

    /// <summary>
    /// In body mode, rewrites a non-empty incoming selection in place before it is applied. Empty
    /// selections, alternate picks and face mode are left unchanged.
    /// </summary>
    private void WindowOnSelectionChanging( object sender, SelectionChangingEventArgs e )
    {
      if (e.NewSelections.Count == 0)
        return;
      if (Window.NextSelectionAlt || SelectionMode == MassToolSelectMode.SelectFaces)
        return;
      //this is to make sure we only call on a modification of the selection, as sometimes when pull moving it also triggers
      ProcessSelectionChanging(e.OldSelections, e.NewSelections, e.IsReplace, Window, CurrentContext);
    }

    /// <summary>
    /// check if we have an eval that has volume
    /// </summary>
    private static bool HasEvalWithVolume(IEnumerable<IEvaluation> evals)
    {
      foreach (var eval in evals)
      {
        if (HasVolume(eval))
          return true;
      }
      return false;
    }

    /// <summary>
    /// check if an eval is a beam or shell, when we end up using PropertyCommand for the measure
    /// </summary>
    private static bool BeamOrShell(IEvaluation eval)
    {
      INominalBody nominalBody = null;
      if (eval != null)
        nominalBody = eval.GetParentOrSelf<INominalBody>();
      if (nominalBody != null)
      {
        if (nominalBody is INominalMidsurfaceBody)
          return true;
      }
      else if (eval is ISketchCurve && ((ISketchCurve)eval).GetBeamForSegment() != null)
        return true;
      return false;
    }

    /// <summary>
    /// check if an individual eval has volume
    /// </summary>
    private static bool HasVolume(IEvaluation eval)
    {
      // A mesh counts only when IsMeshSolid returns true. An unknown (null) result is treated as
      // having no volume.
      INominalBody nominalBody = null;
      IMesh mesh = null;
      if (eval != null)
      {
        nominalBody = eval.GetParentOrSelf<INominalBody>();
        mesh = eval.GetParentOrSelf<IMesh>();
      }
      if (nominalBody != null && nominalBody.Type == DesignBodyType.Solid)
      {
        return true;
      }
      else if (mesh != null)
      {
        bool? isSolid = GraphicsSceneContext.IsMeshSolid(mesh);
        if (isSolid != null && isSolid.Value)
          return true;
      }
      return false;
    }
    /// <summary>
    /// Filters the input selections according to what we want for measuring: solid body, face, solid midsurface, beam or mesh body, occurrences of these outputted as bodies if all visible
    /// </summary>
    /// <param name="newSelections"></param>
    /// <param name="currentContext"></param>
    /// <returns></returns>
    private static SelectionPointSet FilterSelections(IEnumerable<SelectionPoint> newSelections, IInteractionContext currentContext, Nullable<MassToolAltSelectMode> altSelectMode = null)
    {
      // Entries are kept in input order. Body picks keep their original selection point, while
      // mesh picks are replaced by the mesh itself.
      SelectionPointSet selectedites = new SelectionPointSet();
      foreach (SelectionPoint sel in newSelections)
      {
        IEvaluation targetEval = sel.Target.GetParentOrSelf<IEvaluation>();
        INominalBody nominalBody = sel.Target.GetParentOrSelf<INominalBody>();
        // An entry is kept when it lies in the active view, or nothing is selected yet, or Ctrl is
        // not held. So only a Ctrl-extended selection drops items from other drawing views.
        IMesh mesh = sel.Target.GetParentOrSelf<IMesh>();

        //only take selections in active view
        if (ItemInActiveView(targetEval, currentContext) || currentContext.Selection.Count <= 0 || !ModifierKeyHelper.IsPressed( Keys.Control ))
        {
          if (nominalBody != null)
          {
            selectedites.Add(sel);
          }
          else
          {
            if (mesh != null)
              selectedites.Add(mesh);
            else
              selectedites.Add(sel);
          }
        }
      }
      return selectedites;
    }

    /// <summary>
    /// Changes the selection based on a selection filter, being ok with keeping evals beneath a component or part selected
    /// called on window_SelectionChanging
    /// </summary>
    /// <param name="window"></param>

    private static void ProcessSelectionChanging(SelectionPointSet oldSelections, SelectionPointSet newSelections, bool isReplace, IInteractionWindow window, IInteractionContext currentContext)
    {
      // newSelections is modified in place: the branches add or remove expanded items, then the
      // whole set is replaced by its filtered form. Equal old and new evaluations return early, so
      // no filtering happens.
      SelectionPointSet incomingSelectionSet = newSelections;
      SelectionPointSet outgoingSelectionSet = oldSelections;

      //Multiple independent cases that result in modifications to the selection
      if (CollectionHelper.Equals(outgoingSelectionSet.Evaluations, incomingSelectionSet.Evaluations))
        return;

      // The three derived sets drive the branch choice below: evaluatatedComplement is the ^
      // result of old and new, evaluatatedSubtracted holds old items not in new, and
      // evaluatatedAdded holds new items not in old.
      SelectionPointSet evaluatatedComplement = outgoingSelectionSet ^ incomingSelectionSet;
      SelectionPointSet evaluatatedSubtracted = outgoingSelectionSet - incomingSelectionSet;
      SelectionPointSet evaluatatedAdded = incomingSelectionSet - outgoingSelectionSet;

      //if a evaluation was added with nothing existing, we may need to add more evals
      if (incomingSelectionSet.Count > 0 && outgoingSelectionSet.Count == 0 || evaluatatedAdded.Count > 0 && evaluatatedComplement.Count == 0)
      {
        // Here the extracted set is merged into newSelections.
        SelectionPointSet extractedInitialSelections = ExtractMoreEvals(window, incomingSelectionSet);
        // First selection, or additions with an empty ^ result: the new items are expanded so a
        // picked part or component brings its children in.
        newSelections.AddRange(extractedInitialSelections.Evaluations);
      }
      //handle subtraction, while keeping remaining children under a selected parent selected
      if (CollectionHelper.Equals(evaluatatedComplement.Evaluations, incomingSelectionSet.Evaluations) && outgoingSelectionSet.Count > incomingSelectionSet.Count)
      {
        // Shrinking selection whose ^ result equals the new set. A replace expands the new set.
        // Otherwise the removed items, their expansions and all their parent components are
        // removed, so deselecting a child also deselects the parents that implied it.
        if (isReplace)
        {
          SelectionPointSet extractedSelections = ExtractMoreEvals(window, incomingSelectionSet);
          newSelections.AddRange(extractedSelections.Evaluations);
        }
        else
        {
          SelectionPointSet extractedEvalsSubtracted = ExtractMoreEvals(window, evaluatatedSubtracted);
          newSelections.RemoveRange(extractedEvalsSubtracted.Evaluations);
          // Parents are removed too, because a parent left selected would pull the removed child
          // back in at the next expansion.
          SelectionPointSet extractedSelectionsParents = ExtractParents(extractedEvalsSubtracted);
          newSelections.RemoveRange(extractedSelectionsParents.Evaluations);
        }
      }
      //added an element or removed and added
      else if (evaluatatedComplement.Count > 0 && evaluatatedSubtracted.Count > 0 && evaluatatedAdded.Count > 0)
      {
        // Items both removed and added, as in a replace with a different pick: the whole new set
        // is expanded.
        SelectionPointSet extractedSelections = ExtractMoreEvals(window, incomingSelectionSet);
        newSelections.AddRange(extractedSelections.Evaluations);
      }
      //subselection is a subset of existing selection, and was replaced
      else if (CollectionHelper.Equals(evaluatatedComplement.Evaluations, outgoingSelectionSet.Evaluations) && incomingSelectionSet.Count > outgoingSelectionSet.Count)
      {
        // Growing selection whose ^ result equals the old set: only the added items are expanded.
        SelectionPointSet extractedSelections = ExtractMoreEvals(window, evaluatatedAdded);
        newSelections.AddRange(extractedSelections.Evaluations);
      }
      else if (evaluatatedComplement.Count == 0 && incomingSelectionSet.Count > 0)
      {
        // Non-empty new selection with an empty ^ result: the whole new set is expanded.
        SelectionPointSet extractedSelections = ExtractMoreEvals(window, incomingSelectionSet);
        newSelections.AddRange(extractedSelections.Evaluations);
      }
      MassToolAltSelectMode? altSelectMode = window.RootContext.SecondarySelection.Count == 1 ? MassToolAltSelectMode.SelectDatumPlane : (MassToolAltSelectMode?)null;

      // Every branch ends in the same filter pass, so the stored selection obeys FilterSelections
      // whichever case ran.
      SelectionPointSet filteredSelections = FilterSelections(newSelections, currentContext, altSelectMode);
      newSelections.Clear();
      newSelections.AddRange(filteredSelections);
    }

    #endregion

    /// <summary>
    /// removes all the cached geometry stored during the face selection process
    /// </summary>
    private void ResetSectionCache()
    {
      // The cached temporary sheet body belongs to the tool, so it is disposed here before the
      // reference is dropped. The other cached items are only cleared.
      cachedTransFromMaster = null as Matrix;
      cachedPlane = null as IPlane;
      cachedTransform = null as Matrix;
      cachedModelerFace = null as IFace;
      if (cachedSolidBody != null)
        cachedSolidBody.Dispose();
      cachedSolidBody = null as ISolidBody;
    }

    /// <summary>
    /// Section cache shared by GetSectionFace, IsSectionProperties and TryGetSectionResults. It is
    /// valid only while all five fields are non-null, and ResetSectionCache clears it on each
    /// ProcessSelection and on enable or disable.
    /// </summary>
    private Matrix cachedTransFromMaster = null as Matrix;
    private IPlane cachedPlane = null as IPlane;
    private Matrix cachedTransform = null as Matrix;
    private IFace cachedModelerFace = null as IFace;
    private ISolidBody cachedSolidBody = null;

    /// <summary>
    /// Gets a face to be used for section properties
    /// </summary>
    /// <param name="transFromMaster">the transform from the master</param>
    /// <param name="plane">the plane that the face is on</param>
    /// <param name="transform">the transform of the drawing view</param>
    /// <param name="modelerFace">the modeler representation of the face</param>
    /// <param name="tempBody"></param>
    /// <returns>success (if no flipping is required)</returns>
    private bool GetSectionFace(out Matrix transFromMaster, out IPlane plane, out Matrix transform, out IFace modelerFace, out ISolidBody tempBody)
    {
      // All outputs are set before any early return, so callers get identity transforms and null
      // geometry on failure.
      modelerFace = null;
      plane = null;
      transform = Matrix.Identity;
      transFromMaster = Matrix.Identity;
      tempBody = null;

      // A complete cache is returned without looking at the selection, so a selection change must
      // be followed by ResetSectionCache.
      if (cachedTransFromMaster != null && cachedPlane != null && cachedTransform != null && cachedModelerFace != null && cachedSolidBody != null)
      {
        modelerFace = cachedModelerFace;
        plane = cachedPlane;
        transform = cachedTransform;
        transFromMaster = cachedTransFromMaster;
        tempBody = cachedSolidBody;
        return true;
      }

      if (CurrentContext == null)
        return false;
      List<IEvaluation> allSelections = new List<IEvaluation>(this.CurrentContext.Selection);
      if (allSelections.Count == 0)
        return false;

      //selecting just a face
      if (allSelections.Count == 1 && !(allSelections[0] is ISectionCurve))
      {
        // Single-item path: the item must be a nominal face. It is mapped to root-part master
        // space, and transFromMaster records the occurrence transform so results can be mapped
        // back.
        INominalFace face = allSelections[0] as INominalFace;
        if (face == null)
          return false;
        //get the view that the face came from
        IDrawingView faceView = face.TryGetView();
        // get the transform
        if (faceView != null)
          transform = faceView.TransformToSheet;

        INominalFace masterFace;
        // A face that cannot be mapped to master space fails the whole request.
        if (!face.TryGetObjectInRootPartMasterSpace(out masterFace)) return false;

        if (masterFace != null)
        {
          // The transform is taken before GetMaster replaces masterFace, because it belongs to the
          // occurrence face, not the master.
          transFromMaster = TransformOcc.GetTransformFromMaster(masterFace);

          masterFace = masterFace.GetMaster();

          if (masterFace == null)
            return false;

          plane = PlaneFactory.GetPlaneFromObject(masterFace);
          if (plane == null)
            return false;

          modelerFace = masterFace.ModelerFace;
          if (modelerFace == null)
            return false;

          cachedModelerFace = modelerFace;
          cachedPlane = plane;
          cachedTransform = transform;
          cachedTransFromMaster = transFromMaster;
          cachedSolidBody = tempBody;

          return true;

        }
      }
      else
      {
        //selecting one or more section curves

        List<ITrimmedCurve> tcs = new List<ITrimmedCurve>();
        // Multi-item path: every item must be a section curve from the same drawing view. One
        // curve of another kind, or from another view, fails the request.
        IDrawingView view = null;
        bool viewInit = false;

        foreach (var eval in allSelections)
        {
          var sectionCurve = eval as ISectionCurve;
          if (sectionCurve == null)
          {
            return false;
          }
          {
            var viewTmp = sectionCurve.TryGetView();

            if (!viewInit)
            {
              viewInit = true;
              view = viewTmp;
            }
            else if (viewTmp != view)
            {
              return false;
            }
          }

          tcs.Add(sectionCurve.TrimmedCurve);
        }

        // The curves must lie in one plane; the plane is returned through the out parameter for
        // the rest of the method.
        if (!TrimmedCurve.IsPlanarSet(tcs, out plane))
        {
          return false;
        }

        //make sure they're contiguous and make a single closed loop
        ICollection<CompositeCurve> composites = CompositeCurveHelper.Create(tcs, 0.0, out bool? isOpenLoop);

        // The curves must join into exactly one composite curve. Two separate loops, or no loop,
        // fail the request.
        if (null == composites || 1 != composites.Count)
          return false;

        var curve = composites.GetFirstMember();
        if (null == curve || null == curve.TrimmedCurves || 0 == curve.TrimmedCurves.Count)
          return false;

        //check for valid orientation

        if (!ClippingHelper.IsValidClippingProfile(plane, curve.TrimmedCurves))
          return false;

        //create a body to run the modification on
        using (new SetPartition(Partition.Temp))
        {
          // The sheet is built in the temporary partition so it stays out of the document; it is
          // kept as tempBody and later disposed by ResetSectionCache.
          tempBody = ClippingHelper.CreateTrimmedSheet(plane, curve.TrimmedCurves);
          if (tempBody == null)
            return false;
        }



        // A valid loop yields a one-face sheet. Any other count reports an invalid-loop error and
        // disposes the sheet here, since it will not be cached.
        if (tempBody.Faces.Count != 1)
        {
          Session.Current.StatusQueue.ReportStatus(Properties.Resources.InvalidLoopErrorMessage, StatusMessageType.Error);
          tempBody.Dispose();
          return false;
        }

        modelerFace = tempBody.Faces.GetFirstMember();
        if (modelerFace == null)
        {
          Session.Current.StatusQueue.ReportStatus(Properties.Resources.InvalidLoopErrorMessage, StatusMessageType.Error);
          tempBody.Dispose();
          return false;
        }

        // On success the cache takes ownership of tempBody, and ResetSectionCache is responsible
        // for disposing it.
        cachedModelerFace = modelerFace;
        cachedPlane = plane;
        cachedTransform = transform;
        cachedTransFromMaster = transFromMaster;
        cachedSolidBody = tempBody;

        return true;
      }
      return false;
    }

    /// <summary>
    /// Computes the results that are shown in the measure tool for the cross section
    /// </summary>
    private bool TryGetSectionResults(bool feedback, out bool coincident, out Matrix transform, out IFrame frame, out AxisId xId, out AxisId yId, out BeamProperties beamProperties, out Point3D? centroidLoc)
    {
      // The outputs give the beam properties, the in-plane frame with the labels of its axes, and
      // the centroid. The centroid is in master space, or relative to a chosen coordinate system.
      // coincident is true when that system's origin lies on the section plane.
      beamProperties = null;
      xId = AxisId.X;
      yId = AxisId.Y;
      frame = null;
      coincident = false;
      transform = Matrix.Identity;
      centroidLoc = null;

      Modeler.IFace modelerFace = null;
      IPlane plane = null;

      Matrix transFromMaster;
      ISolidBody tempBody;

      if (!GetSectionFace(out transFromMaster, out plane, out transform, out modelerFace, out tempBody))
        return false;

      // The first secondary selection that resolves to a coordinate system supplies the reference
      // frame; the rest are ignored.
      foreach (IEvaluation eval in CurrentContext.SecondarySelection)
      {
        if (GetOriginFrame(eval, out frame))
          break;
      }

      // get the properties
      Point3D centroid = modelerFace.GetCenterOfMass();
      // The centroid comes from the modeler face in master space, before any projection.
      centroidLoc = centroid;

      // Without a reference frame, the frame sits at the centroid projected onto the plane, with
      // the plane's own X and Y. The reported centroid is mapped back to the occurrence position
      // when the face came from one.
      if (frame == null)
      {
        centroid = plane.ProjectPoint(centroid).Point;
        frame = new Frame(centroid, plane.DirX, plane.DirY);
        xId = AxisId.X;
        yId = AxisId.Y;
        coincident = false;
          
        if (!transFromMaster.IsIdentity)
        {
          centroidLoc = transFromMaster * centroidLoc.Value;
        }
      }
      else
      {
        // The chosen frame is moved into master space to match the face. The centroid is then
        // expressed in that frame's coordinates. coincident is measured before the origin is
        // projected onto the plane.
        frame = frame.CreateTransformedCopy(transFromMaster.Inverse);
        centroidLoc = Matrix.CreateTransformToFrame(frame).Inverse * centroidLoc.Value;
        coincident = plane.ContainsPoint(frame.Origin);

        Point3D projPoint = plane.ProjectPoint(frame.Origin).Point;
        // When the plane normal is parallel to one frame axis, the other two frame axes become the
        // section axes and keep their labels. For example, a normal along frame Y gives axes Z
        // then X, so the labels become Izz, Izx and Ixx.
        if (plane.DirZ.IsParallelTo(frame.DirZ))
        {
          frame = new Frame(projPoint, frame.DirX, frame.DirY);
          xId = AxisId.X;
          yId = AxisId.Y;
        }
        else if (plane.DirZ.IsParallelTo(frame.DirY))
        {
          frame = new Frame(projPoint, frame.DirZ, frame.DirX);
          xId = AxisId.Z;
          yId = AxisId.X;
        }
        else if (plane.DirZ.IsParallelTo(frame.DirX))
        {
          frame = new Frame(projPoint, frame.DirY, frame.DirZ);
          xId = AxisId.Y;
          yId = AxisId.Z;
        }
        else
        {
          // For an oblique plane, frame X is flattened into the plane and Y is the normal crossed
          // with it. If frame X lies along the normal, flattening gives zero, and an error is
          // reported because no in-plane axis can be found.
          Direction dirX = frame.DirX.RemoveComponent(plane.DirZ);
          if (dirX.IsZero)
          {
            Session.Current.StatusQueue.ReportStatus(Properties.Resources.BadFrameForSectionProperties, StatusMessageType.Error);
            return false;
          }

          frame = new Frame(projPoint, dirX, Direction.Cross(plane.DirZ, dirX));
          xId = AxisId.X;
          yId = AxisId.Y;
        }
      }

      // Properties are evaluated in master space about the projected frame. Only afterwards is the
      // frame moved back to the occurrence for drawing.
      beamProperties = BeamProperties.TryGetBeamProperties(modelerFace, frame);

      frame = frame.CreateTransformedCopy(transFromMaster);

      return (beamProperties != null);
    }
    /// <summary>
    /// Maps an axis id to its letter, lower or upper case; any value outside X, Y and Z also yields
    /// z.
    /// </summary>
    private static string GetPrefixString(AxisId id, bool uppercase)
    {
      switch (id)
      {
        case AxisId.X: return (!uppercase) ? "x" : "X";
        case AxisId.Y: return (!uppercase) ? "y" : "Y";
        case AxisId.Z: return (!uppercase) ? "z" : "Z";
      }
      return (!uppercase) ? "z" : "Z";
    }

    /// <summary>
    /// Assigned once by the static constructor before any label is built.
    /// </summary>
    private static readonly string InertiaString;

    private enum BeamInertiaTensorType
    {
      xx, yy, xy
    };

    /// <summary>
    /// Builds a moment label from the axis letters. For example, xx with xId Z gives "I" + "z" +
    /// "z" = "Izz", and xy with Z and X gives "Izx".
    /// </summary>
    private static string BuildBeamInertiaTensorString(BeamInertiaTensorType type, AxisId xId, AxisId yId)
    {
      string xId8 = GetPrefixString(xId, false);
      string yId8 = GetPrefixString(yId, false);

      switch (type)
      {
        case BeamInertiaTensorType.xx:
          return InertiaString + xId8 + xId8;
        case BeamInertiaTensorType.yy:
          return InertiaString + yId8 + yId8;
        case BeamInertiaTensorType.xy:
        default:
          return InertiaString + xId8 + yId8;
      }
    }

    /// <summary>
    /// Produces the strings for the section properties measurements
    /// </summary>
    private List<Pair<IDerivedValue, string>> ComputeSectionProperties()
    {
      // Results appear in a fixed order: area, centroid, warping constant, the three moments,
      // torsional constant, then the two shear-centre offsets. If section results cannot be
      // computed, an empty list is returned.
      List<Pair<IDerivedValue, string>> result = new List<Pair<IDerivedValue, string>>();

      Matrix transform;
      IFrame beamFrame;
      AxisId xId;
      AxisId yId;
      BeamProperties beamProperties;
      Point3D? centroidLoc;

      bool coincident;
      if (!TryGetSectionResults(true, out coincident, out transform, out beamFrame, out xId, out yId, out beamProperties, out centroidLoc))
        return result;

      // Every entry here carries an empty caption, so ProcessSelection uses each value's LongName
      // from its value info as the field header.
      result.Add(new Pair<IDerivedValue, string>(new DummyDerivedValue<double>(
        BeamSectionProperties.BeamProfileAreaString, beamProperties.Area,
        new AreaValueInfo())
      { type = DerivedValueType.BeamProfileArea },
        string.Empty));

      if (centroidLoc != null)
      {
        result.Add(new Pair<IDerivedValue, string>(new DummyDerivedValue<Point3D>(
          BeamSectionProperties.BeamCentroidString, centroidLoc.Value,
          PositionValueInfo.Instance)
        { type = DerivedValueType.BeamCentroid },
          string.Empty));
      }

      result.Add(new Pair<IDerivedValue, string>(new DummyDerivedValue<double>(
        BeamSectionProperties.BeamWarpingConstantString, beamProperties.WarpingConstant,
        new SectionWarpingConstantInfo())
      { type = DerivedValueType.BeamWarpingConstant },
        string.Empty));

      bool inverted = false; // always false, frame is positive

      var ixxInfo = new SectionInertiaInfo();
      DerivedValueType ixxType = inverted ? DerivedValueType.BeamMomentOfInertiaYY : DerivedValueType.BeamMomentOfInertiaXX;
      result.Add(new Pair<IDerivedValue, string>(new DummyDerivedValue<double>(
        BuildBeamInertiaTensorString(BeamInertiaTensorType.xx, xId, yId), beamProperties.Ixx,
        ixxInfo)
      { type = ixxType },
        string.Empty));

      {
        var ixyInfo = new SectionInertiaInfo();
        DerivedValueType ixyType = DerivedValueType.BeamMomentOfInertiaXY;
        result.Add(new Pair<IDerivedValue, string>(new DummyDerivedValue<double>(
          BuildBeamInertiaTensorString(BeamInertiaTensorType.xy, xId, yId), beamProperties.Ixy,
          ixyInfo)
        { type = ixyType },
          string.Empty));
      }

      {
        var iyyInfo = new SectionInertiaInfo();
        DerivedValueType iyyType = inverted ? DerivedValueType.BeamMomentOfInertiaXX : DerivedValueType.BeamMomentOfInertiaYY;
        result.Add(new Pair<IDerivedValue, string>(new DummyDerivedValue<double>(
          BuildBeamInertiaTensorString(BeamInertiaTensorType.yy, xId, yId), beamProperties.Iyy,
          iyyInfo)
        { type = iyyType },
          string.Empty));
      }

      result.Add(new Pair<IDerivedValue, string>(new DummyDerivedValue<double>(
        BeamSectionProperties.BeamTorsionalConstantString, beamProperties.TorsionalConstant,
        new SectionTorsionalConstantInfo())
      { type = DerivedValueType.BeamTorsionalConstant },
        string.Empty));


      // The shear-centre captions end with the upper-case axis letter, so they follow the axis
      // relabelling done in TryGetSectionResults.
      result.Add(new Pair<IDerivedValue, string>(new DummyDerivedValue<double>(
        BeamSectionProperties.BeamShearCenterString + " " + GetPrefixString(xId, true), beamProperties.ShearCenterX,
        new LengthValueInfo())
      { type = DerivedValueType.BeamShearCenterX },
        string.Empty));

      result.Add(new Pair<IDerivedValue, string>(new DummyDerivedValue<double>(
        BeamSectionProperties.BeamShearCenterString + " " + GetPrefixString(yId, true), beamProperties.ShearCenterY,
        new LengthValueInfo())
      { type = DerivedValueType.BeamShearCenterY },
        string.Empty));

      return result;
    }

    /// <summary>
    /// Adds volume, and when possible mass and centre of mass, for midsurface shells and beam
    /// sketch curves. Solid bodies and meshes are included only when the selection also holds a
    /// beam or shell. Results are appended to measurements after the regular mass-property rows.
    /// </summary>
    private static bool MassPropsForBeamsAndShells(ICollection<IEvaluation> bodies, List<Pair<IDerivedValue, string>> measurements, OblaLio.ICoordinateSystem coordinateSystem)
    {
      bool onlyDesignBeamsOrShells = true;
      bool first = true;
      double volume = 0.0;
      double mass = 0.0;
      Point3D summedCOM = Point3D.Origin;
      bool foundBeamOrShell = false;
      // First pass: does any entry hold a shell or a beam? That decides whether solid bodies and
      // meshes are added in the second pass.
      foreach (IEvaluation body in bodies)
      {
        INominalMidsurfaceBody nominalShell = body as INominalMidsurfaceBody;
        ISketchCurve beamSketch = body as ISketchCurve;
        IBeam beam = null;
        if (beamSketch != null)
        {
          beam = beamSketch.GetBeamForSegment();
        }
        if (nominalShell != null || beam != null)
        {
          foundBeamOrShell = true;
          break;
        }
      }
      // Second pass accumulates total volume, total mass and the density-weighted sum of centres.
      // Any default material clears onlyDesignBeamsOrShells, which later blocks the mass rows.
      foreach (IEvaluation body in bodies)
      {
        INominalMidsurfaceBody nominalShell = body as INominalMidsurfaceBody;
        ISketchCurve beamSketch = body as ISketchCurve;
        INominalBody nominalBody = body as INominalBody;
        IMesh mesh = body as IMesh;
        if (nominalShell != null)
        {
          double midSurfaceVolume;
          Point3D center;
          if (nominalShell.TryGetBodyVolume(out midSurfaceVolume, out center))
          {
            volume += midSurfaceVolume;
            if (nominalShell.EffectiveMaterial != null)
            {
              double density = nominalShell.EffectiveMaterial.Density;
              if (nominalShell.EffectiveMaterial.IsDefaultMaterial)
                onlyDesignBeamsOrShells = false;
              // Shell mass is its midsurface volume times density, and its centre is weighted by
              // that same mass.
              mass += midSurfaceVolume * density;

              using (var breakpoint = new VisualBreakpoint(VisualBreakpoint.MassPropsBeamShell))
              {
                breakpoint.AddPoints(new Vector4f[] { new Vector4f((float)center.X, (float)center.Y, (float)center.Z, -5f) }, -5f, System.Drawing.Color.Blue);
              }

              summedCOM += center * midSurfaceVolume * density;
            }
          }
        }
        else if (beamSketch != null)
        {
          IBeam beam = beamSketch.GetBeamForSegment();
          if (beam != null)
          {
            IFrame frame;
            Modeler.IFace face = beam.BeamProfileAspect.GetSectionFace(out frame);
            if (face != null)
            {
              // Beam volume is section-face area times the sketch curve length. For example, area
              // 4 and length 10 give 40. Its centre is taken at the curve midpoint, weighted by
              // volume times density.
              double beamVolume = face.Area * beamSketch.TrimmedCurve.Length;
              volume += beamVolume;
              if (beam.EffectiveMaterial != null)
              {
                if (beam.EffectiveMaterial.IsDefaultMaterial)
                  onlyDesignBeamsOrShells = false;
                double density = beam.EffectiveMaterial.Density;
                mass += beamVolume * density;
                summedCOM += beamSketch.TrimmedCurve.MidPoint * beamVolume * density;
              }
            }
          }
        }
        else if ((nominalBody != null || mesh != null) && foundBeamOrShell)
        {
          // Only the mesh material is used when both a body and a mesh exist, since the mesh
          // assignment comes second. A default or missing material clears onlyDesignBeamsOrShells
          // and leaves density null.
          IMaterial material = null;
          if (nominalBody != null)
            material = nominalBody.EffectiveMaterial;
          if (mesh != null)
            material = mesh.EffectiveMaterial;
          double? density = null;
          if (material != null && !material.IsDefaultMaterial)
          {
            density = material.Density;
          }
          else
            onlyDesignBeamsOrShells = false;
          MassProperties? bodyProperties = null;
          if (nominalBody != null)
          {
            // With a null density the body still adds its volume but adds no mass or centre
            // weight.
            bodyProperties = NominalMassProperties.TryCreate(nominalBody, true, density);
          }
          if (mesh != null)
          {
            bodyProperties = NominalMassProperties.TryCreate(mesh, true, density);
          }
          MassProperties? massIfDensity = bodyProperties;
          if (massIfDensity.HasValue)
          {
            volume += massIfDensity.Value.VolumeOrAreaProperties.Amount;
            if (density.HasValue)
            {
              mass += massIfDensity.Value.VolumeOrAreaProperties.Amount * density.Value;
              summedCOM += massIfDensity.Value.VolumeOrAreaProperties.Center * massIfDensity.Value.VolumeOrAreaProperties.Amount * density.Value;
            }
          }
        }
      }

      // The volume row appears only for a positive total. The mass and centre rows also require
      // positive mass and no default material among the contributors.
      if (volume > 0.0)
      {
        measurements.Add(new Pair<IDerivedValue, string>(new DummyDerivedValue<double>(OblaLio.Properties.Resources.MeasureVolume, volume, VolumeValueInfo.Instance) { type = DerivedValueType.MeasureVolume }, string.Empty));
        if (mass > 0.0 && onlyDesignBeamsOrShells)
        {
          measurements.Add(new Pair<IDerivedValue, string>(new DummyDerivedValue<double>(OblaLio.Properties.Resources.MeasureMass, mass, MassValueInfo.Instance) { type = DerivedValueType.MeasureMass }, string.Empty));
          // The centre is the weighted sum divided by total mass. For example, a shell of volume 2
          // and density 3 at (1,0,0) plus a beam of volume 1 and density 6 at (0,2,0) gives mass
          // 12. The weighted sum is (6,12,0), so the centre is (0.5,1,0).
          summedCOM = summedCOM * (1 / mass);
          Matrix inverseTransform = null;
          if (coordinateSystem != null)
          {
            inverseTransform = coordinateSystem.TransformToFrame.Inverse;
          }
          string massProp = mass > 0.0 ? OblaLio.Properties.Resources.MeasureCenterOfMass : OblaLio.Properties.Resources.MeasureCenterOfVolume;
          // With a reference coordinate system the centre is mapped through the inverse of its
          // TransformToFrame, matching GetMeasurements.
          DummyDerivedValue<Point3D> COM = new DummyDerivedValue<Point3D>(massProp, ((inverseTransform != (Matrix)null) ? (inverseTransform * summedCOM) : summedCOM), PositionValueInfo.Instance) { type = DerivedValueType.MeasureCenterOfMass };
          measurements.Add(new Pair<IDerivedValue, string>(COM, massProp));

          using (var breakpoint = new VisualBreakpoint(VisualBreakpoint.MassPropsBeamShell))
          {
            breakpoint.AddPoints(new Vector4f[] { new Vector4f((float)summedCOM.X, (float)summedCOM.Y, (float)summedCOM.Z, -5f) }, -5f, System.Drawing.Color.Red);
          }
        }
      }
      return first;
    }

    /// <summary>
    /// Computes the mass properties of the selected bodies and prints the output
    /// </summary>
    public static List<Pair<IDerivedValue, string>> ComputeAndDisplayMassPropertiesOfSelection(
      IInteractionWindow window, IInteractionContext context, bool validate, bool displayExtents, out IEvalContext commonContext)
    {
      // Every early return gives an empty list with commonContext null. That covers a null
      // context, an empty selection, and no measurable bodies, meshes or beams after the
      // master-space mapping.
      commonContext = null;
      List<Pair<IDerivedValue, string>> measurements = new List<Pair<IDerivedValue, string>>();
      var currentContext = context;
      if (currentContext == null)
        return measurements;

      List<IEvaluation> allSelections = new List<IEvaluation>(currentContext.Selection);
      if (allSelections.Count == 0)
        return measurements;

      OblaLio.ICoordinateSystem coordinateSystem = null;
      ICoordinateSystemAxis csysAxis = null;
      // The first secondary selection that maps to a coordinate system, and the first that maps to
      // an axis, are kept independently.
      foreach (var se in currentContext.SecondarySelection)
      {
        if (coordinateSystem == null)
        {
          IEvaluation eval = null;
          if (se.TryGetObjectInRootPartMasterSpace(out eval))
          {
            coordinateSystem = eval as ICoordinateSystem;
          }
        }
        if (csysAxis == null)
        {
          IEvaluation eval = null;
          if (se.TryGetObjectInRootPartMasterSpace(out eval))
          {
            csysAxis = eval as ICoordinateSystemAxis;
          }
        }
      }
      // An axis takes precedence: its owning coordinate system replaces any separately chosen one,
      // and GetMoments later reports one moment about that axis.
      if (csysAxis != null)
        coordinateSystem = csysAxis.CoordinateSystem;

      //this chunk is here to safeguard against anything to do with beams and their visiblity differing

      List<IEvaluation> inTrueMasterSpaceSelections = new List<IEvaluation>();

      // Selections that cannot be mapped to root-part master space are dropped before any body is
      // collected.
      foreach (var eval in allSelections)
      {
        if (eval.TryGetObjectInRootPartMasterSpace(out IEvaluation statEval))
        {
          inTrueMasterSpaceSelections.Add(statEval);
        }
      }

      // Each selection is lifted to its owning sketch curve, nominal body and mesh. Items without
      // one of these owners are removed by the liveness filter.
      var allsketchCurveObjects = inTrueMasterSpaceSelections.Select(s => s.GetParentOrSelf<ISketchCurve>()).Where(NominalHelper.IsAlive).ToList();
      var allNominalBodyObjects = inTrueMasterSpaceSelections.Select(s => s.GetParentOrSelf<INominalBody>()).Where(NominalHelper.IsAlive).ToList();
      var allMeshBodyObjects = inTrueMasterSpaceSelections.Select(m => m.GetParentOrSelf<IMesh>()).Where(NominalHelper.IsAlive).ToList();

      List<IEvaluation> bodySelections = new List<IEvaluation>();

      List<IEvaluation> sketchSelections = new List<IEvaluation>();

      // Only sketch curves that carry a beam are measured; other sketch curves are ignored.
      foreach (var body in allsketchCurveObjects)
      {
        ISketchCurve sketch = body as ISketchCurve;
        if (sketch != null)
        {
          if (sketch.GetBeamForSegment() != null)
          {
            bodySelections.Add(body);
            continue;
          }
        }
      }
      bodySelections.AddRange(allNominalBodyObjects);
      bodySelections.AddRange(allMeshBodyObjects);
      IEvaluation[] bodies = bodySelections.ToArray();
      if (bodies.Length == 0)
        return measurements;
      bool success = true;
      // One aggregate mass-properties value is built over all collected bodies, relative to the
      // chosen coordinate system. A null aggregate, a null value or missing axes mark the run as
      // failed, which suppresses the mass, volume, centre and moment rows.
      IDerivedValue<MassProperties> propertiesDerivedValue =
        OblaLio.AggregateDerivedValue<MassProperties>.Create(bodies,
        b => MassPropertiesDerivedValue.Create(b, coordinateSystem), out commonContext);
      if (propertiesDerivedValue == null)
        success = false;
      MassProperties? result = success ? propertiesDerivedValue.GetValue(commonContext) : (MassProperties?)null;
      if (result == null || result.Value.VolumeOrAreaProperties.Axes == null)
        success = false;

      Point3D? center = null;

      if (success)
        measurements.AddRange(GetMeasurements(propertiesDerivedValue, commonContext, coordinateSystem, out center));

      // Total surface area is aggregated separately and added whenever it exists, even when the
      // mass properties failed.
      IDerivedValue<double> area = OblaLio.AggregateDerivedValue<double>.Create(bodies,
        AreaDerivedValue.Create, out commonContext);

      if (area != null)
        measurements.Add(new Pair<IDerivedValue, string>(area, Properties.Resources.MeasureTotalSurfaceArea));

      // Beam and shell rows are appended here whether or not the main computation succeeded.
      MassPropsForBeamsAndShells(bodySelections, measurements, coordinateSystem);
      
      if (success)
      {
        // Moments use the centre found by GetMeasurements, so they are added only when that call
        // ran. The relative-accuracy row is added only for a positive value.
        measurements.AddRange(GetMoments(result.Value, coordinateSystem, csysAxis, center));
        double relAccy = GetRelAccy(result.Value);
        if (relAccy > 0.0)
          measurements.Add(new Pair<IDerivedValue, string>(new DummyDerivedValue<double>(Properties.Resources.MassPropertiesRelativeAccuracy, relAccy, new UnitlessDoubleValueInfo()) { type = DerivedValueType.MeasureRelativeAccuracy }, string.Empty));

      }

      // Extents are the size of the union of the bodies' bounding boxes, in identity placement.
      // Items that are not IBoundedGeometric are skipped.
      if (displayExtents)
      {
        Box bb = Box.Empty;
        var count = bodies.Count();
        for (int iBody = 0; iBody < count; iBody++)
        {
          IBoundedGeometric myBody = bodies.ElementAt(iBody) as IBoundedGeometric;
          if (myBody != null)
            bb += myBody.GetBoundingBox(Matrix.Identity);
        }
        if (!bb.IsEmpty)
        {
          // Extents are stored as a point holding the box size per axis. For example, min (0,0,0)
          // and max (10,5,2) give (10,5,2).
          Point3D extents = new Point3D(bb.Max.X - bb.Min.X, bb.Max.Y - bb.Min.Y, bb.Max.Z - bb.Min.Z);
          measurements.Add(new Pair<IDerivedValue, string>(new DummyDerivedValue<Point3D>("extents", extents, PositionValueInfo.Instance) { type = DerivedValueType.MassPropertiesExtents }, OblaLio.Properties.Resources.MassPropertiesOverallDimTable));
        }
      }

      // Validation first evaluates the area value, then passes the last collected body to the
      // regenerate-validation command.
      IEvaluation lastBody = bodies.Last();
      if (validate && lastBody != null)
      {
        if (area != null)
          area.GetValue(commonContext);

        RegenerateMassPropertiesValidationCommand.Execute(window, lastBody);
      }

      if (success)
      {
        // The principal frame is shown in sheet space when a drawing view is active, using mass
        // axes when mass exists and volume or area axes otherwise.
        IDrawingView drawingView = GetActiveDrawingView();
        Matrix transform = Matrix.Identity;
        if (drawingView != null)
          transform = drawingView.TransformToSheet;

        if (result.Value.Mass != null)
          window.ShowMassPrincipalFrame(result.Value.Mass.Frame.CreateTransformedCopy(transform));
        else
          window.ShowMassPrincipalFrame(result.Value.VolumeOrAreaProperties.Frame.CreateTransformedCopy(transform));

      }

      return measurements;
    }

    /// <summary>
    /// Returns mass (only when mass exists), volume, and centre of mass or volume. The centre is
    /// reported in the coordinate system when one is given. center returns the raw centre in model
    /// space for GetMoments; it stays null when the value cannot be evaluated.
    /// </summary>
    public static ICollection<Pair<IDerivedValue, string>> GetMeasurements(IDerivedValue<MassProperties> propertiesDerivedValue, IEvalContext context, OblaLio.ICoordinateSystem coordinateSystem, out Point3D? center)
    {
      var mpResult = propertiesDerivedValue.GetValue(context);

      center = null;

      if (mpResult == null)
        return EmptyCollection<Pair<IDerivedValue, string>>.Default;

      MassProperties result = mpResult.Value;
      List<Pair<IDerivedValue, string>> measurements = new List<Pair<IDerivedValue, string>>();

      if (result.Mass != null)
      {
        MassDerivedValue mass = MassDerivedValue.Create(propertiesDerivedValue);
        measurements.Add(new Pair<IDerivedValue, string>(mass, OblaLio.Properties.Resources.MeasureMass));
      }
      var volume = VolumeDerivedValue.Create(propertiesDerivedValue);
      measurements.Add(new Pair<IDerivedValue, string>(volume, Properties.Resources.MeasureVolume));
      var c = CenterDerivedValue.Create(propertiesDerivedValue);

      string massProp = result.Mass != null ? OblaLio.Properties.Resources.MeasureCenterOfMass : OblaLio.Properties.Resources.MeasureCenterOfVolume;
      center = c.GetValue(context);
      Matrix inverseTransform = null;
      if (coordinateSystem != null)
      {
        inverseTransform = coordinateSystem.TransformToFrame.Inverse;
      }
      // center.Value is read without a check, so the centre derived value must evaluate whenever
      // the mass-properties value does.
      DummyDerivedValue<Point3D> COM = new DummyDerivedValue<Point3D>(massProp, ((inverseTransform != (Matrix)null) ? (inverseTransform * center.Value) : center.Value), PositionValueInfo.Instance);
      COM.type = DerivedValueType.MeasureCenterOfMass;
      measurements.Add(new Pair<IDerivedValue, string>(COM, massProp));

      return measurements;
    }

    /// <summary>
    /// With an axis, returns one moment about that axis. Otherwise returns the principal moments,
    /// tagged X, Y and Z in the order produced. Mass moments are used when mass exists, otherwise
    /// volume moments.
    /// </summary>
    public static ICollection<Pair<IDerivedValue, string>> GetMoments(MassProperties properties, OblaLio.ICoordinateSystem coordinateSystem, ICoordinateSystemAxis csysAxis, Point3D? center)
    {
      List<Pair<IDerivedValue, string>> moments = new List<Pair<IDerivedValue, string>>();

      Geometry.Vector vec = Geometry.Vector.Zero;
      bool isMass = properties.Mass != null;

      // With a coordinate system, the moments are shifted by the vector from its origin to the
      // centre, so they refer to that origin instead of the centre. Without one the shift is zero.
      if (coordinateSystem != null)
        vec = new Geometry.Vector(coordinateSystem.Origin, center.Value);

      if (csysAxis != null)
      {
        Direction dir = csysAxis.Line.Direction;
        if (isMass)
        {
          double moment = properties.Mass.ShiftedOriginMoment(dir, vec);
          moments.Add(new Pair<IDerivedValue, string>(new DummyDerivedValue<Pair<double, Direction>>(Properties.Resources.MeasureMomentAndAxis, new Pair<double, Direction>(moment, dir), new MassMomentAndAxisInfo()) { type = DerivedValueType.MeasureMomentAndAxis }, string.Empty));
        }
        else
        {
          double moment = properties.VolumeOrAreaProperties.ShiftedOriginMoment(dir, vec);
          moments.Add(new Pair<IDerivedValue, string>(new DummyDerivedValue<Pair<double, Direction>>(Properties.Resources.MeasureMomentAndAxis, new Pair<double, Direction>(moment, dir), new VolumeMomentAndAxisInfo()) { type = DerivedValueType.MeasureMomentAndAxis }, string.Empty));
        }
        return moments;
      }
      IList<Pair<double, Direction>> principalMoments;
      if (isMass)
        principalMoments = properties.Mass.ShiftedOriginMoments(vec);
      else
        principalMoments = properties.VolumeOrAreaProperties.ShiftedOriginMoments(vec);
      
      // Principal moments are tagged by position in this list, so the first returned moment
      // becomes the X entry.
      List<DerivedValueType> types = new List<DerivedValueType> { DerivedValueType.MeasurePrincipalMomentAndAxisX, DerivedValueType.MeasurePrincipalMomentAndAxisY, DerivedValueType.MeasurePrincipalMomentAndAxisZ };
      if (principalMoments != null)
      {
        int i = 0;
        foreach (var moment in principalMoments)
        {
          double value = moment.First;
          Direction dir = moment.Second;
          if (isMass)
            moments.Add(new Pair<IDerivedValue, string>(new DummyDerivedValue<Pair<double, Direction>>(Properties.Resources.MeasurePrincipalMomentAndAxis, new Pair<double, Direction>(value, dir), new MassMomentAndAxisInfo()) { type = types[i] }, string.Empty));
          else
            moments.Add(new Pair<IDerivedValue, string>(new DummyDerivedValue<Pair<double, Direction>>(Properties.Resources.MeasurePrincipalMomentAndAxis, new Pair<double, Direction>(value, dir), new VolumeMomentAndAxisInfo()) { type = types[i] }, string.Empty));
          i++;
        }
      }
      return moments;
    }

    /// <summary>
    /// Relative accuracy comes from the mass result when mass exists, otherwise from the volume or
    /// area result.
    /// </summary>
    public static double GetRelAccy(MassProperties properties)
    {
      if (properties.Mass == null)
        return properties.VolumeOrAreaProperties.RelAccy;
      return properties.Mass.RelAccy;
    }

    /// <summary>
    /// Formats a mass moment and its axis as "moment direction" for display only. Parsing,
    /// comparison, validation and conversion are not provided and throw.
    /// </summary>
    private class MassMomentAndAxisInfo : ValueInfo<Pair<double, Direction>>
    {
      public override string LongName
      {
        get { return string.Empty; }
      }

      public override string ShortName
      {
        get { return string.Empty; }
      }

      public override string Format(Pair<double, Direction> value, OblaLio.Numeric.IUnits units)
      {
        return Mass.FormatMoment(value.First, units) + " " + value.Second;
      }

      public override bool TryParse(string valueString, OblaLio.Numeric.IUnits units, out Pair<double, Direction> value)
      {
        throw new NotImplementedException();
      }

      public override int Compare(Pair<double, Direction> valueA, Pair<double, Direction> valueB)
      {
        throw new NotImplementedException();
      }

      public override bool IsValid(Pair<double, Direction> value)
      {
        throw new NotImplementedException();
      }

      public override Pair<double, Direction> ConvertTo(Pair<double, Direction> systemValue, OblaLio.Numeric.IUnits units)
      {
        throw new NotImplementedException();
      }

      public override Pair<double, Direction> ConvertFrom(Pair<double, Direction> userValue, OblaLio.Numeric.IUnits units)
      {
        throw new NotImplementedException();
      }
    }

    /// <summary>
    /// Formats a volume moment and its axis for display only; the other members throw.
    /// </summary>
    private class VolumeMomentAndAxisInfo : ValueInfo<Pair<double, Direction>>
    {
      public override string LongName
      {
        get { return string.Empty; }
      }

      public override string ShortName
      {
        get { return string.Empty; }
      }

      public override string Format(Pair<double, Direction> value, OblaLio.Numeric.IUnits units)
      {
        // A volume second moment integrates squared length over volume, giving length to the fifth
        // power. So a local copy of the units is raised to power 5, leaving the caller's units
        // unchanged.
        return Length.Format(value.First, (units.CreateLocalCopy()).RaiseToPower(5)) + " " + value.Second;
      }

      public override bool TryParse(string valueString, OblaLio.Numeric.IUnits units, out Pair<double, Direction> value)
      {
        throw new NotImplementedException();
      }

      public override int Compare(Pair<double, Direction> valueA, Pair<double, Direction> valueB)
      {
        throw new NotImplementedException();
      }

      public override bool IsValid(Pair<double, Direction> value)
      {
        throw new NotImplementedException();
      }

      public override Pair<double, Direction> ConvertTo(Pair<double, Direction> systemValue, OblaLio.Numeric.IUnits units)
      {
        throw new NotImplementedException();
      }

      public override Pair<double, Direction> ConvertFrom(Pair<double, Direction> userValue, OblaLio.Numeric.IUnits units)
      {
        throw new NotImplementedException();
      }
    }
    
    /// <summary>
    /// Display-only formatter for the warping constant; it passes 6 to BeamSectionProperties.Format
    /// where the inertia and torsion formatters pass 4.
    /// </summary>
    private class SectionWarpingConstantInfo : ValueInfo<double>
    {
      public override string LongName
      {
        get { return string.Empty; }
      }

      public override string ShortName
      {
        get { return string.Empty; }
      }

      public override string Format(double value, OblaLio.Numeric.IUnits units)
      {
        return BeamSectionProperties.Format(value, 6, units, true);
      }

      public override bool TryParse(string valueString, OblaLio.Numeric.IUnits units, out double value)
      {
        throw new NotImplementedException();
      }

      public override int Compare(double valueA, double valueB)
      {
        throw new NotImplementedException();
      }

      public override bool IsValid(double value)
      {
        throw new NotImplementedException();
      }

      public override double ConvertTo(double systemValue, OblaLio.Numeric.IUnits units)
      {
        throw new NotImplementedException();
      }

      public override double ConvertFrom(double userValue, OblaLio.Numeric.IUnits units)
      {
        throw new NotImplementedException();
      }
    }

    /// <summary>
    /// Display-only formatter for section moments, passing 4 to BeamSectionProperties.Format.
    /// </summary>
    private class SectionInertiaInfo : ValueInfo<double>
    {
      public override string LongName
      {
        get { return string.Empty; }
      }

      public override string ShortName
      {
        get { return string.Empty; }
      }

      public override string Format(double value, OblaLio.Numeric.IUnits units)
      {
        return BeamSectionProperties.Format(value, 4, units, true);
      }

      public override bool TryParse(string valueString, OblaLio.Numeric.IUnits units, out double value)
      {
        throw new NotImplementedException();
      }

      public override int Compare(double valueA, double valueB)
      {
        throw new NotImplementedException();
      }

      public override bool IsValid(double value)
      {
        throw new NotImplementedException();
      }

      public override double ConvertTo(double systemValue, OblaLio.Numeric.IUnits units)
      {
        throw new NotImplementedException();
      }

      public override double ConvertFrom(double userValue, OblaLio.Numeric.IUnits units)
      {
        throw new NotImplementedException();
      }
    }

    /// <summary>
    /// Display-only formatter for the torsional constant, using the same call as
    /// SectionInertiaInfo.
    /// </summary>
    private class SectionTorsionalConstantInfo : ValueInfo<double>
    {
      public override string LongName
      {
        get { return string.Empty; }
      }

      public override string ShortName
      {
        get { return string.Empty; }
      }

      public override string Format(double value, OblaLio.Numeric.IUnits units)
      {
        return BeamSectionProperties.Format(value, 4, units, true);
      }

      public override bool TryParse(string valueString, OblaLio.Numeric.IUnits units, out double value)
      {
        throw new NotImplementedException();
      }

      public override int Compare(double valueA, double valueB)
      {
        throw new NotImplementedException();
      }

      public override bool IsValid(double value)
      {
        throw new NotImplementedException();
      }

      public override double ConvertTo(double systemValue, OblaLio.Numeric.IUnits units)
      {
        throw new NotImplementedException();
      }

      public override double ConvertFrom(double userValue, OblaLio.Numeric.IUnits units)
      {
        throw new NotImplementedException();
      }
    }



    /// <summary>
    /// Accounts for precision, but not LengthScale, since converting to micro-meters, etc, would take away significance
    /// </summary>
    private static Nullable<int> MinimimNecessaryDecimalPlaces(OblaLio.Numeric.Units units, double value)
    {
      // Returns the decimal position of the leading digit of a value scaled by the length factor.
      // The result is null for zero, 0 for one, and negative for large values.
      value = Math.Abs(units.LengthFactor * value);
      if (Accuracy.EqualDoubles(value, 0.0))
        return null;
      if (Accuracy.EqualLengths(value, 1.0))
        return 0;

      // For example, with a factor of 1, 0.003 has log10 about -2.52, which rounds up to 3 places.
      // 250 has log10 about 2.40, which floors to 2 and returns -2. A value of exactly 100 returns
      // -2, because the rounded log equals the log.
      double log10 = Math.Log10(value);
      if (!Accuracy.LengthIsNegative(log10))
      {
        double round = Math.Round(log10);
        int decimalPlaces = Accuracy.EqualLengths(round, log10) ? (int)round : (int)Math.Floor(log10);
        return (-decimalPlaces);
      }
      else
      {
        double negLog10 = -log10;
        double round = Math.Round(negLog10);
        int decimalPlaces = Accuracy.EqualLengths(negLog10, round) ? (int)round : (int)Math.Ceiling(negLog10);
        return decimalPlaces;
      }
    }

    /// <summary>
    /// Produces an overriden set of units for output of mass properties, given some error value
    /// </summary>
    private static OblaLio.Numeric.Units FindDecimalPlacesForNonzeroRoundoff(OblaLio.Numeric.Units units, double errorValue, params double[] values)
    {
      // Fractional length formats are changed to decimals on a local copy by setting
      // LargestDenominator to 0. The caller's units are never modified: the copy is made before
      // any change.
      OblaLio.Numeric.Units unitCopy;
      if (units.LengthProperties.IsFractional)
      {
        unitCopy = units.CreateLocalCopy();
        unitCopy.LengthProperties.LargestDenominator = 0;
      }
      else
        unitCopy = units;
      int? minimumDecimalPlacesNecessary = null;
      // The largest digit requirement among the values and the error value wins. Zero values
      // contribute nothing, and if all are zero the units are returned as is.
      foreach (double value in Walk.Over(values, errorValue))
      {
        int? decimalPlaces = MinimimNecessaryDecimalPlaces(unitCopy, value);
        if (decimalPlaces != null)
        {
          if (minimumDecimalPlacesNecessary == null || decimalPlaces.Value > minimumDecimalPlacesNecessary.Value)
            minimumDecimalPlacesNecessary = decimalPlaces;
        }
      }
      if (minimumDecimalPlacesNecessary == null)
        return unitCopy;
      int decimalPlacesForLengthsAndValues = minimumDecimalPlacesNecessary.Value;
      // The result is never below zero, and never below the units' own decimal places.
      if (decimalPlacesForLengthsAndValues < 0)
        decimalPlacesForLengthsAndValues = 0;
      if (decimalPlacesForLengthsAndValues < unitCopy.LengthProperties.DecimalPlaces)
        decimalPlacesForLengthsAndValues = unitCopy.LengthProperties.DecimalPlaces;

      int? decimalPlacesForError = MinimimNecessaryDecimalPlaces(unitCopy, errorValue);
      if (decimalPlacesForError != null)
      {
        // The result is capped at one place beyond the error's leading digit. For example, a value
        // needing 5 places with error 0.01 (2 places) gives 3, so digits smaller than the error
        // are not shown.
        if (decimalPlacesForLengthsAndValues > decimalPlacesForError.Value + 1)
          decimalPlacesForLengthsAndValues = decimalPlacesForError.Value + 1;
        if (decimalPlacesForLengthsAndValues < 0)
          decimalPlacesForLengthsAndValues = 0;
      }
      if (decimalPlacesForLengthsAndValues == unitCopy.LengthProperties.DecimalPlaces)
        return unitCopy;

      // A copy is made before changing decimal places, so the caller's units are not altered.
      if (unitCopy == units)
        unitCopy = unitCopy.CreateLocalCopy();

      unitCopy.LengthProperties.DecimalPlaces = decimalPlacesForLengthsAndValues;

      return unitCopy;
    }
    /// <summary>
    /// Tries to get an evaluation and a plane from that evaluation. Handles what is normally dealt with by PlaneFactory.
    /// </summary>
    private static bool GetPlanarEvalAndPlane(IEvaluation eval, out IEvaluation planarEval, out IPlane plane)
    {
      // A drawing view yields its parent's plane moved into model space. Anything else is mapped
      // to master space and passed to PlaneFactory. Any exception, or an object with no plane,
      // returns false with both outputs cleared.
      IDrawingView dv;
      try
      {
        if (eval is IDrawingView)
        {
          dv = (IDrawingView)eval;
          planarEval = dv;
          plane = ((IPlanarEvaluation)dv.Parent).Plane.CreateTransformedCopy(dv.TransformToModel);
          return true;
        }

        if (eval.TryGetObjectInRootPartMasterSpace(out planarEval))
        {
          plane = PlaneFactory.GetPlaneFromObject(planarEval);
          if (plane == null)
            return TryGetHelper.Failed(out planarEval, out plane);
          return true;
        }
        return TryGetHelper.Failed(out planarEval, out plane);
      }
      catch (Exception)
      {
        return TryGetHelper.Failed(out planarEval, out plane);
      }
    }

    /// <summary>
    /// Only objects that map to a coordinate system in master space yield a frame. Exceptions are
    /// swallowed and reported as false.
    /// </summary>
    private static bool GetOriginFrame(IEvaluation eval, out IFrame frame)
    {
      frame = null;
      try
      {
        IEvaluation master;
        if (eval.TryGetObjectInRootPartMasterSpace(out master))
        {
          ICoordinateSystem cs = master as ICoordinateSystem;
          if (cs != null)
          {
            frame = cs.Frame;
            return frame != null;
          }
        }
        return false;
      }
      catch (Exception)
      {
        return false;
      }
    }

    /// <summary>
    /// Computes the projected area of the currently selected evaluation
    /// </summary>
    /// <param name="previewMode">Mode for preview images (or NoOverlay for none)</param>
    /// <param name="previews">List of previews of projected area that will be drawn in render</param>
    /// <param name="validate"></param>
    private List<Pair<IDerivedValue, string>> ComputeAndDisplayProjectedAreaOfSelection(ProjectedAreaMode previewMode, out List<CreateImageCommandInfo> previews, bool validate)
    {
      // Projects the selected design bodies onto each planar secondary selection. Per-plane areas,
      // a total error row and preview images are produced. The totals are cached for journal
      // validation. An empty list is returned when there is no plane or no design body.
      List<Pair<IDerivedValue, string>> measurements = new List<Pair<IDerivedValue, string>>();
      previews = null;
      try
      {
        IDrawingView dv = null;
        LazyList<IEvaluation> planarEvaluations = default(LazyList<IEvaluation>);

        {
          // Every secondary selection that yields a plane is collected. If several are drawing
          // views, the last one is used as dv.
          foreach (var se in CurrentContext.SecondarySelection)
          {
            IEvaluation planarEval;
            IPlane plane;

            if (GetPlanarEvalAndPlane(se, out planarEval, out plane))
              planarEvaluations.Add(planarEval);
            if (planarEval is IDrawingView)
              dv = planarEval as IDrawingView;
          }
        }
        // When validating outside undo rolling, the selected drawing view's part becomes current
        // in the window.
        if (dv != null)
        {
          if (validate && !UndoManagerBase.Instance.IsRolling)
            OblaLio.Drawing.DrawingWindow.TrySetCurrentPartFromSelectedDrawingView(Window, dv);
        }

        if (planarEvaluations.Count < 1)
          return measurements;

        // Only design bodies that map to master space are projected, and the set holds each one
        // once.
        ICollection<IDesignBody> bodies = GetSelectedDesignBodies();
        if (bodies == null || bodies.Count < 1)
          return measurements;

        // Area output uses a squared copy of the tool's units, so formatting does not change the
        // tool's unit settings.
        Units planarUnits = Units.CreateLocalCopy().Squared;

        double totalArea = 0.0D;
        double maxEstimatedAreaError = 0.0D;

        // Calculations run under an interruptible cursor; an interruption stops the loop before
        // the next plane and keeps the results so far.
        using (new SetInterruptibleCursor(Session.Current))
        {
          for (int i = 0, count = planarEvaluations.Count; i < count; i++)
          {
            if (CheckInterrupt())
              break;

            IEvaluation planarEval;
            IPlane plane;
            if (GetPlanarEvalAndPlane(planarEvaluations[i], out planarEval, out plane))
            {
              CalculateProjectedAreaCommand command;
              // Validation outside undo rolling uses the creation command; other runs use the
              // update command.
              if (validate && !UndoManagerBase.Instance.IsRolling)
                command = new CalculateProjectedAreaCreationCommand(Window, bodies, plane, previewMode);
              else
                command = new CalculateProjectedAreaUpdateCommand(Window, bodies, plane, previewMode);

              // A failed command aborts the whole loop if it reports IsAborted; otherwise only
              // that plane is skipped.
              if (!Session.Current.ExecuteCommand(command))
              {
                bool abort = command.IsAborted;
                if (abort)
                  break;
                else
                  continue;
              }

              if (command.Preview != null)
              {
                if (previews == null) previews = new List<CreateImageCommandInfo>();
                previews.Add(command.Preview);
              }

              // Interrupted no-overlay runs only build previews; their areas are not added to the
              // measurements or the total.
              if (command.Area != null && previewMode != ProjectedAreaMode.InterruptedNoOverlayCalculation)
              {
                double area = (double)command.Area;
                double estimatedAreaError;
                // A missing error estimate is taken as 1% of the area, so an area of 200 gets an
                // error of 2.
                if (command.EstimatedAreaError == null)
                  estimatedAreaError = 0.01 * area; // Assume 1% error if not provided
                else
                  estimatedAreaError = (double)command.EstimatedAreaError;

                if (estimatedAreaError > maxEstimatedAreaError)
                  maxEstimatedAreaError = estimatedAreaError;

                // A single plane gets the plain projected-area caption. Several planes get
                // captions with the plane's name, or a zero-based index when the name is empty.
                if (planarEvaluations.Count == 1)
                  measurements.Add(new Pair<IDerivedValue, string>(new DummyDerivedValue<double>(Properties.Resources.MeasureProjectedArea, area, new AreaValueInfo()) { type = DerivedValueType.ProjectedArea }, string.Empty));
                else
                {
                  string name = CaptionHelper.GetName(planarEval, true);
                  if (string.IsNullOrEmpty(name))
                    name = string.Format(Properties.Resources.MeasureSelectedPlaneIndex, i);

                    measurements.Add(new Pair<IDerivedValue, string>(new DummyDerivedValue<double>(string.Format(Properties.Resources.MeasureProjectedAreaOnSelectedPlane, name), area, new AreaValueInfo()) { type = DerivedValueType.ProjectedArea }, string.Empty));
                }

                totalArea += area;
              }
            }
          }
        }

        // Totals and the error row are produced only for modes ordered before
        // InterruptedNoOverlayCalculation, so the toggle-time preview run leaves the cached totals
        // untouched.
        if (previewMode < ProjectedAreaMode.InterruptedNoOverlayCalculation)
        {
          string totalErrorAndDecimalPlaces;
          if (maxEstimatedAreaError > 0.0D)
          {
            totalErrorAndDecimalPlaces = Length.Format(maxEstimatedAreaError, FindDecimalPlacesForNonzeroRoundoff(planarUnits, maxEstimatedAreaError, totalArea));
            { 
                measurements.Add(new Pair<IDerivedValue, string>(new DummyDerivedValue<double>(Properties.Resources.MeasureProjectedAreaEstimatedError, maxEstimatedAreaError, new AreaValueInfo()) { type = DerivedValueType.ProjectedAreaError }, string.Empty));
            
            }
            
          }
          else
            totalErrorAndDecimalPlaces = string.Empty;

          // Total and error strings are formatted with decimal places from
          // FindDecimalPlacesForNonzeroRoundoff, so the total is not shown more precisely than its
          // error allows.
          lastTotalArea = totalArea;
          lastTotalAreaString = Length.Format(totalArea, FindDecimalPlacesForNonzeroRoundoff(planarUnits, maxEstimatedAreaError, totalArea));
          lastMaxEstimatedAreaError = maxEstimatedAreaError;
          lastMaxEstimatedAreaErrorString = totalErrorAndDecimalPlaces;

          // The validation record is written later, on the journal's invoke queue, after this call
          // returns.
          if (validate && !UndoManagerBase.Instance.IsRolling)
            Journal.JournalManager.Instance.JournalBeginInvoke(Window.Control, OutputProjectedAreaValidation);
        }
      }
      catch (CommandException)
      {
        // Command failures propagate only while validating outside undo rolling; otherwise they
        // are swallowed and the measurements gathered so far are returned.
        if (validate && !UndoManagerBase.Instance.IsRolling)
          throw;
      }
      return measurements;
    }
    /// <summary>
    /// Set when ProcessSelection ran while another window was active. Cleared by
    /// RemoveTextRenderer; read by InteractionWindow_ActiveWindowChanged.
    /// </summary>
    private bool updateDeferred = false;

    /// <summary>
    /// Writes the cached total area and maximum error to the journal as a validation record named
    /// after ValidateCalculateProjectedAreaCommandResults. Nothing is written unless both values
    /// were cached.
    /// </summary>
    private void OutputProjectedAreaValidation()
    {
      if (lastTotalArea != null && lastMaxEstimatedAreaError != null)
      {
        ValidateCalculateProjectedAreaCommandResults vcpacResults = new ValidateCalculateProjectedAreaCommandResults((double)lastTotalArea, (double)lastMaxEstimatedAreaError);

        string resultsHeader = Journal.JournalManager.Instance.BuildJournalValidateHeader(typeof(ValidateCalculateProjectedAreaCommandResults).Name);
        resultsHeader = Journal.JournalManager.BuildJournalValidateContents(vcpacResults, resultsHeader, "Area", false);

        Journal.JournalManager.Instance.WriteToJournal(resultsHeader);
      }
    }

    /// <summary>
    /// Checks whether the user has interrupted the operation
    /// </summary>
    /// <returns>True if user has interrupted operation</returns>
    protected bool CheckInterrupt()
    {
      if (Session.Current.Interrupted)
        return true;
      return false;
    }


    /// <summary>
    /// Validation payload holding the total projected area, its accuracy and the default modeler
    /// type. Area is the member named in the journal record.
    /// </summary>
    private class ValidateCalculateProjectedAreaCommandResults
    {
      ProjectedAreaValidationValue value;
      public ValidateCalculateProjectedAreaCommandResults(double area, double areaAccuracy)
      {
        this.value = new ProjectedAreaValidationValue(area, areaAccuracy, Modeler.DefaultModeler.Type);
      }

      public ProjectedAreaValidationValue Area()
      {
        return value;
      }
    }



    /// <summary>
    /// Provides the validation payload for journal checks, only when the class name matches and
    /// both totals from the last projected-area run exist.
    /// </summary>
    public bool TryGetJournalValidateClass(string className, string methodName,
      out object journalValidateClass)
    {
      if (lastTotalArea != null && className == typeof(ValidateCalculateProjectedAreaCommandResults).Name && lastMaxEstimatedAreaError != null)
      {
        {
          journalValidateClass = new ValidateCalculateProjectedAreaCommandResults((double)lastTotalArea, (double)lastMaxEstimatedAreaError);
          return true;
        }
      }
      return TryGetHelper.Failed(out journalValidateClass);
    }

    /// <summary>
    /// Called at the start of IsEnabled, so these handlers are registered before the selection is
    /// first measured.
    /// </summary>
    protected void InitializeUICommands(bool enable)
    {
      UICommandHelper.SetCommandHandlers("ShowProjectedArea", ExecuteShowProjectedArea, UpdateShowProjectedArea, enable);
      UICommandHelper.SetCommandHandlers("MeasureToolDisplayExtents", MeasureToolDisplayExtents_Execute, MeasureToolDisplayExtents_Update, enable);
      UICommandHelper.SetCommandHandlers("AdvParamComplete", AdvParamCompleteCommand_Execute, AdvParamCompleteCommand_Update, enable);
    }

    /// <summary>
    /// Toggles the shared overlay flag. Turning it on computes previews at once, without
    /// validation, if there is a projected-area setup and a selection. Turning it off disposes the
    /// previews and redraws. The area text updates at the next ProcessSelection.
    /// </summary>
    protected void ExecuteShowProjectedArea(object sender, UICommandEventArgs e)
    {
      showProjectedArea = !showProjectedArea;
      if (showProjectedArea)
      {
        if (IsProjectedAreaMeasurement && CurrentContext.Selection.Count > 0)
          ComputeAndDisplayProjectedAreaOfSelection(ProjectedAreaMode.InterruptedNoOverlayCalculation, out projectedAreaPreview, false);
      }
      else
      {
        ClearPreview();
        Window.UpdateScenes();
      }
    }

    /// <summary>
    /// The overlay command stays enabled while the tool is active and shows the shared flag.
    /// </summary>
    protected void UpdateShowProjectedArea(object sender, EventArgs e)
    {
      if (!IsActive)
        return;
      (sender as UICommand).Enabled = true;
      (sender as UICommand).Checked = showProjectedArea;
    }

    /// <summary>
    /// Clears everything shown for the last result: cached area totals, the deferred flag, the
    /// principal frame and every measure text box on the window.
    /// </summary>
    private void RemoveTextRenderer()
    {
      lastTotalArea = null;
      lastMaxEstimatedAreaError = null;
      lastTotalAreaString = null;
      lastMaxEstimatedAreaErrorString = null;
      updateDeferred = false;
      Window.HideMassPrincipalFrame();

      (new UIObjectCollection<MeasureToolTextBox>(Window.RootUIObject)).Clear();
    }

    /// <summary>
    /// Cached by the projected-area run for journal validation; null means no total is available.
    /// </summary>
    private Nullable<double> lastTotalArea;
    private string lastTotalAreaString;
    private Nullable<double> lastMaxEstimatedAreaError;
    private string lastMaxEstimatedAreaErrorString;
    /// <summary>
    /// The preview entries are assumed to be CreateImageCommandInfoInternal so their graphics can
    /// be disposed before the list is dropped.
    /// </summary>
    private void ClearPreview()
    {
      if (projectedAreaPreview != null)
      {
        foreach (var p in projectedAreaPreview)
        {
          ((CreateImageCommandInfoInternal)p).DisposeGraphics();
        }
        projectedAreaPreview = null;
      }
    }

    /// <summary>
    /// Guards ProcessSelection against re-entry, since the steps it runs can raise selection or
    /// session events that call it again.
    /// </summary>
    private readonly Flag inProcessSelection = false;

    /// <summary>
    /// Projected-area runs are posted to the journal's invoke queue rather than run inside the
    /// event that triggered them.
    /// </summary>
    private bool NeedToInvoke
    {
      get
      {
        return IsProjectedAreaMeasurement;
      }
    }

    #region ICustomCursor Members

    /// <summary>
    /// The alternate mode takes priority: datum plane shows the projection-plane cursor and origin
    /// shows the origin cursor. Otherwise the body or face cursor is shown. The default cursor is a
    /// fallback that the current enum values never reach.
    /// </summary>
    public Cursor Cursor
    {
      get
      {
        MassToolAltSelectMode? altSelectModeNow = GetCurrentAltSelectMode();
        if (altSelectModeNow.HasValue)
        {
          switch (altSelectModeNow.Value)
          {
            case MassToolAltSelectMode.SelectDatumPlane:
              return selectProjectionPlaneCursor.Cursor;
            case MassToolAltSelectMode.SelectOrigin:
              return selectOriginCursor.Cursor;
          }
        }
        else
        {
          switch (SelectionMode)
          {
            case MassToolSelectMode.SelectBodies:
              return selectBodyCursor.Cursor;
            case MassToolSelectMode.SelectFaces:
              return selectFaceCursor.Cursor;
          }
        }
        
        return Cursors.Default;
      }
    }

    #endregion

    #region IMeasurementTool Members

    /// <summary>
    /// Update and validate variants differ only in the flag passed to ProcessSelection. Session
    /// updates use the update variant, while selection and option changes use the validate variant,
    /// which also writes validation output.
    /// </summary>
    private void ProcessAndUpdateSelection()
    {
      if (NeedToInvoke)
        Journal.JournalManager.Instance.JournalBeginInvoke(Window.Control, DoProcessAndUpdateSelection);
      else
        DoProcessAndUpdateSelection();
    }

    void ProcessAndValidateSelection()
    {
      if (NeedToInvoke)
        Journal.JournalManager.Instance.JournalBeginInvoke(Window.Control, DoProcessAndValidateSelection);
      else
        DoProcessAndValidateSelection();
    }
    private void DoProcessAndUpdateSelection()
    {
      ProcessSelection(false);
    }

    private void DoProcessAndValidateSelection()
    {
      ProcessSelection(true);
    }

    /// <summary>
    /// Rebuilds all results from scratch. Earlier previews, text boxes, the section cache and the
    /// HUD values are cleared, one computation is chosen, and the results go to a new text box, the
    /// HUD list and the clipboard.
    /// </summary>
    private void ProcessSelection(bool validate)
    {
      if (inProcessSelection)
        return;
      // When another window is active, the run is deferred and picked up when this window becomes
      // active again.
      if (InteractionWindow.ActiveWindow != Window)
      {
        updateDeferred = true;
        return;
      }
      //if we are loading something in the background, do not process the selection
      if (BackgroundLoading.IsInProgress)
        return;

      using (new SetFlag(inProcessSelection, true))
      {
        List<Measurement> displayTuples = new List<Measurement>();
        // Clearing the section cache before the branch choice makes IsSectionProperties rebuild
        // the face from the current selection.
        ClearPreview();
        RemoveTextRenderer();
        ResetSectionCache();
        measurementsValues.Clear();
        IEvalContext commonContext = null;
        IList<Pair<IDerivedValue, string>> items = EmptyList<Pair<IDerivedValue, string>>.Default;
        // Projected area wins when any secondary selection is planar, regardless of mode. Face
        // mode then needs a buildable section face. Face mode without one produces no results.
        if (IsProjectedAreaMeasurement)
        {
          items = ComputeAndDisplayProjectedAreaOfSelection(showProjectedArea ? ProjectedAreaMode.FinalCalculation : ProjectedAreaMode.NoOverlay, out projectedAreaPreview, validate);
        }
        else if (SelectionMode == MassToolSelectMode.SelectFaces && IsSectionProperties)
        {
          items = ComputeSectionProperties();
        }
        else if (SelectionMode == MassToolSelectMode.SelectBodies)
        {
          items = ComputeAndDisplayMassPropertiesOfSelection(Window, CurrentContext, validate, displayExtents, out commonContext);
        }

        foreach (var i in items)
        {
          string header = string.IsNullOrEmpty(i.Second) ? i.First.GetValueInfo(commonContext).LongName : i.Second;
          string data = i.First.GetValueInfo(commonContext).Format(i.First.DerivedObject(commonContext), Units);
          displayTuples.Add(new Measurement(header, data, Point3D.Origin));
        }

        // With no results the old text box stays removed, and only the HUD is refreshed.
        if (items.Count == 0)
        {
          if (ApplicationHelper.Instance.IsDisco && hudMeasureToolExpendedOptionsGroup != null) UpdateHudControls();
          return;
        }
        // Every item is paired with the same commonContext, which stays null for projected-area
        // and section results.
        var keys = items.Select(p => new Pair<IDerivedValue, IEvalContext>(p.First, commonContext)).ToArray();
        StringBuilder clipboardCapture = new StringBuilder();  // BUG#337796 includes all measurements that will end up on users's clipboard
        var textbox = new MeasureToolTextBox(Window.RootUIObject, CurrentContext.Selection, inPullMoveMeasure);
        for (int i = 0; i < keys.Length; i++)
        {
          IDerivedValue key = keys[i].First;
          IEvalContext context = keys[i].Second;
          string fieldName = key.GetValueInfo(context).LongName;
          string customFieldName = string.IsNullOrEmpty(items[i].Second) ? null : items[i].Second;
          object result = key.DerivedObject(context);
          // A value that evaluates to null still gets a text field but is left out of the
          // clipboard text.
          if (result != null)
          {
            clipboardCapture.Append(customFieldName ?? fieldName);  //fallback case is for mass properties, need LongName for flag
            clipboardCapture.Append(": ");
            clipboardCapture.Append(key.GetValueInfo(context).Format(result, Units));
            clipboardCapture.AppendLine();
          }
          textbox.AddField( new MeasureTextField( textbox, key, context, customFieldName, null, default( System.Drawing.Color ), null, null ) );
          // In that mode each row is also stored in measurementsValues for the HUD, which
          // UpdateHudControls then refreshes.
          if (ApplicationHelper.Instance.IsDisco)
          {
            var description = customFieldName ?? fieldName;
            var value = key.GetValueInfo(context).Format(result, Units);
            var needUnion = key.Determinants(context).Count > 0;
            measurementsValues.Add(System.Tuple.Create(description, value, key, needUnion));
          }
        }
        if (ApplicationHelper.Instance.IsDisco && hudMeasureToolExpendedOptionsGroup != null) UpdateHudControls();
        // The graphics text box is shown unless that mode is on and the incubator option hides it.
        if (!ApplicationHelper.Instance.IsDisco || IncubatorOptions.DiscoShowMeasurementsTableInGraphics) Window.RootUIObject.Add(textbox);
        
        //send results to the clipboard
        try
        {
          JournalClipboard.SetDataObject(clipboardCapture.ToString(), true, 30, 100);
        }
        catch (ExternalException eee)
        {
          DebugOrTrace.WriteLine(eee.Message);
        }
      }
    }

    /// <summary>
    /// Prepares measurements tuples for adding display using WPF controls
    /// </summary>
    public static String PrepareDisplayText(IList<Measurement> displayTuples, out Point3D location)
    {
      // Joins each description and value on its own line and copies the text to the clipboard. The
      // reference point of the last tuple is returned as the location. The input list is cleared
      // as a side effect, and an empty list gives an empty string.
      location = Point3D.Origin;
      if (displayTuples.Count == 0)
      {
        return @"";
      }
      StringBuilder sb = new StringBuilder();
      foreach (var tuple in displayTuples)
      {
        string displayString = tuple.Description + (tuple.Value ?? String.Empty);
        sb.AppendLine(displayString);
        location = tuple.ReferencePoint;
      }

      displayTuples.Clear();

      //send results to the clipboard
      try
      {
        JournalClipboard.SetDataObject(sb.ToString(), true, 30, 100);
      }
      catch (ExternalException eee)
      {
        DebugOrTrace.WriteLine(eee.Message);
      }

      return sb.ToString();
    }

    /// <summary>
    /// Any selection change ends a one-shot alternate choice and re-measures with validation.
    /// </summary>
    private void window_SelectionChanged(object sender, SelectionEventArgs args)
    {
      AltSelectionMode = null;
      ProcessAndValidateSelection();
    }

    /// <summary>
    /// Follows a change of document length type into the units control, unless the user's override
    /// already matches the new type. The document type is then recorded and the results refreshed
    /// without validation.
    /// </summary>
    private void Session_Updated(object sender, EventArgs e)
    {
      OblaLio.Numeric.LengthType currentType = Window.RootContext.Units.LengthProperties.Type;
      if (lastDocumentLengthType.HasValue && lastDocumentLengthType.Value != currentType && MeasureToolOptionsPanelGroup.GetCurrentOverrideIndex(measureOptionsGroup.UnitsOverride.Value) != currentType)
      {
        measureOptionsGroup.UnitsOverride.Value = MeasureToolOptionsPanelGroup.GetCurrentUnitOverride(currentType, Window.RootContext.Units.LengthProperties.LengthScale);
      }
      lastDocumentLengthType = currentType;

      ProcessAndUpdateSelection();
    }

    /// <summary>
    /// Keeps only evaluations that pass IsValid as real picks, then applies FilterSelections. A
    /// single secondary selection counts as a datum-plane setup.
    /// </summary>
    public ICollection<IEvaluation> RefilterSelection(ICollection<IEvaluation> selection)
    {
      IEnumerable<SelectionPoint> firstFilter = selection.Where(eval => ((ISelectionPostFilter)this).IsValid(eval, false)).Select(eval => new SelectionPoint(eval));
      MassToolAltSelectMode? altSelectMode = CurrentContext.SecondarySelection.Count == 1 ? MassToolAltSelectMode.SelectDatumPlane : (MassToolAltSelectMode?)null;

      return SelectionPoint.Evaluations(FilterSelections(firstFilter, CurrentContext, altSelectMode));
    }

    /// <summary>
    /// A null target passes. Alternate picks accept planes, coordinate systems or axes in body
    /// mode, but only coordinate systems in face mode. Body mode accepts bodies, meshes and beam
    /// curves, with stricter rules while Ctrl is held. Face mode accepts section curves and planar
    /// nominal faces.
    /// </summary>
    bool ISelectionPostFilter.IsValid(IEvaluation target, bool preselection)
    {
      if (target == null)
        return true;
      if (Window.NextSelectionAlt)
      {
        IEvaluation eval;
        IPlane plane;
        if (SelectionMode == MassToolSelectMode.SelectBodies)
        {
          if (GetPlanarEvalAndPlane(target, out eval, out plane))
            return true;
          return target is ICoordinateSystem || target is ICoordinateSystemAxis;
        }
        IFrame dummy;
        return GetOriginFrame(target, out dummy);
      }
      // A Ctrl-extended selection cannot reach into a different drawing view than the active one.
      if (SelectionMode == MassToolSelectMode.SelectBodies)
      {
        //fixes bug #177723 by disabling selecting things outside of the previous selection if already selecting and control is held
        if (CurrentContext.Selection.Count > 0 && ModifierKeyHelper.IsPressed( Keys.Control ) && !ItemInActiveView(target, CurrentContext))
          return false;

        INominalBody nominalBody = target.GetParentOrSelf<INominalBody>();
        IMesh mesh = target.GetParentOrSelf<IMesh>();
        ISketchCurve sketchCurve = target as ISketchCurve;
        IBeam beam = null;

        //body, mesh body, section curve on a beam
        bool noBodySelections = nominalBody == null && mesh == null;
        // Without a body or mesh owner, the target is expected to be a sketch curve carrying a
        // beam; that is the remaining accepted case.
        if (noBodySelections)
        {
          beam = sketchCurve.GetBeamForSegment();
        }
        if (noBodySelections && mesh == null && beam == null)
          return false;

        MassToolAltSelectMode? altSelectMode = CurrentContext.SecondarySelection.Count == 1 ? MassToolAltSelectMode.SelectDatumPlane : (MassToolAltSelectMode?)null;

        // With Ctrl held, a single-plane setup accepts only solid or plane-type bodies. Meshes
        // pass only when their solidity is known, either solid or not.
        if (ModifierKeyHelper.IsPressed( Keys.Control ))
        {
          if (nominalBody  != null)
          {
            if (altSelectMode == MassToolAltSelectMode.SelectDatumPlane && nominalBody.Type != DesignBodyType.Solid)
              return nominalBody.Type == DesignBodyType.Plane;
            return true;
          }
          if (mesh != null)
          {
            return GraphicsSceneContext.IsMeshSolid(mesh).HasValue;
          }
          if (beam != null)
          {
            return true;
          }
          return false;
        }
        return true;
      }

      return target is ISectionCurve || (target is INominalFace && PlaneFactory.GetPlaneFromObject(target) != null);
    }

    /// <summary>
    /// Returns true if an eval is in the currently open view, from a drawing or otherwise
    /// </summary>
    private static bool ItemInActiveView(IEvaluation eval, IInteractionContext currentContext)
    {
      // True unless both the item and the active drawing view exist and differ, so items outside
      // any drawing view always count as in view.
      bool allInView = true;
      IDrawingView dv = GetActiveDrawingView();
      IDrawingView checkView = eval.TryGetView();
      if (checkView != null && dv != null)
        allInView = checkView == dv;
      return allInView;
    }

    /// <summary>
    /// The active drawing view is the first entry of the current part instance path in a
    /// drawing-sheet context, or null outside one.
    /// </summary>
    private static IDrawingView GetActiveDrawingView()
    {
      if (InteractionWindow.ActiveWindow == null)
        return null;
      IModelSpaceDrawingSheetDesignContext context = InteractionWindow.ActiveWindow.GetActiveContext<IModelSpaceDrawingSheetDesignContext>();

      IDrawingView dv = null;
      if (context != null &&
        context.CurrentPartInstancePath.Count > 0)
      {
        dv = context.CurrentPartInstancePath[0] as IDrawingView;
      }
      return dv;
    }

    /// <summary>
    /// Maps each selection's owning design body to master space. The set keeps each master body
    /// once even when several faces of it are selected.
    /// </summary>
    private ICollection<IDesignBody> GetSelectedDesignBodies()
    {
      var bodies = new Collections.Set<IDesignBody>();
      foreach (IEvaluation eval in CurrentContext.Selection)
      {
        IDesignBody body = eval.GetParentOrSelf<IDesignBody>();
        IDesignBody masterBody;
        if (body != null && body.TryGetObjectInRootPartMasterSpace(out masterBody))
        {
          bodies.Add(masterBody);
        }
      }
      return bodies;
    }

    #endregion

    #region IHasExpandedHudViewModelInfo Members

    public string CommandName
    {
      get { return "MassProperties"; }
    }

    public string ToolState
    {
      get { return string.Empty; }
    }

    public IList<UICommand> GestureHints
    {
      get { return CollectionHelper.ToList(EmptyCollection<UICommand>.Default); }
    }

    /// <summary>
    /// Only stores the flag; it raises no notification.
    /// </summary>
    public bool IsExpanded
    {
      get { return _isExpanded; }
      set
      {
        if (_isExpanded == value)
          return;

        _isExpanded = value;
      }
    }

    /// <summary>
    /// Builds the common HUD group with the saved length precision and, for non-viewer licenses, a
    /// projected-area check box. The disable call must follow an enable call, because it
    /// unsubscribes and disposes the common group without a null check.
    /// </summary>
    public void InitializeExtendedOptions(IDynamicToolOptionsPanel extendPanel, bool enable)
    {
      if(enable)
      {
        hudMeasureToolCommonOptionsGroup = new HudMeasureToolCommonOptionsGroup(extendPanel);
        hudMeasureToolCommonOptionsGroup.AddInputControls(extendPanel, this);
        hudMeasureToolCommonOptionsGroup.hudLengthPrecisionOverride.SetValue(UserSettings.Default.MeasureLengthPrecision);

        extendPanel.AddGroupItems(new object[] { hudMeasureToolCommonOptionsGroup });

        if (!License.Instance.IsViewer)
        {
          var optionGroup = extendPanel.CreateGroup();
          var itemContainer = optionGroup.CreateItemContainer(OptionGroupOrientation.Horizontal, false);
          hudShowSihlouette = optionGroup.CreateCheckBox("ShowProjectedArea", false);
          itemContainer.SubItems.Add(hudShowSihlouette);
          optionGroup.SubItems.Add(itemContainer);

          extendPanel.AddGroupItems(new[] { optionGroup });
        }

        hudMeasureToolCommonOptionsGroup.hudLengthPrecisionOverride.ValueChanged += HudMassPropertiesToolInput_Changed;
      }
      else
      {
        hudMeasureToolCommonOptionsGroup.hudLengthPrecisionOverride.ValueChanged -= HudMassPropertiesToolInput_Changed;

        hudMeasureToolCommonOptionsGroup.Dispose();
        hudMeasureToolCommonOptionsGroup = null;
      }
    }

    public void InitializePrimaryOptions(IDynamicToolOptionsPanel primaryOptionsPanel, bool enable)
    {
    }

    /// <summary>
    /// Creates the expanded HUD group and its controls on enable. On disable it unsubscribes both
    /// handlers before disposing, so no HUD event reaches the tool after that.
    /// </summary>
    public void InitializeExpandedOptions(IDynamicToolOptionsPanel expandedOptionsPanel, bool enable)
    {
      if (enable)
      {
        hudMeasureToolExpendedOptionsGroup = new HudMeasureToolExpendedOptionsGroup(expandedOptionsPanel);
        SetHudExpandedControls(expandedOptionsPanel);
      }
      else
      {
        hudMeasureToolExpendedOptionsGroup.hudAngularPrecisionOverride.ValueChanged -= HudMassPropertiesToolInput_Changed;
        hudMeasureToolExpendedOptionsGroup.hudUnitsOverride.ValueChanged -= HudMassPropertiesToolInput_Changed;

        hudMeasureToolExpendedOptionsGroup.Dispose();
        hudMeasureToolExpendedOptionsGroup = null;
      }
    }

    #endregion
    /// <summary>
    /// Rebuilds the expanded HUD panel after a measurement. Handlers are removed first, because
    /// SetHudExpandedControls adds them again and the rebuild must not fire
    /// HudMassPropertiesToolInput_Changed.
    /// </summary>
    public void UpdateHudControls()
    {
      if (hudMeasureToolExpendedOptionsGroup == null) return;
      hudMeasureToolExpendedOptionsGroup.hudAngularPrecisionOverride.ValueChanged -= HudMassPropertiesToolInput_Changed;
      hudMeasureToolExpendedOptionsGroup.hudUnitsOverride.ValueChanged -= HudMassPropertiesToolInput_Changed;

      hudMeasureToolExpendedOptionsGroup.ClearPanel();
      SetHudExpandedControls(hudMeasureToolExpendedOptionsGroup.GetPanel());

      Window.OnUIMeasurementsChanged(System.EventArgs.Empty);
    }

    /// <summary>
    /// Fills the expanded panel: angular precision from settings, unit choices from the options
    /// panel when it exists, and the current unit override. For non-viewer licenses an extents
    /// check box is added, followed by the measurement rows. Handlers are attached only after the
    /// values are set.
    /// </summary>
    private void SetHudExpandedControls(IDynamicToolOptionsPanel expandedOptionsPanel)
    {
      if (hudMeasureToolExpendedOptionsGroup == null) return;

      hudMeasureToolExpendedOptionsGroup.AddInputControls(expandedOptionsPanel, this);
      hudMeasureToolExpendedOptionsGroup.hudAngularPrecisionOverride.SetValue(UserSettings.Default.MeasureAngularPrecision);

      if (measureOptionsGroup != null)
      {
        // Each pass hands over the full symbol list; the Value assignment below then sets the
        // selection shown.
        foreach (string item in measureOptionsGroup.UnitsSymbols)
        {
          hudMeasureToolExpendedOptionsGroup.hudUnitsOverride.SetItems(measureOptionsGroup.UnitsSymbols, item);
        }
      }

      hudMeasureToolExpendedOptionsGroup.hudUnitsOverride.Value = MeasureToolOptionsPanelGroup.GetCurrentUnitOverride(
                                    UnitsOverride ?? Window.RootContext.Units.LengthProperties.Type, Window.RootContext.Units.LengthProperties.LengthScale);

      expandedOptionsPanel.AddGroupItems(new object[] { hudMeasureToolExpendedOptionsGroup });

      if (!License.Instance.IsViewer)
      {
        var optionGroup = expandedOptionsPanel.CreateGroup();
        var itemContainer = optionGroup.CreateItemContainer(OptionGroupOrientation.Horizontal, false);
        hudShowBodyExtend = optionGroup.CreateCheckBox("MeasureToolDisplayExtents", false);
        itemContainer.SubItems.Add(hudShowBodyExtend);
        optionGroup.SubItems.Add(itemContainer);

        expandedOptionsPanel.AddGroupItems(new[] { optionGroup });
      }

      // Subscribing after the values are seeded keeps the setup itself from calling
      // HudMassPropertiesToolInput_Changed.
      hudMeasureToolExpendedOptionsGroup.hudAngularPrecisionOverride.ValueChanged += HudMassPropertiesToolInput_Changed;
      hudMeasureToolExpendedOptionsGroup.hudUnitsOverride.ValueChanged += HudMassPropertiesToolInput_Changed;
      hudMeasureToolExpendedOptionsGroup.AddMeasurements(expandedOptionsPanel, this);
    }
  }
}
