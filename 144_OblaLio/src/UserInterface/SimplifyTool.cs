/*
 * An interactive simplify-or-replace tool with two picking modes: targets go into the primary
 * selection and sources into the secondary selection. On each selection change it rebuilds its
 * state: simplified or replacement curves in fixedCurveTable, selected faces in fixedFaceTable,
 * and selected mesh points. A glow timer then animates a red preview of that state in Render.
 * Apply turns the state into a curve command and a face command (face replacement, face
 * simplification or mesh replacement), runs them, and resets. Enabling the tool registers its
 * guide buttons, selection filter and SelectionChanged handler, and disabling removes them again.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Properties;
using OblaLio.Sketch;
using OblaLio.UICommands;
using OblaLio.UserInterface.DxUI;
using Color=System.Drawing.Color;
using Keys=System.Windows.Forms.Keys;
using Timer=System.Windows.Forms.Timer;
using MethodInvoker=System.Windows.Forms.MethodInvoker;

namespace OblaLio.UserInterface
{
  internal class SimplifyTool : WindowTool, IToolGuide, ISelectionPostFilter, IHasToolHints, ISupportToolComplete, ICustomSelectionBucket
  {
    public SimplifyTool(IInteractionWindow window) : base(window)
    {
      // Must match the name registered for the complete button in InitializeToolGuideCommands,
      // because CanComplete and Complete look that command up by this name.
      this.completeCommandName = "ToolGuideSimplifyComplete";
    }

    /// <summary>
    /// The mode decides where the next pick lands: PickingTargets goes to the primary bucket and
    /// PickingSources to the secondary bucket (see NextSelectionBucket).
    /// </summary>
    public enum ToolMode
    {
      PickingTargets,
      PickingSources,
    }

    private ICollection<UICommand> commands;
    private string completeCommandName;
    private ToolMode mode;
    /// <summary>
    /// Each glow tick moves the alpha one step, reversing at 100 and at 20; CancelTimer puts it
    /// back to 20 and rising.
    /// </summary>
    private int colorAlpha;
    private bool colorIncrease;
    private Timer glowTimer;
    /// <summary>
    /// Keys are the sketch curves being changed and values are the trimmed curves that replace
    /// them; Render draws the values and checks the keys.
    /// </summary>
    private readonly ModifiedCurveTable fixedCurveTable = new ModifiedCurveTable();
    /// <summary>
    /// True marks a face the simplify helper returned, which is drawn highlighted; false marks a
    /// face that is selected but not previewed. Every key, whatever its value, is passed to the
    /// face command.
    /// </summary>
    private readonly IDictionary<INominalFace, bool> fixedFaceTable = new Dictionary<INominalFace, bool>();
    private IList<IMeshPoint> sourceMeshPoints = new List<IMeshPoint>();
    /// <summary>
    /// Set by pressing the button of the mode already in effect; while set, Window_SelectionChanged
    /// neither switches mode nor auto-applies.
    /// </summary>
    private bool isSticky;

    void IToolGuide.InitializeToolGuideDialog(IToolGuideDialog dialog)
    {
      // Commands exist only after InitializeToolGuideCommands has run, which the IsEnabled setter
      // does.
      if (this.commands != null)
      {
        foreach (UICommand command in this.commands)
          dialog.AddButton(command);
      }
    }

    bool IToolGuide.Locked
    {
      get
      {
        return false;
      }
    }

    public event EventHandler Reset;

    public void OnReset()
    {
      if (this.Reset != null)
        this.Reset(this, EventArgs.Empty);
    }

    /// <summary>
    /// Binds the three named guide commands to this tool's handlers with the given enabled state,
    /// and rebuilds the list in target, source, complete order so the dialog adds its buttons in
    /// that order.
    /// </summary>
    protected void InitializeToolGuideCommands(bool enable)
    {
      UICommand uiCommandTarget = UICommandHelper.SetCommandHandlers("ToolGuideSimplifyTarget", new UICommandEventHandler(this.ExecuteGuideTarget), new EventHandler(this.UpdateGuideTarget), enable);
      UICommand uiCommandSource = UICommandHelper.SetCommandHandlers("ToolGuideSimplifySource", new UICommandEventHandler(this.ExecuteGuideSource), new EventHandler(this.UpdateGuideSource), enable);
      UICommand uiCommandComplete = UICommandHelper.SetCommandHandlers("ToolGuideSimplifyComplete", new UICommandEventHandler(this.ExecuteGuideComplete), new EventHandler(this.UpdateGuideComplete), enable);
      this.commands = new List<UICommand>();
      this.commands.Add(uiCommandTarget);
      this.commands.Add(uiCommandSource);
      this.commands.Add(uiCommandComplete);
    }


    private void UpdateGuideSource(object sender, EventArgs e)
    {
      if (!IsActive)
        return;
      UICommand uiCommand = (UICommand) sender;
      // Uses the effective Mode, so holding a modifier that overrides the stored mode also moves
      // the checked button.
      uiCommand.Checked = Mode == ToolMode.PickingSources;
      if (uiCommand.Checked)
        uiCommand.Tag = IsCurrentModeSticky ? ToolGuideButton.ButtonEffects.Lock : ToolGuideButton.ButtonEffects.None;
    }

    private void ExecuteGuideSource(object sender, UICommandEventArgs e)
    {
      if (!IsActive)
        return;

      // Choosing the mode that is already in effect toggles stickiness rather than changing
      // anything (see the Mode setter).
      this.Mode = ToolMode.PickingSources;
    }

    public void ExecuteGuideTarget(object sender, UICommandEventArgs e)
    {
      if (!IsActive)
        return;

      this.Mode = ToolMode.PickingTargets;
    }

    private void UpdateGuideTarget(object sender, EventArgs e)
    {
      if (!IsActive)
        return;
      UICommand uiCommand = (UICommand) sender;
      uiCommand.Checked = Mode == ToolMode.PickingTargets;
      if (uiCommand.Checked)
        uiCommand.Tag = IsCurrentModeSticky ? ToolGuideButton.ButtonEffects.Lock : ToolGuideButton.ButtonEffects.None;
    }

    public void ExecuteGuideComplete(object sender, UICommandEventArgs e)
    {
      if (!IsActive)
        return;

      this.Apply();
    }

    private void UpdateGuideComplete(object sender, EventArgs e)
    {
      if (!IsActive)
        return; 
      var uiCommand = (UICommand)sender;
      // Completing needs at least one computed target; sources alone are not enough.
      uiCommand.Enabled = this.HaveTargets;
      uiCommand.Checked = false;
    }

    public override bool IsEnabled
    {
      get 
      { 
        return base.IsEnabled; 
      }
      set
      {
        // Without this guard, a repeated assignment would push the filter twice and subscribe the
        // handler twice.
        if (value == this.IsEnabled)
          return;
        base.IsEnabled = value;
        this.InitializeToolGuideCommands(value);
        if (value)
          Window.PushSelectionPostFilter(this, true);
        else
          Window.PopSelectionPostFilter(this, true);
        if (value)
          Window.SelectionChanged += new SelectionEventHandler(Window_SelectionChanged);
        else
          Window.SelectionChanged -= new SelectionEventHandler(Window_SelectionChanged);
        if (value)
        {
          // Treats the selection that already exists as a change, so items picked before the tool
          // was enabled become targets at once.
          this.InitFromSelection();
        }
        else
        {
          // Clears the tool state but keeps the user's selection.
          ResetInteraction(false);
        }
      }
    }

    public override ToolSectionRequirement SectionRequirement
    {
      get { return ToolSectionRequirement.Autoclear;  }
    }

    public override SectionMode SupportedModes
    {
      get { return SectionMode.Insert | SectionMode.Trim | SectionMode.Overlay; }
    }

    string IHasToolHints.Hint
    {
      get { return GetStatusText(); }
    }

    bool ISupportToolComplete.CanComplete
    {
      // Delegates to the command manager for the complete command, whose enabled state
      // UpdateGuideComplete sets from HaveTargets.
      get { return UICommandManager.Instance.IsUICommandEnabled(completeCommandName, true); }
    }

    void ISupportToolComplete.Complete()
    {
      UICommandManager.Instance.ExecuteUICommand(completeCommandName, false);
    }

    string ISupportToolComplete.CompleteCommandName
    {
      get { return completeCommandName; }
    }

    private void glowTimer_Tick(object sender, EventArgs e)
    {
      // Stops animating once the tool has no window.
      if (Window == null)
      {
        this.CancelTimer();
        return;
      }
      // Requests a redraw so that Render repaints the highlight with the current alpha.
      Window.ActiveView.UpdateScene(UpdateSceneType.MinimalUiRedraw);
      colorAlpha += colorIncrease ? 1 : -1;
      // Going from 20 up to 100 takes 80 ticks, and going back down takes another 80.
      if (colorAlpha >= 100)
        colorIncrease = false;
      if (colorAlpha <= 20)
        colorIncrease = true;
    }

    protected int ColorAlpha
    {
      get { return colorAlpha;}
    }

    protected bool IsTimerRunning
    {
      get
      {
        return this.glowTimer != null && this.glowTimer.Enabled;
      }
    }

    protected void StartTimer()
    {
      // Only one timer exists at a time; a call while it runs leaves the running animation and its
      // alpha untouched.
      if (this.glowTimer != null)
        return;
      this.glowTimer = new Timer();
      this.glowTimer.Tick += new EventHandler(glowTimer_Tick);
      this.glowTimer.Interval = 10;
      this.glowTimer.Start();
    }

    protected void CancelTimer()
    {
      // Resets the alpha so the next glow begins from the dim end, rising.
      colorAlpha = 20;
      colorIncrease = true;
      if (this.glowTimer != null)
      {
        this.glowTimer.Dispose();
        this.glowTimer = null;
      }
    }

    
    /// <summary>
    /// Stickiness counts only while no modifier is overriding the stored mode.
    /// </summary>
    private bool IsCurrentModeSticky
    {
      get { return mode == this.Mode && isSticky; }
    }

    /// <summary>
    /// Effective mode. A stored PickingTargets reads as PickingSources while the window's
    /// NextSelectionAlt is set, and a stored PickingSources reads as PickingTargets while Ctrl is
    /// held.
    /// </summary>
    private ToolMode Mode
    {
      get
      {
        if (this.mode == ToolMode.PickingTargets)
        {
          if (Window.NextSelectionAlt) return ToolMode.PickingSources;
          return ToolMode.PickingTargets;
        }
        else if (this.mode == ToolMode.PickingSources)
        {
          if (ModifierKeyHelper.IsPressed(Keys.Control)) return ToolMode.PickingTargets;
          return ToolMode.PickingSources;
        }
        return ToolMode.PickingTargets;
      }
      set
      {
        // When the stored and the effective mode both already equal the value, stickiness toggles.
        // Example: in PickingSources without Ctrl, one click on Source locks it and a second click
        // unlocks it, while a click on Target switches mode and clears the lock.
        if (this.mode == value && Mode == value)
          isSticky = !isSticky;
        else
          this.isSticky = false;

        this.mode = value;
      }
    }

    /// <summary>
    /// Rebuilt from the secondary selection on every access: faces and datums are taken as they
    /// are, bodies are expanded into their child faces, and other items are ignored.
    /// </summary>
    private ICollection<IEvaluation> ReplacementSurfaces
    {
      get
      {
        var surfaces = new List<IEvaluation>();

        foreach (var evaluation in this.CurrentContext.SecondarySelection)
        {
          if (evaluation is INominalFace || evaluation is IDatum)
            surfaces.Add(evaluation);

          if (evaluation is INominalBody)
          {
            var body = (INominalBody) evaluation;

            foreach (var face in body.GetChildren<INominalFace>())
              surfaces.Add(face);
          }
        }
        return surfaces;
      }
    }

    private void Window_SelectionChanged(object sender, SelectionEventArgs e)
    {
      // Captured before the tables are cleared, so the switch to source mode below fires only when
      // targets first appear.
      bool hadTarget = HaveTargets;
      this.fixedCurveTable.Clear();
      // curves
      {
        // Segments in the secondary selection that yield a trimmed curve are the replacement
        // curves the user asked for.
        List<ITrimmedCurve> specifiedCurves = new List<ITrimmedCurve>();
        foreach (var segment in CurrentContext.SecondarySelection.OfType<ISegment>())
        {
          ITrimmedCurve curve;
          if (segment.TryGetTrimmedCurve(out curve))
            specifiedCurves.Add(curve);
        }
        var curvesToSimplify = new List<ISketchCurve>(CurrentContext.Selection.OfType<ISketchCurve>());
        ModifiedCurveTable modifiedTable;
        // With no specified curves, SketchHelper decides the simplification; otherwise every
        // selected sketch curve maps to all of the specified curves.
        if (specifiedCurves.Count == 0)
          modifiedTable = SketchHelper.SimplifyCurves(curvesToSimplify);
        else
        {
          modifiedTable = new ModifiedCurveTable();
          foreach (var curve in curvesToSimplify)
            modifiedTable.AddRange(curve, specifiedCurves);
        }
        // Records whether anything will get the red preview, which decides below whether the glow
        // timer starts.
        bool active = false;
        if (!modifiedTable.IsEmpty)
        {
          active = true;
          foreach (var modifiedCurve in modifiedTable)
          {
            // The table field is readonly, so the results are copied into it rather than the table
            // being replaced.
            this.fixedCurveTable.AddRange(modifiedCurve.Key, modifiedCurve.Value);
          }
        }
        // faces
        var specifiedFaces = new List<INominalFace>(this.CurrentContext.Selection.OfType<INominalFace>());
        // Mesh points in the primary selection are kept as targets for mesh replacement in Apply.
        this.sourceMeshPoints = new List<IMeshPoint>(this.CurrentContext.Selection.OfType<IMeshPoint>());
        // A body under the cursor contributes all its faces, so hovering over a body previews it;
        // deleted bodies are skipped.
        INominalBody body = ((IHasSelection) CurrentContext).Preselection as INominalBody;
        if (body != null && !body.IsDeleted)
          specifiedFaces.AddRange(body.Faces);
        fixedFaceTable.Clear();
        if (specifiedFaces.Count > 0)
        {
          if (specifiedFaces.Count > 0 && ReplacementSurfaces.Count == 0)
          {
            // Without replacement surfaces the faces are simplified: the faces the helper returns
            // are marked true and turn the glow on, and the rest are added as false below.
            foreach (var face in FaceSimplifyHelper.Simplify(specifiedFaces, true, null))
            {
              fixedFaceTable[face] = true;
              active = true;
            }

            foreach (var face in specifiedFaces)
            {
              if (!fixedFaceTable.ContainsKey(face))
                fixedFaceTable[face] = false;
            }
          }
          else
          {
            // With replacement surfaces present, nothing is previewed in red and the glow stops,
            // although fixed curves can still restart it below.
            foreach (var face in specifiedFaces)
            {
              // The indexer is used because specifiedFaces can hold a face more than once.
              fixedFaceTable[face] = false;
            }
            this.CancelTimer();
          }
        }
        if (active)
          this.StartTimer();
      }
      // Once the first targets appear (computed targets, sketch curves or mesh points) with no
      // sources yet, target mode moves on to source mode unless it is locked.
      if (!this.HaveSources && (this.HaveTargets || (CurrentContext.Selection.OfType<ISketchCurve>().Count() > 0 || this.sourceMeshPoints.Count > 0)) && !hadTarget && Mode == ToolMode.PickingTargets && !this.isSticky)
      {
        this.Mode = ToolMode.PickingSources;
      }
      else if (this.HaveSources && (this.HaveTargets || this.sourceMeshPoints.Count > 0) && Mode == ToolMode.PickingSources && !this.isSticky)
      {
        // With both sources and targets in unlocked source mode, Apply runs through BeginInvoke
        // rather than being called inside this handler; Apply itself clears the selection.
        Window.ActiveView.BeginInvoke(new MethodInvoker(this.Apply));
      }
      else if (!HaveSources && !HaveTargets && this.Mode == ToolMode.PickingSources && !this.isSticky)
      {
        // Once everything is deselected in unlocked source mode, the tool returns to target mode.
        this.Mode = ToolMode.PickingTargets;
      }
    }

    public override bool CancelInteraction()
    {
      // Reports the cancel as handled only when there is tool state or a pending alternate
      // selection to clear; otherwise it returns false.
      if (!this.fixedCurveTable.IsEmpty || this.fixedFaceTable.Count > 0 || this.Window.NextSelectionAlt || this.sourceMeshPoints.Count > 0)
      {
        this.ResetInteraction(true);
        return true;
      }
      return false;
    }

    private void ResetInteraction(bool clearSelection)
    {
      this.fixedCurveTable.Clear();
      this.fixedFaceTable.Clear();
      this.sourceMeshPoints.Clear();
      // Assigns the field directly so the toggle logic of the Mode setter does not run.
      this.mode = ToolMode.PickingTargets;
      this.isSticky = false;
      this.CancelTimer();
      if (clearSelection)
        this.CurrentContext.ClearSelection();
    }

    protected void Apply()
    {
      var curveCommand = GetCurveCommand();
      ICommand faceCommand = null;
      FixSimplifyCommand faceCommandSimplify = null;
      // Face commands are chosen in priority order: face replacement when faces and surfaces
      // exist, then simplification of all faces in the table, then mesh replacement when mesh
      // points and surfaces exist.
      if (fixedFaceTable.Count > 0 && this.ReplacementSurfaces.Count > 0)
        faceCommand = new ReplaceFacesCommand(Window.RootContext, fixedFaceTable.Keys, this.ReplacementSurfaces);
      else if (fixedFaceTable.Count > 0)
      {
        // Curves are passed as an empty collection because they go through the separate curve
        // command.
        faceCommandSimplify = new FixSimplifyCommand(Window, EmptyCollection<ISketchCurve>.Default, fixedFaceTable.Keys);
        faceCommand = faceCommandSimplify;
      }
      else if (sourceMeshPoints.Count > 0 && this.ReplacementSurfaces.Count > 0)
      {
        faceCommand = new MeshReplaceCommand(Window.RootContext, sourceMeshPoints, this.ReplacementSurfaces);
      }
      // When both commands exist they run as one command array under the face command's name.
      if (curveCommand != null && faceCommand != null)
        Session.Current.ExecuteCommand(
          new CommandArrayCommand(CollectionHelper.Create(curveCommand, faceCommand), faceCommand.Name));
      else if (curveCommand != null)
        Session.Current.ExecuteCommand(curveCommand);
      else if (faceCommand != null)
        Session.Current.ExecuteCommand(faceCommand);
      if (faceCommandSimplify != null)
      {
        // After execution the simplify command lists the faces it actually changed; none gives a
        // separate status message.
        var faces = faceCommandSimplify.Simplified;
        if (faces.Count > 0)
          Session.Current.StatusQueue.ReportStatus(Resources.SimplifyFacesSuccess,
            StatusMessageType.Information, faces);
        else
          Session.Current.StatusQueue.ReportStatus(Resources.ReplaceFaceNoneSimplified);
      }
      this.ResetInteraction(true);
    }

    private SketchCurveModificationCommand GetCurveCommand()
    {
      SketchCurveModificationCommand curveCommand = null;
      // Returns null when there is nothing to change.
      if (fixedCurveTable.IsEmpty) return null;

      ITrimmedCurve newCurve = null;
      // Looks for a single replacement curve. The first segment that yields a curve is kept only
      // if no further segment follows it. Example: [A with no curve, B with a curve] yields B,
      // while [B, C] yields null.
      foreach (var segment in this.CurrentContext.SecondarySelection.Filter<ISegment>())
      {
        if (newCurve == null)
        {
          ITrimmedCurve curve;
          if (segment.TryGetTrimmedCurve(out curve))
          {
            if (curve is IEdge)
              newCurve = TrimmedCurve.Create(((IHasCurve) curve).Curve, curve.Interval);
            else
              newCurve = curve;
          }
        }
        else
        {
          newCurve = null;
          break;
        }
      }

      // With no single curve, the table's per-curve results are applied as an upgrade; otherwise
      // every key curve is replaced by the one new curve.
      if (newCurve == null)
      {
        curveCommand = SketchCurveModificationCommand.GetModificationCommand(this.CurrentContext,
          fixedCurveTable,
          Window.RootContext,
          Resources.SimplifyCurvesCommandName,
          SketchCommandType.Upgrade);
      }
      else
      {
        curveCommand = DragCurvesCommand.GetReplaceSketchCurvesCommand(Window.RootContext,
        this.CurrentContext,
           Resources.SimplifyCurvesCommandName,
          this.fixedCurveTable.Keys,
          newCurve);
      }
      return curveCommand;
    }

    public void InitFromSelection()
    {
      // Sends a synthetic Changed event, so the same recomputation runs as for a real selection
      // change.
      Window_SelectionChanged(Window, new SelectionEventArgs(SelectionAction.Changed));
    }

    public override bool Render(IGraphics render, double pixelSize, bool highLight)
    {
      base.Render(render, pixelSize, highLight);
      // render fixed curves
      foreach (ITrimmedCurve curve in this.fixedCurveTable.Values)
      {
        Point3D[] curvePoints = curve.GetPolyline(PolylineAccuracy.Default);
        render.DrawPolyline(curvePoints, false, Color.FromArgb(ColorAlpha, Color.Red), 8);
      }
      // render fixed faces
      foreach (var face in fixedFaceTable.Keys)
      {
        // Only faces the helper will simplify are glowed, and only while no replacement surfaces
        // are selected.
        if (!face.IsDeleted && ReplacementSurfaces.Count == 0 && fixedFaceTable[face])
          render.DrawModelerFace(face.ModelerFace, Color.FromArgb(ColorAlpha, Color.Red), true);
      }
      // render curves that will be removed
      foreach (ISketchCurve curve in CurrentContext.Selection.Filter<ISketchCurve>())
      {
        Point3D[] curvePoints = curve.TrimmedCurve.GetPolyline(PolylineAccuracy.Default);
        if (!this.fixedCurveTable.Keys.Contains(curve))
          render.DrawPolyline(curvePoints, false, Color.Green, 3);
      }
      return true;
    }

    public bool IsValid(IEvaluation selection, bool preselection)
    {
      // Validity follows the effective mode, so a modifier override also changes what can be
      // picked.
      if (this.Mode == ToolMode.PickingTargets)
        return IsValidTarget(selection);
      else
        return IsValidSource(selection);
    }

    private static bool IsValidTarget(IEvaluation selection)
    {
      // Section curves are rejected before the type checks.
      if (selection is ISectionCurve)
        return false;
      return
        selection is INominalFace ||
        selection is INominalBody ||
        selection is ISketchCurve ||
        (License.Instance.AdditiveMfg && selection is IMeshPoint);
    }

    private bool IsValidSource(IEvaluation selection)
    {
      if (selection is ISectionCurve)
        return false;
      return
        selection is INominalFace ||
        selection is INominalBody ||
        selection is ISketchCurve ||
        selection is INominalEdge ||
        selection is IDatum;
    }

    private bool HaveTargets
    {
      // Based on the computed tables rather than the raw selection: a selected face counts even
      // when marked false, but a sketch curve with no result in the curve table does not.
      get { return fixedFaceTable.Count > 0 || !this.fixedCurveTable.IsEmpty; }
    }

    private bool HaveSources
    {
      get 
      { 
        foreach(var selection in this.CurrentContext.SecondarySelection)
        {
          if (this.IsValidSource(selection))
            return true;
        }
        return false;
      }
    }

    public string GetStatusText()
    {
      // The target and source state take precedence over the mode hints.
      if (HaveTargets && !HaveSources)
        return HintResources.SimplifyFacesComplete;
      if (HaveTargets && HaveSources)
        return HintResources.ReplaceFaceComplete;
      if (this.Mode == ToolMode.PickingTargets)
        return HintResources.ReplaceFaceSelectTarget;
      else if (this.Mode == ToolMode.PickingSources)
      {
        if (ModifierKeyHelper.IsPressed(Keys.Control))
          return HintResources.ReplaceFaceAddSource;
        return HintResources.ReplaceFaceSelectSource;
      }
      return string.Empty;
    }

    public SelectionBucket NextSelectionBucket
    {
      get
      {
        // Source picks go to the secondary selection, which ReplacementSurfaces, GetCurveCommand
        // and HaveSources read.
        if (Mode == ToolMode.PickingSources)
          return SelectionBucket.Secondary;
        return SelectionBucket.Primary;
      }
    }

    public bool? ControlSelection
    {
      get { return true; }
    }
  }
}
