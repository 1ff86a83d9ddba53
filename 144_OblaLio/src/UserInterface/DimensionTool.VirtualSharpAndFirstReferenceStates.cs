/*
 * Runs two states of the dimension tool's interaction state machine, which share data through the
 * workflow manager passed to Enter. The first-reference state watches preselection and mouse
 * input. A press sorts the preselected object into a pending drag kind and saves the ray, and the
 * next move hands control to the matching drag state by replaying that press and the move. A click
 * instead builds a one-reference dimension and moves to the second-reference state when the pick
 * yields candidates. The virtual sharp drag state reapplies a modify command on each move and
 * completes it on end drag. It returns to the first-reference state on success, abort, escape or
 * double click.
 */
namespace OblaLio.UserInterface
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using OblaLio;
    using OblaLio.Annotations;
    using OblaLio.Collections;
    using OblaLio.Commands;
    using OblaLio.Geometry;
    using OblaLio.Journal;
    using OblaLio.Properties;
    using OblaLio.SessionCore;
    using OblaLio.Tools;

    public partial class DimensionTool : DynamicDatumTool, IHasExpandedHudViewModelInfo, IHasHudViewModelInfo, IHasToolOptions, IMiniToolbar, IJournalValidateClassProvider, ICustomSelection, IHasToolProperties, ITool, IToolGuide, IHasToolHints
    {
        /// <summary>
        /// Drag state for one virtual sharp extension point handle; it reads
        /// manager.VirtualSharpExtensionPointHandle, which the first-reference state sets on mouse
        /// down before switching here, so entering by another path needs that handle set first.
        /// </summary>
        public class DimensionToolDragVirtualSharpExtensionLineState : AbstractMouseInteractionHandler, DimensionTool.IDimensionStateHandle, ICustomRender, IClickInteractionHandler, IMultipleClickInteractionHandler, IInteractionHandler, IDrag, IMouseHandler, ISelectionPostFilter
        {
            /// <summary>
            /// Assigned in Enter; every other member dereferences it, so Enter must run before any
            /// mouse or plane callback reaches this state.
            /// </summary>
            private DimensionTool.IDimensionWorkflowManager manager;
            /// <summary>
            /// Last point where the cursor ray met the handle's presentation plane; DragExtension
            /// projects it onto the extension line, and it keeps its old value whenever a new
            /// projection fails.
            /// </summary>
            private Point3D cursorPosition;
            /// <summary>
            /// Ray from the latest refresh, used only to size the hit radius for snapping in
            /// DragExtension.
            /// </summary>
            private ILine currentCursorRay;

            /// <summary>
            /// Reports false, while the first-reference state reports true for the same property.
            /// </summary>
            public bool NeedsProtectionFromDisappearingPlane
            {
                get
                {
                    return false;
                }
            }
            public DimensionToolDragVirtualSharpExtensionLineState(IInteractionWindow window) : base(window)
            {
            }
            /// <summary>
            /// Called when the annotation plane or parent disappears: switches to a fresh
            /// first-reference state and aborts the open command; unlike GotoInitialState it leaves
            /// manager.DraggedNote as it is.
            /// </summary>
            public void OnAnnotationPlaneAndParentGone()
            {
                this.manager.MoveToState(new DimensionTool.DimensionToolLookForFirstReferenceState(base.Window));
                ((ISessionCore)Session.Current).AbortCommand(false, false);
            }
            /// <summary>
            /// Unregisters this object from the active tool's handle site; the active tool must
            /// implement IHandleSite or the cast throws.
            /// </summary>
            public void RemoveRendering()
            {
                ((IHandleSite)((IHostWindow)base.Window).ActiveTool).RemoveHandle(this);
            }
            /// <summary>
            /// Registers this object with the active tool's handle site; Refresh pairs it with
            /// RemoveRendering so the handle is added again after each command application.
            /// </summary>
            public void AddRendering()
            {
                ((IHandleSite)((IHostWindow)base.Window).ActiveTool).AddHandle(this);
            }
            /// <summary>
            /// Stores the manager before registering the filter, so later callbacks find it set.
            /// </summary>
            public void Enter(DimensionTool.IDimensionWorkflowManager manager)
            {
                this.manager = manager;
                manager.FilterOnEnter(this);
            }
            /// <summary>
            /// Unregisters the filter and removes the handle, so the handle does not stay on the
            /// tool after the state is left.
            /// </summary>
            public void Exit(DimensionTool.IDimensionWorkflowManager manager)
            {
                manager.FilterOnExit(this);
                this.RemoveRendering();
            }
            /// <summary>
            /// A double click abandons the drag: the open command is aborted and the state reset;
            /// returning true reports the event handled.
            /// </summary>
            public override bool DoubleClick(MouseEventArgs e)
            {
                this.Abort();
                return true;
            }
            /// <summary>
            /// A new click while this state is active discards the modification rather than
            /// committing it.
            /// </summary>
            public override void StartClick(ILine cursorRay)
            {
                this.Abort();
            }
            /// <summary>
            /// The press itself is applied, so the offset follows the cursor from the first frame
            /// of the drag.
            /// </summary>
            public override void MouseDown(ILine cursorRay)
            {
                this.Refresh(cursorRay);
            }
            /// <summary>
            /// Each move reapplies the modify command at the new cursor point; the method always
            /// returns false.
            /// </summary>
            public override bool MouseMoved(ILine cursorRay)
            {
                this.Refresh(cursorRay);
                return false;
            }

            /// <summary>
            /// Releasing the mouse commits the last applied offset; the state changes only if the
            /// commit succeeds.
            /// </summary>
            public override void EndDrag(ILine cursorRay)
            {
                this.CompleteNoteMovement();
            }
            public override bool AbortMouseOperation()
            {
                return base.AbortMouseOperation();
            }
            /// <summary>
            /// Order matters: the cursor point and ray must be updated first because DragExtension
            /// reads both when the command is applied, and the handle is re-registered only after
            /// the presentation has been modified.
            /// </summary>
            private void Refresh(ILine cursorRay)
            {
                this.UpdateCursorPoint(cursorRay);
                this.ApplyCommand();
                this.RemoveRendering();
                this.AddRendering();
            }
            /// <summary>
            /// Used by clicks and double clicks: the command is aborted first, then DraggedNote is
            /// cleared and the state returns to looking for a first reference.
            /// </summary>
            private void Abort()
            {
                ((ISessionCore)Session.Current).AbortCommand(false, false);
                this.GotoInitialState();
            }
            /// <summary>
            /// Clears DraggedNote and replaces this state with a new first-reference state.
            /// </summary>
            private void GotoInitialState()
            {
                this.manager.DraggedNote = null;
                this.manager.MoveToState(new DimensionTool.DimensionToolLookForFirstReferenceState(base.Window));
            }
            /// <summary>
            /// If applying or completing fails, no state change happens and this drag state remains
            /// current.
            /// </summary>
            private void CompleteNoteMovement()
            {
                if (this.CompleteCommand())
                {
                    this.GotoInitialState();
                }
            }
            /// <summary>
            /// Modify delegate run by ModifyDimensionCommand; it projects the stored cursor onto
            /// the extension line on the handle's side and writes the result as a relative offset
            /// into the left or right offset of the handle's parent presentation.
            /// </summary>
            private void DragExtension(ModifyDimensionCommand cmd, ref CreateDimensionCommand tmpcmd)
            {
                IVirtualSharpExtensionPointHandle virtualSharpExtensionPointHandle = this.manager.VirtualSharpExtensionPointHandle;
                IVirtualSharpPresentation presentation = virtualSharpExtensionPointHandle.Parent;
                // Hit radius for the current cursor ray; it is compared directly with a distance
                // in curve parameter below.
                double? hitRadius = new double?(((IHostWindow)base.Window).ActiveView.CalculateHitRadius(this.currentCursorRay));
                bool isLeft = virtualSharpExtensionPointHandle.IsLeft;
                // Maps the handle side to an index: a left handle uses side 0, a right handle side
                // 1.
                int side = (!isLeft) ? 1 : 0;
                // Runs once: every path ends in return or break.
                while (true)
                {
                    IVirtualSharpGeometry geometry = presentation.Geometry;
                    // A missing or invalid geometry leaves both offsets untouched.
                    if (geometry != null && geometry.IsValid)
                    {
                        // A geometry with no parameter on this side cannot be dragged, so nothing
                        // changes.
                        if (!geometry.HasSideParam(isLeft))
                        {
                            return;
                        }
                        double? snapParam = geometry.GetSnapParam(isLeft);
                        // The extension line is trimmed to its reference interval so the relative
                        // offset below is measured against that interval.
                        ITrimmedCurve extensionCurve = TrimmedCurve.Create(geometry.GetExtensionLine(side), geometry.GetExtensionReferenceInterval(side));
                        // Parameter of the cursor point's projection on the trimmed extension
                        // line.
                        double param = extensionCurve.ProjectPointToCurve(this.cursorPosition).Param;

                        // The offset is expressed relative to the curve's interval rather than as
                        // an absolute parameter.
                        double? offset = new double?(SymmetricIntervalOffset.CreateRelativeOffset(extensionCurve.Interval, param));
                        // Snap rule: with snapParam 5.0, hitRadius 0.2 and a projected param of
                        // 5.15, |5.15 − 5.0| = 0.15 ≤ 0.2, so the offset becomes null and the
                        // stored offset is cleared; a param of 5.3 keeps the relative offset.
                        if (hitRadius.HasValue && snapParam.HasValue && Math.Abs(param - snapParam.Value) <= hitRadius.Value)
                        {
                            offset = null;
                        }
                        // Same test as isLeft above; only the offset for the dragged side is
                        // written, and the other side keeps its value.
                        if (virtualSharpExtensionPointHandle.IsLeft)
                        {
                            presentation.LeftOffset = offset;
                        }
                        else
                        {
                            presentation.RightOffset = offset;
                        }
                    }
                    break;
                }
            }
            /// <summary>
            /// Builds a new ModifyDimensionCommand on every call, with DragExtension as its
            /// delegate and the drag label from resources, and returns whether the session accepted
            /// it.
            /// </summary>
            private bool ApplyCommand()
            {
                ModifyDimensionCommand modifyDimensionCommand = new ModifyDimensionCommand(base.Window, new ModifyDimensionDelegate(this.DragExtension), Resources.DragVirtualSharpExtensionPoint);
                return ((IHostWindow)base.Window).Session.ApplyCommand(modifyDimensionCommand);
            }
            /// <summary>
            /// Applies once more with the latest cursor point and completes only if that apply
            /// succeeded, because &amp;&amp; skips completion on failure.
            /// </summary>
            private bool CompleteCommand()
            {
                return this.ApplyCommand() && ((IHostWindow)base.Window).Session.CompleteCommand(false, false);
            }
            /// <summary>
            /// A null ray falls back to the view's current cursor ray, so callers may pass null.
            /// The plane lookup ignores its success flag; a failed projection leaves
            /// cursorPosition as it was.
            /// </summary>
            private void UpdateCursorPoint(ILine ray)
            {
                // Runs once; the loop always ends at the break.
                while (true)
                {
                    if (ray == null)
                    {
                        // Example of the fallback: MouseDown(null) takes the active view's current
                        // cursor ray instead.
                        ray = ((IHostWindow)base.Window).ActiveView.CursorRay.Ray;
                    }
                    IPlane plane;
                    this.manager.VirtualSharpExtensionPointHandle.Parent.TryGetPlane(out plane);
                    if (plane.TryGetPointInPlane(ray, out var projected))
                        this.cursorPosition = projected;
                    // The ray is stored even when the projection failed, so the hit radius follows
                    // the latest cursor while the point keeps its last good value.
                    this.currentCursorRay = ray;
                    break;
                }
            }
            /// <summary>
            /// Escape behaves like a click during the drag: the command is aborted, the state
            /// resets, and true reports the key handled.
            /// </summary>
            public override bool ProcessEscape()
            {
                ((ISessionCore)Session.Current).AbortCommand(false, false);
                this.GotoInitialState();
                return true;
            }
            /// <summary>
            /// Reports false to the handle machinery.
            /// </summary>
            public bool CanAcceptHandleMessages
            {
                get
                {
                    return false;
                }
            }
            /// <summary>
            /// Draws nothing and returns false; the object is still added as a handle during
            /// refreshes.
            /// </summary>
            public bool Render(IGraphics render, double pixelSize, bool highLight)
            {
                return false;
            }
            /// <summary>
            /// Returns false for every target, in both preselection and selection checks.
            /// </summary>
            public bool IsValid(IEvaluation target, bool preselection)
            {
                return false;
            }
        }
        public partial class DimensionToolLookForFirstReferenceState : AbstractMouseInteractionHandler, DimensionTool.IDimensionStateHandle, ICustomRender, IClickInteractionHandler, IMultipleClickInteractionHandler, IInteractionHandler, IDrag, IMouseHandler, ISelectionPostFilter
        {
            /// <summary>
            /// Assigned in Enter; the delegate queued in ProcessClick and the drag transitions in
            /// MouseMoved both go through it.
            /// </summary>
            private DimensionTool.IDimensionWorkflowManager manager;
            /// <summary>
            /// Copy of the ray at the press that chose a drag kind; it is replayed as MouseDown to
            /// the next state. MouseDown overwrites it only when a drag kind is chosen, so an older
            /// ray can remain.
            /// </summary>
            private ILine savedCursorRay;
            /// <summary>
            /// Drag kind chosen on the last press; null means no drag is pending and MouseMoved
            /// only tracks the cursor.
            /// </summary>
            private DimensionTool.StateType? whatType;
            /// <summary>
            /// Shoulder handle for the last shoulder-draggable note under the cursor; it is kept so
            /// hovering the same note again reuses it instead of creating another.
            /// </summary>
            private NoteShoulderPointsHandle shoulderHandle;
            /// <summary>
            /// Cursor projected onto the annotation plane; kept from the previous update when
            /// projection fails.
            /// </summary>
            private Point3D cursorPosition;

            /// <summary>
            /// Updates the cursor point, then applies a one-reference create command with
            /// skipValidation true and skipAll false; the helper may replace referencePool with the
            /// candidates it found.
            /// </summary>
            private bool Refresh(IEvaluation reference, ILine cursorRay, ref ICollection<DerivedGeometryPickResult> referencePool)
            {
                this.UpdateCursorPoint(cursorRay);
                IDimensionPresentation dimensionPresentation;
                return this.ApplyCommand(true, reference, false, ref referencePool, out dimensionPresentation);
            }
            /// <summary>
            /// When the manager reports no annotation plane and parent, returns false with
            /// dimPresent null and referencePool unchanged; otherwise the helper's result and
            /// outputs pass straight through.
            /// </summary>
            private bool ApplyCommand(bool skipValidation, IEvaluation reference, bool skipAll, ref ICollection<DerivedGeometryPickResult> referencePool, out IDimensionPresentation dimPresent)
            {
                while (true)
                {
                    dimPresent = null;
                    if (!this.manager.AnnotationPlaneAndParentAvailable)
                    {
                        break;
                    }
                    IFramedEvaluation annotationParent = this.manager.TryGetAnnotationParent();
                    IPlane annotationPlane = this.manager.TryGetAnnotationPlane();
                    return DimensionUIHelper.ApplyCreateDimensionCommandForOneReference(true, skipValidation, base.Window, annotationParent, annotationPlane, ((IHostWindow)base.Window).Object, reference, this.cursorPosition, this.manager, this.manager.DimensionOrientation, skipAll, ref referencePool, out dimPresent);
                }
                return false;
            }
            /// <summary>
            /// Reports true, unlike the virtual sharp drag state.
            /// </summary>
            public bool NeedsProtectionFromDisappearingPlane
            {
                get
                {
                    return true;
                }
            }
            public DimensionToolLookForFirstReferenceState(IInteractionWindow window) : base(window)
            {
            }
            /// <summary>
            /// Does nothing when the annotation plane and parent go away, since this state holds no
            /// command of its own.
            /// </summary>
            public void OnAnnotationPlaneAndParentGone()
            {
            }
            /// <summary>
            /// Resets every pick stored on the manager, so a new first pick never sees pools,
            /// segments or evaluations left from an earlier pick; the loop runs once.
            /// </summary>
            public void Enter(DimensionTool.IDimensionWorkflowManager manager)
            {
                while (true)
                {
                    this.manager = manager;
                    manager.FilterOnEnter(this);
                    manager.FirstPool = null;
                    manager.SecondPool = null;
                    manager.PickedLineSegmentPickRes = null;
                    manager.LineSegmentPickRes = null;
                    // Clears the first four preview segments; Array.Clear throws if the array has
                    // fewer than four elements.
                    Array.Clear(manager.PreviewVirtualSegments, 0, 4);
                    manager.FirstPickedEvaluation = null;
                    manager.SecondPickedEvaluation = null;
                    // Only when LegacyBehavior.IsCurrent holds for this value, a queued call
                    // clears the picks again and empties the selection with selection validation
                    // suspended by the SetFlag scope.
                    if (LegacyBehavior.IsCurrent(1.229))
                    {
                        JournalManager.Instance.JournalBeginInvoke((Control)((IHostWindow)base.Window).ActiveView.Host.Control, new MethodInvoker(delegate
                        {
                            manager.FirstPickedEvaluation = null;
                            manager.SecondPickedEvaluation = null;
                            using (new SetFlag(SetSelectionCommand.SuspendValidation, true, true))
                            {
                                ((IHasSelection)this.CurrentContext).Selection = EmptyCollection<IEvaluation>.Default;
                            }
                        }));
                    }
                    // Subscribed on every Enter and removed in Exit; the two must stay paired or
                    // the handler would run after exit or more than once per change.
                    base.Window.PreselectionChanged += new EventHandler(this.Window_PreselectionChanged);
                    // Queues a forced Application.RaiseIdle through the journal on the view's host
                    // control, so idle processing runs after entering this state.
                    JournalManager.Instance.JournalBeginInvoke((Control)((IHostWindow)base.Window).ActiveView.Host.Control, new MethodInvoker(delegate
                    {
                        System.Windows.Forms.Application.RaiseIdle(ForcedIdleEventArgs.Empty);
                    }));
                    break;
                }
            }
            /// <summary>
            /// Disables the current shoulder handle first, so it stays enabled only while a note
            /// that allows shoulder dragging is preselected.
            /// </summary>
            private void Window_PreselectionChanged(object sender, EventArgs e)
            {
                while (true)
                {
                    if (this.shoulderHandle != null)
                    {
                        this.shoulderHandle.IsEnabled = false;
                    }
                    if (((IHasSelection)this.CurrentContext).Preselection != null)
                    {
                        INote note = ((IHasSelection)this.CurrentContext).Preselection as INote;
                        if (note != null)
                        {
                            if (DimensionTextHelper.CanDragShoulder(note))
                            {
                                // Example: hovering note A creates an enabled handle; moving off
                                // disables it; returning to A re-enables the same handle; hovering
                                // note B replaces the field with a new handle while A's stays
                                // disabled.
                                if (this.shoulderHandle != null && this.shoulderHandle.Note == note)
                                {
                                    this.shoulderHandle.IsEnabled = true;
                                    break;
                                }
                                this.shoulderHandle = new NoteShoulderPointsHandle(((IHostWindow)base.Window).ActiveTool, ((IHasRootContext)base.Window).RootContext, note)
                                {
                                    IsEnabled = true
                                };
                            }
                        }
                    }
                    break;
                }
            }
            /// <summary>
            /// Undoes Enter: removes the preselection handler, unregisters the filter and disables
            /// any shoulder handle so it does not stay active after this state is left.
            /// </summary>
            public void Exit(DimensionTool.IDimensionWorkflowManager manager)
            {
                while (true)
                {
                    base.Window.PreselectionChanged -= new EventHandler(this.Window_PreselectionChanged);
                    manager.FilterOnExit(this);
                    if (this.shoulderHandle != null)
                    {
                        this.shoulderHandle.IsEnabled = false;
                    }
                    break;
                }
            }
            /// <summary>
            /// Projects the ray onto the manager's annotation plane, keeping the old cursorPosition
            /// if the ray does not meet it.
            /// </summary>
            private void UpdateCursorPoint(ILine ray)
            {
                if (this.manager.TryGetAnnotationPlane().TryGetPointInPlane(ray, out var projected))
                    this.cursorPosition = projected;
            }
            /// <summary>
            /// For a left press only, asks the helper to try flipping the arrows of a preselected
            /// dimension, passing 1, before click handling runs.
            /// </summary>
            public override void OnMouseDown(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
            {
                if (eventArgs.Button != MouseButtons.Left)
                {
                    return;
                }
                DimensionUIHelper.TryFlipDimensionArrows(base.Window, this.CurrentContext, 1);
            }
            /// <summary>
            /// The start of a click and a completed click both go to the same pick logic.
            /// </summary>
            public override void StartClick(ILine cursorRay)
            {
                this.ProcessClick(cursorRay);
            }
            public override void Click(ILine cursorRay)
            {
                this.ProcessClick(cursorRay);
            }
            /// <summary>
            /// Three cases: a preselected note sets the selection points to its preselection point,
            /// a dimension leader point does nothing, and any other object starts a dimension from
            /// it; an empty preselection does nothing.
            /// </summary>
            private void ProcessClick(ILine cursorRay)
            {
                while (true)
                {
                    if (((IHasSelection)this.CurrentContext).Preselection != null)
                    {
                        if (!(((IHasSelection)this.CurrentContext).Preselection is INote))
                        {
                            if (!(((IHasSelection)this.CurrentContext).Preselection is IDimensionLeaderPoint))
                            {
                                // Taken now, while the preselection hit is current: the hit point
                                // is projected onto the annotation plane and becomes the first
                                // pick point.
                                this.manager.FirstProjectedPickPoint = ((IHasSurface)this.manager.TryGetAnnotationPlane()).ProjectPoint(((IHasSelection)this.CurrentContext).PreselectionHit.ApproximatePoint).Point;
                                // The rest runs later through the journal, so the preselection and
                                // cursorPosition are read again when the delegate runs, not at
                                // click time.
                                JournalManager.Instance.JournalBeginInvoke((Control)((IHostWindow)base.Window).ActiveView.Host.Control, new MethodInvoker(delegate
                                {
                                    // An open ModifyDimensionCommand is aborted first so the
                                    // create command below does not run on top of it.
                                    if (((ISessionCore)Session.Current).CurrentCommand is ModifyDimensionCommand)
                                    {
                                        ((ISessionCore)Session.Current).AbortCommand(false, false);
                                    }
                                    if (LegacyBehavior.IsCurrent(1.229))
                                    {
                                        ((IHostWindow)this.Window).HandleSelection(this.CurrentContext);
                                    }
                                    // The pool starts empty; Refresh may replace it through the
                                    // ref argument, and its Count decides the transition.
                                    ICollection<DerivedGeometryPickResult> collection = EmptyCollection<DerivedGeometryPickResult>.Default;
                                    this.Refresh(((IHasSelection)this.CurrentContext).Preselection, cursorRay, ref collection);
                                    // The second-reference state is entered only if the first pick
                                    // produced candidates; the first pool, evaluation and cursor
                                    // point are stored on the manager first, because the next
                                    // state reads them from there.
                                    if (collection.Count > 0)
                                    {
                                        this.manager.FirstPool = collection;
                                        this.manager.FirstPickedEvaluation = ((IHasSelection)this.CurrentContext).Preselection;
                                        this.manager.FirstCursorPosition = this.cursorPosition;
                                        this.manager.MoveToState(new DimensionTool.DimensionToolLookForSecondReferenceState(this.Window));
                                    }
                                }));
                                break;
                            }
                        }
                        else
                        {
                            ((IHasSelection)this.CurrentContext).SelectionPoints = new SelectionPoint[]
                            {
                                ((IHasSelection)this.CurrentContext).PreselectionPoint
                            };
                        }
                    }
                    break;
                }
            }
            /// <summary>
            /// Always updates the cursor and calls the base handler; with a pending drag kind it
            /// switches to the matching state. The return value is true in every path.
            /// </summary>
            public override bool MouseMoved(ILine cursorRay)
            {
                while (true)
                {
                    this.UpdateCursorPoint(cursorRay);
                    base.MouseMoved(cursorRay);
                    if (!this.whatType.HasValue)
                    {
                        return true;
                    }
                    switch (this.whatType.GetValueOrDefault())
                    {
                        // The drag is accepted only if re-applying the create command for the
                        // pressed evaluation at the current cursor yields candidates that pass the
                        // single-pick check; otherwise this state stays and checks again on the
                        // next move.
                        case DimensionTool.StateType.CreateSinglePickDimensionByDragging:
                            {
                                ICollection<DerivedGeometryPickResult> collection = EmptyCollection<DerivedGeometryPickResult>.Default;
                                this.Refresh(this.manager.FirstPickedEvaluation, cursorRay, ref collection);
                                if (collection != null && collection.Count > 0)
                                {
                                    // Sets the dimension types of all candidates against the
                                    // annotation plane before the validity check reads them.
                                    DimensionCreationHelper.DetermineAllDimensionTypesFromPickSets(collection, this.manager.TryGetAnnotationPlane(), true);
                                    if (DimensionUIHelper.IsValidForSinglePickGeometry(base.Window, this.manager.TryGetAnnotationParent(), this.manager.TryGetAnnotationPlane(), collection, this.cursorPosition, this.manager))
                                    {
                                        this.manager.FirstPool = collection;
                                        this.manager.MoveToState(new DimensionTool.DimensionToolCreateSinglePickDimensionByDragging(base.Window));
                                        // The new state gets the saved press ray and then the
                                        // current move, so it starts from where the mouse went
                                        // down instead of from this move.
                                        if (this.savedCursorRay != null)
                                        {
                                            ((IInteractionHandler)this.manager.CurrentState).MouseDown(this.savedCursorRay);
                                        }
                                        ((IInteractionHandler)this.manager.CurrentState).MouseMoved(cursorRay);
                                    }
                                }
                                break;
                            }
                        // Every handle drag below follows the same pattern: switch states, replay
                        // the saved press if there is one, then forward the current move.
                        case DimensionTool.StateType.DragNoteState:
                            this.manager.MoveToState(new DimensionTool.DimensionToolDragNoteState(base.Window));
                            if (this.savedCursorRay != null)
                            {
                                ((IInteractionHandler)this.manager.CurrentState).MouseDown(this.savedCursorRay);
                            }
                            ((IInteractionHandler)this.manager.CurrentState).MouseMoved(cursorRay);
                            break;
                        case DimensionTool.StateType.DragZigZag:
                            this.manager.MoveToState(new DimensionTool.DimensionToolDragZigZagHandleState(base.Window));
                            if (this.savedCursorRay != null)
                            {
                                ((IInteractionHandler)this.manager.CurrentState).MouseDown(this.savedCursorRay);
                            }
                            ((IInteractionHandler)this.manager.CurrentState).MouseMoved(cursorRay);
                            break;
                        case DimensionTool.StateType.DragDimensionShoulder:
                            this.manager.MoveToState(new DimensionTool.DimensionToolDragDimensionShoulderState(base.Window));
                            if (this.savedCursorRay != null)
                            {
                                ((IInteractionHandler)this.manager.CurrentState).MouseDown(this.savedCursorRay);
                            }
                            ((IInteractionHandler)this.manager.CurrentState).MouseMoved(cursorRay);
                            break;
                        case DimensionTool.StateType.DragDimensionCurve:
                            this.manager.MoveToState(new DimensionTool.DimensionToolDragDimensionCurveState(base.Window));
                            if (this.savedCursorRay != null)
                            {
                                ((IInteractionHandler)this.manager.CurrentState).MouseDown(this.savedCursorRay);
                            }
                            ((IInteractionHandler)this.manager.CurrentState).MouseMoved(cursorRay);
                            break;
                        case DimensionTool.StateType.DragDimensionExtension:
                            this.manager.MoveToState(new DimensionTool.DimensionToolDragDimensionExtensionLineState(base.Window));
                            if (this.savedCursorRay != null)
                            {
                                ((IInteractionHandler)this.manager.CurrentState).MouseDown(this.savedCursorRay);
                            }
                            ((IInteractionHandler)this.manager.CurrentState).MouseMoved(cursorRay);
                            break;
                        case DimensionTool.StateType.DragDimensionJogPoint:
                            this.manager.MoveToState(new DimensionTool.DimensionToolDragDimensionJogPointState(base.Window));
                            if (this.savedCursorRay != null)
                            {
                                ((IInteractionHandler)this.manager.CurrentState).MouseDown(this.savedCursorRay);
                            }
                            ((IInteractionHandler)this.manager.CurrentState).MouseMoved(cursorRay);
                            break;
                        // Enters the virtual sharp drag state earlier in this file, which reads
                        // the handle MouseDown stored on the manager.
                        case DimensionTool.StateType.DragVirtualSharpExtension:
                            this.manager.MoveToState(new DimensionTool.DimensionToolDragVirtualSharpExtensionLineState(base.Window));
                            if (this.savedCursorRay != null)
                            {
                                ((IInteractionHandler)this.manager.CurrentState).MouseDown(this.savedCursorRay);
                            }
                            ((IInteractionHandler)this.manager.CurrentState).MouseMoved(cursorRay);
                            break;
                        // Finds which segment of the handle's extension line chain lies under the
                        // saved press ray, using the view's hit radius and the effective line
                        // width; a miss or a missing plane leaves this state in place.
                        case DimensionTool.StateType.DragDimensionExtSegment:
                            {
                                // Measured at the saved press ray, not the current one, since the
                                // segment is the one that was pressed.
                                double hitRadius = ((IHostWindow)base.Window).ActiveView.CalculateHitRadius(this.savedCursorRay);
                                IPlane annotationPlane = LeaderHelper.GetAnnotationPlaneFromEvaluation(this.manager.DraggedJogSegment.Parent.Parent);
                                if (annotationPlane != null)
                                {
                                    double lineWeight;
                                    double? overrideWeight;
                                    double overrideLineWeight;
                                    LineStyleHelper.GetEffectiveOverrideLineWeight(LineWeight.Thin, this.manager.DraggedJogSegment.Parent.Parent, ((IHasVisualOverrideProvider)base.Window).VisualOverrides, null, false, out lineWeight, out overrideWeight, out overrideLineWeight);
                                    double? lineWidth = new double?(lineWeight);
                                    // A zero-length weight becomes a null width for the segment
                                    // lookup.
                                    if (Accuracy.LengthIsZero(lineWeight))
                                    {
                                        lineWidth = null;
                                    }
                                    Point3D[] chainPoints;
                                    if (this.manager.DraggedJogSegment.TryGetExtensionLineChains(out chainPoints))
                                    {
                                        int segmentIndex;
                                        Point3D segmentPoint;
                                        if (NoteLeaderTool.TryGetPolylineSegmentInformation(this.savedCursorRay, ((IHostWindow)base.Window).ActiveView.ScreenDirZ, hitRadius, lineWidth, annotationPlane, chainPoints, out segmentIndex, out segmentPoint))
                                        {
                                            // The segment index is stored on the manager before
                                            // the switch, because the segment state reads it from
                                            // there.
                                            this.manager.DraggedSegmentEndPointIndex = segmentIndex;
                                            this.manager.MoveToState(new DimensionTool.DimensionToolDragDimensionSegmentState(base.Window));
                                            ((IInteractionHandler)this.manager.CurrentState).MouseDown(this.savedCursorRay);
                                            ((IInteractionHandler)this.manager.CurrentState).MouseMoved(cursorRay);
                                            // Leaves the switch, after which the method returns
                                            // true.
                                            break;
                                        }
                                    }
                                    break;
                                }
                                break;
                            }
                    }
                    return true;
                }
            }
            /// <summary>
            /// Clears the previous pick, drag kind and jog segment, then sorts the preselection in
            /// a fixed order where the first match wins; any preselection also records the first
            /// cursor position and picked evaluation.
            /// </summary>
            public override void MouseDown(ILine cursorRay)
            {
                while (true)
                {
                    this.UpdateCursorPoint(cursorRay);
                    this.manager.FirstPickedEvaluation = null;
                    this.whatType = null;
                    this.manager.DraggedJogSegment = null;
                    if (((IHasSelection)this.CurrentContext).Preselection != null)
                    {
                        this.manager.FirstCursorPosition = this.cursorPosition;
                        this.manager.FirstPickedEvaluation = ((IHasSelection)this.CurrentContext).Preselection;
                        INote note = ((IHasSelection)this.CurrentContext).Preselection as INote;
                        IDimensionPresentation dimensionPresentation;
                        // A note with no attached leader curve does not drag; it falls through the
                        // handle checks to the general single-pick case at the end.
                        if (note != null && DimensionTextHelper.TryGetAttachedLeaderCurve(note, out dimensionPresentation))
                        {
                            this.manager.DraggedNote = note;
                            this.manager.FirstProjectedPickPoint = ((IHasSelection)this.CurrentContext).PreselectionHit.ApproximatePoint;
                            this.savedCursorRay = new Line(cursorRay);
                            this.whatType = new DimensionTool.StateType?(DimensionTool.StateType.DragNoteState);
                        }
                        else
                        {
                            IDimensionBreakZigZagHandle zigZagHandle = ((IHasSelection)this.CurrentContext).Preselection as IDimensionBreakZigZagHandle;
                            if (zigZagHandle != null)
                            {
                                this.manager.DraggedZigZagHandle = zigZagHandle;
                                IPlane annotationPlane = LeaderHelper.GetAnnotationPlaneFromEvaluation(zigZagHandle.Parent.Parent);
                                // A missing plane or a failed projection leaves whatType null, so
                                // no drag starts, although DraggedZigZagHandle is already stored.
                                if (annotationPlane == null)
                                {
                                    break;
                                }
                                Point3D firstProjectedPickPoint;
                                if (!annotationPlane.TryGetPointInPlane(cursorRay, out firstProjectedPickPoint))
                                {
                                    break;
                                }
                                this.manager.FirstProjectedPickPoint = firstProjectedPickPoint;
                                this.savedCursorRay = new Line(cursorRay);
                                this.whatType = new DimensionTool.StateType?(DimensionTool.StateType.DragZigZag);
                            }
                            else
                            {
                                IDimensionExtensionCurveHandle extensionCurveHandle = ((IHasSelection)this.CurrentContext).Preselection as IDimensionExtensionCurveHandle;
                                if (extensionCurveHandle != null)
                                {
                                    this.manager.DraggedJogSegment = extensionCurveHandle;
                                    // Same early exits as the zig-zag case, with DraggedJogSegment
                                    // already set.
                                    IPlane annotationPlane2 = LeaderHelper.GetAnnotationPlaneFromEvaluation(extensionCurveHandle.Parent.Parent);
                                    if (annotationPlane2 == null)
                                    {
                                        break;
                                    }
                                    Point3D firstProjectedPickPoint2;
                                    if (!annotationPlane2.TryGetPointInPlane(cursorRay, out firstProjectedPickPoint2))
                                    {
                                        break;
                                    }
                                    this.manager.FirstProjectedPickPoint = firstProjectedPickPoint2;
                                    this.savedCursorRay = new Line(cursorRay);
                                    this.whatType = new DimensionTool.StateType?(DimensionTool.StateType.DragDimensionExtSegment);
                                }
                                else
                                {
                                    IGeneralNoteShoulderHandleBox shoulderHandleBox = ((IHasSelection)this.CurrentContext).Preselection as IGeneralNoteShoulderHandleBox;
                                    if (shoulderHandleBox != null)
                                    {
                                        this.manager.DraggedNote = shoulderHandleBox.Note;
                                        this.manager.ShoulderHandle = shoulderHandleBox;
                                        // The anchor is found on a plane through the note's frame
                                        // origin, normal to its Z direction.
                                        IPlane notePlane = new Plane(this.manager.DraggedNote.Frame.Origin, this.manager.DraggedNote.Frame.DirZ);
                                        Point3D anchorPointForDragging;
                                        notePlane.TryGetPointInPlane(cursorRay, out anchorPointForDragging);
                                        this.manager.AnchorPointForDragging = anchorPointForDragging;
                                        this.manager.FirstProjectedPickPoint = ((IHasSelection)this.CurrentContext).PreselectionHit.ApproximatePoint;
                                        this.savedCursorRay = new Line(cursorRay);
                                        this.whatType = new DimensionTool.StateType?(DimensionTool.StateType.DragDimensionShoulder);
                                    }
                                    else
                                    {
                                        IDimensionCurveHandle curveHandle = ((IHasSelection)this.CurrentContext).Preselection as IDimensionCurveHandle;
                                        if (curveHandle != null)
                                        {
                                            this.manager.DimensionCurveHandle = curveHandle;
                                            this.manager.FirstProjectedPickPoint = ((IHasSelection)this.CurrentContext).PreselectionHit.ApproximatePoint;
                                            this.savedCursorRay = new Line(cursorRay);
                                            this.whatType = new DimensionTool.StateType?(DimensionTool.StateType.DragDimensionCurve);
                                            ((IHostWindow)this.Window).HandleSelection(this.CurrentContext);
                                        }
                                        else
                                        {
                                            IDimensionExtensionLineHandle extensionLineHandle = ((IHasSelection)this.CurrentContext).Preselection as IDimensionExtensionLineHandle;
                                            if (extensionLineHandle != null)
                                            {
                                                this.manager.DimensionExtensionPointHandle = extensionLineHandle;
                                                this.manager.FirstProjectedPickPoint = ((IHasSelection)this.CurrentContext).PreselectionHit.ApproximatePoint;
                                                this.savedCursorRay = new Line(cursorRay);
                                                this.whatType = new DimensionTool.StateType?(DimensionTool.StateType.DragDimensionExtension);
                                            }
                                            else
                                            {
                                                IDimensionExtensionLineJogHandle jogHandle = ((IHasSelection)this.CurrentContext).Preselection as IDimensionExtensionLineJogHandle;
                                                if (jogHandle != null)
                                                {
                                                    this.manager.DimensionJogPoint = jogHandle;
                                                    this.manager.FirstProjectedPickPoint = ((IHasSelection)this.CurrentContext).PreselectionHit.ApproximatePoint;
                                                    this.savedCursorRay = new Line(cursorRay);
                                                    this.whatType = new DimensionTool.StateType?(DimensionTool.StateType.DragDimensionJogPoint);
                                                }
                                                else
                                                {
                                                    IVirtualSharpExtensionPointHandle sharpExtensionHandle = ((IHasSelection)this.CurrentContext).Preselection as IVirtualSharpExtensionPointHandle;
                                                    if (sharpExtensionHandle != null)
                                                    {
                                                        this.manager.VirtualSharpExtensionPointHandle = sharpExtensionHandle;
                                                        this.manager.FirstProjectedPickPoint = ((IHasSelection)this.CurrentContext).PreselectionHit.ApproximatePoint;
                                                        this.savedCursorRay = new Line(cursorRay);
                                                        this.whatType = new DimensionTool.StateType?(DimensionTool.StateType.DragVirtualSharpExtension);
                                                    }
                                                    else
                                                    {
                                                        if (((IHasSelection)this.CurrentContext).Preselection != null)
                                                        {
                                                            // Any other preselected object becomes a candidate
                                                            // for a one-pick dimension by dragging, with the
                                                            // press point projected onto the annotation plane.
                                                            this.savedCursorRay = new Line(cursorRay);
                                                            this.manager.FirstProjectedPickPoint = ((IHasSurface)this.manager.TryGetAnnotationPlane()).ProjectPoint(((IHasSelection)this.CurrentContext).PreselectionHit.ApproximatePoint).Point;
                                                            this.whatType = new DimensionTool.StateType?(DimensionTool.StateType.CreateSinglePickDimensionByDragging);
                                                        }
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    break;
                }
            }
            /// <summary>
            /// Reports false to the handle machinery.
            /// </summary>
            public bool CanAcceptHandleMessages
            {
                get
                {
                    return false;
                }
            }
            /// <summary>
            /// Draws nothing and returns false.
            /// </summary>
            public bool Render(IGraphics render, double pixelSize, bool highLight)
            {
                return false;
            }
        }
    }
}
