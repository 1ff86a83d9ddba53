/*
 * Drives an interactive wrap tool. The user picks a target body into the secondary selection, then
 * geometry to wrap into the primary selection, and may pick a datum point or coordinate system as
 * an alignment origin. The Stage value, together with the Ctrl and Alt keys, decides which picks
 * IsValid accepts and which selection a click fills. Every selection change runs
 * SetupPreviewGraphicsData, which asks the tool's command for a preview, rebuilds the alignment
 * handles and tints the faces the command does not report as active. Dragging a handle reruns the
 * preview with the new alignment, and completion copies the two persistent options into the
 * command and executes it. Enabling and disabling through IsEnabled adds and removes every event
 * subscription and command handler, so the two calls must come in pairs.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using OblaLio.Annotations;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Properties;
using OblaLio.Sketch;
using OblaLio.Tools;
using OblaLio.UICommands;
using ICoordinateSystem = OblaLio.ICoordinateSystem;
using Point = OblaLio.Geometry.Point3D;

namespace OblaLio.UserInterface
{
    partial class WrapHandler : BaseToolHandler 
    {
        /// <summary>
        /// Created when InitializeToolOptions is called with enable true and disposed on the call
        /// with false, so a disabling call needs an earlier enabling one.
        /// </summary>
        private WrapOptionsGroup optionsGroup;

        /// <summary>
        /// Persistent options keyed by the same names as the UI commands and the panel checkboxes,
        /// both starting false; the public properties read and write their CurrentValue, and
        /// completion copies them into the command.
        /// </summary>
        private readonly PersistentToolOption<bool> wrapImprintOption;
        public bool wrapImprintCommand { get { return wrapImprintOption.CurrentValue; } set { wrapImprintOption.CurrentValue = value; } }
        private readonly PersistentToolOption<bool> removeSourceOption;
        public bool wrapRemoveSourceCommand { get { return removeSourceOption.CurrentValue; } set { removeSourceOption.CurrentValue = value; } }

        /// <summary>
        /// The tool whose Command holds the wrap state: it computes previews and alignments,
        /// reports active faces and is executed on completion.
        /// </summary>
        public readonly WrapTool Tool;

        /// <summary>
        /// Holds the overlay that tints a body's inactive faces; it is cleared at the start of
        /// every preview rebuild, so only the latest tint stays.
        /// </summary>
        private readonly OverlayAppearanceTracker overlayAppearanceTracker;

        /// <summary>
        /// Imprint off and the source kept to start with; the tool's wrap command carries the
        /// choices when the wrap completes.
        /// </summary>
        public WrapHandler(IInteractionWindow window, WrapTool tool)
            : base(window)
        {
            Tool = tool;
            wrapImprintOption = new PersistentToolOption<bool>("WrapImprint", false);
            removeSourceOption = new PersistentToolOption<bool>("WrapRemoveSource", false);
            overlayAppearanceTracker = new OverlayAppearanceTracker();
            // Starting at Target makes the first pick, with no modifier key held, go to the target
            // body.
            Step = Stage.Target;
        }

        /// <summary>
        /// Builds the options group with its two checkboxes on enable and disposes it on disable.
        /// </summary>
        public override void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            if (enable)
            {
                this.optionsGroup = new WrapOptionsGroup(optionsPanel, this);
            }
            else
            {
                this.optionsGroup.Dispose();
            }
        }

        /// <summary>
        /// Called from the IsEnabled setter with the same flag, so option handlers are bound only
        /// while the handler is enabled.
        /// </summary>
        public void EnableToolOptions(bool value)
        {
            wrapImprintOption.TransferValue(this, value);
            removeSourceOption.TransferValue(this, value);
            this.SetToolOptionCommandHandlers(value);
        }

        /// <summary>
        /// The same flag adds or removes both handler pairs, so a call with false undoes a call
        /// with true.
        /// </summary>
        protected void SetToolOptionCommandHandlers(bool add)
        {
            UICommandHelper.SetCommandHandlers("WrapImprint", WrapImprint_Execute, WrapImprint_Update, add);
            UICommandHelper.SetCommandHandlers("WrapRemoveSource", RemoveSource_Execute, RemoveSource_Update, add);
        }

        /// <summary>
        /// Execute flips the option; the matching Update shows the stored value as the check state
        /// and keeps the command always enabled.
        /// </summary>
        void WrapImprint_Execute(object sender, EventArgs e)
        {
            this.wrapImprintCommand = !wrapImprintCommand;
        }

        void WrapImprint_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            command.Checked = this.wrapImprintCommand;
            command.Enabled = true;
        }

        void RemoveSource_Execute(object sender, EventArgs e)
        {
            this.wrapRemoveSourceCommand = !wrapRemoveSourceCommand;
        }

        void RemoveSource_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            command.Checked = this.wrapRemoveSourceCommand;
            command.Enabled = true;
        }
        #region fields

        /// <summary>
        /// Datum point or coordinate system chosen as the alignment origin. Only a value that
        /// differs from the current one is stored, and storing it clears the pending command
        /// first; assigning null removes the datum.
        /// </summary>
        IEvaluation _alignmentDatum;
        private IEvaluation alignmentDatum
        {
            set
            {
                if (_alignmentDatum != value)
                {
                    // Clear runs before the new value is stored, so every real change of datum,
                    // including a change to null, resets the command.
                    this.Tool.Command.Clear();
                    this._alignmentDatum = value;
                }
            }
            get { return _alignmentDatum; }
        }

        /// <summary>
        /// Curves from the latest Command.Preview call; set to null when there is neither a target
        /// with geometry nor a datum to show.
        /// </summary>
        public ICollection<ITrimmedCurve> Preview { get; private set; }

        /// <summary>
        /// Both handles are disposed and rebuilt on every SetupPreviewGraphicsData call.
        /// TargetHandle exists only when the alignment has two distinct set points, while
        /// GeometryHandle is also placed at a lone datum.
        /// </summary>
        AlignmentPointHandle GeometryHandle;
        AlignmentPointHandle TargetHandle;

        /// <summary>
        /// Faces reported by the command after the last rebuild; the other faces of the same body
        /// get the inactive tint.
        /// </summary>
        public ICollection<INominalFace> ActiveFaces { get; private set; }

        #region Step Related Code

        public bool SelectingStartPoint => this.Step == Stage.Start;

        /// <summary>
        /// &amp;&amp; binds tighter than ||, so this is true in the Target stage unless Ctrl is
        /// held, or in the Geometry stage while Alt is held. For example, Target with Ctrl down
        /// gives false and picks geometry, Geometry with Alt down gives true and picks a target,
        /// and the Start stage always gives false.
        /// </summary>
        internal bool SelectingTarget => this.Step == Stage.Target && !ModifierKeyHelper.IsPressed(Keys.Control) || this.Step == Stage.Geometry && ModifierKeyHelper.IsPressed(Keys.Alt);

        Stage _step;

        /// <summary>
        /// A plain assignment with no side effects; hints and tool-guide buttons only reflect a
        /// change on their next query or Update.
        /// </summary>
        protected Stage Step
        {
            get { return _step; }
            set
            {
                this._step = value;
            }
        }

        /// <summary>
        /// The early return on an unchanged value stops event subscriptions from being added twice
        /// or removed without having been added.
        /// </summary>
        public override bool IsEnabled
        {
            get { return base.IsEnabled; }
            set
            {
                if (value == IsEnabled)
                    return;
                base.IsEnabled = value;
                SetCommandHandlers(value);
                EnableToolOptions(value);

                if (value)
                {
                    Window.PreselectionHitListChanged += this.PreselectionHitListChanged;
                    Window.SelectionChanged += this.SelectionChanged;
                    Window.KeyDown += Window_KeyDown;
                    // Exactly one carried-over secondary item is reused as the target. A body
                    // stays as it is, and a face, or a selection point lying on a face, is
                    // replaced by its Parent; each of these starts in the Geometry stage. A
                    // selection point on anything else leaves both selections and the stage
                    // untouched, and any other item, or a count other than one, clears the
                    // selection and starts at Target.
                    if (CurrentContext.SecondarySelection.Count == 1)
                    {
                        var evaluation = CurrentContext.SecondarySelection.First();
                        if (evaluation is INominalBody)
                        {
                            CurrentContext.SecondarySelection = new Collection<IEvaluation> { evaluation };
                            this.Step = Stage.Geometry;
                        }
                        else if (evaluation is ISelectionPoint)
                        {
                            if ((evaluation as ISelectionPoint).Target is INominalFace)
                            {
                                CurrentContext.SecondarySelection = new Collection<IEvaluation> { evaluation.Parent };
                                this.Step = Stage.Geometry;
                            }
                        }
                        else if (evaluation is INominalFace)
                        {
                            CurrentContext.SecondarySelection = new Collection<IEvaluation> { evaluation.Parent };
                            this.Step = Stage.Geometry;
                        }
                        else
                        {
                            CurrentContext.ClearSelection();
                            this.Step = Stage.Target;
                        }
                    }
                    else
                    {
                        CurrentContext.ClearSelection();
                        this.Step = Stage.Target;
                    }

                    // Only bodies, faces, edges, sketch curves and CurveFolder items survive in
                    // the primary selection, so the preview built next sees just those kinds.
                    CurrentContext.Selection = CurrentContext.Selection
                        .Where(s => s is INominalBody || s is INominalFace || s is INominalEdge || s is ISketchCurve || s is CurveFolder).ToList();

                    // Builds the preview and handles at once for any selection carried over from
                    // before the tool was enabled.
                    SetupPreviewGraphicsData();
                }
                else
                {
                    // Clearing the command before alignmentDatum is set to null matters, because
                    // the setter clears the command only when the datum actually changes.
                    this.Tool.Command.Clear();
                    CurrentContext.ClearSelection();
                    this.alignmentDatum = null;
                    // Each unsubscription mirrors a subscription made on enable.
                    Window.PreselectionHitListChanged -= this.PreselectionHitListChanged;
                    Window.SelectionChanged -= this.SelectionChanged;
                    Window.KeyDown -= Window_KeyDown;
                    this.Step = Stage.Target;
                }
            }
        }

        /// <summary>
        /// Because SelectingTarget follows the modifier keys, the hint switches while Ctrl or Alt
        /// is held, and the Start stage shows the geometry hint.
        /// </summary>
        public override string Hint
        {
            get
            {
                if (SelectingTarget) return HintResources.WrapSelectTargetBody;
                return HintResources.WrapSelectGeometryToWrap;
            }
        }

        /// <summary>
        /// Enter completes the wrap only when CanComplete holds; marking the event handled and
        /// suppressing the key press keeps it from reaching other handlers.
        /// </summary>
        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return && CanComplete())
            {
                ToolGuideWrapComplete_Execute(null, null);
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
        }

        #endregion Step Related Code

        /// <summary>
        /// SelectionChanged is unsubscribed while both selections are cleared, so the clear does
        /// not recompute the datum, rebuild the preview or move the stage halfway through the
        /// reset. It is subscribed again before the final rebuild.
        /// </summary>
        public override bool ProcessEscape()
        {
            Step = Stage.Target;
            Window.SelectionChanged -= this.SelectionChanged;
            CurrentContext.ClearSelection();
            CurrentContext.ClearSecondarySelection();
            Window.SelectionChanged += this.SelectionChanged;
            this.alignmentDatum = null;
            // Needed as well as the null assignment, because the setter clears the command only
            // when a datum was set.
            this.Tool.Command.Clear();
            SetupPreviewGraphicsData();
            return false;
        }

        /// <summary>
        /// Requires a body in the secondary selection and at least one primary item that is not the
        /// datum. For example, a target body with only a datum point selected gives false.
        /// </summary>
        private bool CanComplete()
        {
            return CurrentContext.SecondarySelection.Any(t => t is INominalBody) && CurrentContext.Selection.Any(e => e != alignmentDatum);
        }

        public bool CanDrawHandles()
        {
            // Unlike CanComplete, this is also true when a target body and a datum are set with no
            // other geometry. With a null datum, any non-null selected item satisfies the first
            // test.
            return CurrentContext.SecondarySelection.Any(t => t is INominalBody) && (CurrentContext.Selection.Any(e => e != alignmentDatum) || (alignmentDatum != null));
        }

        #endregion

        #region private methods
        /// <summary>
        /// Registers the four tool-guide commands that InitializeToolGuideDialog adds as buttons.
        /// </summary>
        private void SetCommandHandlers(bool add)
        {
            UICommandHelper.SetCommandHandlers("ToolGuideWrapComplete", ToolGuideWrapComplete_Execute, ToolGuideWrapComplete_Update, add);
            UICommandHelper.SetCommandHandlers("ToolGuideWrapSelectTarget", ToolGuideSelectWrapTarget_Execute, ToolGuideSelectWrapTarget_Update, add);
            UICommandHelper.SetCommandHandlers("ToolGuideWrapSelectStart", ToolGuideSelectWrapStart_Execute, ToolGuideSelectWrapStart_Update, add);
            UICommandHelper.SetCommandHandlers("ToolGuideWrapSelectGeometry", ToolGuideSelectWrapGeometry_Execute, ToolGuideSelectWrapGeometry_Update, add);
        }

        /// <summary>
        /// Checked from SelectingTarget rather than Step alone, so holding Ctrl in the Target stage
        /// checks the geometry button; the target button below is its exact complement in those two
        /// stages.
        /// </summary>
        private void ToolGuideSelectWrapGeometry_Update(object sender, EventArgs e)
        {
            ((UICommand)sender).Checked = (this.Step == Stage.Geometry || this.Step == Stage.Target) && !SelectingTarget;
        }

        private void ToolGuideSelectWrapGeometry_Execute(object sender, UICommandEventArgs e)
        {
            this.Step = Stage.Geometry;
        }

        private void ToolGuideSelectWrapTarget_Update(object sender, EventArgs e)
        {
            ((UICommand)sender).Checked = (this.Step == Stage.Geometry || this.Step == Stage.Target) && SelectingTarget;
        }

        private void ToolGuideSelectWrapTarget_Execute(object sender, UICommandEventArgs e)
        {
            this.Step = Stage.Target;
        }

        /// <summary>
        /// Checked only in the Start stage, where a datum point or coordinate system is picked.
        /// </summary>
        private void ToolGuideSelectWrapStart_Update(object sender, EventArgs e)
        {
            ((UICommand)sender).Checked = this.Step == Stage.Start;
        }

        private void ToolGuideSelectWrapStart_Execute(object sender, UICommandEventArgs e)
        {
            this.Step = Stage.Start;
        }

        /// <summary>
        /// Enabled under the same rule the Enter key checks.
        /// </summary>
        private void ToolGuideWrapComplete_Update(object sender, EventArgs e)
        {
            ((UICommand)sender).Enabled = CanComplete();
        }

        /// <summary>
        /// Extrude is always set to true, while Imprint and Delete come from the two persistent
        /// options. Only a successful execution returns to the Target stage; on failure the stage
        /// stays as it was.
        /// </summary>
        private void ToolGuideWrapComplete_Execute(object sender, UICommandEventArgs e)
        {
            if (this.Tool != null)
            {
                this.Tool.Command.Imprint = this.wrapImprintCommand;
                this.Tool.Command.Extrude = true;
                this.Tool.Command.Delete = this.wrapRemoveSourceCommand;
                if (Session.Current.ExecuteCommand(this.Tool.Command))
                {
                    Step = Stage.Target;
                }
            }
        }

        /// <summary>
        /// Buttons are added in the order target, geometry, start point, complete.
        /// </summary>
        public override void InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideWrapSelectTarget"));
            dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideWrapSelectGeometry"));
            dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideWrapSelectStart"));
            dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideWrapComplete"));
        }
        #endregion

        /// <summary>
        /// The Start stage leaves the hit list untouched. While picking a target, face hits are
        /// upselected to their bodies. In both picking stages, a first non-empty hit whose target
        /// is already in the secondary selection empties the whole list, so the current target is
        /// not preselected again.
        /// </summary>
        private void PreselectionHitListChanged(object sender, PreselectionHitListEventArgs e)
        {
            var hit = e.Hitlist.FirstOrDefault(h => !h.IsEmpty);
            switch (Step)
            {
                case Stage.Start:
                    break;
                case Stage.Target:
                case Stage.Geometry:
                    if (this.SelectingTarget)
                    {
                        ToolHelper.UpselectFacesToBodies(e);
                    }
                    if (hit != null && CurrentContext.SecondarySelection.Contains<object>(hit.Target))
                    {
                        e.Hitlist.Clear();
                    }
                    break;
            }
        }

        /// <summary>
        /// A null evaluation and any stage outside Start, Target and Geometry are rejected. Target
        /// picking accepts faces as well as bodies, since preselection upselects faces to bodies.
        /// </summary>
        public override bool IsValid(IEvaluation eval, bool preselection, bool initializing)
        {
            if (eval == null)
                return false;
            switch (Step)
            {
                case Stage.Start:
                    return eval is IDatumPoint || eval is ICoordinateSystem;
                case Stage.Target:
                case Stage.Geometry:
                    if (this.SelectingTarget)
                    {
                        return eval is INominalFace || eval is INominalBody;
                    }
                    return eval is INominalBody || eval is INominalEdge || eval is INominalFace || eval is ISketchCurve ||  eval is ICurveFolder || eval is INote;
            }
            return false;
        }

        /// <summary>
        /// Fills a ProjectionSource with the note's outline curves. On the ACIS modeler,
        /// consecutive spline curves are merged into one where the sketch modeler can combine them.
        /// On any other modeler the outline comes back unchanged.
        /// </summary>
        public IList<ITrimmedCurve> ProcessNoteInput(INote note)
        {
            ProjectionSource source = new ProjectionSource();
            source.SourceObject = note;
            RenderTextHelper.GetNoteOutline(note, source);

            if (Modeler.DefaultModeler.IsAcis)
            {
                IList<ITrimmedCurve> noteProfileCurves = new List<ITrimmedCurve>(source.TrimmedCurves);
                source.TrimmedCurves.Clear();
                ISpline buildSpline = null;
                int idx;
                // Curves before the first spline are copied as they are, and that spline becomes
                // the running spline.
                for (idx = 0; idx < noteProfileCurves.Count; idx++)
                {
                    buildSpline = noteProfileCurves[idx].GetGeometry<ISpline>();
                    if (buildSpline != null)
                        break;
                    else
                        source.TrimmedCurves.Add(noteProfileCurves[idx]);
                }
                // Skips past the spline just found. When no spline exists, idx ends at Count plus
                // one, the next loop never runs and buildSpline stays null, so nothing more is
                // added.
                idx++;
                // Non-spline curves are appended at once, while splines fold into the running
                // spline, so the output order can differ from the input. For example, with [L1,
                // S1, S2, L2, S3], where S1 and S2 combine but the result will not combine with
                // S3, the output is L1, L2, S1+S2, S3.
                for (; idx < noteProfileCurves.Count; idx++)
                {
                    ISpline spline = noteProfileCurves[idx].GetGeometry<ISpline>();

                    if (spline == null)
                        source.TrimmedCurves.Add(noteProfileCurves[idx]);
                    else
                    {
                        ISpline splineCombination = ((Modeler.ISketchModeler)Modeler.DefaultModeler.Modeler).CombineSplines(buildSpline, spline, true);
                        if (splineCombination != null)
                            buildSpline = splineCombination;
                        else
                        {
                            // When a combination fails, the running spline is emitted as a trimmed
                            // curve and the current spline starts a new run.
                            var t = OblaLio.Geometry.TrimmedCurve.Create(buildSpline);
                            source.TrimmedCurves.Add(t);
                            buildSpline = spline;
                        }

                    }
                }
                // Emits the last run, which the loop never emits itself.
                if (buildSpline != null)
                {
                    var t = OblaLio.Geometry.TrimmedCurve.Create(buildSpline);
                    source.TrimmedCurves.Add(t);
                }
            }
            return source.TrimmedCurves;
        }

        /// <summary>
        /// Each call first detaches, unsubscribes and disposes any existing handles, so handles are
        /// never stacked or left subscribed from an earlier state.
        /// </summary>
        private void SetupPreviewGraphicsData()
        {
            // The first Preview call receives both points unset and a zero direction; the
            // command's AlignmentInTargetSpace then replaces this value.
            var alignment = new Tuple<Point, Point, Direction>(Point.UnDefined, Point.UnDefined, Direction.Zero);
            if (GeometryHandle != null)
            {
                Window.RootUIObject.Remove(GeometryHandle);
                this.Tool.RemoveHandle(GeometryHandle);
                GeometryHandle.DragLocationChanged -= this.HandleGeometryDragLocationChanged;
                GeometryHandle.Dispose();
                GeometryHandle = null;
            }
            if (TargetHandle != null)
            {
                Window.RootUIObject.Remove(TargetHandle);
                this.Tool.RemoveHandle(TargetHandle);
                TargetHandle.DragLocationChanged -= this.HandleTargetDragLocationChanged;
                TargetHandle.Dispose();
                TargetHandle = null;
            }
            overlayAppearanceTracker.Clear(Window);
            if (CanDrawHandles())
            {
                // A missing tool returns early, which also skips the face tint and the scene
                // update at the end.
                if (this.Tool == null)
                {
                    return;
                }
                var curvesToWrap = new List<ITrimmedCurve>();

                // Note objects in the selection are turned into outline curves for the preview,
                // while the full selection is still passed alongside them.
                curvesToWrap =
                    CurrentContext.Selection.Where(s => s is Note)
                            .Cast<Note>()
                            .SelectMany(s => this.ProcessNoteInput(s)).ToList();
                
                // Preview is assigned inside the task that runs as the session command named
                // WrapPreviewCmdBase, and the alignment is read after that call.
                Session.Current.ExecuteCommand("WrapPreviewCmdBase", new Task(() => Preview = Tool.Command.Preview(Window, CurrentContext.SecondarySelection, CurrentContext.Selection, curvesToWrap, alignment, false, true)));
                alignment = this.Tool.Command.AlignmentInTargetSpace();
                if (alignment != null)
                {
                    if (alignment.Item1.IsSet)
                    {
                        // Handles are built only when both alignment points are set and differ.
                        // Item1 places the target handle and Item2 places the geometry handle. The
                        // geometry handle works over the command's base face if it has one, or
                        // else the whole selection, and snaps to edge end points. The target
                        // handle follows mouse moves and snaps to datum points.
                        if (alignment.Item2.IsSet && !Equals(alignment.Item1, alignment.Item2))
                        {
                            ICollection<IEvaluation> baseObjects = new Collection<IEvaluation>();
                            if (this.Tool.Command.BaseFace() != null)
                                baseObjects.Add(Tool.Command.BaseFace());
                            else
                                baseObjects = CurrentContext.Selection;
                            GeometryHandle = new AlignmentPointHandle(Window, baseObjects, true);
                            Window.RootUIObject.Add(GeometryHandle);
                            this.Tool.AddHandle(GeometryHandle);
                            GeometryHandle.DragLocation = alignment.Item2;
                            GeometryHandle.DragLocationChanged += this.HandleGeometryDragLocationChanged;
                            GeometryHandle.SnapToEdgeEndPoints = true;
                            TargetHandle =
                                new AlignmentPointHandle(Window, CurrentContext.SecondarySelection, false);
                            TargetHandle.UpdateOnMouseMove = true;
                            Window.RootUIObject.Add(TargetHandle);
                            this.Tool.AddHandle(TargetHandle);
                            TargetHandle.DragLocation = alignment.Item1;
                            TargetHandle.DragLocationChanged += this.HandleTargetDragLocationChanged;
                            TargetHandle.SnapToDatumPoints = true;
                        }
                    }
                }
            }
            else if (alignmentDatum != null)
            {
                Point dragLocation = new Point();
                if (alignmentDatum is IDatumPoint)
                {
                    dragLocation = ((IDatumPoint)alignmentDatum).Point;
                }
                else if (alignmentDatum is ICoordinateSystem)
                {
                    dragLocation = ((ICoordinateSystem)alignmentDatum).Origin;
                }
                else
                {
                  throw new InvalidOperationException();
                }
                GeometryHandle = new AlignmentPointHandle(Window, new[] { alignmentDatum }, true);
                Window.RootUIObject.Add(GeometryHandle);
                this.Tool.AddHandle(GeometryHandle);
                GeometryHandle.DragLocation = dragLocation;
                GeometryHandle.DragLocationChanged += this.HandleGeometryDragLocationChanged;
                GeometryHandle.SnapToEdgeEndPoints = true;
            }   
            else
            {
                // Nothing can be drawn, so the last preview is dropped.
                Preview = null;
            }
            // The assignment inside the condition stores ActiveFaces even when it is null or
            // empty. The body is taken from the first active face, and each of its other faces
            // that allows a colour override is keyed by its ModelerFace to the red tint. The tint
            // is applied as a hidden-fill overlay on that body.
            if (this.Tool != null && (this.ActiveFaces = this.Tool.Command.ActiveFaces()) != null &&
                ActiveFaces.Count > 0)
            {
                INominalBody com = ActiveFaces.First().Parent;
                Color inactiveColor = Color.FromArgb(255, 75, 75); // Light Red
                Dictionary<object, Color> colorDictionary = new Dictionary<object, Color>();
                foreach (var f in com.Faces)
                {
                    if (!ActiveFaces.Contains(f) && ((IHasParentColorOverride) f).CanOverrideColor)
                    {
                        colorDictionary[f.ModelerFace] = inactiveColor;
                    }
                }
                var oa = new OverlayAppearance(FillStyle.Hidden, null, null, null, false);
                oa.SetColorOverrides(colorDictionary);
                overlayAppearanceTracker.SetOverlayAppearance(Window, com, oa);
            }
            // Redraws on every path through the method except the early return for a missing tool.
            Window.UpdateScenes();
        }

        /// <summary>
        /// The datum becomes the last datum point or coordinate system in the selection, or null.
        /// The preview is rebuilt before the stage moves on. From Start, a datum leads to Geometry
        /// if a target exists or to Target if not. Target moves to Geometry once a target is set.
        /// In Geometry, a selection holding nothing but the datum clears the command.
        /// </summary>
        private void SelectionChanged(object sender, SelectionEventArgs e)
        {
            alignmentDatum = CurrentContext.Selection.LastOrDefault(s => s is IDatumPoint || s is ICoordinateSystem);
            SetupPreviewGraphicsData();
            if (Step == Stage.Start)
            {
                if (alignmentDatum != null)
                {
                    if (CurrentContext.SecondarySelection.Any())
                    {
                        Step = Stage.Geometry;
                    }
                    else
                    {
                        Step = Stage.Target;
                    }
                }
                return;
            }
            if (Step == Stage.Target)
            {
                if (CurrentContext.SecondarySelection.Any())
                {
                    Step = Stage.Geometry;
                }
                return;
            }
            if (Step == Stage.Geometry)
            {
                if (!CurrentContext.Selection.Any(x => x != alignmentDatum))
                    this.Tool.Command.Clear();
            }
        }

        public override bool TripleClick(MouseEventArgs e)
        {
            return true;
        }

        /// <summary>
        /// Selection is handled here, and Click below does nothing.
        /// </summary>
        public override void StartClick(ILine cursorRay)
        {
            this.ProcessClick();
        }

        /// <summary>
        /// In the Start stage, existing datum-type items are first removed from the selection,
        /// because IsValid there accepts only those kinds, so a new pick replaces the old datum. A
        /// preselected item of another kind throws. In the picking stages, a click on empty space
        /// clears the target when picking targets, or reduces the selection to the datum alone when
        /// picking geometry. Otherwise HandleSelection fills the secondary selection for targets
        /// and the primary selection for geometry.
        /// </summary>
        public void ProcessClick()
        {
            switch (Step)
            {
                case Stage.Start:
                    CurrentContext.Selection =
                        CurrentContext.Selection.Where(e => !IsValid(e, false, false)).ToList();
                    {
                        var hit = CurrentContext.Preselection;
                        if (hit != null)
                        {
                            if (!(hit is IDatumPoint) && !(hit is ICoordinateSystem))
                            {
                                throw new InvalidOperationException();
                            }

                            Window.HandleSelection(CurrentContext, !SelectingTarget, SelectingTarget);
                        }
                    }
                    return;
                case Stage.Target:
                case Stage.Geometry:
                    if (CurrentContext.Preselection == null)
                    {
                        if (SelectingTarget)
                        {
                            CurrentContext.ClearSecondarySelection();
                        }
                        else
                        {
                            var list = new List<IEvaluation>();
                            if (alignmentDatum != null)
                            {
                                list.Add(alignmentDatum);
                            }
                            CurrentContext.Selection = list;
                        }
                    }
                    else
                    {
                        Window.HandleSelection(CurrentContext, !SelectingTarget, SelectingTarget);
                    }
                    break;
            }
        }

        public override void Click(ILine cursorRay)
        {
        }

        /// <summary>
        /// Moves only the target point of the alignment: the new handle location is combined with
        /// the command's current geometry point and direction. The preview is then rerun with the
        /// Partial and Force flags carried by the drag arguments.
        /// </summary>
        private void HandleTargetDragLocationChanged(object sender, EventArgs args)
        {
            var wrapArgs = args as WrapAlignmentEventArgs;
            var currentAlignment = this.Tool.Command.AlignmentInTargetSpace();
            var alignment = new Tuple<Point, Point, Direction>(TargetHandle.DragLocation, currentAlignment.Item2, currentAlignment.Item3);
            var curvesToWrap =
                CurrentContext.Selection.Where(s => s is Note)
                    .Cast<Note>()
                    .SelectMany(s => this.ProcessNoteInput(s)).ToList();
            var preview = Tool.Command.Preview(Window, CurrentContext.SecondarySelection, CurrentContext.Selection, curvesToWrap, alignment, wrapArgs.Partial, wrapArgs.Force);
            Preview = preview;
            Window.UpdateScenes();
        }

        /// <summary>
        /// Moves only the geometry point, keeping the current target point and direction. After the
        /// preview, the command's Alignment supplies a new target point, and the target handle,
        /// when one exists, is moved to it so it follows the geometry.
        /// </summary>
        private void HandleGeometryDragLocationChanged(object sender, EventArgs args)
        {
            var wrapArgs = args as WrapAlignmentEventArgs;
            var currentAlignment = this.Tool.Command.AlignmentInTargetSpace();
            var alignment = new Tuple<Point, Point, Direction>(currentAlignment.Item1, GeometryHandle.DragLocation, currentAlignment.Item3);
            var curvesToWrap =
                    CurrentContext.Selection.Where(s => s is Note)
                            .Cast<Note>()
                            .SelectMany(s => this.ProcessNoteInput(s)).ToList();
            Preview = Tool.Command.Preview(Window, CurrentContext.SecondarySelection, CurrentContext.Selection, curvesToWrap, alignment, wrapArgs.Partial, wrapArgs.Force);
            currentAlignment = this.Tool.Command.Alignment();
            if (TargetHandle != null)
                TargetHandle.DragLocation = currentAlignment.Item1;
            Window.UpdateScenes();
        }

        private sealed partial class WrapOptionsGroup : DynamicToolOptionsPanelGroupBuilder
        {
            public WrapOptionsGroup(IDynamicToolOptionsPanel panel, WrapHandler handler)
                : base(panel)
            {
                SubItems.Add(CreateCheckBox("WrapImprint"));
                SubItems.Add(CreateCheckBox("WrapRemoveSource"));
            }

            protected override string HeaderText
            {
                get { return Resources.WrapOptionsTitle; }
            }

            protected override System.Drawing.Image HeaderImage
            {
                get { return ImageResources.ToolOptionsHeader16; }
            }
        }

        /// <summary>
        /// Start picks the alignment datum, Target picks the target body and Geometry picks what to
        /// wrap, as IsValid and ProcessClick show.
        /// </summary>
        protected enum Stage
        {
            Unknown = 0,
            Start = 1,
            Target = 2,
            Geometry = 3,
        }
    }
}
