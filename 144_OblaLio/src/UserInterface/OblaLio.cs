/*
 * Runs a dimension tool's placement state, which previews a two-reference dimension command as the
 * mouse moves and commits it on click. It keeps every pick, pool, projected point and preview
 * segment in a shared workflow manager and changes state through MoveToState. A clip-view tool
 * switches its handler and selection post filter on and off, and queues clip creation on the
 * window's message loop. A series of command-set updaters runs after the base update and disables
 * or hides commands when a license, configuration or scripting condition holds. One updater
 * snapshots background loading across a complete-update cycle, so commands are forced to refresh
 * when loading starts or stops.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using OblaLio.Annotations;
using OblaLio.Geometry;
using OblaLio.Journal;
using OblaLio.UICommands;
using OblaLio.UserInterface;

namespace OblaLio.UserInterface {
    public partial class DimensionTool : DynamicDatumTool, IHasExpandedHudViewModelInfo, IHasHudViewModelInfo, IHasToolOptions, IMiniToolbar, IJournalValidateClassProvider, ICustomSelection, IHasToolProperties, ITool, IToolGuide, IHasToolHints {
        public partial class DimensionToolLookForPlacementState : AbstractMouseInteractionHandler, IDimensionStateHandle, ICustomRender, IClickInteractionHandler, IMultipleClickInteractionHandler, IInteractionHandler, IDrag, IMouseHandler, ISelectionPostFilter {
            /// <summary>
            /// Sets every out parameter to null or an empty collection first, so each has a defined
            /// value on the early-false path. The real work goes to DimensionUIHelper with the
            /// manager's two pools, the trimmed curves, the current preselection, the annotation
            /// parent and plane, the stored cursor position and ray, and the three orientation
            /// settings. Callers pass skipValidation true for previews and clicks and false for the
            /// final commit.
            /// </summary>
            private bool ApplyCommand(bool skipValidation, bool skipAll, out IDimensionPresentation dimPresent, out IVirtualSharpPresentation virtualSharpCreated,
                                      out ICollection<DerivedGeometryPickResult> vsPool, out LineSegment previewSegment, out DerivedGeometryPickResult? lineSegmentPickRes, out ICollection<DerivedGeometryPickResult> outputSecondPool) {
                previewSegment = null;
                lineSegmentPickRes = null;
                // The pools come back as shared empty collections rather than null, so callers can
                // enumerate them even when the command was not applied.
                outputSecondPool = Collections.EmptyCollection<DerivedGeometryPickResult>.Default;
                virtualSharpCreated = null;
                vsPool = Collections.EmptyCollection<DerivedGeometryPickResult>.Default;
                dimPresent = null;
                // Without an annotation plane and parent nothing can be built, so the method
                // returns false. lineSegmentPickRes stays null, and ProcessClick then takes
                // neither of its branches.
                if (!manager.AnnotationPlaneAndParentAvailable) {
                    return false;
                }
                return DimensionUIHelper.ApplyCreateDimensionCommandForTwoReferences(skipValidation, base.Window, manager, base.Window.Object, manager.FirstPool, manager.SecondPool, null,
                                                                                 secondTrimmedCurves, this.CurrentContext.Preselection, manager.TryGetAnnotationParent(), manager.TryGetAnnotationPlane(), this.cursorPosition, cursorRay,
                                                                                 false, manager.DimensionOrientation, manager.FirstRefOrientation, manager.SecondRefOrientation, out dimPresent, out virtualSharpCreated, out vsPool, out previewSegment,
                                                                                 out lineSegmentPickRes, out outputSecondPool);
            }
            /// <summary>
            /// Commits the dimension. It applies the command with validation, then asks the session
            /// to complete it. Only when completion succeeds does it record the new presentation
            /// and notify listeners that the tool properties changed. When the license check fails,
            /// the active part is switched to the root part around the command and restored
            /// afterwards. The restore runs whether or not the apply succeeded, so the two calls
            /// always stay paired.
            /// </summary>
            private bool CompleteCommand(out IVirtualSharpPresentation virtualSharpCreated, out ICollection<DerivedGeometryPickResult> vsPool) {
                virtualSharpCreated = null;
                bool result = false;
                if (!License.Instance.IsSuperSketcherEnabled) {
                    manager.SetActivePartRootPart();
                }
                IDimensionPresentation dimPresent;
                LineSegment lineSegment;
                DerivedGeometryPickResult? lineSegmentPickRes;
                ICollection<DerivedGeometryPickResult> outputPools;
                // skipValidation is false here, unlike the preview and click paths. The dimension
                // is therefore validated before the session is asked to complete the command.
                if (this.ApplyCommand(false, false, out dimPresent, out virtualSharpCreated, out vsPool, out lineSegment, out lineSegmentPickRes, out outputPools)) {
                    result = base.Window.Session.CompleteCommand(false, false);
                    if (result) {
                        // The presentation is stored only after the session reports success. A
                        // failed completion leaves the previous LastCreatedDimensionPresentation
                        // in place.
                        manager.LastCreatedDimensionPresentation = dimPresent;
                        manager.Tool.FireOnPropertiesChanged();
                    }
                }
                if (!License.Instance.IsSuperSketcherEnabled) {
                    manager.RestoreActivePart();
                }
                return result;
            }
            /// <summary>
            /// Handles a click in this state. It first tries a validation-skipping apply. If that
            /// succeeds, CompleteCommand applies again with validation and commits. Success with a
            /// created virtual sharp seeds the second reference from it and re-enters placement;
            /// success without one returns to first-reference picking. If the first apply fails but
            /// yields a line segment pick, that pick becomes the second reference and placement
            /// restarts. Otherwise the click changes nothing.
            /// </summary>
            private void ProcessClick(ILine cursorRay) {
                this.UpdateCursorPoint(cursorRay);
                IDimensionPresentation dimPresent;
                ICollection<DerivedGeometryPickResult> vsPoool;
                IVirtualSharpPresentation virtualSharpCreated;
                LineSegment previewSegment;
                DerivedGeometryPickResult? lineSegmentPickRes;
                ICollection<DerivedGeometryPickResult> outputPools;
                if (this.ApplyCommand(true, manager.SkipNextApplyCommand, out dimPresent, out virtualSharpCreated, out vsPoool, out previewSegment, out lineSegmentPickRes, out outputPools)) {
                    // CompleteCommand overwrites virtualSharpCreated and vsPoool, so the branch
                    // below uses the values from the validated apply, not from the preview apply
                    // above.
                    if (CompleteCommand(out virtualSharpCreated, out vsPoool)) {
                        if (virtualSharpCreated != null) {
                            manager.SecondPickedEvaluation = virtualSharpCreated;
                            manager.SecondCursorPosition = this.cursorPosition;
                            manager.SecondPool = vsPoool;
                            // The second projected pick point is the created geometry's center
                            // projected onto the annotation plane, not the cursor position stored
                            // on the line above.
                            manager.SecondProjectedPickPoint = manager.TryGetAnnotationPlane().ProjectPoint(virtualSharpCreated.Geometry.CenterPoint).Point;
                            manager.MoveToState(new DimensionTool.DimensionToolLookForPlacementState(base.Window));
                        } else {
                            manager.MoveToState(new DimensionTool.DimensionToolLookForFirstReferenceState(base.Window));
                        }
                    }
                    // Returning here means the line-segment branch below runs only when the first
                    // apply fails, whether or not the completion succeeded.
                    return;
                }
                // A failed apply can still report a picked line segment. That segment becomes the
                // only entry of the second pool, so the new placement state works against that
                // single pick.
                if (lineSegmentPickRes != null) {
                    manager.SecondPool = new DerivedGeometryPickResult[] {
                        lineSegmentPickRes.Value
                    };
                    manager.PickedLineSegmentPickRes = lineSegmentPickRes;
                    // Slot 2 holds the segment fixed by this click, while Refresh writes the live
                    // hover preview into slot 0.
                    manager.PreviewVirtualSegments[2] = previewSegment;
                    // The hover result is cleared because the pick now lives in
                    // PickedLineSegmentPickRes, and the next Refresh fills LineSegmentPickRes
                    // again.
                    manager.LineSegmentPickRes = null;
                    manager.MoveToState(new DimensionTool.DimensionToolLookForPlacementState(base.Window));
                }
            }
            /// <summary>
            /// StartClick and Click both go through ProcessClick, so a click is handled the same
            /// way whichever of the two the framework reports.
            /// </summary>
            public override void StartClick(ILine cursorRay) {
                this.ProcessClick(cursorRay);
            }
            public override void Click(ILine cursorRay) {
                this.ProcessClick(cursorRay);
            }
            /// <summary>
            /// A null ray falls back to the active view's cursor ray. The ray is stored for later
            /// applies and for preselection updates, and its intersection with the annotation plane
            /// is written into cursorPosition.
            /// </summary>
            private void UpdateCursorPoint(ILine ray) {
                if (ray == null) {
                    ray = base.Window.ActiveView.CursorRay.Ray;
                }
                this.cursorRay = ray;
                manager.TryGetAnnotationPlane().TryGetPointInPlane(ray, out this.cursorPosition);
            }
            /// <summary>
            /// Updates the second projected pick point only while something is preselected; an
            /// empty or missing hit leaves the earlier value. The stored point is where the ray
            /// meets the annotation plane, not the preselected geometry itself.
            /// </summary>
            private void UpdateSecondProjectedPickPoint(ILine ray) {
                if (ray == null) {
                    ray = base.Window.ActiveView.CursorRay.Ray;
                }
                if (this.CurrentContext.PreselectionHit == null || this.CurrentContext.PreselectionHit.IsEmpty) {
                    return;
                }
                manager.TryGetAnnotationPlane().TryGetPointInPlane(ray, out Point3D secondProjectedPickPoint);
                manager.SecondProjectedPickPoint = secondProjectedPickPoint;
            }
            /// <summary>
            /// Rebuilds the hover preview. A validation-skipping apply is used only for its preview
            /// segment and line-segment pick, which go into slot 0 and LineSegmentPickRes. The
            /// rendering is then removed and added again, so Render draws from the updated manager
            /// state.
            /// </summary>
            private void Refresh() {
                ApplyCommand(true, false, out _, out _, out _, out var lineSegment, out var lineSegmentPickRes, out _);
                manager.PreviewVirtualSegments[0] = lineSegment;
                manager.LineSegmentPickRes = lineSegmentPickRes;
                this.RemoveRendering();
                this.AddRendering();
            }
            /// <summary>
            /// Preselection changes reuse the last stored cursorRay, falling back to the view ray
            /// when it is null, because no mouse event supplies a ray here. The second projected
            /// point is updated before Refresh so the preview apply sees it.
            /// </summary>
            private void Window_PreselectionChanged(object sender, EventArgs e) {
                if (!manager.AnnotationPlaneAndParentAvailable) {
                    return;
                }
                this.UpdateSecondProjectedPickPoint(cursorRay);
                this.Refresh();
            }
            /// <summary>
            /// Moves with the middle button held are ignored. Any other move stores the new cursor
            /// ray and point and then rebuilds the preview.
            /// </summary>
            public override void OnMouseMove(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay) {
                if ((eventArgs as MouseEventArgs).Button == MouseButtons.Middle) {
                    return;
                }
                this.UpdateCursorPoint(cursorRay.Ray);
                this.Refresh();
            }
            /// <summary>
            /// Aborts the pending session command before returning to first-reference picking. The
            /// true return reports that Escape was handled.
            /// </summary>
            public override bool ProcessEscape() {
                Session.Current.AbortCommand(false, false);
                manager.MoveToState(new DimensionTool.DimensionToolLookForFirstReferenceState(base.Window));
                return true;
            }
            public bool CanAcceptHandleMessages => false;
            /// <summary>
            /// Here the state changes first and the command is aborted after, the reverse of the
            /// order in ProcessEscape.
            /// </summary>
            public void OnAnnotationPlaneAndParentGone() {
                manager.MoveToState(new DimensionTool.DimensionToolLookForFirstReferenceState(base.Window));
                Session.Current.AbortCommand(false, false);
            }
            /// <summary>
            /// Draws only the preview segment held by the manager. The helper's return value is
            /// passed straight through.
            /// </summary>
            public bool Render(IGraphics render, double pixelSize, bool highLight) {
                return DimensionUIHelper.TryRenderPreviewSegment(render, manager);
            }
            /// <summary>
            /// With no tool attached nothing is accepted. Otherwise validity follows the tool's
            /// current selection mode.
            /// </summary>
            public bool IsValid(IEvaluation target, bool preselection) {
                if (manager.Tool == null) {
                    return false;
                }
                return DimensionUIHelper.IsValidDimToolReference(base.Window, target, manager, true, manager.Tool.SelectionMode);
            }
        }
        /// <summary>
        /// Contract for each step of the dimension workflow. Enter and Exit receive the manager
        /// that owns the shared state, and Escape and plane-loss handling let each state decide
        /// where the workflow goes next.
        /// </summary>
        public interface IDimensionStateHandle : ICustomRender, IClickInteractionHandler, IMultipleClickInteractionHandler, IInteractionHandler, IDrag, IMouseHandler, ISelectionPostFilter {
            void Enter(DimensionTool.IDimensionWorkflowManager tool);
            void Exit(DimensionTool.IDimensionWorkflowManager tool);
            bool ProcessEscape();
            bool CanAcceptHandleMessages { get; }
            void OnAnnotationPlaneAndParentGone();
            bool NeedsProtectionFromDisappearingPlane { get; }
        }
        /// <summary>
        /// Shared state passed between dimension states: the two picked references with their
        /// pools, cursor and projected points, orientations, the preview segments, and the handles
        /// being dragged. A state writes these fields before calling MoveToState, as ProcessClick
        /// does with SecondPool before it builds the next placement state.
        /// </summary>
        public interface IDimensionWorkflowManager {
            bool CheckAnnotationPlaneAndParentAvailable();
            bool AnnotationPlaneAndParentAvailable { get; }
            IFramedEvaluation TryGetAnnotationParent();
            IPlane TryGetAnnotationPlane();
            void FilterOnEnter(DimensionTool.IDimensionStateHandle state);
            void FilterOnExit(DimensionTool.IDimensionStateHandle state);
            void MoveToState(DimensionTool.IDimensionStateHandle newState);
            DimensionTool.IDimensionStateHandle CurrentState { get; set; }
            DimensionTool.IDimensionStateHandle PreviousState { get; set; }
            IPlane AnnotationPlane { get; }
            AlignmentDirection? DimensionOrientation { get; set; }
            bool? FirstRefOrientation { get; set; }
            bool? SecondRefOrientation { get; set; }
            void SetActivePartRootPart();
            void RestoreActivePart();
            DimensionUIContext DimensionContext { get; }
            Point3D FirstTicTacToePoint { get; set; }
            Point3D SecondTicTacToePoint { get; set; }
            ResolutionInstruction FirstResInstruction { get; set; }
            ResolutionInstruction SecondResInstruction { get; set; }
            IDimensionPresentation LastCreatedDimensionPresentation { get; set; }
            DimensionTool Tool { get; }
            DerivedGeometryPickResult? LineSegmentPickRes { get; set; }
            DerivedGeometryPickResult? PickedLineSegmentPickRes { get; set; }
            /// <summary>
            /// The placement state writes slot 0 with the live preview and slot 2 with the segment
            /// picked by a click.
            /// </summary>
            LineSegment[] PreviewVirtualSegments { get; }
            bool TwoPointLineAvailable { get; }
            bool SkipNextApplyCommand { get; }
            IEvaluation FirstPickedEvaluation { get; set; }
            IEvaluation SecondPickedEvaluation { get; set; }
            Point3D FirstCursorPosition { get; set; }
            Point3D SecondCursorPosition { get; set; }
            ICollection<DerivedGeometryPickResult> FirstPool { get; set; }
            ICollection<DerivedGeometryPickResult> SecondPool { get; set; }
            Point3D FirstProjectedPickPoint { get; set; }
            Point3D SecondProjectedPickPoint { get; set; }
            Point3D AnchorPointForDragging { get; set; }
            INote DraggedNote { get; set; }
            IGeneralNoteShoulderHandleBox ShoulderHandle { get; set; }
            IDimensionCurveHandle DimensionCurveHandle { get; set; }
            IDimensionExtensionLineHandle DimensionExtensionPointHandle { get; set; }
            IDimensionExtensionLineJogHandle DimensionJogPoint { get; set; }
            IDimensionExtensionCurveHandle DimensionExtensionLineHandle { get; set; }
            IVirtualSharpExtensionPointHandle VirtualSharpExtensionPointHandle { get; set; }
            IDimensionBreakZigZagHandle DraggedZigZagHandle { get; set; }
            IDimensionExtensionCurveHandle DraggedJogSegment { get; set; }
            int DraggedSegmentEndPointIndex { get; set; }
            OblaLio.Commands.CreateDimensionCommand MostRecentCreateDimensionCommand { get; set; }
            IDimension FirstDimension { get; set; }
            IDimensionPresentation FirstDimensionPresentation { get; set; }
            DerivedGeometryPickResult FirstPickForJournaling { get; set; }
            IDimension SecondDimension { get; set; }
            IDimensionPresentation SecondDimensionPresentation { get; set; }
            DerivedGeometryPickResult SecondPickForJournaling { get; set; }
            bool HasSecondReference { get; set; }
        }
        enum StateType {
            CreateLengthDimensionByDragging,
            CreateDiaRadDimensionByDragging,
            CreateDiaRadCylinderDimensionByDragging,
            CreateSinglePickDimensionByDragging,
            DragNoteState,
            DragDimensionShoulder,
            DragDimensionCurve,
            DragDimensionExtension,
            DragDimensionJogPoint,
            DragVirtualSharpExtension,
            DragDimensionExtSegment,
            DragZigZag
        }
    }
}
namespace OblaLio.UserInterface {
    /// <summary>
    /// Tool for placing a clip volume. Enabling it turns on its ClipViewToolHandler and pushes the
    /// tool as a selection post filter, whose IsValid delegates to the handler; disabling reverses
    /// both.
    /// </summary>
    public class ClipViewTool : WindowTool, ISelectionPostFilter, IHasToolHints, ICustomCursor {
        public ClipViewTool(IInteractionWindow window) : base(window) {
            this.handler = new ClipViewToolHandler(window, this);
        }
        public override bool IsEnabled {
            get {
                return base.IsEnabled;
            }
            set {
                // Setting the current value again returns early, so every filter push is matched
                // by exactly one pop.
                if (value == this.IsEnabled) {
                    return;
                }
                base.IsEnabled = value;
                base.EnableHandler(this.handler, value);
                IInteractionWindow window = base.Window;
                if (value) {
                    window.PushSelectionPostFilter(this, true);
                    return;
                }
                window.PopSelectionPostFilter(this, true);
            }
        }
        public virtual bool IsValid(IEvaluation target, bool preselection) {
            return this.handler.IsValid(target, preselection);
        }
        /// <summary>
        /// BeginInvoke queues the clip command on the window's message loop and returns at once.
        /// OnCancel therefore ends the tool before SetClipVolumeCommand actually runs.
        /// </summary>
        public void CreateClip(ClipViewShape shape, IFrame frame, double radius) {
            GraphicsWindow window = (GraphicsWindow)base.Window;
            window.BeginInvoke(new MethodInvoker(delegate {
                OblaLio.Commands.SetClipVolumeCommand.Execute(window, shape, frame, radius);
            }));
            this.OnCancel(EventArgs.Empty);
        }
        /// <summary>
        /// The hint asks for the center first; once the handler reports the center as set, it asks
        /// for the size.
        /// </summary>
        public string Hint {
            get {
                if (this.handler.IsCenterSet) {
                    return Properties.Resources.ClipViewToolSetSizeHint;
                }
                return Properties.Resources.ClipViewToolSetCenterHint;
            }
        }
        /// <summary>
        /// The cursor is loaded from an embedded resource on first access and cached in a static
        /// field, so all ClipViewTool instances share one ColorCursor.
        /// </summary>
        public Cursor Cursor {
            get {
                if (Object.ReferenceEquals(cursor, null)) {
                    cursor = new ColorCursor(Assembly.GetExecutingAssembly(), "OblaLio.Resources.ClipViewTool.cur");
                }
                return cursor.Cursor;
            }
        }
        private readonly ClipViewToolHandler handler;
        private static ColorCursor cursor;
    }
}
// ==========================================================================
// ==========================================================================
// ==========================================================================
namespace OblaLio {
    /// <summary>
    /// Active only when the additive manufacturing license flag is set. PostUpdate disables
    /// commands in its set when that flag is off, clearing Enabled and leaving Visible unchanged.
    /// </summary>
    class AdditiveMfgCommandUpdater : UICommandSetUpdater {
        public override bool IsActive {
            get {
                return License.Instance.AdditiveMfg;
            }
        }
        public override void PostUpdate(UICommands.UICommand command) {
            base.PostUpdate(command);
            if (!License.Instance.AdditiveMfg && ContainsCommand(command.CommandName))
                command.Enabled = false;
        }
    }
}
// ==========================================================================
// ==========================================================================
// ==========================================================================
namespace OblaLio {
    /// <summary>
    /// Active when the application runs embedded. Each command in the set is disabled and hidden,
    /// and when its first component is a RibbonBar that bar is hidden as well. Only the first
    /// component is checked.
    /// </summary>
    class EmbeddedCommandUpdater : UICommandSetUpdaterForTab {
        public override bool IsActive {
            get {
                return ApplicationHelper.Instance.IsEmbedded;
            }
        }
        public override void PostUpdate(UICommands.UICommand command) {
            base.PostUpdate(command);
            if (!ContainsCommand(command.CommandName))
                return;
            command.Enabled = false;
            command.Visible = false;
            var ribbonBar = command.Components.FirstOrDefault() as DevComponents.DotNetBar.RibbonBar;
            if (ribbonBar != null) {
                ribbonBar.Visible = false;
            }
        }
    }
}
// ==========================================================================
// ==========================================================================
// ==========================================================================
namespace OblaLio.Scripting.Replay
{
    /// <summary>
    /// Always active. On each update it checks whether the scripting context's active environment
    /// is a feature-track environment. Commands in the group list are disabled while tracking and
    /// enabled otherwise. Commands in the disable list are disabled while tracking, with a note
    /// appended to their hint, and the original hint is kept in _commandNameMap so it can be
    /// restored once tracking ends.
    /// </summary>
    public class FeatureTrackCommandUpdater : UICommandSetUpdater
    {
        private readonly Dictionary<string, string> _commandNameMap;
        private readonly ISet<string> _disableGroupCommandList;
        private readonly ISet<string> _disableCommandList;

        public override bool IsActive { get { return true; } }

        public override void PostUpdate(OblaLio.UICommands.UICommand command)
        {
            base.PostUpdate(command);
            // HasEnvironment is checked first, so ActiveEnvironment is read only when an
            // environment exists.
            var designOntrack = Session.Current.ScriptingContext.HasEnvironment &&
                                Session.Current.ScriptingContext.ActiveEnvironment is IFeatureTrackEnvironment;

            if (_disableGroupCommandList.Contains(command.CommandName))
                command.Enabled = !designOntrack;

            // Outside tracking, any hint saved earlier is put back and its map entry removed, so
            // the next tracking session saves a fresh original.
            if (!designOntrack)
            {
                if (!command.Enabled && _disableGroupCommandList.Contains(command.CommandName))
                {
                    command.Enabled = true;
                }

                string originalName;

                //restore the hint to original text
                if (_commandNameMap.TryGetValue(command.CommandName, out originalName))
                {
                    command.Hint = originalName;
                    _commandNameMap.Remove(command.CommandName);
                }

                return;
            }

            if (!command.Visible || !command.Enabled)
                return;

            if (_disableCommandList.Contains(command.CommandName))
            {
                //setup indicator that this command is not available while in FT mode, but do not override hint if FT mode change before this command is trigger again
                if (command.Enabled && command.Hint != null && !_commandNameMap.ContainsKey(command.CommandName))
                {
                    _commandNameMap[command.CommandName] = command.Hint;

                    command.Hint = command.Hint + "\n\nFeature unavailable while " +
                                   (ApplicationHelper.Instance.IsDisco ? "tracking history" : "block recording") + ".";
                }

                command.Enabled = false;
            }
        }
    }
}
// ==========================================================================
// ==========================================================================
// ==========================================================================
namespace OblaLio {
    /// <summary>
    /// Active when its license flag is set. Commands in its set are then hidden and disabled; the
    /// chained assignment sets Visible first and then Enabled to the same false.
    /// </summary>
    class OblaVelCommandUpdater : UICommandSetUpdater {
        public override bool IsActive {
            get {
                return License.Instance.IsOblaVel;
            }
        }
        public override void PostUpdate(UICommands.UICommand command) {
            base.PostUpdate(command);
            if (License.Instance.IsOblaVel && ContainsCommand(command.CommandName))
                command.Enabled = command.Visible = false;
        }
    }
}
// ==========================================================================
// ==========================================================================
// ==========================================================================
namespace OblaLio {
    class SyrevexCommandUpdater : UICommandSetUpdater {
        /// <summary>
        /// Passes two ribbon tab names to the base constructor. Besides that, the updater hides and
        /// disables the commands in its set when its license flag is set.
        /// </summary>
        public SyrevexCommandUpdater()
            : base("SheetMetalRibbonTab", "CaePrepareRibbonTab") {
        }
        public override bool IsActive {
            get {
                return License.Instance.IsSyreVex;
            }
        }
        public override void PostUpdate(UICommands.UICommand command) {
            base.PostUpdate(command);
            if (License.Instance.IsSyreVex && ContainsCommand(command.CommandName))
                command.Enabled = command.Visible = false;
        }
    }
}
// ==========================================================================
// ==========================================================================
// ==========================================================================
namespace OblaLio {
    /// <summary>
    /// Active when the OEM configuration disables commands. Unlike the license updaters, each
    /// command is looked up in OEMConfig by name rather than through ContainsCommand, and IsActive
    /// is not checked again.
    /// </summary>
    class OEMCommandUpdater : UICommandSetUpdater {
        public OEMCommandUpdater()
        : base() { }
        public override bool IsActive {
            get {
                return OEMConfig.Instance.OEMCommandsDisabled;
            }
        }
        public override void PostUpdate(UICommands.UICommand command) {
            base.PostUpdate(command);
            if (OEMConfig.Instance.OEMIsCommandDisabled(command.CommandName))
                command.Enabled = command.Visible = false;
        }
    }
}
// ==========================================================================
// ==========================================================================
// ==========================================================================
namespace OblaLio {
    class ELLEVIACommandUpdater : UICommandSetUpdater {
        public override bool IsActive {
            get {
                return License.Instance.IsELLEVIA;
            }
        }
        public override void PostUpdate(UICommands.UICommand command) {
            base.PostUpdate(command);
            if (License.Instance.IsELLEVIA && ContainsCommand(command.CommandName))
                command.Enabled = command.Visible = false;
        }
    }
}
// ==========================================================================
// ==========================================================================
// ==========================================================================
namespace OblaLio {
    /// <summary>
    /// Active when either of two license flags is set. PostUpdate reuses IsActive, so both flags
    /// are honoured in one check.
    /// </summary>
    class RSCommandUpdater : UICommandSetUpdaterForTab {
        public override bool IsActive {
            get {
                return License.Instance.IsGardaTraBase || License.Instance.IsGardaTraExchange;
            }
        }
        public override void PostUpdate(UICommands.UICommand command) {
            base.PostUpdate(command);
            if (IsActive && ContainsCommand(command.CommandName))
                command.Enabled = command.Visible = false;
        }
    }
}
// ==========================================================================
// ==========================================================================
// ==========================================================================
namespace OblaLio {
    /// <summary>
    /// Same pattern as the updater above with a different pair of license flags; contained commands
    /// are hidden and disabled while either flag is set.
    /// </summary>
    class GardaTraDrawingCommandUpdater : UICommandSetUpdaterForTab {
        public override bool IsActive {
            get {
                return License.Instance.IsGardaTraDrawing || License.Instance.IsGardaTraPremium;
            }
        }
        public override void PostUpdate(UICommands.UICommand command) {
            base.PostUpdate(command);
            if (IsActive && ContainsCommand(command.CommandName))
                command.Enabled = command.Visible = false;
        }
    }
}
// ==========================================================================
// ==========================================================================
// ==========================================================================
namespace OblaLio {
    /// <summary>
    /// Hides and disables the commands in its set while its license flag is set.
    /// </summary>
    class WellariaCommandUpdater : UICommandSetUpdater {
        public override bool IsActive {
            get {
                return License.Instance.IsWellaria;
            }
        }
        public override void PostUpdate(UICommands.UICommand command) {
            base.PostUpdate(command);
            if (License.Instance.IsWellaria && ContainsCommand(command.CommandName))
                command.Enabled = command.Visible = false;
        }
    }
}
// ==========================================================================
// ==========================================================================
// ==========================================================================
namespace OblaLio {
    /// <summary>
    /// Active for the reduced license variant. PostUpdate hides and disables the commands in the
    /// set while that variant is licensed.
    /// </summary>
    class ELMEVIKReducedCommandUpdater : UICommandSetUpdaterForTab {
        public override bool IsActive {
            get {
                return License.Instance.IsReducedELMEVIK;
            }
        }

        /// <summary>
        /// After a session change in the appearance options, every command except ShowDebugMenu is
        /// made visible and enabled again. PostUpdate then hides only the listed ones, so commands
        /// hidden under earlier settings come back.
        /// </summary>
        public override void PreUpdate(UICommands.UICommand command) {
            base.PreUpdate(command);
            
                if (AppearanceOptionsControl.ELMEVIKSessionChanged && License.Instance.IsReducedELMEVIK)
                {
                    // The command is compared with the one the manager returns for that name, so
                    // the debug menu keeps whatever visibility it already had.
                    if (command.Equals(UICommandManager.Instance.GetUICommand("ShowDebugMenu"))) return;

                    command.Visible = true;
                    command.Enabled = true;
                }
            }

        public override void PostUpdate(UICommands.UICommand command) {
            base.PostUpdate(command);
            if (License.Instance.IsReducedELMEVIK && ContainsCommand(command.CommandName))
                command.Enabled = command.Visible = false;
        }
    }
}
// ==========================================================================
// ==========================================================================
// ==========================================================================
namespace OblaLio {
    /// <summary>
    /// Counterpart of the reduced updater: its conditions require the full license without the
    /// reduced flag, so at most one of the two is active. It has the same re-show step in PreUpdate
    /// and the same hiding in PostUpdate.
    /// </summary>
    class ELMEVIKCommandUpdater : UICommandSetUpdaterForTab {
        public override bool IsActive {
            get {
                return License.Instance.IsELMEVIK && !License.Instance.IsReducedELMEVIK;
            }
        }

        public override void PreUpdate(UICommands.UICommand command) {
            base.PreUpdate(command);

            if (AppearanceOptionsControl.ELMEVIKSessionChanged && License.Instance.IsELMEVIK && !License.Instance.IsReducedELMEVIK)
            {
                if (command.Equals(UICommandManager.Instance.GetUICommand("ShowDebugMenu"))) return;

                command.Visible = true;
                command.Enabled = true;
            }
        }

        public override void PostUpdate(UICommands.UICommand command) {
            base.PostUpdate(command);
            if (License.Instance.IsELMEVIK && !License.Instance.IsReducedELMEVIK && ContainsCommand(command.CommandName))
                command.Enabled = command.Visible = false;
        }
    }
}
// ==========================================================================
// ==========================================================================
// ==========================================================================
namespace OblaLio {
    /// <summary>
    /// Hides and disables the commands in its set while its license flag is set.
    /// </summary>
    class RapidCAMCommandUpdater : UICommandSetUpdaterForTab {
        public override bool IsActive {
            get {
                return License.Instance.IsRapidCAMStandard;
            }
        }
        public override void PostUpdate(UICommands.UICommand command) {
            base.PostUpdate(command);
            if (License.Instance.IsRapidCAMStandard && ContainsCommand(command.CommandName))
                command.Enabled = command.Visible = false;
        }
    }
}
// ==========================================================================
// ==========================================================================
// ==========================================================================
namespace OblaLio {
    /// <summary>
    /// Tracks background loading across complete-update cycles. While loading runs, every command
    /// not in the set is disabled, so the set works as an allow-list. On the first cycle after
    /// loading stops, commands are enabled again.
    /// </summary>
    class BackgroundLoadingCommandUpdater : UICommandSetUpdater {
        private bool wasInBackgroundOnLastCompleteUpdate = false;
        /// <summary>
        /// Holds a snapshot taken at BeginCompleteUpdate and cleared at EndCompleteUpdate, so a
        /// whole cycle sees one loading status even if loading finishes partway through.
        /// </summary>
        private bool? nowInBackgroundThread;
        private bool? forcedAtBeginning;

        /// <summary>
        /// Uses the cycle snapshot when one exists; outside a cycle it reads BackgroundLoading
        /// live.
        /// </summary>
        private bool InBackgroundThread {
            get { return this.nowInBackgroundThread ?? BackgroundLoading.IsInProgress; }
        }

        /// <summary>
        /// Forces a full update when the base asks for one, or when the loading status differs from
        /// the last cycle. For example, last cycle false and loading now true gives true.
        /// </summary>
        public override bool BeginCompleteUpdate() {
            var base_BeginCompleteUpdate = base.BeginCompleteUpdate();
            nowInBackgroundThread = BackgroundLoading.IsInProgress;
            var forceUpdate = base_BeginCompleteUpdate || wasInBackgroundOnLastCompleteUpdate != nowInBackgroundThread.Value;
            forcedAtBeginning = forceUpdate;
            return forceUpdate;
        }

        /// <summary>
        /// Remembers this cycle's status for the next comparison and clears both per-cycle fields.
        /// Begin must come before End for the snapshot to exist.
        /// </summary>
        public override void EndCompleteUpdate() {
            base.EndCompleteUpdate();
            if (nowInBackgroundThread.HasValue) {
                wasInBackgroundOnLastCompleteUpdate = nowInBackgroundThread.Value;
                nowInBackgroundThread = null;
            }
            forcedAtBeginning = null;
        }

        /// <summary>
        /// Stays active during a forced cycle even after loading has ended, so the re-enable step
        /// in PreUpdate still runs in that cycle.
        /// </summary>
        public override bool IsActive {
            get {
                if (forcedAtBeginning == true) {
                    return true;
                } else if(this.InBackgroundThread) {
                    return true;
                } else {
                    return false;
                }
            }
        }

        /// <summary>
        /// wasInBackgroundOnLastCompleteUpdate changes only at EndCompleteUpdate. This branch
        /// therefore fires in the first cycle after loading ends and enables every command before
        /// the other updaters apply their own rules.
        /// </summary>
        public override void PreUpdate(UICommand command) {
            base.PreUpdate(command);
            if (wasInBackgroundOnLastCompleteUpdate && !InBackgroundThread) {
                command.Enabled = true;
            }
        }

        /// <summary>
        /// Only commands in the set stay enabled while loading is in progress.
        /// </summary>
        public override void PostUpdate(UICommand command) {
            base.PostUpdate(command);
            if (this.InBackgroundThread && !this.ContainsCommand(command.CommandName)) {
                command.Enabled = false;
            }
        }

    }
}
