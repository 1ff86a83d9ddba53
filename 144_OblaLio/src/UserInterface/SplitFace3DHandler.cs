/*
 * Drives an interactive tool in a 3D window that splits faces of one part, and splits segments
 * (edges, sketch curves, beams) of that part. The splitter can be an edge, a point, a datum, a
 * sketch curve, a body, a pattern, or a typed dimension. The active step comes from the State
 * property, which combines a forced state set by tool guide buttons, a state hint moved along by
 * clicks, and the Ctrl key. StartClick dispatches on that step. Preselection events flow through
 * UpdatePreview into PreviewSplit, which rebuilds the shared preview curves and dimensions that
 * Render draws. Every command runs through an ExecuteCommand overload, which records handler
 * snapshots before and after so undo can restore the targets. Static fields keep the last splitter
 * type and face/edge mode for the next instance and load the cursors only once.
 */
namespace OblaLio.UserInterface
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Forms;
    using OblaLio.Collections;
    using OblaLio.Commands;
    using OblaLio.Commands.SheetMetal;
    using OblaLio.Geometry;
    using OblaLio.Modeler;
    using OblaLio.Sketch;
    using OblaLio.SheetMetal;
    using OblaLio.UICommands;
    using OblaLio.UserInterface.DxUI;

    /// <summary>
    /// Acts as the click handler for the split tool, supplies its own undo snapshots through
    /// IUndoableState, and receives typed or entered dimension values through
    /// ISupportSplitFaceDimensionScheme.OnSetDimension.
    /// </summary>
    internal class SplitFace3DHandler : AbstractClickInteractionHandler, IUndoableState<SplitFace3DHandler.HandlerUndoState>, ISupportSplitFaceDimensionScheme
        #region Implementing ICustomRender, ICustomCursor, ISelectionPostFilter, IToolGuide, IKeyboardHandler
        , ICustomRender, ICustomCursor, ISelectionPostFilter, IToolGuide, IKeyboardHandler
        #endregion
    {
        #region Fields

        /// <summary>
        /// Supplies the MakeCurves option passed to the face split commands and the
        /// SplitEdgesSameCount option that decides whether one count dimension drives all target
        /// segments.
        /// </summary>
        private readonly SplitFaceTool tool;
        /// <summary>
        /// Every target face or segment must belong to this part; it is taken from the first target
        /// picked, and later picks from other parts are ignored or rejected by the validity checks.
        /// </summary>
        private IPart targetPart;
        /// <summary>
        /// Face targets and segment targets are kept mutually exclusive: selecting a face clears
        /// the segments, and selecting a segment clears the faces.
        /// </summary>
        private Collections.Set<INominalFace> targetFaces;
        private Collections.Set<ISegment> targetSegments;
        /// <summary>
        /// The first patterned datum picked with Shift held; the next datum pick adds every pattern
        /// datum between the two as extra splitters before the split is applied.
        /// </summary>
        private IDatum shiftedDatum;
        /// <summary>
        /// The splitter under the cursor, rebuilt by UpdatePreview on each preselection change and
        /// consumed by ApplySplit, ApplyEdgeSplit and the dimension code.
        /// </summary>
        private FaceSplitter currentSplitter;
        /// <summary>
        /// Set by the tool guide buttons; only the values SelectTarget and SelectTargetEdge
        /// override the State property directly.
        /// </summary>
        private ToolState forcedState;
        private SplitterType splitterType;
        /// <summary>
        /// Static so a new handler starts with the splitter type the user chose last; null until a
        /// splitter button is pressed.
        /// </summary>
        private static SplitterType? stickySplitterType;
        /// <summary>
        /// The step the click flow has reached; State turns it into the step actually in effect,
        /// taking forcedState and the Ctrl key into account.
        /// </summary>
        private ToolState stateHint;
        private FaceOrEdgeSelection faceOrEdgeSelection;
        /// <summary>
        /// Static so the face/edge choice made on the tool guide carries over to the next handler.
        /// </summary>
        private static FaceOrEdgeSelection? stickyFaceOrEdgeSelection;
        /// <summary>
        /// In two-edge mode, holds the first pick until the second one arrives. In the
        /// edge-splitter step, holds one splitter per intersection of a hovered datum plane with
        /// the target segments.
        /// </summary>
        private readonly List<FaceSplitter> storedSplitters;
        /// <summary>
        /// Preview curves of the pending split, in the part's master space; Render maps them with
        /// the part's transform from master before drawing.
        /// </summary>
        private readonly List<ITrimmedCurve> splitCurves;
        /// <summary>
        /// The six cursors are static and loaded together by InitializeCursors, so all handler
        /// instances share them.
        /// </summary>
        private static ColorCursor targetCursor;
        private static ColorCursor faceCursor;
        private static ColorCursor onePointCursor;
        private static ColorCursor twoPointCursor;
        private static ColorCursor targetEdgeCursor;
        private static ColorCursor edgeSplitterCursor;
        /// <summary>
        /// Edges produced by the last edge-point split; other commands clear it, and the
        /// select-results step offers the ones still alive for filling.
        /// </summary>
        private List<INominalEdge> splitResults;
        private readonly SplitFaceDimensionScheme dimensionScheme;
        /// <summary>
        /// Null until CheckAndSetSheetMetalRipMode first runs; IsSheetMetalRipMode treats null as
        /// false.
        /// </summary>
        private bool? sheetMetalRipMode;
        /// <summary>
        /// Segment point picked with Shift held; split dimensions are measured from it, and
        /// ResetState clears it.
        /// </summary>
        private ISegmentPoint dimensionAnchor;
        /// <summary>
        /// Raw anchor position, used when the anchor has no segment point; ApplyEdgeSplit falls
        /// back to the origin when splitting into more than one piece without an anchor.
        /// </summary>
        private Point3D? dimensionAnchorPoint;
        /// <summary>
        /// Point typed into a dimension but not yet entered; LimitSnapPoint pulls nearby cursor
        /// hits onto it.
        /// </summary>
        private Point3D? dimensionSnapPoint;
        /// <summary>
        /// Raised while the handler itself changes the selection or runs a command, so
        /// selection-change handling can tell the handler's own changes from the user's.
        /// </summary>
        private Flag inManualChangeSelection;
        /// <summary>
        /// Raised by outside selection-change handling; while it is raised, UpdateCurrentSelection
        /// does not push targets back into the selection, which avoids a feedback loop.
        /// </summary>
        public Flag InHandlingSelectionChanged;

        #endregion

        public SplitFace3DHandler(SplitFaceTool tool, IInteractionWindow window)
            : base(window)
        {
            this.tool = tool;
            this.targetFaces = new Collections.Set<INominalFace>();
            this.targetSegments = new Collections.Set<ISegment>();
            this.storedSplitters = new List<FaceSplitter>();
            this.splitCurves = new List<ITrimmedCurve>();
            this.splitResults = new List<INominalEdge>();
            this.inManualChangeSelection = new Flag();
            this.InHandlingSelectionChanged = new Flag();
            // The double-click flag is declared near DoubleClick but must be created here, because
            // IsSplitterValid reads it on every validity check.
            this.inDoubleClick = new Flag();
            // The splitter type and the face/edge mode the user chose last stay for the next use.
            this.splitterType = stickySplitterType ?? SplitterType.OneEdge;
            this.faceOrEdgeSelection = stickyFaceOrEdgeSelection ?? FaceOrEdgeSelection.SelectFace;
            this.forcedState = ToolState.None;
            // The state hint follows the remembered mode, so an instance created in edge mode
            // starts by asking for a target edge.
            this.stateHint = this.faceOrEdgeSelection == FaceOrEdgeSelection.SelectEdge ? ToolState.SelectTargetEdge : ToolState.SelectTarget;
            this.dimensionScheme = new SplitFaceDimensionScheme(this, window.RootUIObject);
            // Only the first instance actually loads the cursor resources; later calls return at
            // once.
            InitializeCursors();
        }

        #region HandlerUndoState

        /// <summary>
        /// Snapshot of the handler's selection-related state for UI undo. The current splitter,
        /// stored splitters, shifted datum and face/edge mode are not part of it.
        /// </summary>
        public class HandlerUndoState : IUIState
        {
            private IPart targetPart;
            private ICollection<INominalFace> targetFaces;
            private ICollection<ISegment> targetSegments;
            private ICollection<INominalEdge> splitResults;
            private SplitterType splitterType;
            private SplitFace3DHandler.ToolState forcedToolState;
            private SplitFace3DHandler.ToolState toolStateHint;
            internal IPart TargetPart { get => targetPart; set => targetPart = value; }
            /// <summary>
            /// The setters copy the incoming collections into new lists, so later edits to the
            /// handler's live sets do not alter a recorded snapshot.
            /// </summary>
            internal ICollection<INominalFace> TargetFaces { get => targetFaces; set => targetFaces = new List<INominalFace>(value); }
            internal ICollection<ISegment> TargetSegments { get => targetSegments; set => targetSegments = new List<ISegment>(value); }
            internal ICollection<INominalEdge> SplitResults { get => splitResults; set => splitResults = new List<INominalEdge>(value); }
            public SplitterType SplitterType { get => splitterType; set => splitterType = value; }
            internal ToolState ForcedToolState { get => forcedToolState; set => forcedToolState = value; }
            internal ToolState ToolStateHint { get => toolStateHint; set => toolStateHint = value; }
            /// <summary>
            /// Constant name for the UI state kind.
            /// </summary>
            public string Name
            {
                get { return "SplitFace3DHandler"; }
            }
        }
        #endregion

        #region Intrusively participate in undo & redo

        /// <summary>
        /// Builds a snapshot through the copying setters, so the result stays independent of the
        /// handler's later changes.
        /// </summary>
        public HandlerUndoState GetState()
        {
            return new HandlerUndoState()
            {
                TargetPart = this.targetPart,
                TargetFaces = this.targetFaces,
                TargetSegments = this.targetSegments,
                SplitResults = this.splitResults,
                SplitterType = this.splitterType,
                ForcedToolState = this.forcedState,
                ToolStateHint = this.stateHint,
            };
        }

        /// <summary>
        /// Builds fresh sets from the snapshot instead of reusing its lists, so the same snapshot
        /// can be restored again on repeated undo and redo without being mutated in between.
        /// </summary>
        public void RestoreState(HandlerUndoState state)
        {
            this.targetPart = state.TargetPart;
            this.targetFaces = new Collections.Set<INominalFace>(state.TargetFaces);
            this.targetSegments = new Collections.Set<ISegment>(state.TargetSegments);
            this.splitResults = new List<INominalEdge>(state.SplitResults);
            this.splitterType = state.SplitterType;
            this.forcedState = state.ForcedToolState;
            this.stateHint = state.ToolStateHint;
        }

        /// <summary>
        /// Used for edge-point splits, chosen by overload resolution from the command's static
        /// type. It keeps the new edges in splitResults before SetStateAfterSplit runs, so the
        /// count of alive results can move the tool into the select-results step.
        /// </summary>
        private void ExecuteCommand(SplitFacesByEdgePointsCommand command)
        {
            // The flag stays raised across the command and the selection reset inside
            // SetStateAfterSplit, marking those selection changes as the handler's own.
            using (new SetFlag(this.inManualChangeSelection, true))
            {
                // The snapshot must be taken before ApplyCommand and the second one after
                // SetStateAfterSplit, so undo returns to the targets and step in place before the
                // split.
                HandlerUndoState before = GetState();
                this.Window.Session.ApplyCommand(command);
                this.splitResults.Clear();
                this.splitResults.AddRange(command.Results.Edges);
                SetStateAfterSplit();
                // The before/after pair is added after the command is applied and before
                // CompleteCommand is called.
                UIStateChangeHelper.AddUIStateUndoAction(this, before, GetState());
                this.Window.Session.CompleteCommand(false, false);
            }
        }

        /// <summary>
        /// General overload: results from earlier splits are dropped, so after this command the
        /// select-results step is never entered through SetStateAfterSplit.
        /// </summary>
        private void ExecuteCommand(ICommand command)
        {
            using (new SetFlag(this.inManualChangeSelection, true))
            {
                HandlerUndoState before = GetState();
                this.Window.Session.ApplyCommand(command);
                this.splitResults.Clear();
                SetStateAfterSplit();
                UIStateChangeHelper.AddUIStateUndoAction(this, before, GetState());
                this.Window.Session.CompleteCommand(false, false);
            }

        }

        /// <summary>
        /// Fill overload: splitResults is left untouched, so the remaining alive split edges can
        /// still be picked and filled one after another.
        /// </summary>
        private void ExecuteCommand(FillCommand command)
        {
            using (new SetFlag(this.inManualChangeSelection, true))
            {
                HandlerUndoState before = GetState();
                this.Window.Session.ApplyCommand(command);
                SetStateAfterSplit();
                UIStateChangeHelper.AddUIStateUndoAction(this, before, GetState());
                this.Window.Session.CompleteCommand(false, false);
            }
        }
        #endregion

        #region TargetSegments
        public Collections.Set<ISegment> TargetSegments { get { return this.targetSegments; } }
        #endregion

        #region InManualChangeSelection
        public bool InManualChangeSelection { get { return (bool)this.inManualChangeSelection; } }
        #endregion

        #region IsEnabled

        /// <summary>
        /// The setter does nothing when the value is unchanged, so window events and command
        /// handlers are never subscribed twice or removed when not present.
        /// </summary>
        public override bool IsEnabled
        {
            get { return base.IsEnabled; }
            set
            {
                if (value == this.IsEnabled)
                {
                    return;
                }
                base.IsEnabled = value;
                SetCommandHandlers(value);

                if (value)
                {
                    this.Window.PreselectionChanged += (PreselectionChanged);
                    this.Window.PreselectionHitChanged += PreselectionHitChanged;
                }
                else
                {
                    this.Window.PreselectionChanged -= (PreselectionChanged);
                    this.Window.PreselectionHitChanged -= PreselectionHitChanged;
                }

                // While undo or redo is rolling, the targets come from RestoreState, so taking
                // them from the current selection would overwrite the restored ones.
                if (value && !UndoManagerBase.Instance.IsRolling)
                {
                    InitFromSelection(this.CurrentContext.Selection, false);
                }

                if (!value)
                {
                    // Dimensions are tied to the preview and would otherwise stay on screen after
                    // the tool is disabled.
                    this.DimensionScheme.RemoveDimensions();
                }
            }
        }

        /// <summary>
        /// A plain preselection change takes the branch of UpdatePreview that reads
        /// CurrentContext.Preselection.
        /// </summary>
        private void PreselectionChanged(object sender, EventArgs e)
        {
            UpdatePreview(false);
        }

        /// <summary>
        /// A hit change carries a pick point, so the hit branch builds point-based splitters.
        /// </summary>
        private void PreselectionHitChanged(object sender, EventArgs e)
        {
            UpdatePreview(true);
        }
        #endregion

        #region Properties

        /// <summary>
        /// Under the new sheet metal behavior this is always false, so cutting sheet faces with
        /// CutSheetMetalFaceCommand only happens in the legacy mode.
        /// </summary>
        private bool IsSheetMetalRipMode
        {
            get
            {
                if (LegacyHelper.NewSheetMetal)
                {
                    return false;
                }
                return this.sheetMetalRipMode.HasValue && this.sheetMetalRipMode.Value;
            }
        }
        #endregion

        #region InitializeCursors

        private static void InitializeCursors()
        {
            // All six cursors are assigned together below, so checking one of them is enough.
            if (targetCursor != null)
            {
                return;
            }
            var assembly = Assembly.GetExecutingAssembly();
            targetCursor = new ColorCursor(assembly, "OblaLio.Resources.SplitFaceTarget.cur");
            faceCursor = new ColorCursor(assembly, "OblaLio.Resources.IntersectKnife.cur");
            onePointCursor = new ColorCursor(assembly, "OblaLio.Resources.SplitFaceOnePoint.cur");
            twoPointCursor = new ColorCursor(assembly, "OblaLio.Resources.SplitFaceTwoPoints.cur");
            targetEdgeCursor = new ColorCursor(assembly, "OblaLio.Resources.SplitEdgeTarget.cur");
            edgeSplitterCursor = new ColorCursor(assembly, "OblaLio.Resources.SplitEdgeSplitter.cur");
        }
        #endregion

        #region Cancelation

        /// <summary>
        /// Returns true to report that Escape was consumed, and does so only while waiting for a
        /// splitter; in other steps it returns false so the caller can handle the cancel itself.
        /// </summary>
        public bool CancelInteraction()
        {
            if (this.State == ToolState.SelectSplitter)
            {
                ResetState();
                return true;
            }
            return false;
        }
        #endregion

        #region InitFromSelection

        /// <summary>
        /// With checkState false, every face, body and valid segment in the selection is taken.
        /// With checkState true, only kinds matching the current step are taken, and the current
        /// targets are kept when nothing matched. Only evaluations from the part of the first
        /// evaluation count. For example, faces A and B of part P plus face C of part Q yield
        /// targets {A, B} in part P.
        /// </summary>
        public void InitFromSelection(ICollection<IEvaluation> nomObjects, bool checkState)
        {
            IPart targetPart = null;
            Collections.Set<INominalFace> targetNomFaces = new Collections.Set<INominalFace>();
            Collections.Set<ISegment> targetSegments = new Collections.Set<ISegment>();

            foreach (IEvaluation evaluation in nomObjects)
            {
                if (targetPart == null)
                {
                    // The first evaluation fixes the part; evaluations from any other part are
                    // skipped by the next branch.
                    targetPart = evaluation.GetParent<IPart>();
                }
                else if (targetPart != evaluation.GetParent<IPart>())
                {
                    continue;
                }

                if (!checkState || this.State == ToolState.SelectTarget)
                {
                    var targetNomFace = evaluation as INominalFace;
                    if (targetNomFace != null)
                    {
                        targetNomFaces.Add(targetNomFace);
                        // Subdivision faces do not support the face cutter or the one-edge
                        // splitter, so such a face forces the two-edge splitter.
                        if ((targetNomFace.ModelerFace as ISubDivFace) != null)
                        {
                            if (this.splitterType == SplitterType.FaceCutter || this.splitterType == SplitterType.OneEdge)
                            {
                                this.splitterType = SplitterType.TwoEdges;
                            }
                        }
                    }
                    var targetNomBody = evaluation as INominalBody;
                    if (targetNomBody != null)
                    {
                        // A body contributes all of its faces as separate targets.
                        targetNomFaces.AddRange(targetNomBody.Faces);
                    }
                }

                if (!checkState || this.State == ToolState.SelectTargetEdge)
                {
                    var targetSegment = evaluation as ISegment;
                    if (ValidSegment(targetSegment))
                    {
                        targetSegments.Add(targetSegment);
                    }
                }
            }

            // Only in the checked mode does an unusable selection leave the existing targets
            // alone; the unchecked mode clears them.
            if (checkState && targetNomFaces.IsEmpty() && targetSegments.IsEmpty())
            {
                return;
            }

            this.targetPart = targetPart;
            this.targetFaces.Clear();
            this.targetFaces.AddRange(targetNomFaces);
            this.targetSegments.Clear();
            this.targetSegments.AddRange(targetSegments);

            this.DimensionScheme.RemoveCountDimenson(null);

            // Faces win over segments: when both were collected, the segments are dropped and the
            // tool waits for a face splitter.
            if (this.targetFaces.Count > 0)
            {
                this.splitResults.Clear();
                this.stateHint = ToolState.SelectSplitter;

                this.targetSegments.Clear();
                this.DimensionScheme.RemoveCountDimenson(null);
            }
            else if (this.targetSegments.Count > 0)
            {
                this.splitResults.Clear();
                this.forcedState = ToolState.None;
                this.stateHint = ToolState.SelectEdgeSplitter;

                // Each target segment gets its own count dimension, unless the tool splits all
                // edges by the same count, in which case only the first one gets a dimension.
                foreach (var targetSegment in this.targetSegments)
                {
                    CreateCountDimension(targetSegment);
                    if (this.tool.SplitEdgesSameCount)
                        break;
                }
            }
            else
            {
                // With no targets, the tool stays in the edge or face branch it was in and waits
                // for a new target.
                this.forcedState = ToolState.None;
                if (this.stateHint == ToolState.SelectTargetEdge || this.stateHint == ToolState.SelectEdgeSplitter)
                {
                    this.stateHint = ToolState.SelectTargetEdge;
                }
                else
                {
                    this.stateHint = ToolState.SelectTarget;
                }
            }

            // A single sheet-metal face can only be cut with point pairs, so the face cutter and
            // one-edge splitter are replaced by the two-edge splitter.
            if (CheckAndSetSheetMetalRipMode())
            {
                if (this.splitterType == SplitterType.FaceCutter || this.splitterType == SplitterType.OneEdge)
                {
                    this.splitterType = SplitterType.TwoEdges;
                }
            }
        }

        /// <summary>
        /// Mirrors the handler's targets into the window selection, with faces taking priority over
        /// segments and an empty selection when there are no targets.
        /// </summary>
        private void UpdateCurrentSelection()
        {
            if ((bool)this.InHandlingSelectionChanged)
            {
                return;
            }

            // Marks the selection change as the handler's own so the resulting selection event
            // does not re-initialize the targets.
            using (new SetFlag(this.inManualChangeSelection, true))
            {
                if (this.targetFaces.Count > 0)
                {
                    this.CurrentContext.Selection = new CollectionConverter<INominalFace, IEvaluation>(this.targetFaces);
                }
                else if (this.targetSegments.Count > 0)
                {
                    this.CurrentContext.Selection = new CollectionConverter<ISegment, IEvaluation>(this.targetSegments);
                }
                else
                {
                    this.CurrentContext.ClearSelection();
                }
            }
        }
        #endregion

        #region Update

        /// <summary>
        /// Re-validates after the model has changed. Any deleted or null target face, or a deleted
        /// splitter target, clears the whole target state, and the preview is then rebuilt. Target
        /// segments are not checked here.
        /// </summary>
        public void Update()
        {
            foreach (INominalFace targetFace in this.targetFaces)
            {
                if (targetFace == null || targetFace.IsDeleted)
                {
                    ResetState();
                    break;
                }
            }

            if (this.currentSplitter != null && this.currentSplitter.Target != null && this.currentSplitter.Target.IsDeleted)
            {
                ResetState();
            }

            PreviewSplit();
        }
        #endregion

        #region UpdatePreview

        /// <summary>
        /// Rebuilds currentSplitter from what is under the cursor and refreshes the preview. The
        /// checks run in a fixed order: segment, subdivision edge, point object, face, datum,
        /// sketch curve. The first match wins. When nothing matches, the splitter is cleared at the
        /// end.
        /// </summary>
        public void UpdatePreview(bool preselectionHitChanged)
        {
            // While a dimension is being typed or an anchor picked with Shift, the preview must
            // stay fixed, otherwise cursor movement would replace the splitter being measured.
            if (this.DimensionScheme.IsEnteringDimension())
            {
                return;
            }
            if (this.IsAnchoringDimension())
            {
                return;
            }

            // Outside the two splitter steps there is nothing to preview, so the splitter is
            // dropped and the preview cleared.
            if (this.State != ToolState.SelectSplitter && this.State != ToolState.SelectEdgeSplitter)
            {
                this.currentSplitter = null;
                PreviewSplit();
                return;
            }
            if (this.State == ToolState.SelectEdgeSplitter)
            {
                // Stored splitters in the edge-splitter step only come from the datum preview
                // below, so they are rebuilt on every update.
                this.storedSplitters.Clear();
            }
            if (preselectionHitChanged)
            {
                SelectionHit hit = this.CurrentContext.PreselectionHit;

                var segment = hit.TargetEvaluation as ISegment;
                if (ValidSegment(segment))
                {
                    // In face-cutter mode a segment is not a point splitter, except while
                    // splitting edges, where the segment itself is the target being split.
                    if (this.splitterType != SplitterType.FaceCutter || this.State == ToolState.SelectEdgeSplitter)
                    {
                        var snapPoint = LimitSnapPoint(hit);
                        this.currentSplitter = new FaceSplitter(this.CurrentContext.SingleSelectionPoint, segment, snapPoint, FaceSplitter.RenderingStyle.Pick);
                        PreviewSplit();
                        return;
                    }
                }

                var nomEdge = hit.TargetEvaluation as INominalEdge;
                if (nomEdge != null)
                {
                    // Subdivision edges snap to one of three fixed points instead of the free pick
                    // point.
                    var subDivEdge = ((IDesignEdge)nomEdge.Master()).ModelerEdge as ISubDivEdge;
                    if (subDivEdge != null)
                    {
                        Point3D approxPoint = hit.ApproximatePoint;
                        if (nomEdge is INominalEdgeOcc)
                        {
                            // Distances are compared in the master edge's space, so the pick point
                            // of an occurrence is first mapped back with the inverse of its
                            // transform.
                            approxPoint = ((INominalEdgeOcc)nomEdge).TransformFromMaster.Inverse * approxPoint;
                        }

                        // The midpoint is the starting guess. Because the comparisons below are
                        // strict, ties keep the earlier candidate. For example, with squared
                        // distances mid 4, end 1, start 1, the end point wins and the start point
                        // does not replace it.
                        Point3D snapPoint = subDivEdge.MidPoint;
                        double nearestDistanceSquared = Point3D.GetDistanceSquaredOfTwoPoints(subDivEdge.MidPoint, approxPoint);

                        var selectedEvaluation = hit.TargetEvaluation;
                        double distanceSquared;

                        distanceSquared = Point3D.GetDistanceSquaredOfTwoPoints(subDivEdge.EndPoint, approxPoint);
                        if (nearestDistanceSquared > distanceSquared)
                        {
                            nearestDistanceSquared = distanceSquared;
                            snapPoint = subDivEdge.EndPoint;
                        }

                        distanceSquared = Point3D.GetDistanceSquaredOfTwoPoints(subDivEdge.StartPoint, approxPoint);
                        if (nearestDistanceSquared > distanceSquared)
                        {
                            nearestDistanceSquared = distanceSquared;
                            snapPoint = subDivEdge.StartPoint;
                        }

                        if (nomEdge is INominalEdgeOcc)
                        {
                            // The chosen point is mapped back into the occurrence's space, so the
                            // splitter point lies where the user sees the edge.
                            snapPoint = ((INominalEdgeOcc)nomEdge).TransformFromMaster * snapPoint;
                        }

                        this.currentSplitter = new FaceSplitter(CurrentContext.PreselectionPoint, selectedEvaluation, snapPoint, FaceSplitter.RenderingStyle.Pick);
                        PreviewSplit();
                        return;
                    }
                }

                // Objects that reduce to a single point, such as vertices or points, give a
                // splitter at that exact point instead of the pick point.
                Point3D? pointFromObject = PlaneFactory.GetPointFromObject(hit.TargetEvaluation);
                if (pointFromObject.HasValue)
                {
                    this.currentSplitter = new FaceSplitter(this.CurrentContext.PreselectionPoint, hit.TargetEvaluation, pointFromObject.Value, FaceSplitter.RenderingStyle.Pick);
                    PreviewSplit();
                    return;
                }

                var nomFace = hit.TargetEvaluation as INominalFace;
                if (nomFace != null)
                {
                    // A face pick may be pulled onto a typed dimension point by LimitSnapPoint.
                    var snapPoint = LimitSnapPoint(hit);
                    this.currentSplitter = new FaceSplitter(this.CurrentContext.PreselectionPoint, nomFace, snapPoint, FaceSplitter.RenderingStyle.Pick);
                    PreviewSplit();
                    return;
                }

                var @datum = hit.TargetEvaluation as IDatum;
                // A datum hovered while splitting edges gives one stored splitter per intersection
                // of its plane with the target segments; the method returns even when no segment
                // is crossed.
                if (@datum != null && this.State == ToolState.SelectEdgeSplitter)
                {
                    Point3D closestInterPoint;
                    ICollection<Collections.Pair<Point3D, ISegment>> allInterPoints;
                    var targetSeg = GetSegmentIntersectWithDatum(hit.TargetEvaluation, hit.RefinedPoint, out allInterPoints, out closestInterPoint);
                    if (targetSeg != null)
                    {
                        foreach (var pair in allInterPoints)
                        {
                            this.storedSplitters.Add(new FaceSplitter(pair.Second, pair.First, FaceSplitter.RenderingStyle.Pick));
                        }
                        PreviewSplit();
                    }
                    return;
                }

                var sketchCurve = hit.TargetEvaluation as ISketchCurve;
                if (sketchCurve != null && this.splitterType == SplitterType.FaceCutter)
                {
                    var snapPoint = LimitSnapPoint(hit);
                    this.currentSplitter = new FaceSplitter(this.CurrentContext.PreselectionPoint, sketchCurve, snapPoint, FaceSplitter.RenderingStyle.Pick);
                    // With Shift held, the whole simple connected path of sketch curves through
                    // the hovered curve joins as additional splitters.
                    if (ModifierKeyHelper.IsPressed(Keys.Shift))
                    {
                        bool completePath;
                        foreach (var curve in SketchConnectivityHelper.GetSimplePath(sketchCurve, this.CurrentContext.CurvesInActiveSketches, out completePath))
                        {
                            if (curve != sketchCurve)
                            {
                                this.currentSplitter.AddAdditionalSplitter(curve);
                            }
                        }
                    }
                    PreviewSplit();
                    return;
                }
            }
            else
            {
                // Without a hit change, faces, edges, point objects and sketch curves keep the
                // current splitter, since their pick point only arrives with a hit change. A datum
                // needs no point and gets a splitter at once.
                IEvaluation eval = this.CurrentContext.Preselection;

                var nomFace = eval as INominalFace;
                if (nomFace != null)
                {
                    return;
                }
                var datum = eval as IDatum;
                if (datum != null)
                {
                    this.currentSplitter = new FaceSplitter(datum);
                    PreviewSplit();
                    return;
                }
                var nomEdge = eval as INominalEdge;
                if (nomEdge != null)
                {
                    return;
                }

                if (PlaneFactory.GetPointFromObject(eval) != null)
                {
                    return;
                }

                var sketchCurve = eval as ISketchCurve;
                if (sketchCurve != null && this.splitterType == SplitterType.FaceCutter)
                {
                    return;
                }
            }
            this.currentSplitter = null;
            PreviewSplit();
        }

        /// <summary>
        /// Tool guide text for the step in effect; the two-edge splitter uses the number of stored
        /// splitters to tell the first pick from the second.
        /// </summary>
        public string Hint
        {
            get
            {
                switch (this.State)
                {
                    case ToolState.SelectTarget:
                        return Properties.Resources.ToolHintSplitFaceNoneSelected;
                    case ToolState.SelectSplitter:
                        switch (this.splitterType)
                        {
                            case SplitterType.OneEdge:
                                return Properties.Resources.ToolHintSplitFacePickEdgeUV;
                            case SplitterType.OneEdgePerpendicular:
                                return Properties.Resources.ToolHintSplitFacePickEdgePerpendicular;
                            case SplitterType.TwoEdges:
                                if (this.storedSplitters.Count == 0)
                                {
                                    return Properties.Resources.ToolHintSplitFacePickFirstOfTwoEdges;
                                }
                                else
                                {
                                    return Properties.Resources.ToolHintSplitFacePickSecondOfTwoEdges;
                                }
                            case SplitterType.FaceCutter:
                                return Properties.Resources.ToolHintSplitFaceOneSelected;
                        }
                        return "";
                    case ToolState.SelectResults:
                        return Properties.Resources.ToolHintSplitFaceSelectResults;
                    case ToolState.SelectTargetEdge:
                        return Properties.Resources.ToolHintSplitEdgeNoneSelected;
                    case ToolState.SelectEdgeSplitter:
                        return Properties.Resources.ToolHintSplitEdgePickSplitter;
                }
                return "";
            }
        }
        #endregion

        #region Split FaceCutter

        /// <summary>
        /// Steps of the click flow; None is only a default and is reported by State as
        /// SelectTarget.
        /// </summary>
        public enum ToolState
        {
            None,
            SelectTarget,
            SelectSplitter,
            SelectResults,
            SelectTargetEdge,
            SelectEdgeSplitter
        }

        /// <summary>
        /// Runs after each command. ResetState clears targets and preview but keeps splitResults.
        /// More than one alive result moves the tool into the select-results step when the legacy
        /// behavior check passes; otherwise the tool returns to face or edge target selection.
        /// </summary>
        private void SetStateAfterSplit()
        {
            ResetState();
            if (this.AliveSplitResults.Count > 1 && LegacyBehavior.IsCurrent(1.203))
            {
                this.stateHint = ToolState.SelectResults;
            }
            else if (this.stateHint != ToolState.SelectTargetEdge && this.stateHint != ToolState.SelectEdgeSplitter)
            {
                this.stateHint = ToolState.SelectTarget;
            }
        }

        /// <summary>
        /// Builds the split curves from the current and stored splitters, then runs one of three
        /// commands: a sheet-metal cut, an edge-point split for the one-edge splitter, or a general
        /// face split for every other splitter type.
        /// </summary>
        private void ApplySplit()
        {
            if (this.currentSplitter == null)
            {
                return;
            }
            // The curves are recomputed here rather than reused from the preview, so the command
            // always gets curves for the splitter as it is at click time.
            this.splitCurves.Clear();

            this.splitCurves.AddRange(SplitFaceCommandHelper.GetPreviewCurves(this.splitterType, this.currentSplitter, this.storedSplitters, this.targetPart, this.targetFaces, this.IsSheetMetalRipMode));

            // In the case of cutting sheet metal face, the CutSheetMetalFaceCommand is used.
            if (this.IsSheetMetalRipMode)
            {
                // The sheet-metal cut only runs when exactly one curve results; with any other
                // count the click does nothing.
                if (this.splitCurves.Count == 1)
                {
                    SheetMetalBendReliefType bendReliefType = SheetMetalBendReliefType.Perpendicular;

                    var currentSettings = UserSettings.Default.SheetMetalSettings;
                    // The relief type is perpendicular unless the window's sheet metal manager
                    // currently uses radial relief.
                    if (((IHasSheetMetalManager)this.Window).SheetMetalManager.CurrentReliefType == SheetMetalBendReliefType.Radial)
                    {
                        bendReliefType = SheetMetalBendReliefType.Radial;
                    }
                    this.ExecuteCommand(new CutSheetMetalFaceCommand(this.Window, this.targetFaces.GetMasters(), this.splitCurves, bendReliefType, currentSettings.Create2DCorners));
                    this.shiftedDatum = null;
                    return;
                }
                return;
            }
            else if (this.splitterType == SplitterType.OneEdge)
            {
                // The result object is passed into the command, and ExecuteCommand later reads the
                // new edges from the command's Results.
                var results = new SplitCommandResults();
                this.ExecuteCommand(new SplitFacesByEdgePointsCommand(this.Window.RootContext, this.targetFaces, this.splitterType,
                    this.currentSplitter, this.storedSplitters, this.targetPart, this.IsSheetMetalRipMode,
                    this.tool.MakeCurves, results, this.splitCurves));
                this.shiftedDatum = null;
                return;
            }

            // A Shift-picked patterned datum from the previous click turns this datum pick into a
            // range: the datums between it and the current target are added as extra splitters,
            // and the curves are rebuilt to include them.
            if (this.shiftedDatum != null)
            {
                var currentPattern = PatternCommandHelper.GetPattern(new List<IEvaluation> { this.shiftedDatum }) as IEvaluationPattern;
                ICollection<IDatum> datums;
                if (currentPattern != null && SliceBodyByDatumCommand.CollectDatums(currentPattern, this.shiftedDatum, this.currentSplitter.Target as IDatum, out datums))
                {
                    foreach (var datum in datums)
                    {
                        // all datums are already in current pattern and actual target, just collect them
                        if (this.currentSplitter.Target != datum)
                        {
                            this.currentSplitter.AddAdditionalSplitter(datum);
                        }
                    }
                    this.splitCurves.Clear();
                    this.splitCurves.AddRange(SplitFaceCommandHelper.GetPreviewCurves(this.splitterType, this.currentSplitter, this.storedSplitters, this.targetPart, this.targetFaces, this.IsSheetMetalRipMode));
                }
            }

            // The shifted datum is cleared after any split, so the range pick applies to one split
            // only.
            this.ExecuteCommand(new SplitFacesCommand(this.Window.RootContext, this.targetFaces, this.splitterType, this.currentSplitter, this.storedSplitters, this.splitCurves, this.targetPart, this.tool.MakeCurves));
            this.shiftedDatum = null;
        }

        /// <summary>
        /// Splits segments into count pieces measured from the anchor. Dimension entry passes
        /// count, point and targets directly. A click passes null targets and uses the current
        /// splitter's segment and point with a count of one.
        /// </summary>
        private void ApplyEdgeSplit(int count, Point3D? targetPoint, ICollection<IEvaluation> targets)
        {
            List<ISegment> segments = new List<ISegment>();

            if (targets != null)
            {
                foreach (var target in targets)
                {
                    if (target is ISegment)
                    {
                        segments.Add(target as ISegment);
                    }
                }
            }
            else
            {
                if (this.currentSplitter == null)
                {
                    return;
                }

                // A curve point target splits its parent segment.
                if (this.currentSplitter.Target is ICurvePoint)
                {
                    ICurvePoint curvePoint = this.currentSplitter.Target as ICurvePoint;
                    segments.Add((ISegment)curvePoint.Parent);
                }
                else
                {
                    segments.Add(this.currentSplitter.Target as ISegment);
                }
                targetPoint = this.currentSplitter.Point;

                // A click-driven split resets the dimension info, so values from an earlier typed
                // dimension do not carry into this split.
                this.DimensionScheme.DimensionInfo = new SplitEdgeDimensionInfoStruct();
            }

            if (!targetPoint.HasValue)
            {
                return;
            }

            // A segment point anchor is read again here, since its position may have moved with
            // the model.
            if (this.dimensionAnchor != null)
            {
                this.dimensionAnchorPoint = dimensionAnchor.Evaluation.Point;
            }

            // if the point anchor wasn't defined, and we are splitting more than one point, we
            // need to set the anchor to origin
            if (count != 1 && this.dimensionAnchorPoint == null)
            {
                // Origin is used as the measuring base only when there is no anchor and the
                // segment is split into several pieces.
                this.dimensionAnchorPoint = Point3D.Origin;
            }
            this.splitCurves.Clear();
            this.ExecuteCommand(new SplitSegmentsCommand(this.Window.RootContext, segments, count, this.dimensionAnchorPoint.Value, targetPoint.Value));
        }

        /// <summary>
        /// Always stores a value, so the field is non-null afterwards. It is true only when there
        /// is exactly one target face, the part has sheet metal behavior, and the face's master is
        /// a sheet face.
        /// </summary>
        private bool CheckAndSetSheetMetalRipMode()
        {
            this.sheetMetalRipMode = false;
            if (this.targetFaces.Count == 1 && SheetMetalBehavior.GetBehavior(this.targetPart) != null)
            {
                var targetNomFace = this.targetFaces.GetFirstMember();
                if (SheetMetalHelper.IsSheetFace(targetNomFace.GetMaster<INominalFace>()))
                {
                    this.sheetMetalRipMode = true;
                }
            }
            return this.sheetMetalRipMode.Value;
        }

        #endregion

        #region PreviewSplit

        /// <summary>
        /// Rebuilds the preview. With no targets or no splitter, dimensions are removed and the
        /// method returns without redrawing. Segment targets get no curves, only dimensions.
        /// </summary>
        private void PreviewSplit()
        {
            this.splitCurves.Clear();

            if ((this.targetFaces.Count == 0 && this.targetSegments.Count == 0) || this.currentSplitter == null)
            {
                this.DimensionScheme.RemoveDimensions();
                return;
            }

            if (this.targetFaces.Count != 0)
            {
                this.splitCurves.AddRange(SplitFaceCommandHelper.GetPreviewCurves(this.splitterType, this.currentSplitter, this.storedSplitters, this.targetPart, this.targetFaces, this.IsSheetMetalRipMode));
            }
            else
            {
                // Reset to empty
                this.splitCurves.Clear();
            }

            // Dimensions are derived from the curves just computed, so they must be created after
            // the curve list is filled.
            CreateDimension();
            this.Window.UpdateScenes();
        }

        /// <summary>
        /// Edge splitting gets a dimension along the target segment from its nearer end to the
        /// splitter point; face splitting is delegated to the static overload.
        /// </summary>
        private void CreateDimension()
        {
            if (this.State == ToolState.SelectEdgeSplitter)
            {
                var targetSeg = this.currentSplitter.Target as ISegment;
                if (ValidSegment(targetSeg))
                {
                    ITrimmedCurve baseCurve;
                    if (targetSeg.TryGetTrimmedCurve(out baseCurve) && Accuracy.LengthIsPositive(baseCurve.Length))
                    {
                        // Covert the global param of the orthogonal point to the local param of the curve.
                        Point3D param = this.currentSplitter.Point.Value;
                        // Measuring from the nearer end of the curve keeps the shown distance the
                        // shorter of the two.
                        Point3D closerPoint = SplitFaceCommandHelper.GetCloserBasePoint(baseCurve, param);

                        // The anchor becomes the segment's curve point at that end when one
                        // exists; otherwise only the raw point is kept, and ApplyEdgeSplit uses it
                        // as the base.
                        this.dimensionAnchor = targetSeg.GetCurvePoint(closerPoint);
                        if (this.dimensionAnchor == null)
                        {
                            this.dimensionAnchorPoint = closerPoint;
                        }

                        this.DimensionScheme.CreateDimensionForCurve(this.Window.RootUIObject, baseCurve, closerPoint, param);
                    }
                }
            }
            else
            {
                CreateDimension(this.Window, this.DimensionScheme, this.dimensionAnchor, this.targetPart, this.targetFaces, this.currentSplitter, this.storedSplitters,
                    this.splitterType, this.splitCurves, this.IsSheetMetalRipMode);
            }
        }


        /// <summary>
        /// Finds where the split curves cross the target faces' edges and places dimensions from
        /// the anchor, or from an edge end, to those crossings. The whole computation runs in a
        /// transaction that is committed in the finally block on every return path.
        /// </summary>
        public static void CreateDimension(IInteractionWindow window, SplitFaceDimensionScheme dimensionScheme, ISegmentPoint dimensionAnchor, IPart targetPart, ICollection<INominalFace> targetNomFaces,
            FaceSplitter currentSplitter, IList<FaceSplitter> storedSplitters, SplitterType splitterType, ICollection<ITrimmedCurve> splitCurves, bool isSheetMetalRipMode)
        {
            if (currentSplitter == null || currentSplitter.Target.IsDeleted)
            {
                return;
            }
            var nomEdge = currentSplitter.Target as INominalEdge;
            var nomFace = currentSplitter.Target as INominalFace;
            using (Transaction transaction = new Transaction())
            {
                try
                {
                    Point3D? dimensionAnchorPoint = dimensionAnchor == null ? null : (Point3D?)dimensionAnchor.Evaluation.Point;

                    // A set is used because adjacent target faces share edges, and each edge must
                    // be examined only once.
                    Set<INominalEdge> nomEdges = new Set<INominalEdge>();
                    foreach (var nomFaceTarget in targetNomFaces)
                    {
                        if (!nomFaceTarget.IsDeleted)
                        {
                            nomEdges.AddRange(nomFaceTarget.Edges);
                        }
                    }

                    // Split curves are removed from this copy as they are matched to an edge,
                    // leaving the curves that crossed no edge for the local datum search below.
                    Set<ITrimmedCurve> copyCurves = new Set<ITrimmedCurve>(splitCurves);
                    Dictionary<INominalEdge, Point3D> nomEdgesToPoints = new Dictionary<INominalEdge, Point3D>();
                    Dictionary<INominalEdge, Collections.Pair<ITrimmedCurve, Point3D>> nomEdgesToCurveAndPoints = new Dictionary<INominalEdge, Collections.Pair<ITrimmedCurve, Point3D>>();
                    foreach (var nomEdgeTarget in nomEdges)
                    {
                        // With an anchor, only edges passing through the anchor point are
                        // measured.
                        if (dimensionAnchorPoint == null || nomEdgeTarget.TrimmedCurve.ContainsPoint(dimensionAnchorPoint.Value))
                        {
                            var nomEdgeMaster = nomEdgeTarget.GetMaster<INominalEdge>();
                            foreach (var curve in splitCurves)
                            {
                                // The master edge is intersected because the split curves are in
                                // master space; the point found is mapped with the part's
                                // transform where a dimension is placed.
                                var intPointCollection = EdgeHelper.IntersectCurves(nomEdgeMaster.ModelerEdge, curve,
                                                                            Geometry.Accuracy.LengthAccuracy);
                                if (intPointCollection.Count > 0)
                                {
                                    var point = intPointCollection.GetFirstMember().First.Point;
                                    // The break below gives each edge at most one entry, and the
                                    // keys come from a set, so these Add calls never meet a
                                    // duplicate key.
                                    nomEdgesToPoints.Add(nomEdgeTarget, point);
                                    nomEdgesToCurveAndPoints.Add(nomEdgeTarget, new Collections.Pair<ITrimmedCurve, Point3D>(curve, point));
                                    copyCurves.Remove(curve);
                                    break;
                                }
                            }
                        }
                    }
                    var edgeNomKeys = new List<INominalEdge>(nomEdgesToPoints.Keys);
                    // Sorts longest edge first, so index 0 is the edge the dimension prefers. For
                    // example, lengths 5, 12 and 8 sort as 12, 8, 5.
                    edgeNomKeys.Sort(delegate (INominalEdge e1, INominalEdge e2)
                    {
                        return e2.ModelerEdge.Length.CompareTo(e1.ModelerEdge.Length);
                    });

                    Matrix transform = targetPart.GetTransformFromMaster();

                    if (dimensionAnchorPoint != null)
                    {
                        if (nomEdge != null)
                        {
                            // Case of picking in edges
                            if (currentSplitter.Point != null)
                            {
                                // In sheet-cut mode with a stored first point, the cut edge meets
                                // the sheet edges elsewhere, so no dimension is made in this
                                // branch.
                                if (isSheetMetalRipMode && storedSplitters.Count > 0)
                                {
                                    // In the case of sheet-cut mode, the cutting edge is intersected to the sheet edges,
                                    // so needs to create independently.
                                }
                                else
                                {
                                    if (nomEdge.TrimmedCurve.ContainsPoint(dimensionAnchorPoint.Value))
                                    {
                                        // If the target is edge, cutting edge is expected to project to the Anchor of the edge
                                        // (i.e. Cutting Edge must be on the edge and Anchor is already on some point of the edge)
                                        dimensionScheme.CreateDimensionForCurve(window.RootUIObject, nomEdge.ModelerEdge, dimensionAnchorPoint.Value, (Point3D)currentSplitter.Point);
                                        return;
                                    }
                                    else if (edgeNomKeys.Count > 0)
                                    {
                                        // If the target is edge and nomEdge(i.e. currentSplitter) cuts a face very close to the line.
                                        // Consider it is the case.
                                        var point = nomEdgesToPoints[edgeNomKeys[0]];
                                        dimensionScheme.CreateDimensionForCurve(window.RootUIObject, edgeNomKeys[0].ModelerEdge, dimensionAnchorPoint.Value, transform * point);
                                        return;
                                    }
                                }
                            }
                        }
                        // With an anchor and the one-edge splitter on a face, up to two of the
                        // longest crossed edges each give a dimension from the anchor to their
                        // crossing point.
                        if ((splitterType == SplitterType.OneEdge) && (nomFace != null) && (currentSplitter.Point != null))
                        {
                            // Two anchors should at least exist.
                            ITrimmedCurve[] edges = new ITrimmedCurve[2];
                            Point3D[] points = new Point3D[2];
                            for (int idx = 0; idx < Math.Min(2, edgeNomKeys.Count); ++idx)
                            {
                                edges[idx] = edgeNomKeys[idx].ModelerEdge;
                                points[idx] = transform * nomEdgesToPoints[edgeNomKeys[idx]];
                            }
                            EdgePoint edgePoint = dimensionAnchor as EdgePoint;
                            // When the anchor lies along an edge rather than at a vertex and only
                            // one crossed edge was found, a local datum curve through the anchor
                            // is intersected with the unmatched split curves to provide the second
                            // dimension.
                            if (edgePoint != null && edgePoint.Vertex == null)
                            {
                                if (edges[0] != null && edges[1] == null)
                                {
                                    // In this case, create second dimension with local datum
                                    // Curves is splitter itself, so it includes the case of extreme intersection.
                                    // Otherwise, in the case that there are more than one intersection,
                                    // need to search the correct curve by geometric computation.
                                    var resultCurve = SplitFacesByEdgePointsCommand.GetCurves(Collections.CollectionHelper.Create(nomFace),
                                             dimensionAnchorPoint.Value, nomEdge, SplitFacesByEdgePointsCommand.SplitType.LocalDatum, true);
                                    foreach (var curve in resultCurve)
                                    {
                                        foreach (var curvePoint in copyCurves)
                                        {
                                            var intPointCollection = EdgeHelper.IntersectCurves(curve,
                                                                                        curvePoint, Geometry.Accuracy.LengthAccuracy);
                                            if (intPointCollection.Count > 0)
                                            {
                                                edges[1] = curve;
                                                points[1] = transform * intPointCollection.GetFirstMember().First.Point;
                                                break;
                                            }
                                        }
                                        if (edges[1] != null)
                                        {
                                            break;
                                        }
                                    }
                                }
                            }
                            // Both dimensions start from the anchor; an entry left null in edges
                            // means that dimension could not be placed.
                            dimensionScheme.CreateDimensionForFace(window.RootUIObject, edges, new Point3D[] { (Point3D)dimensionAnchorPoint, (Point3D)dimensionAnchorPoint }, points);
                            return;
                        }
                    }
                    else
                    {
                        if (nomEdge != null && currentSplitter.Point != null)
                        {
                            if (isSheetMetalRipMode && storedSplitters.Count > 0)
                            {
                                // In the case of sheet-cut mode, the cutting edge is intersected to the sheet edges,
                                // so needs to create independently.
                            }
                            else
                            {
                                // Without an anchor and with an edge target, the dimension runs
                                // along the picked edge from its nearer end, except on subdivision
                                // edges, where the splitter point itself is the base.
                                ITrimmedCurve baseCurve = nomEdge.ModelerEdge;
                                // Covert the global param of the orthogonal point to the local param of the curve.
                                Point3D closerPoint = nomEdge.ModelerEdge is ISubDivEdge ?
                                                        (Point3D)currentSplitter.Point :
                                                        SplitFaceCommandHelper.GetCloserBasePoint(baseCurve, (Point3D)currentSplitter.Point);

                                dimensionScheme.CreateDimensionForCurve(window.RootUIObject, baseCurve, closerPoint, (Point3D)currentSplitter.Point);
                                return;
                            }
                        }
                        // Without an anchor, on a face, with the one-edge splitter: the first
                        // dimension goes along the longest crossed edge. The second goes along
                        // another crossed edge of the same master face that passes through the
                        // first edge's start point. If no such edge exists, the split curve itself
                        // is used.
                        if (splitterType == SplitterType.OneEdge)
                        {
                            // NFace or subdiv target, DimensionPoint is not clear
                            if (nomFace != null && currentSplitter.Point != null)
                            {
                                if (edgeNomKeys.Count > 0)
                                {
                                    ITrimmedCurve[] edges = new ITrimmedCurve[2];
                                    Point3D[] points = new Point3D[2];
                                    points[0] = transform * nomEdgesToPoints[edgeNomKeys[0]];
                                    edges[0] = edgeNomKeys[0].ModelerEdge;

                                    var targetNomFace = nomFace.GetMaster<INominalFace>();

                                    // arbitrary point selected in face to compare
                                    Point3D prePoint = edges[0].StartPoint;
                                    // The start point is mapped into master space before testing
                                    // whether the master edges contain it.
                                    Point3D postPoint = transform.Inverse * prePoint;

                                    for (int idx = 1; idx < edgeNomKeys.Count; ++idx)
                                    {
                                        var targetNomEdge = edgeNomKeys[idx];
                                        var targetNomEdgeMaster = targetNomEdge.GetMaster();
                                        if (targetNomFace.Edges.Contains(targetNomEdgeMaster) && targetNomEdgeMaster.ModelerEdge.ContainsPoint(postPoint))
                                        {
                                            points[1] = transform * nomEdgesToPoints[targetNomEdge];
                                            edges[1] = targetNomEdge.TrimmedCurve;
                                            break;
                                        }
                                    }

                                    var dimensionPoint = new Point3D[] { prePoint, prePoint };
                                    if (edges[1] == null && nomEdgesToCurveAndPoints.ContainsKey(edgeNomKeys[0]))
                                    {
                                        // The dimension point not in the splitter.
                                        var curvePairs = nomEdgesToCurveAndPoints[edgeNomKeys[0]];
                                        edges[1] = TrimmedCurve.Create(curvePairs.First, transform);
                                        dimensionPoint[1] = transform * curvePairs.Second;
                                        points[1] = (Point3D)currentSplitter.Point;
                                    }
                                    dimensionScheme.CreateDimensionForFace(window.RootUIObject, edges, dimensionPoint, points);
                                    return;
                                }
                                else
                                {
                                    // With no crossed edges, the dimension scheme tries a
                                    // face-based dimension at the splitter point; if that fails,
                                    // the dimensions are removed below.
                                    if (dimensionScheme.CreateDimensionForFace(window.RootUIObject, nomFace, currentSplitter.Point.Value))
                                    {
                                        return;
                                    }
                                }
                            }
                        }
                    }
                    // Default..
                    dimensionScheme.RemoveDimensions();
                }
                finally
                {
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Create count dimension when selecting a segment to split.
        /// </summary>
        /// <param name="segment"></param>
        private void CreateCountDimension(ISegment segment)
        {
            // Count dimensions only make sense while edges are the target.
            if (this.State == ToolState.SelectEdgeSplitter || this.State == ToolState.SelectTargetEdge)
            {
                ITrimmedCurve baseCurve;
                if (ValidSegment(segment) && segment.TryGetTrimmedCurve(out baseCurve))
                {
                    this.DimensionScheme.CreateCountDimensionForSegment(this.Window.RootUIObject, segment, baseCurve.StartPoint, baseCurve.EndPoint, 2, 2);
                }
            }
        }

        #endregion

        #region ClearPreview

        /// <summary>
        /// Clears the curves and redraws, but leaves dimensions and splitters to the caller.
        /// </summary>
        private void ClearPreview()
        {
            this.splitCurves.Clear();
            this.Window.UpdateScenes();
        }
        #endregion

        #region State

        /// <summary>
        /// A forced SelectTarget or SelectTargetEdge wins outright; any other forced value does not
        /// change the result here. Holding Ctrl during a splitter step reports target selection
        /// again, so more faces or segments can be toggled. For example, stateHint SelectSplitter
        /// with Ctrl down yields SelectTarget.
        /// </summary>
        public ToolState State
        {
            get
            {
                // Force to select target because no face has been selected yet
                if (this.forcedState == ToolState.SelectTarget || this.forcedState == ToolState.SelectTargetEdge)
                {
                    return this.forcedState;
                }

                switch (this.stateHint)
                {
                    case ToolState.None:
                    case ToolState.SelectTarget:
                        return ToolState.SelectTarget;
                    case ToolState.SelectSplitter:
                        // pressing ctrl always forces using the target face
                        if (ModifierKeyHelper.IsPressed(Keys.Control))
                        {
                            return ToolState.SelectTarget;
                        }
                        return ToolState.SelectSplitter;
                    case ToolState.SelectResults:
                        return ToolState.SelectResults;
                    case ToolState.SelectTargetEdge:
                        return ToolState.SelectTargetEdge;
                    case ToolState.SelectEdgeSplitter:
                        if (ModifierKeyHelper.IsPressed(Keys.Control))
                        {
                            return ToolState.SelectTargetEdge;
                        }
                        return ToolState.SelectEdgeSplitter;
                }
                return ToolState.SelectTarget;
            }
        }
        #endregion

        #region SplitterType Properties

        public SplitterType SplitterType
        {
            get
            {
                return this.splitterType;
            }
        }

        #endregion

        #region ResetState

        /// <summary>
        /// Drops every target, splitter, dimension and the preview, and clears the window
        /// selection, while keeping the face or edge branch. splitResults and shiftedDatum are not
        /// touched here.
        /// </summary>
        private void ResetState()
        {
            targetPart = null;
            targetFaces.Clear();
            targetSegments.Clear();
            DimensionScheme.RemoveCountDimenson(null);
            currentSplitter = null;
            storedSplitters.Clear();
            DimensionScheme.RemoveDimensions();
            ClearPreview();
            forcedState = ToolState.None;
            // The selection is cleared only after the target sets are empty, since
            // UpdateCurrentSelection copies them into the selection.
            UpdateCurrentSelection();
            if (this.stateHint == ToolState.SelectTargetEdge || this.stateHint == ToolState.SelectEdgeSplitter)
            {
                this.stateHint = ToolState.SelectTargetEdge;
            }
            else
            {
                this.stateHint = ToolState.SelectTarget;
            }

            // Always reset Dimension Anchor
            this.dimensionAnchor = null;
            this.dimensionSnapPoint = null;
        }
        #endregion

        #region IsAnchoringDimension

        /// <summary>
        /// Shift anchors dimensions for every splitter type except the face cutter, where Shift
        /// instead extends sketch curve picks along a path.
        /// </summary>
        private bool IsAnchoringDimension()
        {
            return this.splitterType != SplitterType.FaceCutter && ModifierKeyHelper.IsPressed(Keys.Shift);
        }

        #endregion

        #region SetCommandHandlers

        /// <summary>
        /// The same method subscribes or unsubscribes all seven tool guide commands, depending on
        /// add, so enabling and disabling stay symmetric.
        /// </summary>
        private void SetCommandHandlers(bool add)
        {
            UICommandHelper.SetCommandHandlers("ToolGuideSplitFaceTarget",
                new UICommandEventHandler(toolGuideSplitFaceTarget_Execute),
                new EventHandler(toolGuideSplitFaceTarget_Update), add);
            UICommandHelper.SetCommandHandlers("ToolGuideSplitEdge",
                new UICommandEventHandler(toolGuideSplitEdge_Execute),
                new EventHandler(toolGuideSplitEdge_Update), add);
            UICommandHelper.SetCommandHandlers("ToolGuideSplitFaceCutterOneEdge",
                new UICommandEventHandler(toolGuideSplitFaceCutterOneEdge_Execute),
                new EventHandler(toolGuideSplitFaceCutterOneEdge_Update), add);
            UICommandHelper.SetCommandHandlers("ToolGuideSplitFaceCutterOneEdgePerpendicular",
                new UICommandEventHandler(toolGuideSplitFaceCutterOneEdgePerpendicular_Execute),
                new EventHandler(toolGuideSplitFaceCutterOneEdgePerpendicular_Update), add);
            UICommandHelper.SetCommandHandlers("ToolGuideSplitFaceCutterTwoEdge",
                new UICommandEventHandler(toolGuideSplitFaceCutterTwoEdge_Execute),
                new EventHandler(toolGuideSplitFaceCutterTwoEdge_Update), add);
            UICommandHelper.SetCommandHandlers("ToolGuideSplitFaceCutter",
                new UICommandEventHandler(toolGuideSplitFaceCutter_Execute),
                new EventHandler(toolGuideSplitFaceCutter_Update), add);
            UICommandHelper.SetCommandHandlers("ToolGuideSplitFaceSelectResults",
                new UICommandEventHandler(toolGuideSplitFaceSelectResults_Execute),
                new EventHandler(toolGuideSplitFaceSelectResults_Update), add);
        }
        #endregion

        #region InEdgeSplitState

        /// <summary>
        /// True for both edge steps; the face splitter buttons use it to disable themselves while
        /// edges are being split.
        /// </summary>
        private static bool InEdgeSplitState(ToolState state)
        {
            return state == ToolState.SelectTargetEdge || state == ToolState.SelectEdgeSplitter;
        }
        #endregion

        #region Face or Edge Selection

        public enum FaceOrEdgeSelection
        {
            SelectFace,
            SelectEdge
        }

        /// <summary>
        /// Pressing the face target button again while it is forced releases the forced state;
        /// otherwise it forces face target selection.
        /// </summary>
        private void toolGuideSplitFaceTarget_Execute(object sender, UICommandEventArgs e)
        {
            if (!this.IsActive)
            {
                return;
            }
            stickyFaceOrEdgeSelection = FaceOrEdgeSelection.SelectFace;
            this.faceOrEdgeSelection = FaceOrEdgeSelection.SelectFace;
            this.forcedState = this.forcedState == ToolState.SelectTarget ? ToolState.None : ToolState.SelectTarget;
        }

        private void toolGuideSplitFaceTarget_Update(object sender, EventArgs e)
        {
            if (!this.IsActive)
            {
                return;
            }
            UICommand uiCommand = sender as UICommand;
            uiCommand.Checked = (this.faceOrEdgeSelection == FaceOrEdgeSelection.SelectFace);
            // The button flashes while face target selection is forced.
            uiCommand.Tag = this.forcedState != ToolState.SelectTarget ? ToolGuideButton.ButtonEffects.None : ToolGuideButton.ButtonEffects.FlashHighlight;
        }

        /// <summary>
        /// Same toggle as the face target button, for edge target selection.
        /// </summary>
        private void toolGuideSplitEdge_Execute(object sender, UICommandEventArgs e)
        {
            if (!this.IsActive)
            {
                return;
            }
            stickyFaceOrEdgeSelection = FaceOrEdgeSelection.SelectEdge;
            this.faceOrEdgeSelection = FaceOrEdgeSelection.SelectEdge;
            this.forcedState = this.forcedState == ToolState.SelectTargetEdge ? ToolState.None : ToolState.SelectTargetEdge;
        }

        private void toolGuideSplitEdge_Update(object sender, EventArgs e)
        {
            if (!this.IsActive)
            {
                return;
            }
            UICommand uiCommand = sender as UICommand;
            uiCommand.Checked = (this.faceOrEdgeSelection == FaceOrEdgeSelection.SelectEdge);
            uiCommand.Tag = this.forcedState != ToolState.SelectTargetEdge ? ToolGuideButton.ButtonEffects.None : ToolGuideButton.ButtonEffects.FlashHighlight;
        }
        #endregion

        #region SplitterType Selection

        /// <summary>
        /// Switches to the face cutter and remembers it. Stored splitters are cleared, so a
        /// half-finished two-point pick is not mixed into the new mode.
        /// </summary>
        private void toolGuideSplitFaceCutter_Execute(object sender, UICommandEventArgs e)
        {
            if (!this.IsActive)
            {
                return;
            }
            this.forcedState = ToolState.SelectSplitter;
            this.splitterType = SplitterType.FaceCutter;
            stickySplitterType = this.splitterType;
            this.storedSplitters.Clear();
        }

        private void toolGuideSplitFaceCutter_Update(object sender, EventArgs e)
        {
            if (!this.IsActive)
            {
                return;
            }
            UICommand uiCommand = sender as UICommand;
            // Sheet-metal rip mode only allows point-pair cuts, so the face cutter is disabled
            // there.
            if (this.IsSheetMetalRipMode)
            {
                // Do not allow face-cutter in sheet-metal mode.
                uiCommand.Enabled = false;
            }
            else
            {
                // Enabled only with face targets outside the edge steps, and not when the single
                // target is a subdivision face.
                bool enabled = this.targetFaces.Count > 0 && !InEdgeSplitState(this.State);
                if (this.targetFaces.Count == 1 && this.targetFaces.GetFirstMember().ModelerFace is ISubDivFace)
                {
                    enabled = false;
                }
                uiCommand.Enabled = enabled;
            }
            // The button shows as checked only when it is enabled, the tool waits for a splitter
            // and this type is active.
            uiCommand.Checked = (this.State == ToolState.SelectSplitter && this.splitterType == SplitterType.FaceCutter) && uiCommand.Enabled;
        }

        /// <summary>
        /// Same as the face cutter button, for the one-edge splitter.
        /// </summary>
        private void toolGuideSplitFaceCutterOneEdge_Execute(object sender, UICommandEventArgs e)
        {
            if (!this.IsActive)
            {
                return;
            }
            this.forcedState = ToolState.SelectSplitter;
            this.splitterType = SplitterType.OneEdge;
            stickySplitterType = this.splitterType;
            this.storedSplitters.Clear();
        }

        private void toolGuideSplitFaceCutterOneEdge_Update(object sender, EventArgs e)
        {
            if (!this.IsActive)
            {
                return;
            }
            UICommand uiCommand = sender as UICommand;
            if (this.IsSheetMetalRipMode)
            {
                // Do not allow edge-cutter in sheet-metal mode.
                uiCommand.Enabled = false;
            }
            else
            {
                bool enabled = this.targetFaces.Count > 0 && !InEdgeSplitState(this.State);
                if (this.targetFaces.Count == 1 && this.targetFaces.GetFirstMember().ModelerFace is ISubDivFace)
                {
                    enabled = false;
                }
                uiCommand.Enabled = enabled;
            }
            uiCommand.Checked = (this.State == ToolState.SelectSplitter && this.splitterType == SplitterType.OneEdge) && uiCommand.Enabled;
        }

        /// <summary>
        /// Same as the face cutter button, for the perpendicular one-edge splitter.
        /// </summary>
        private void toolGuideSplitFaceCutterOneEdgePerpendicular_Execute(object sender, UICommandEventArgs e)
        {
            if (!this.IsActive)
            {
                return;
            }
            this.forcedState = ToolState.SelectSplitter;
            this.splitterType = SplitterType.OneEdgePerpendicular;
            stickySplitterType = this.splitterType;
            this.storedSplitters.Clear();
        }

        private void toolGuideSplitFaceCutterOneEdgePerpendicular_Update(object sender, EventArgs e)
        {
            if (!this.IsActive)
            {
                return;
            }
            UICommand uiCommand = sender as UICommand;
            // Unlike the face cutter and one-edge buttons, this one has no sheet-metal check.
            bool enabled = this.targetFaces.Count > 0 && !InEdgeSplitState(this.State);
            if (this.targetFaces.Count == 1 && this.targetFaces.GetFirstMember().ModelerFace is ISubDivFace)
            {
                enabled = false;
            }
            uiCommand.Enabled = enabled;
            uiCommand.Checked = (this.State == ToolState.SelectSplitter && this.splitterType == SplitterType.OneEdgePerpendicular) && enabled;
        }

        /// <summary>
        /// Stored splitters are kept when switching to the two-edge splitter.
        /// </summary>
        private void toolGuideSplitFaceCutterTwoEdge_Execute(object sender, UICommandEventArgs e)
        {
            if (!this.IsActive)
            {
                return;
            }
            this.forcedState = ToolState.SelectSplitter;
            this.splitterType = SplitterType.TwoEdges;
            stickySplitterType = this.splitterType;
        }

        private void toolGuideSplitFaceCutterTwoEdge_Update(object sender, EventArgs e)
        {
            if (!this.IsActive)
            {
                return;
            }
            UICommand uiCommand = sender as UICommand;
            (sender as UICommand).Enabled = this.targetFaces.Count > 0 && !InEdgeSplitState(this.State);
            uiCommand.Checked = this.State == ToolState.SelectSplitter && this.splitterType == SplitterType.TwoEdges;
        }
        #endregion

        #region Select Results

        /// <summary>
        /// Forces the select-results step, but State does not report a forced SelectResults.
        /// </summary>
        private void toolGuideSplitFaceSelectResults_Execute(object sender, UICommandEventArgs e)
        {
            if (!this.IsActive)
            {
                return;
            }
            this.forcedState = ToolState.SelectResults;
        }

        private void toolGuideSplitFaceSelectResults_Update(object sender, EventArgs e)
        {
            if (!this.IsActive)
            {
                return;
            }
            UICommand uiCommand = sender as UICommand;
            (sender as UICommand).Enabled = this.AliveSplitResults.Count > 0 && !InEdgeSplitState(this.State);
            uiCommand.Checked = this.State == ToolState.SelectResults;
        }

        #endregion

        #region StartClick

        /// <summary>
        /// The ray is not used; the click is resolved from the current preselection.
        /// </summary>
        public override void StartClick(ILine cursorRay)
        {
            this.StartClick(evalPattern: null);
        }

        /// <summary>
        /// A click on empty space with no pattern resets the tool. A click on something runs the
        /// step in effect. After a splitter pick the forced state is released; after an
        /// edge-splitter pick, edge target selection is forced for the next click.
        /// </summary>
        public void StartClick(IEvaluationPattern evalPattern)
        {
            if (this.CurrentContext.Preselection == null && evalPattern == null)
            {
                this.ResetState();
                return;
            }

            switch (this.State)
            {
                    default:
                    return;

                    // Select Target
                    case ToolState.SelectTarget:
                    this.SelectTarget();
                    return;

                    // Face cutter
                    case ToolState.SelectSplitter:
                    this.SelectSplitter(evalPattern);
                    this.forcedState = ToolState.None;
                    return;

                    // Select Results
                    case ToolState.SelectResults:
                    this.SelectResults();
                    this.forcedState = ToolState.None;
                    return;

                    // Select Edge-target
                    case ToolState.SelectTargetEdge:
                    this.SelectTargetEdge();
                    return;

                    // EdgeSplitter
                    case ToolState.SelectEdgeSplitter:
                    this.SelectEdgeSplitter();
                    this.forcedState = ToolState.SelectTargetEdge;
                    return;
            }
        }

        /// <summary>
        /// The first face fixes the part, and a subdivision face forces the two-edge splitter.
        /// Later faces of the same part toggle in or out of the targets. A face from another part
        /// changes no targets, but still moves the tool on to splitter selection.
        /// </summary>
        private void SelectTarget()
        {
            INominalFace preselection = this.CurrentContext.Preselection as INominalFace;
            if (preselection != null)
            {
                if (this.targetFaces.Count == 0)
                {
                    this.targetPart = preselection.GetParent<IPart>();
                    this.targetFaces.Add(preselection);

                    if (preselection.ModelerFace is ISubDivFace && (this.splitterType == SplitterType.FaceCutter || this.splitterType == SplitterType.OneEdge))
                    {
                        this.splitterType = SplitterType.TwoEdges;
                    }
                }
                else if (preselection.GetParent<IPart>() == this.targetPart)
                {
                    if (this.targetFaces.Contains(preselection))
                    {
                        this.targetFaces.Remove(preselection);
                    }
                    else
                    {
                        this.targetFaces.Add(preselection);
                    }
                }

                // Face targets exclude segment targets, so the segments and their count dimensions
                // go.
                this.targetSegments.Clear();
                this.DimensionScheme.RemoveCountDimenson(null);

                this.splitResults.Clear();
                this.stateHint = ToolState.SelectSplitter;
                if (preselection.ModelerFace is ISubDivFace)
                {
                    this.stateHint = ToolState.SelectSplitter;
                }
            }

            if (CheckAndSetSheetMetalRipMode())
            {
                if (this.splitterType == SplitterType.FaceCutter || this.splitterType == SplitterType.OneEdge)
                {
                    this.splitterType = SplitterType.TwoEdges;
                }
            }

            // Syncs the window selection and cursor with the new targets and step.
            UpdateCurrentSelection();
            Window.SetHandleCursor();
        }

        /// <summary>
        /// In two-edge mode the first click only stores the previewed splitter. Later clicks apply
        /// the split when the pick is a valid splitter. A Shift pick on a patterned datum as the
        /// first datum is held back as the start of a range.
        /// </summary>
        private void SelectSplitter(IEvaluationPattern evalPattern)
        {
            IEvaluation evaluation;
            evaluation = evalPattern ?? this.CurrentContext.Preselection;

            if (this.splitterType == SplitterType.TwoEdges && this.storedSplitters.Count == 0)
            {
                // The stored splitter is the one built by the last preview, so its point is the
                // snapped preview point.
                this.storedSplitters.Add(this.currentSplitter);
                return;
            }

            #region Validation check!

            if (this.IsSplitterValid(evaluation))
            {
                if (evalPattern != null)
                {
                    // A pattern has no preview splitter of its own, so one is built from it here.
                    this.currentSplitter = new FaceSplitter(evalPattern);
                }

                var datum = evaluation as IDatum;
                if (datum != null)
                {
                    // The range start is taken only with Shift held, when no range start exists
                    // yet, and when the datum belongs to a pattern; otherwise the datum splits at
                    // once.
                    bool ctrlPressed = ModifierKeyHelper.IsPressed(Keys.Shift);

                    var pattern = PatternCommandHelper.GetPattern(new List<IEvaluation> { datum });
                    if (ctrlPressed && this.shiftedDatum == null && pattern is IEvaluationPattern)
                    {
                        this.shiftedDatum = datum;
                        return;
                    }
                }

                this.ApplySplit();
                return;
            }

            // In face-cutter mode an invalid click is ignored, so sketches can be selected while
            // the target face stays set.
            if (this.splitterType == SplitterType.FaceCutter)
            {
                // It allows selecting sketch with focusing on target face.
                return;
            }

            // if we select nothing, clear everything
            this.ResetState();

            #endregion Validation check!
        }

        /// <summary>
        /// Splits the targets by a whole collection of tools at once. In the edge-splitter step
        /// only the datums among them are used. Otherwise the first valid tool becomes the main
        /// splitter and the rest become additional splitters, and a single split is applied.
        /// </summary>
        public void SplitTargetsByTools(ICollection<IEvaluation> tools)
        {
            if (this.State == ToolState.SelectEdgeSplitter)
            {
                // Split edges
                Set<IEvaluation> targetTools = new Set<IEvaluation>();
                foreach (var tool in tools)
                {
                    if (tool is IDatum)
                    {
                        targetTools.Add(tool);
                    }
                }
                // The command runs only with both segments and datums present; otherwise nothing
                // happens.
                if (!this.targetSegments.IsEmpty() && !targetTools.IsEmpty())
                {
                    this.splitCurves.Clear();
                    this.ExecuteCommand(new SplitSegmentsCommand(this.Window.RootContext, this.targetSegments, targetTools));
                }
                return;
            }

            bool first = false;
            foreach (IEvaluation evaluation in tools)
            {
                if (this.IsSplitterValid(evaluation))
                {
                    if ((first) == false)
                    {
                        first = true;
                        // The main splitter has no selection point and uses the origin as its
                        // point, since these tools are applied whole.
                        this.currentSplitter = new FaceSplitter(null, evaluation, Point3D.Origin, FaceSplitter.RenderingStyle.Pick);
                    }
                    else
                    {
                        this.currentSplitter.AddAdditionalSplitter(evaluation);
                    }
                }
            }

            if (first)
            {
                this.ApplySplit();
            }
            return;
        }

        /// <summary>
        /// Picking a result edge selects it and fills it. Fewer than two alive results remaining
        /// sends the tool back to face target selection.
        /// </summary>
        private void SelectResults()
        {
            INominalEdge result = this.CurrentContext.Preselection as INominalEdge;
            if (result != null)
            {
                this.CurrentContext.Selection = new[] { result };
                this.ExecuteCommand(new FillCommand(this.Window, new[] { result }, EmptyCollection<IEvaluation>.Default, FillOptions.Default));

                if (this.AliveSplitResults.Count < 2)
                {
                    this.stateHint = ToolState.SelectTarget;
                }
            }
        }

        /// <summary>
        /// The first segment fixes the part and gets a count dimension. Later segments of the same
        /// part toggle in or out. In same-count mode only the first target carries a count
        /// dimension.
        /// </summary>
        private void SelectTargetEdge()
        {
            var preselectedEdge = this.CurrentContext.Preselection as ISegment;
            if (ValidSegment(preselectedEdge))
            {
                if (this.targetSegments.Count == 0)
                {
                    // the first selected one
                    this.targetPart = preselectedEdge.GetParent<IPart>();
                    this.targetSegments.Add(preselectedEdge);
                    CreateCountDimension(preselectedEdge);
                }
                else if (preselectedEdge.GetParent<IPart>() == this.targetPart)
                {
                    if (this.targetSegments.Contains(preselectedEdge))
                    {
                        this.targetSegments.Remove(preselectedEdge);
                        // When the removed segment carried the shared count dimension, the
                        // dimension moves to the new first segment in same-count mode.
                        if (this.DimensionScheme.RemoveCountDimenson(preselectedEdge))
                        {
                            if (this.tool.SplitEdgesSameCount && !this.targetSegments.IsEmpty())
                            {
                                CreateCountDimension(this.targetSegments.GetFirstMember());
                            }
                        }
                    }
                    else
                    {
                        this.targetSegments.Add(preselectedEdge);
                        if (this.targetSegments.Count == 1 || !this.tool.SplitEdgesSameCount)
                        {
                            CreateCountDimension(preselectedEdge);
                        }
                    }
                }

                // Segment targets exclude face targets, so face targets and earlier results are
                // dropped and the tool waits for an edge splitter.
                this.targetFaces.Clear();
                this.splitResults.Clear();
                this.stateHint = ToolState.SelectEdgeSplitter;
                this.forcedState = ToolState.None;
            }

            UpdateCurrentSelection();
            this.Window.SetHandleCursor();
        }

        /// <summary>
        /// Applies the split for an edge-splitter click. Stored splitters present (from a hovered
        /// datum plane) mean the segments are split by that datum. Otherwise they are split once at
        /// the current splitter's point. An invalid pick resets the tool.
        /// </summary>
        private void SelectEdgeSplitter()
        {
            IEvaluation evaluation = this.CurrentContext.Preselection;
            if (this.splitterType == SplitterType.TwoEdges && this.storedSplitters.Count == 0 && this.State != ToolState.SelectEdgeSplitter)
            {
                this.storedSplitters.Add(this.currentSplitter);
                return;
            }
            if (this.IsEdgeSplitterValid(evaluation))
            {
                if (!this.storedSplitters.IsEmpty())
                {
                    this.SplitTargetsByTools(new IEvaluation[] { evaluation });
                    return;
                }
                this.ApplyEdgeSplit(1, null, null);
                return;
            }

            // if we select nothing, clear everything
            ResetState();
        }

        /// <summary>
        /// Filters the result list down to edges that still exist in the model.
        /// </summary>
        private ICollection<INominalEdge> AliveSplitResults
        {
            get
            {
                return splitResults.GetAliveNomEdges();
            }
        }
        #endregion

        #region AbortTool

        /// <summary>
        /// Any aborted mouse operation drops all targets before the base handling runs.
        /// </summary>
        public override bool AbortMouseOperation()
        {
            ResetState();
            return base.AbortMouseOperation();
        }
        #endregion

        #region DoubleClick

        private readonly Flag inDoubleClick;

        /// <summary>
        /// Forces a preselection hit with the double-click flag raised, so the face cutter validity
        /// check accepts faces that are already targets. The faces then selected by the window's
        /// double-click handling become the targets. Without Ctrl they replace the targets; with
        /// Ctrl they are added or removed, depending on whether the clicked face is already a
        /// target.
        /// </summary>
        public override bool DoubleClick(MouseEventArgs e)
        {
            using (new SetFlag(this.inDoubleClick, true))
            {
                this.Window.ForcePreselectionHit(this.Window.ActiveView);
            }
            INominalFace nomFace = CurrentContext.Preselection as INominalFace;
            // Returning true reports the double-click as handled even when no face was hit.
            if (nomFace == null)
                return true;
            this.Window.HandleDoubleClickSelection(this.CurrentContext);
            ICollection<INominalFace> selectedNomFaces = CurrentContext.FilterSelection<INominalFace>();
            if (selectedNomFaces.Count == 0)
                return true;
            if (!ModifierKeyHelper.IsPressed(Keys.Control))
            {
                this.targetPart = nomFace.GetParent<IPart>();
                this.targetFaces.Clear();
                this.targetFaces.AddRange(selectedNomFaces);
            }
            else if (nomFace.GetParent<IPart>() == this.targetPart)
            {
                if (this.targetFaces.Contains(nomFace))
                {
                    this.targetFaces.RemoveRange(selectedNomFaces);
                }
                else
                {
                    this.targetFaces.AddRange(selectedNomFaces);
                }
            }
            return true;
        }
        #endregion

        #region Rendering

        /// <summary>
        /// Draws each curve twice: a translucent white underlay, then the projected curve preview
        /// appearance on top.
        /// </summary>
        private void DrawSplitCurve(IGraphics render, ITrimmedCurve trimmedCurve)
        {
            var points = trimmedCurve.GetPolyline(GraphicsSceneContext.TessellationQuality);
            render.DrawLine(points, -3f, Color.FromArgb(150, Color.White), false);
            render.DrawLine(points, LineAppearance.ProjectedCurvePreview);
        }

        /// <summary>
        /// Draws live targets in the secondary style, the split preview, the range preview for a
        /// Shift-picked datum, the splitter points, the anchor circle and, in the select-results
        /// step, the results.
        /// </summary>
        bool ICustomRender.Render(IGraphics render, double pixelSize, bool highLight)
        {
            foreach (var nomFace in targetFaces)
            {
                if (nomFace.IsAlive())
                {
                    render.DrawFace(nomFace, SelectionStyle.Secondary, true,true);
                }
            }
            foreach (var segment in this.targetSegments)
            {
                if (segment.IsAlive())
                {
                    render.DrawObject(segment, SelectionStyle.Secondary);
                }
            }

            // Preview curves are in master space and are mapped into the part's space before
            // drawing.
            var transform = this.targetPart.GetTransformFromMaster();
            foreach (var curve in splitCurves)
            {
                ITrimmedCurve transformedCurve = TrimmedCurve.Create(curve, transform);
                DrawSplitCurve(render, transformedCurve);
            }

            if (this.shiftedDatum != null)
            {
                SplitIntersectBaseHandler.DrawDatum(Window, render, this.shiftedDatum);
                // The range preview is built separately from currentSplitter, starting from the
                // shifted datum and adding the pattern datums between it and the hovered datum.
                var referenceSplitter = new FaceSplitter(this.shiftedDatum);
                var datum = this.CurrentContext.Preselection as IDatum;
                if (datum != null)
                {
                    var pattern = PatternCommandHelper.GetPattern(new List<IEvaluation> { datum });
                    IEvaluationPattern currentPattern = pattern as IEvaluationPattern;
                    ICollection<IDatum> datums;
                    if (currentPattern != null && SliceBodyByDatumCommand.CollectDatums(currentPattern, this.shiftedDatum, datum, out datums))
                    {
                        foreach (var currentPatternDatum in datums)
                        {
                            if (currentPatternDatum != this.shiftedDatum && currentPatternDatum != datum)
                            {
                                // highlight them to let user know his 'copy' intent
                                SplitIntersectBaseHandler.DrawDatum(Window, render, currentPatternDatum);

                                // all datums are already in current pattern and actual target, just collect them
                                referenceSplitter.AddAdditionalSplitter(currentPatternDatum);
                            }
                        }
                    }
                }
                foreach (var curve in SplitFaceCommandHelper.GetPreviewCurves(this.splitterType, referenceSplitter, this.storedSplitters, this.targetPart, this.targetFaces, this.IsSheetMetalRipMode))
                {
                    // Reuse preview
                    ITrimmedCurve transformedCurve = TrimmedCurve.Create(curve, transform);
                    DrawSplitCurve(render, transformedCurve);
                }
            }

            // Walks the stored splitters followed by the current one; splitters without a point,
            // such as a whole datum, draw no sphere.
            foreach (var splitter in Walk.Over(this.storedSplitters, this.currentSplitter))
            {
                if (splitter == null)
                {
                    continue;
                }

                if (!splitter.Point.HasValue)
                {
                    continue;
                }

                switch (splitter.Rendering)
                {
                    case FaceSplitter.RenderingStyle.Pick:
                        // Sphere radius scales with pixel size, so the marker keeps the same
                        // screen size at any zoom.
                        render.DrawSphere(splitter.Point.Value, pixelSize * 5, Color.Khaki, DepthBuffer.Override);
                        break;
                    case FaceSplitter.RenderingStyle.Stored:
                        render.DrawSphere(splitter.Point.Value, pixelSize * 5, Color.FromArgb(0, 255, 0), DepthBuffer.Override);
                        break;
                }
            }


            // draw a circle around point to anchor dimension to
            if (this.IsAnchoringDimension() && this.dimensionAnchor != null && this.currentSplitter != null && !this.currentSplitter.Target.IsDeleted)
            {
                INominalFace face = this.currentSplitter.Target as INominalFace;
                // An edge point anchor has no face of its own, so its first adjacent face supplies
                // the normal for the circle.
                if (face == null && this.dimensionAnchor is IEdgePoint)
                {
                    face = (this.dimensionAnchor as IEdgePoint).AdjacentFaces.GetFirstMember() as INominalFace;
                }
                if (face != null)
                {
                    Point3D p = this.dimensionAnchor.Evaluation.Point;
                    Direction normal = face.ModelerFace.Normal(p);
                    ICircle circle = new Circle(p, normal, pixelSize * 10);
                    render.DrawLine(circle.GetPolyline(circle.Parameterization.Range), LineAppearance.MirrorPlaneBorder);
                }
            }

            if (this.State == ToolState.SelectResults)
            {
                GraphicsScene scene = this.Window.ActiveView;
                var hoverTarget = this.CurrentContext.Preselection as INominalEdge;
                foreach (INominalEdge alive in this.AliveSplitResults)
                {
                    Color color = Color.Green;
                    scene.GetBodyColor(alive.Parent, SelectionStyle.Primary, ref color);
                    // The hovered result is tinted red; the others use a faint version of their
                    // body color.
                    SelectionStyle style = (alive == hoverTarget)
                        ? new SelectionStyle(SelectionType.Curves, Color.FromArgb(100, Color.Red))
                        : new SelectionStyle(SelectionType.Curves, Color.FromArgb(50, color));
                    render.DrawEdge(alive, style);
                }
            }

            return true;
        }
        #endregion

        #region IsValid

        /// <summary>
        /// Decides whether a hovered or picked object is acceptable. While Shift anchoring is
        /// active, anchor rules replace the rules for the step in effect.
        /// </summary>
        public virtual bool IsValid(IEvaluation target, bool preselection)
        {
            if (this.IsAnchoringDimension())
            {
                return this.IsDimensionAnchorValid(target);
            }

            switch (this.State)
            {
                case ToolState.SelectTarget:
                    return this.IsTargetValid(target);
                case ToolState.SelectSplitter:
                    return this.IsSplitterValid(target);
                case ToolState.SelectResults:
                    var nomEdge = target as INominalEdge;
                    return nomEdge != null && this.AliveSplitResults.Contains(nomEdge);
                case ToolState.SelectTargetEdge:
                    return ValidSegment(target as ISegment, true);
                case ToolState.SelectEdgeSplitter:
                    return IsEdgeSplitterValid(target);
                default:
                    return false;
            }
        }

        /// <summary>
        /// Accepts live edges, sketch curves and beams, but not subdivision edges. With checkPart,
        /// the segment must also belong to the target part once one is set.
        /// </summary>
        private bool ValidSegment(ISegment target, bool checkPart = false)
        {
            if (target == null || target.IsDeleted)
            {
                return false;
            }

            // subdiv edges are not supported
            var tempNomEdge = target as INominalEdge;
            if (tempNomEdge != null && tempNomEdge.ModelerEdge as ISubDivEdge != null)
            {
                return false;
            }

            bool validSegment = target is INominalEdge || target is ISketchCurve || target is IBeam;
            if (!checkPart)
            {
                return validSegment;
            }
            else
            {
                if (this.targetPart != null)
                {
                    return validSegment && (this.targetPart == target.GetParent<IPart>());
                }
                return validSegment;
            }
        }

        /// <summary>
        /// Always returns false, so an anchor candidate is never highlighted as a selection. An
        /// anchorable segment point is instead recorded as the anchor, and the dimensions are
        /// rebuilt from it right away.
        /// </summary>
        private bool IsDimensionAnchorValid(IEvaluation target)
        {
            var entity = target as ISegmentPoint;
            if (entity == null)
            {
                return false;
            }

            // In the case of 1-edge splitter, the anchor point must be on the target(s) and base-face
            if (SplitFaceCommandHelper.IsDimensionAnchorable(this.splitCurves, this.targetFaces, entity))
            {
                this.dimensionAnchor = entity;
                // Remove previous dimensions and create new ones.
                this.DimensionScheme.RemoveDimensions();
                this.CreateDimension();
            }

            return false;
        }

        /// <summary>
        /// Faces and bodies of the target part are valid targets, or of any part before one is set;
        /// subdivision bodies are rejected.
        /// </summary>
        private bool IsTargetValid(IEvaluation target)
        {
            var nomFace = target as INominalFace;
            if (nomFace != null)
            {
                return (this.targetPart == null) || (this.targetPart == nomFace.GetParent<IPart>());
            }

            var nomBody = target as INominalBody;
            if (nomBody != null)
            {
                if (nomBody.Form.Body as ISubDivBody != null)
                {
                    return false;
                }
                return (this.targetPart == null) || (this.targetPart == nomBody.GetParent<IPart>());
            }

            return false;
        }

        /// <summary>
        /// Checks a splitter candidate against the rules of the current splitter type. Edges must
        /// bound a target face, points must lie on every target face, and the face cutter accepts
        /// faces, datums, selectable patterns, sketch curves and bodies.
        /// </summary>
        private bool IsSplitterValid(IEvaluation target)
        {
            SplitterType splitterType = this.splitterType;
            switch (splitterType)
            {
                case SplitterType.OneEdge:
                    var nomEdge = target as INominalEdge;
                    if (nomEdge != null)
                    {
                        if (nomEdge.ModelerEdge as ISubDivEdge != null)
                        {
                            // Subdivision edge is not completely supported yet.
                            return false;
                        }
                        if (IsValidSplitterOneEdge(this.targetFaces, nomEdge))
                        {
                            return true;
                        }
                    }
                    else
                    {
                        var pointFace = target as INominalFace;
                        // The one-edge splitter also accepts a pick on a target face itself, which
                        // gives a free point on it.
                        if (pointFace != null && this.targetFaces.Contains(pointFace))
                        {
                            if (pointFace.ModelerFace is ISubDivFace)
                            {
                                // Subdivision face is not completely supported yet.
                                return false;
                            }
                            return true;
                        }
                    }
                    Point3D? snapPoint = PlaneFactory.GetPointFromObject(target);
                    if (snapPoint.HasValue)
                    {
                        if (IsValidSnappablePoint(this.targetFaces, snapPoint.Value))
                        {
                            return true;
                        }
                    }
                    break;
                case SplitterType.OneEdgePerpendicular:
                    var pNomEdge = target as INominalEdge;
                    if (pNomEdge != null && (pNomEdge.ModelerEdge as ISubDivEdge) == null)
                    {
                        if (IsValidSplitterOneEdge(this.targetFaces, pNomEdge))
                        {
                            return true;
                        }
                    }
                    Point3D? pSnapPoint = PlaneFactory.GetPointFromObject(target);
                    if (pSnapPoint.HasValue)
                    {
                        if (IsValidSnappablePoint(this.targetFaces, pSnapPoint.Value))
                        {
                            return true;
                        }
                    }
                    break;
                case SplitterType.TwoEdges:
                    var nomEdgeTwo = target as INominalEdge;
                    if (nomEdgeTwo != null)
                    {
                        if (IsValidSplitterTwoEdge(this.targetFaces, nomEdgeTwo))
                        {
                            return true;
                        }
                        else if (nomEdgeTwo.ModelerEdge as ISubDivEdge != null)
                        {
                            // Subdivision edge is not completely supported yet.
                            return false;
                        }
                    }
                    var nomFaceTwo = target as INominalFace;
                    if (nomFaceTwo != null && nomFaceTwo.ModelerFace is ISubDivFace)
                    {
                        // Subdivision face is not completely supported yet.
                        return false;
                    }

                    // A point on a subdivision edge is judged by whether its parent edge bounds a
                    // target face.
                    var edgePoint = target as IEdgePoint;
                    if (edgePoint != null && edgePoint.Parent.ModelerEdge as ISubDivEdge != null)
                    {
                        return IsValidSplitterTwoEdge(this.targetFaces, edgePoint.Parent as INominalEdge);
                    }

                    Point3D? snapPointTwo = PlaneFactory.GetPointFromObject(target);
                    if (snapPointTwo.HasValue)
                    {
                        if (IsValidSnappablePoint(this.targetFaces, snapPointTwo.Value))
                        {
                            return true;
                        }
                    }
                    // The second pick of a two-edge split may be a free point on the single target
                    // face, once exactly one splitter is stored.
                    if (IsValidSplitterEdgePointPlusFacePoint(this.targetFaces, nomFaceTwo, this.storedSplitters))
                    {
                        return true;
                    }
                    break;
                case SplitterType.FaceCutter:
                    var nomFace = target as INominalFace;
                    if (nomFace != null)
                    {
                        // this case handles double-clicking on face
                        if ((bool)this.inDoubleClick)
                        {
                            return true;
                        }
                        else
                        {
                            // Outside a double-click, another face can cut the targets but a
                            // target face cannot cut itself.
                            return (!this.targetFaces.Contains(nomFace));
                        }
                    }

                    if (target is IDatum)
                    {
                        // any datum splitter is allowed
                        return true;
                    }

                    var pattern = target as IEvaluationPattern;

                    if (pattern != null && SliceBodyByDatumCommand.IsSelectableSplitterPattern(pattern))
                    {
                        return true;
                    }

                    if (target is ISketchCurve)
                    {
                        // any sketch selectable
                        return true;
                    }

                    var nomBody = target as INominalBody;
                    if (nomBody != null)
                    {
                        return (this.targetPart == null) || (this.targetPart == nomBody.GetParent<IPart>());
                    }
                    break;
            }
            return false;
        }

        /// <summary>
        /// Accepts a target segment itself, a point lying on every target segment, or a datum that
        /// has planar geometry.
        /// </summary>
        private bool IsEdgeSplitterValid(IEvaluation target)
        {
            var segment = target as ISegment;
            if (ValidSegment(segment) && this.targetSegments.Contains(segment))
            {
                return true;
            }
            var snapPoint = PlaneFactory.GetPointFromObject(target);
            if (snapPoint.HasValue)
            {
                if (IsValidSnappablePoint(this.targetSegments, snapPoint.Value))
                {
                    return true;
                }
            }
            var datum = target as IDatumBase;
            if (datum != null)
            {
                if (datum.GetGeometry<IPlane>() != null)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Intersects a datum plane with every target segment. All crossings are recorded in
        /// allInterPoints, and the segment with the crossing nearest prePoint is returned together
        /// with that crossing. For example, crossings at squared distances 9 and 4 return the
        /// second. Null is returned when there are no segments, no datum, no plane or no crossing.
        /// </summary>
        private ISegment GetSegmentIntersectWithDatum(IEvaluation target, Point3D prePoint, out ICollection<Collections.Pair<Point3D, ISegment>> allInterPoints, out Point3D closestInterPoint)
        {
            closestInterPoint = Point3D.Origin;
            allInterPoints = new List<Collections.Pair<Point3D, ISegment>>();

            if (targetSegments.IsEmpty())
            {
                return null;
            }

            var datum = target as IDatumBase;
            if (datum == null)
            {
                return null;
            }

            IPlane plane = datum.GetGeometry<IPlane>();

            if (plane == null)
            {
                return null;
            }

            double minDist = double.MaxValue;
            ISegment minSeg = null;

            ITrimmedCurve baseCurve;
            foreach (ISegment segment in this.targetSegments)
            {
                if (segment.TryGetTrimmedCurve(out baseCurve))
                {
                    var intersectPoints = Modeler.DefaultModeler.Modeler.Intersect(plane, baseCurve);
                    foreach (var intersectPoint in intersectPoints)
                    {
                        allInterPoints.Add(new Collections.Pair<Point3D, ISegment>(intersectPoint.Point, segment));
                        double dist = (prePoint - intersectPoint.Point).MagnitudeSquared;
                        // Squared distances are enough for finding the nearest crossing and avoid
                        // a square root.
                        if (minSeg == null || dist < minDist)
                        {
                            minDist = dist;
                            minSeg = segment;
                            closestInterPoint = intersectPoint.Point;
                        }
                    }
                }
            }

            return minSeg;
        }

        /// <summary>
        /// Pulls the refined hit point onto the typed dimension point when they are closer than the
        /// snap manager's hit distance, so the cursor does not fight a typed value.
        /// </summary>
        private Point3D LimitSnapPoint(SelectionHit hit)
        {
            Point3D snapPoint = hit.RefinedPoint;
            if (this.dimensionSnapPoint != null)
            {
                if ((snapPoint - this.dimensionSnapPoint.Value).Magnitude < this.CurrentContext.SnapManager.HitDistance(snapPoint))
                {
                    snapPoint = this.dimensionSnapPoint.Value;
                }
            }
            return snapPoint;
        }

        /// <summary>
        /// True only when the point equals its own projection onto every target face that is not a
        /// subdivision face; subdivision faces are skipped, and an empty collection yields true.
        /// </summary>
        private static bool IsValidSnappablePoint(ICollection<INominalFace> nomFaces, Point3D point)
        {
            foreach (var nomFace in nomFaces)
            {
                if (!(nomFace.ModelerFace is ISubDivFace))
                {
                    if (point != nomFace.ModelerFace.ProjectPoint(point).Point)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Same rule for segments: the point must equal its projection onto every target segment,
        /// and an empty collection yields true.
        /// </summary>
        private static bool IsValidSnappablePoint(ICollection<ISegment> segments, Point3D point)
        {
            foreach (var nomSegement in segments)
            {
                if (point != nomSegement.ProjectPoint(point))
                {
                    return false;
                }
            }
            return true;
        }


        /// <summary>
        /// An edge is a valid one-edge splitter when it bounds any target face; with no target
        /// faces, nothing is valid.
        /// </summary>
        private static bool IsValidSplitterOneEdge(ICollection<INominalFace> nomFaces, INominalEdge nomEdge)
        {
            if (nomFaces.Count == 0)
            {
                return false;
            }

            foreach (var nomFace in nomFaces)
            {
                if (nomFace.Edges.Contains(nomEdge))
                {
                    return true;
                }
            }
            return false;
        }

        private static bool IsValidSplitterTwoEdge(ICollection<INominalFace> nomFaces, INominalEdge nomEdge)
        {
            foreach (var nomFace in nomFaces)
            {
                if (nomFace.Edges.Contains(nomEdge))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// True only when exactly one splitter is stored, there is exactly one target face, and the
        /// picked face is that face.
        /// </summary>
        private static bool IsValidSplitterEdgePointPlusFacePoint(ICollection<INominalFace> nomFaces, INominalFace nomFaceOn, IList<FaceSplitter> splitter)
        {
            if (nomFaceOn != null && nomFaces.Contains(nomFaceOn) && nomFaces.Count == 1 && splitter.Count == 1)
            {
                return true;
            }
            return false;
        }

        #endregion

        #region IToolGuide implementation

        /// <summary>
        /// Target mode buttons sit in the far group, the four splitter types in the near group, and
        /// the select-results button stands alone.
        /// </summary>
        void IToolGuide.InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            // Create button list
            var buttonList1 = new List<UICommand>();
            buttonList1.Add(UICommandManager.Instance.GetUICommand("ToolGuideSplitFaceTarget"));
            buttonList1.Add(UICommandManager.Instance.GetUICommand("ToolGuideSplitEdge"));
            dialog.AddButtonGroup(buttonList1, ButtonGroupAlignment.Far);
            var buttonList2 = new List<UICommand>();
            buttonList2.Add(UICommandManager.Instance.GetUICommand("ToolGuideSplitFaceCutterOneEdge"));
            buttonList2.Add(UICommandManager.Instance.GetUICommand("ToolGuideSplitFaceCutterOneEdgePerpendicular"));
            buttonList2.Add(UICommandManager.Instance.GetUICommand("ToolGuideSplitFaceCutterTwoEdge"));
            buttonList2.Add(UICommandManager.Instance.GetUICommand("ToolGuideSplitFaceCutter"));
            dialog.AddButtonGroup(buttonList2, ButtonGroupAlignment.Near);

            dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideSplitFaceSelectResults"));
        }

        bool IToolGuide.Locked
        {
            get
            {
                return false;
            }
        }

        public event EventHandler Reset;

        /// <summary>
        /// Raises Reset so listeners can reset the tool guide; nothing is raised when no one is
        /// subscribed.
        /// </summary>
        public void ResetToolGuide()
        {
            if (Reset != null)
            {
                Reset(this, EventArgs.Empty);
            }
        }

        #endregion

        #region ICustomCursor

        /// <summary>
        /// Anchoring shows the default cursor. Each step, and each splitter type during splitter
        /// selection, has its own cursor.
        /// </summary>
        public Cursor Cursor
        {
            get
            {
                if (this.IsAnchoringDimension())
                {
                    return Cursors.Default;
                }

                switch (this.State)
                {
                    case ToolState.None:
                        return Cursors.Default;
                    case ToolState.SelectTarget:
                        return targetCursor.Cursor;
                    case ToolState.SelectSplitter:
                        switch (this.splitterType)
                        {
                            case SplitterType.OneEdge:
                            case SplitterType.OneEdgePerpendicular:
                                return onePointCursor.Cursor;
                            case SplitterType.TwoEdges:
                                return twoPointCursor.Cursor;
                            case SplitterType.FaceCutter:
                                return faceCursor.Cursor;
                        }
                        break;
                    case ToolState.SelectResults:
                        return Cursors.Default;
                    case ToolState.SelectTargetEdge:
                        return targetEdgeCursor.Cursor;
                    case ToolState.SelectEdgeSplitter:
                        return edgeSplitterCursor.Cursor;
                }
                return Cursors.Default;
            }
        }
        #endregion

        #region ISupportSplitFaceDimensionScheme

        #region CurrentSplitter
        /// <summary>
        /// Lets the dimension scheme read the splitter being measured.
        /// </summary>
        FaceSplitter ISupportSplitFaceDimensionScheme.CurrentSplitter { get { return this.currentSplitter; } }
        #endregion

        #region DimensionScheme
        public SplitFaceDimensionScheme DimensionScheme
        {
            get
            {
                return this.dimensionScheme;
            }
        }
        #endregion

        #region OnSetDimension
        /// <summary>
        /// Called by the dimension scheme with a typed value. An entered value in an edge step
        /// splits the segments at once, using every target segment when one count applies to all.
        /// In face mode the current splitter is moved to the typed point. An entered value then
        /// applies the split. A value not yet entered only updates the preview and moves the cursor
        /// to the point.
        /// </summary>
        void ISupportSplitFaceDimensionScheme.OnSetDimension(bool entered, Point3D point, int count, ICollection<IEvaluation> targets)
        {
            if (entered)
            {
                if (this.State == ToolState.SelectEdgeSplitter || this.State == ToolState.SelectTargetEdge)
                {
                    if (count > 1 && this.tool.SplitEdgesSameCount)
                    {
                        targets = new List<IEvaluation>(this.TargetSegments);
                    }
                    this.ApplyEdgeSplit(count, point, targets);
                    return;
                }
            }

            #region Face cutter

            if (this.currentSplitter == null)
            {
                return;
            }

            // A new splitter is built with the same target and selection point, so only its
            // position changes to the typed point.
            this.currentSplitter = new FaceSplitter(this.currentSplitter.SelectionPoint, this.currentSplitter.Target, point, FaceSplitter.RenderingStyle.Pick);
            // In two-edge mode a typed first point is stored and the tool waits for the second
            // one.
            if (this.splitterType == SplitterType.TwoEdges && storedSplitters.Count == 0)
            {
                this.storedSplitters.Add(this.currentSplitter);
                return;
            }

            if (entered)
            {
                this.ApplySplit();
            }
            else
            {
                // The typed point is remembered, so later cursor hits near it snap back onto it
                // through LimitSnapPoint.
                this.dimensionSnapPoint = point;
                this.PreviewSplit();
                this.CurrentContext.ActiveGraphics.WarpCursor(point);
            }
            #endregion
        }
        #endregion
        #endregion

        #region IKeyboardHandler

        /// <summary>
        /// Pressing Shift over a segment point makes that point the dimension anchor and reports
        /// the key as handled; any other key is passed on.
        /// </summary>
        public bool ProcessKeyDown(KeyEventArgs e)
        {
            if (e.Shift)
            {
                var hit = this.CurrentContext.Preselection as ISegmentPoint;
                if (hit == null)
                {
                    return false;
                }

                this.dimensionAnchor = hit;
                return true;
            }
            return false;
        }

        public bool ProcessKeyPress(KeyPressEventArgs e)
        {
            return false;
        }

        public bool ProcessKeyUp(KeyEventArgs e)
        {
            return false;
        }
        #endregion
    }
}
