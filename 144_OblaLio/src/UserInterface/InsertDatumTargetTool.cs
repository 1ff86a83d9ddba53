/*
 * Runs an interactive tool that creates datum targets on model faces and attaches a datum callout
 * with a leader to them, or drags an existing target to a new spot. The outer tool lazily builds
 * one workflow manager. The manager takes mouse, click, escape, hint and render calls, checks that
 * an annotation plane and parent still exist, and forwards each call to its current state object.
 * States hand data to each other through the manager's shared properties, and every transition
 * exits the old state before entering the new one. Each state applies a modify-annotation command
 * on mouse input and completes it on click. The kind of target to create lives in a static field
 * written by the option panel commands.
 */
using OblaLio.Annotations;
using OblaLio.Commands;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Properties;
using OblaLio.SessionCore;
using OblaLio.UICommands;
using System;
using System.Windows.Forms;

namespace OblaLio.UserInterface
{
    public class InsertDatumTargetTool : DynamicDatumTool, IHasToolOptions, ICustomSelection, IContextMenu, IToolGuide, IHasToolHints
    {
        /// <summary>
        /// Shared by every tool instance and state, not per tool. The option Execute handlers write
        /// it, and the initial state reads it for its hint and for the kind of target it builds.
        /// Its default is Point, because Point is the first member of the enum.
        /// </summary>
        public static DatumTargetUserChoice DatumTargetType;
        #region Panel Stuff

        /// <summary>
        /// Exists only while tool options are enabled. Every option Execute and Update handler
        /// returns early while this is null, so the static choice cannot change when no panel is
        /// shown.
        /// </summary>
        InsertDatumTargetPlacementPanelGroup placementGroup;
        /// <summary>
        /// Returns no standalone control. The option controls are built by the placement group that
        /// InitializeToolOptions creates on the panel the host supplies.
        /// </summary>
        public UserControl OptionsPanel
        {
            get { return null; }
        }
        public string OptionsPanelName => Resources.InsertDatumTarget;

        public event EventHandler PanelChanged;

        protected virtual void OnPanelChanged()
        {
            if (PanelChanged != null)
                PanelChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// With enable true, this builds the placement group on the supplied panel and registers
        /// the five option command handlers. With enable false, it only disposes the group. The
        /// IsEnabled setter removes the command handlers when the tool is disabled.
        /// </summary>
        public void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            if (enable)
            {
                placementGroup = new InsertDatumTargetPlacementPanelGroup(optionsPanel, NormalWorkflowManager);

                // This resolves to the private overload that takes the workflow manager, not a
                // recursive call. Reading NormalWorkflowManager here also creates the manager if
                // it does not exist yet.
                InitializeToolOptions(NormalWorkflowManager, true);
            }
            else
            {
                // Disabling twice is harmless, because the group is set to null after disposal and
                // a second pass finds nothing to dispose.
                if (placementGroup != null)
                {
                    placementGroup.Dispose();
                    placementGroup = null;
                }
            }
        }


        #endregion


        #region Workflow State
        /// <summary>
        /// Acts as the mouse handler the window talks to. It owns the current and previous state
        /// objects and the data the states share. Every input override first calls
        /// CheckAnnotationPlaneAndParentAvailable and then delegates to CurrentState, so all tool
        /// behaviour lives in the state classes.
        /// </summary>
        public class InsertDatumTargetWorkflowManager : AbstractMouseInteractionHandler, ICustomRender, IInsertDatumTargetWorkflowManager, IToolGuide, IHasToolHints
        {
            /// <summary>
            /// Stays null after the main constructor until IsEnabled is first set. The drag
            /// constructor sets it at once.
            /// </summary>
            private InsertDatumTargetToolState currentState;
            private InsertDatumTargetToolState previousState;
            /// <summary>
            /// Makes the window autoscale run on the first enable only. Nothing resets it, so later
            /// disable and enable cycles do not autoscale again.
            /// </summary>
            private bool calledAutoScale;
            /// <summary>
            /// Set only by the main constructor, where the owning tool is passed in. The drag-only
            /// constructor leaves this field and tool null.
            /// </summary>
            private IHandleSite handleSite;
            /// <summary>
            /// The target a callout will point at. The initial state writes it on a successful
            /// click, and the callout state reads it in ApplyCommand. The initial state's Enter,
            /// the callout Exit and the drag Exit clear it.
            /// </summary>
            private IDatumTarget attachmentTarget;
            private IDerivedPointGeometry attachmentGeometry;
            /// <summary>
            /// The handle being dragged in drag state. Drag state resolves it to its master datum
            /// target before it edits or filters anything.
            /// </summary>
            private IEvaluation draggedObject;
            private IEvaluation firstPick;
            private Point3D firstProjectedPickPoint;
            private InsertDatumTargetTool tool;
            public IDerivedPointGeometry AttachmentGeometry
            {
                get { return attachmentGeometry; }
                set { attachmentGeometry = value; }
            }

            /// <summary>
            /// Delegates to the current state's hint, so the hint text changes with each
            /// transition. This needs a current state to exist.
            /// </summary>
            string IHasToolHints.Hint
            {
                get
                {
                    return ((IHasToolHints)CurrentState).Hint;
                }
            }

            public IDatumTarget AttachmentTarget
            {
                get { return attachmentTarget; }
                set { attachmentTarget = value; }
            }

            public IEvaluation DraggedObject
            {
                get { return draggedObject; }
                set { draggedObject = value; }
            }
            /// <summary>
            /// Forwards only when the current state implements IToolGuide. Each of the three state
            /// classes declared here does.
            /// </summary>
            public void InitializeToolGuideDialog(IToolGuideDialog dialog)
            {
                if (CurrentState is IToolGuide g)
                {
                    g.InitializeToolGuideDialog(dialog);
                }
            }

            public bool Locked => false;

            public event EventHandler Reset;
            /// <summary>
            /// Raises Reset for any subscribers and otherwise does nothing.
            /// </summary>
            public void OnReset()
            {
                if (this.Reset != null)
                    Reset(this, EventArgs.Empty);
            }
            public IEvaluation FirstPick
            {
                get { return firstPick; }
                set { firstPick = value; }
            }
            /// <summary>
            /// we may want to ignore escape key sometimes
            /// </summary>
            public bool IgnoreEscape { get; set; }
            public Point3D FirstProjectedPickPoint
            {
                get { return firstProjectedPickPoint; }
                set { firstProjectedPickPoint = value; }
            }
            /// <summary>
            /// This is null for a manager built with the drag-only constructor.
            /// </summary>
            public InsertDatumTargetTool Tool
            {
                get { return tool; }
            }

            /// <summary>
            /// The setter stores the flag in the base first. It then either creates the initial
            /// state on first use or brings the existing state in line through Enter and Exit.
            /// Because Enter and Exit run on every change, state-owned registrations such as
            /// selection post filters are pushed and popped in pairs.
            /// </summary>
            public override bool IsEnabled
            {
                get
                {
                    return base.IsEnabled;
                }

                set
                {
                    base.IsEnabled = value;
                    // is this IsEnabled is called the first time since the manager was constructed
                    // the InsertDatumTargetToolState will not have been correctly initialized.
                    // It is not possible to intialize it before as the manager should have a valid window ref
                    // or even IsEnabled will not be called.
                    if (CurrentState == null)
                        MoveToState(new InsertDatumTargetToolInitialState(Window));
                    else
                    {
                        // make sure that the state also knows if the tool is not enabled
                        if (value)
                            CurrentState.Enter(this);
                        else
                            CurrentState.Exit(this);
                    }
                    // Runs only when enabling and only once per manager. This journals an
                    // autoscale of the window the first time the tool becomes active.
                    if ((value) && (!calledAutoScale))
                    {
                        Autoscale3DWindowCommand.JournalInvoke(Window);
                        calledAutoScale = true;
                    }
                }
            }

            /// <summary>
            /// Used by the tool's NormalWorkflowManager, which passes the tool as both the handle
            /// site and the owner. No state exists until IsEnabled is set.
            /// </summary>
            public InsertDatumTargetWorkflowManager(IInteractionWindow window, IHandleSite handleSite, InsertDatumTargetTool tool)
                : base(window)
            {
                this.handleSite = handleSite;
                this.tool = tool;
            }

            /// <summary>
            /// The drag-only entry point. It stores the handle and enters drag state during
            /// construction, so Enter runs before the caller receives the manager.
            /// </summary>
            public InsertDatumTargetWorkflowManager(IInteractionWindow window, IEvaluation handle)
                : base(window)
            {
                DraggedObject = handle;
                MoveToState(new InsertDatumTargetToolDragState(window));
            }

            /// <summary>
            /// Returns null when the window, target or ray is null, or when the target is deleted.
            /// The ray is only checked for null and is not kept by the new manager.
            /// </summary>
            public static InsertDatumTargetWorkflowManager TryCreate(IInteractionWindow window, IEvaluation datumTarget, ILine firstRay)
            {
                if (window == null || datumTarget == null || datumTarget.IsDeleted || firstRay == null)
                    return null;

                return new InsertDatumTargetWorkflowManager(window, datumTarget);
            }

            public IHandleSite HandleSite
            {
                get { return handleSite; }
            }

            public override bool UpdateSelectionFirst
            {
                get
                {
                    return true;
                }
            }

            /// <summary>
            /// This is evaluated fresh on each read. The plane and parent that come out of the
            /// query are discarded, and only the success flag is returned.
            /// </summary>
            public bool AnnotationPlaneAndParentAvailable
            {
                get
                {
                    IFramedEvaluation parent;
                    IPlane plane;
                    return DynamicDatumTool.TryGetAnnotationPlaneAndParent(Window, out parent, out plane);
                }
            }

            /// <summary>
            /// Blocks input only when both conditions hold: the plane or parent is missing, and the
            /// state asks for protection. Drag state returns false for
            /// NeedsProtectionFromDisappearingPlane, so a drag continues without a plane. When the
            /// plane is available, CurrentState is not touched at all.
            /// </summary>
            public bool CheckAnnotationPlaneAndParentAvailable()
            {
                // For the initial and callout states, OnAnnotationPlaneAndParentGone has an empty
                // body. The visible effect is that the calling input handler returns without
                // reaching the state.
                if (!AnnotationPlaneAndParentAvailable && CurrentState.NeedsProtectionFromDisappearingPlane)
                {
                    CurrentState.OnAnnotationPlaneAndParentGone();
                    return false;
                }
                return true;
            }

            /// <summary>
            /// Never returns null. With no annotation plane it falls back to the XY plane, so the
            /// states can always project the cursor ray.
            /// </summary>
            public IPlane TryGetAnnotationPlane()
            {
                var plane = GetAnnotationPlane(Window);
                if (plane == null)
                    return Plane.PlaneXY;
                return plane;
            }

            /// <summary>
            /// Can return null. Both the initial and callout states skip their command when it
            /// does.
            /// </summary>
            public IFramedEvaluation TryGetAnnotationParent()
            {
                return DynamicDatumTool.GetAnnotationParentAsFramed(Window, true);
            }

            /// <summary>
            /// Clears the window's active datum by setting it to null.
            /// </summary>
            public void ClearDatumPlane()
            {
                Window.ActiveDatum = null;

            }

            /// <summary>
            /// Forwards drawing to the current state. All three state classes here return false
            /// from Render.
            /// </summary>
            public bool Render(IGraphics render, double pixelSize, bool highLight)
            {
                return ((ICustomRender)CurrentState).Render(render,pixelSize, highLight);
            }

            #region IInsertDatumTargetWorkflowManager Members

            /// <summary>
            /// Assigning this directly skips Exit and Enter. Use MoveToState for real transitions
            /// so the post filters and event subscriptions stay balanced.
            /// </summary>
            public InsertDatumTargetToolState CurrentState
            {
                get
                {
                    return currentState;
                }
                set
                {
                    currentState = value;
                }
            }

            public InsertDatumTargetToolState PreviousState
            {
                get
                {
                    return previousState;
                }
                set
                {
                    previousState = value;
                }
            }

            /// <summary>
            /// The old state's Exit runs before the switch, so it still sees the shared data it set
            /// up. Enter runs last, after CurrentState already points at the new state. A null
            /// newState leaves the old state exited and then throws at Enter.
            /// </summary>
            public void MoveToState(InsertDatumTargetToolState newState)
            {
                if (CurrentState != null)
                {
                    CurrentState.Exit(this);
                }

                // Only the state that was current just before this transition is recorded; older
                // history is dropped.
                PreviousState = CurrentState;
                CurrentState = newState;
                newState.Enter(this);
            }

            #endregion

            #region IInteractionHandler Overrides

            /// <summary>
            /// When IgnoreEscape is true, the state is never asked because the or-expression
            /// short-circuits, and the escape counts as handled. The tool sets this flag while a
            /// new plane is being chosen. The plane check runs afterwards in both cases, and its
            /// result does not change the return value.
            /// </summary>
            public override bool ProcessEscape()
            {
                var result = (IgnoreEscape) || (CurrentState.ProcessEscape());
                CheckAnnotationPlaneAndParentAvailable();
                return result;
            }

            /// <summary>
            /// eventArgs may be null. Only a non-null event whose button is Middle is filtered out.
            /// </summary>
            public override void OnMouseMove(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
            {
                if (eventArgs != null && eventArgs.Button == MouseButtons.Middle)
                    return; // regardless if the MovedToNewState or OnMouse Enter was called, we should ignore middle buttons

                // The same guard pattern repeats in every input override below. If the plane or
                // parent disappears under a protected state, the input goes no further.
                if (!CheckAnnotationPlaneAndParentAvailable())
                    return;
                CurrentState.OnMouseMove(eventArgs, cursorRay);
            }

            public override void StartClick(ILine cursorRay)
            {
                if (!CheckAnnotationPlaneAndParentAvailable())
                    return;
                CurrentState.StartClick(cursorRay);
            }

            public override void Click(ILine cursorRay)
            {
                if (!CheckAnnotationPlaneAndParentAvailable())
                    return;
                CurrentState.Click(cursorRay);
            }

            /// <summary>
            /// The base handler runs before the state's, so any bookkeeping the base does on mouse
            /// down is already done when the state refreshes its preview.
            /// </summary>
            public override void MouseDown(ILine cursorRay)
            {
                if (!CheckAnnotationPlaneAndParentAvailable())
                    return;
                base.MouseDown(cursorRay);
                CurrentState.MouseDown(cursorRay);
            }

            /// <summary>
            /// When input is blocked this returns false without calling the base. Otherwise the
            /// base result is discarded and the state alone decides the return value.
            /// </summary>
            public override bool AbortMouseOperation()
            {
                if (!CheckAnnotationPlaneAndParentAvailable())
                    return false;
                base.AbortMouseOperation();
                return CurrentState.AbortMouseOperation();
            }

            public override bool MouseMoved(ILine cursorRay)
            {
                if (!CheckAnnotationPlaneAndParentAvailable())
                    return false;
                return CurrentState.MouseMoved(cursorRay);
            }

            public override void EndDrag(ILine cursorRay)
            {
                if (!CheckAnnotationPlaneAndParentAvailable())
                    return;
                base.EndDrag(cursorRay);
                CurrentState.EndDrag(cursorRay);
            }

            /// <summary>
            /// As with AbortMouseOperation, the base runs first but only the state's answer is
            /// returned.
            /// </summary>
            public override bool DoubleClick(MouseEventArgs e)
            {
                if (!CheckAnnotationPlaneAndParentAvailable())
                    return false;

                base.DoubleClick(e);

                return CurrentState.DoubleClick(e);
            }

            #endregion
        }
        /// <summary>
        /// The surface the states use to read and write shared data and to switch states without
        /// depending on the concrete manager.
        /// </summary>
        public interface IInsertDatumTargetWorkflowManager : IToolGuide, IHasToolHints
        {
            InsertDatumTargetToolState CurrentState { get; set; }
            InsertDatumTargetToolState PreviousState { get; set; }
            void MoveToState(InsertDatumTargetToolState newState);
            IFramedEvaluation TryGetAnnotationParent();
            IDerivedPointGeometry AttachmentGeometry { get; set; }
            IPlane TryGetAnnotationPlane();
            Point3D FirstProjectedPickPoint { get; set; }
            IHandleSite HandleSite { get; }
            IDatumTarget AttachmentTarget { get; set; }
            IEvaluation DraggedObject { get; set; }
            InsertDatumTargetTool Tool { get; }
            IEvaluation FirstPick { get; set; }
            bool IgnoreEscape { get; set; }

        }

        /// <summary>
        /// Contract every workflow state fulfils. Enter and Exit bracket the time a state is
        /// current, NeedsProtectionFromDisappearingPlane controls the manager's input guard, and
        /// PreselectionWhileDragging is passed straight to the tool's I-beam selection query.
        /// </summary>
        public interface InsertDatumTargetToolState : ICustomRender, IClickInteractionHandler, IMultipleClickInteractionHandler, IInteractionHandler, IDrag, IMouseHandler, IHasToolHints
        {
            void Enter(IInsertDatumTargetWorkflowManager tool);
            void Exit(IInsertDatumTargetWorkflowManager tool);
            bool ProcessEscape();
            /// <summary>
            /// Each of the three state classes here returns true.
            /// </summary>
            bool CanAcceptHandleMessages { get; }
            /// <summary>
            /// Returned by the tool for I-beam selection: drag state gives true, and the other two
            /// states give null.
            /// </summary>
            bool? PreselectionWhileDragging { get; }
            void OnAnnotationPlaneAndParentGone();
            bool NeedsProtectionFromDisappearingPlane { get; }

        }

        /// <summary>
        /// First step of the workflow. On every mouse move it applies a command that would create a
        /// new target at the preselected face point. On click it either adopts an existing datum
        /// target under the cursor or completes creation of the new one, then moves to callout
        /// placement.
        /// </summary>
        public class InsertDatumTargetToolInitialState : AbstractMouseInteractionHandler, InsertDatumTargetToolState, ISelectionPostFilter, IToolGuide
        {
            private IInsertDatumTargetWorkflowManager manager;
            private Point3D cursorPosition;
            /// <summary>
            /// The most recent target the creation delegate produced. It is cleared at the start of
            /// each ApplyCommand and whenever this state is entered, and IsValid compares against
            /// it.
            /// </summary>
            private IDatumTarget newlycreatedtarget;
           
            /// <summary>
            /// Builds the hint from the static target type. Each known choice joins a
            /// face-selection prompt and the existing-target prompt with one space, and any other
            /// value yields an empty string.
            /// </summary>
            string IHasToolHints.Hint
            {
                get
                {
                    if (InsertDatumTargetTool.DatumTargetType == DatumTargetUserChoice.Axis)
                    {
                        return Resources.SelectCylinderOrConeForAxisHint + " " +
                           Resources.SelectExistingDatumTargetHint;
                    }
                    else if (InsertDatumTargetTool.DatumTargetType == DatumTargetUserChoice.Rectangle)
                    {
                        return Resources.SelectPlanarSurfaceForTargetRectangle + " " +
                           Resources.SelectExistingDatumTargetHint;
                    }
                    else if (InsertDatumTargetTool.DatumTargetType == DatumTargetUserChoice.Circle)
                    {
                        return Resources.SelectPlanarSurfaceForTargetCircle + " " +
                           Resources.SelectExistingDatumTargetHint;
                    }
                    else if (InsertDatumTargetTool.DatumTargetType == DatumTargetUserChoice.Line)
                    {
                        return Resources.SelectPlanarSurfaceForTargetLine + " " +
                           Resources.SelectExistingDatumTargetHint;
                    }
                    else if (InsertDatumTargetTool.DatumTargetType == DatumTargetUserChoice.Point)
                    {
                        return Resources.SelectPlanarSurfaceForTargetPoint + " " +
                          Resources.SelectExistingDatumTargetHint;
                    }
                    else
                    {
                        return string.Empty;
                    }
                }
            }
            public void InitializeToolGuideDialog(IToolGuideDialog dialog)
            {
            }

            private void SetCommandHandlers(bool add)
            {
            }

            public bool Locked => false;

            public event EventHandler Reset;
            public void ResetToolGuide()
            {
                if (this.Reset != null)
                    Reset(this, EventArgs.Empty);
            }

            /// <summary>
            /// True, so while no annotation plane or parent exists the manager drops this state's
            /// mouse input.
            /// </summary>
            public bool NeedsProtectionFromDisappearingPlane
            {
                get { return true; }
            }

            public void OnAnnotationPlaneAndParentGone()
            {
            }

            public bool CanAcceptHandleMessages
            {
                get { return true; }
            }

            /// <summary>
            /// Null is also what the tool's IsSelectionAllowed returns for selection types it does
            /// not handle.
            /// </summary>
            public bool? PreselectionWhileDragging
            {
                get
                {
                    return null;
                }
            }

            public InsertDatumTargetToolInitialState(IInteractionWindow window)
                : base(window)
            {
            }

            /// <summary>
            /// Clears the attachment and drag data left by an earlier callout or drag, so a fresh
            /// pass starts empty. The manager reference is stored before anything else in this
            /// state can use it.
            /// </summary>
            public void Enter(IInsertDatumTargetWorkflowManager manager)
            {
                System.Windows.Forms.Application.RaiseIdle(ForcedIdleEventArgs.Empty);
                this.manager = manager;
                // The callout-only path in the tool sets these two properties after entering the
                // callout state. Setting them before a move into this state would be lost here.
                manager.AttachmentGeometry = null;
                manager.AttachmentTarget = null;
                manager.DraggedObject = null;
                newlycreatedtarget = null;

                // Must stay paired with the pop in Exit. Every Enter from MoveToState or IsEnabled
                // has a matching Exit.
                Window.PushSelectionPostFilter(this, true);
                SetCommandHandlers(true);
            }

            /// <summary>
            /// Pops the post filter pushed in Enter. The shared attachment data is left alone
            /// because the callout state reads it next.
            /// </summary>
            public void Exit(IInsertDatumTargetWorkflowManager tool)
            {
                Window.PopSelectionPostFilter(this, true);
                SetCommandHandlers(false);
            }


            /// <summary>
            /// The preview is refreshed before the base handler sees the move.
            /// </summary>
            public override void OnMouseMove(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
            {
                Refresh(cursorRay.Ray);
                base.OnMouseMove(eventArgs, cursorRay);
            }

            /// <summary>
            /// The bool result of the projection is ignored, so cursorPosition takes whatever the
            /// plane call writes to its out argument. In this state nothing else reads
            /// cursorPosition.
            /// </summary>
            void UpdateCursorPoint(ILine ray)
            {
                manager.TryGetAnnotationPlane().TryGetPointInPlane(ray, out cursorPosition);
            }

            /// <summary>
            /// Refreshing means applying the creation command again. Its result and outputs are
            /// discarded here, and the method always reports true.
            /// </summary>
            bool Refresh(ILine cursorRay)
            {
                UpdateCursorPoint(cursorRay);
                ApplyCommand(out IDatumTarget attachmentTarget, out IDerivedPointGeometry geometry);
                return true;
            }

            /// <summary>
            /// Picks the point a leader should attach to. A datum point uses its own point, a
            /// circle uses parameter 0 and a line uses parameter 0.5 on the segment. Null and any
            /// other target type give null. The tool also calls this for its callout-only mode.
            /// </summary>
            internal static IDerivedPointGeometry GetAttachmentGeometry(IDatumTarget t)
            {
                if (t == null)
                    return null;
                if (t is IDatumTargetPoint dtp)
                    return PointOfDatumTargetPoint.TryCreate(dtp);
                if (t is IDatumTargetCircle dtc)
                    return PointOfDatumTargetCircle.TryCreate(dtc, 0);
                // Types are tested in this order, so a target that matched more than one interface
                // would take the first branch.
                if (t is IDatumTargetLine dtl)
                    return PointOnSegment.TryCreate(dtl, 0.5);

                return null;
            }
            /// <summary>
            /// Applies, without committing, a command that may build a new datum target. The lambda
            /// writes to the locals tmpTarget and tmpGeometry because C# lambdas cannot assign out
            /// parameters. The results are copied out only when the session applies the command,
            /// and the method returns true only if both a target and a geometry came out.
            /// </summary>
            bool ApplyCommand(out IDatumTarget attachmentTarget, out IDerivedPointGeometry geometry)
            {
                attachmentTarget = null;
                this.newlycreatedtarget = null;
                geometry = null;
                if (manager.TryGetAnnotationParent() == null)
                    return false;
                // These locals stay null unless the delegate runs through to the end. Example:
                // with a preselected datum target the delegate returns at once, so the method
                // reports false.
                IDatumTarget tmpTarget = null;
                IDerivedPointGeometry tmpGeometry = null;




                // The delegate reads the window's current preselection each time the command runs,
                // not the ray that was passed to Refresh.
                var cmd = new ModifyAnnotationCommand(Window, new ModifyAnnotationDelegate((innerCmd) =>
                {
                    // An existing datum target under the cursor is handled by ProcessClick, so no
                    // new one is created over it.
                    if (CurrentContext.Preselection is IDatumTarget)
                        return;
                    var preselPoint = CurrentContext.PreselectionPoint;
                    // first of all get pick point in appliable generic way!
                    if (preselPoint.IsEmpty)
                        return;
                    if (preselPoint.ApproximatePoint == null)
                        return;
                    if (!(preselPoint.Target is INominalFace face))
                        return;

                    // Point, Circle and Rectangle all create a datum point and differ only in the
                    // point type set below. Axis creates a datum circle, and Line creates a datum
                    // line.
                    DatumTargetUserChoice targetTypeChoice = DatumTargetType;

                    // A choice outside these five leaves tmpTarget null, so nothing is created and
                    // ApplyCommand returns false.
                    if (targetTypeChoice == DatumTargetUserChoice.Point || targetTypeChoice == DatumTargetUserChoice.Circle || targetTypeChoice == DatumTargetUserChoice.Rectangle)
                    {
                        if (DatumTargetHelper.TryCreateDatumPoint(face, preselPoint.ApproximatePoint.Value, out var datumPoint))
                        {
                            tmpTarget = datumPoint;
                            if (targetTypeChoice == DatumTargetUserChoice.Point)
                                datumPoint.DatumTargetPointType = DatumTargetPointType.Point;
                            else if (targetTypeChoice == DatumTargetUserChoice.Rectangle)
                                datumPoint.DatumTargetPointType = DatumTargetPointType.Rectangular;
                            else if (targetTypeChoice == DatumTargetUserChoice.Circle)
                                datumPoint.DatumTargetPointType = DatumTargetPointType.Circular;
                        }
                    }
                    else if (targetTypeChoice == DatumTargetUserChoice.Axis)
                    {
                        // Axis creation uses a datum circle built from the face and the picked
                        // point.
                        if (DatumTargetHelper.TryCreateDatumCircle(face, preselPoint.ApproximatePoint.Value, out var datumCircle))
                        {
                            tmpTarget = datumCircle;
                        }
                    }
                    else if (targetTypeChoice == DatumTargetUserChoice.Line)
                    {
                        // Line creation uses a datum line built from the face and the picked
                        // point.
                        if (DatumTargetHelper.TryCreateDatumLine(face, preselPoint.ApproximatePoint.Value, out var datumLine))
                        {
                            tmpTarget = datumLine;
                        }
                    }
                    //- set drawing-view if applicable
                    if (tmpTarget != null)
                    {
                        // When the picked face belongs to a drawing view, the target is swapped
                        // for its occurrence in that view before the attachment geometry is
                        // derived. This means the leader points at the view's copy.
                        var view = DrawingViewHelper.TryGetView(face);
                        if (view != null)
                            tmpTarget = view.GetOccurrence(tmpTarget);
                        // The geometry can still be null for a target type that
                        // GetAttachmentGeometry does not handle, and in that case ApplyCommand
                        // returns false.
                        tmpGeometry = GetAttachmentGeometry(tmpTarget);
                    }

                }), Resources.InsertDatumTarget);
                // The outputs and newlycreatedtarget are taken from the delegate's locals only on
                // a successful apply. They stay null if the session rejects the command.
                if (Window.Session.ApplyCommand(cmd))
                {
                    attachmentTarget = tmpTarget;
                    this.newlycreatedtarget = tmpTarget;
                    geometry = tmpGeometry;
                    return attachmentTarget != null && geometry != null;
                }
                return false;
            }

            /// <summary>
            /// The session is told to complete only when ApplyCommand produced both a target and a
            /// geometry, because the and-operator short-circuits.
            /// </summary>
            bool CompleteCommand(out IDatumTarget attachmentTarget, out IDerivedPointGeometry geometry)
            {
                return ApplyCommand(out attachmentTarget, out geometry) && Window.Session.CompleteCommand(false, false);
            }

            #region IInteractionHandler Overrides

            /// <summary>
            /// Always reports the move as handled, whatever happened in the refresh.
            /// </summary>
            public override bool MouseMoved(ILine cursorRay)
            {
                base.MouseMoved(cursorRay);
                Refresh(cursorRay);
                return true;
            }

            public override void MouseDown(ILine cursorRay)
            {
                base.MouseDown(cursorRay);
                Refresh(cursorRay);
            }

            /// <summary>
            /// Tries to reuse an existing target first. If the preselection point's element has a
            /// datum target as itself or an ancestor and a point geometry can be built there, that
            /// target goes straight to callout placement and nothing new is created.
            /// </summary>
            void ProcessClick(ILine cursorRay)
            {
                var preselPoint = CurrentContext.PreselectionPoint;
                if (!preselPoint.IsEmpty)
                {
                    if (preselPoint.ApproximatePoint.HasValue)
                    {
                        // The parent lookup lets a click on a piece of a target, not only the
                        // target itself, count as picking it.
                        var parentDatumTarget = preselPoint.Target.GetParentOrSelf<IDatumTarget>();
                        if (parentDatumTarget != null)
                        {
                            var pointGeometry = DerivedPointGeometryFactory.TryCreatePointGeometry(preselPoint.Target, preselPoint.ApproximatePoint);
                            if (pointGeometry != null)
                            {
                                manager.AttachmentGeometry = pointGeometry;
                                manager.AttachmentTarget = parentDatumTarget;
                                manager.MoveToState(new InsertDatumTargetToolPlaceCalloutState(Window));
                                return;
                            }
                        }
                    }
                }

                // if no target was selected, try to create anyway from the point on the plane
                if (CompleteCommand(out IDatumTarget attachmentTarget, out IDerivedPointGeometry geometry))
                {
                    // Reached only when the new-target command completed with both values. If it
                    // did not, the state stays current and waits for the next click.
                    manager.AttachmentTarget = attachmentTarget;
                    manager.AttachmentGeometry = geometry;
                    manager.MoveToState(new InsertDatumTargetToolPlaceCalloutState(Window));
                }
            }

            /// <summary>
            /// StartClick and Click both run the same click handling.
            /// </summary>
            public override void StartClick(ILine cursorRay)
            {
                ProcessClick(cursorRay);
            }

            public override void Click(ILine cursorRay)
            {
                ProcessClick(cursorRay);
            }

            #region ICustomRender Members

            public bool Render(IGraphics render, double pixelSize, bool highLight)
            {
                return false;
            }

            #endregion
            #endregion

            #region ISelectionPostFilter
            /// <summary>
            /// Decides what may be preselected in this state. A null target is allowed, datum
            /// targets are allowed except the one this state just created, and everything else must
            /// be a nominal face.
            /// </summary>
            public bool IsValid(IEvaluation target, bool preselection)
            {
                if (target == null)
                    return true;
                // If preselection is NOT a datum target, we should be able to create a target at any point
                var eval = target.GetParentOrSelf<IDatumTarget>();
                // The comparison is on master objects, so an occurrence of the newly created
                // target in a drawing view is also rejected.
                if (eval != null)
                {
                    // We cannot use a datum target from the annotation itself, we need to create a new one. 
                    return (Occurrence.GetMaster(eval) != Occurrence.GetMaster(newlycreatedtarget));
                }
                // Faces are the only other elements a new target can be created on.
                return target is INominalFace;

            }
            #endregion
        }

        /// <summary>
        /// Second step of the workflow. On each mouse move it applies a command that creates a
        /// datum callout at the cursor, fills its text references and adds a leader to the stored
        /// attachment geometry. A click completes the command and either ends the tool or returns
        /// to the initial state.
        /// </summary>
        public class InsertDatumTargetToolPlaceCalloutState : AbstractMouseInteractionHandler, InsertDatumTargetToolState, ISelectionPostFilter, IToolGuide
        {
            private IInsertDatumTargetWorkflowManager manager;
            /// <summary>
            /// The cursor projected onto the annotation plane, or onto the XY fallback plane. It
            /// becomes the anchor of the callout's free frame.
            /// </summary>
            private Point3D cursorPosition;

            string IHasToolHints.Hint
            {
                get
                {
                    return Resources.PickCalloutLocationHint;
                }
            }
            public void InitializeToolGuideDialog(IToolGuideDialog dialog)
            {
            }

            private void SetCommandHandlers(bool add)
            {
            }

            public bool Locked => false;

            public event EventHandler Reset;
            public void ResetToolGuide()
            {
                if (this.Reset != null)
                    Reset(this, EventArgs.Empty);
            }

            public bool NeedsProtectionFromDisappearingPlane
            {
                get { return true; }
            }

            public void OnAnnotationPlaneAndParentGone()
            {
            }

            public bool CanAcceptHandleMessages
            {
                get { return true; }
            }

            public bool? PreselectionWhileDragging
            {
                get
                {
                    return null;
                }
            }

            public InsertDatumTargetToolPlaceCalloutState(IInteractionWindow window)
                : base(window)
            {
            }

            /// <summary>
            /// Subscribes to preselection changes. Exit removes the subscription, so repeated Enter
            /// and Exit cycles never stack handlers.
            /// </summary>
            public void Enter(IInsertDatumTargetWorkflowManager manager)
            {
                System.Windows.Forms.Application.RaiseIdle(ForcedIdleEventArgs.Empty);
                this.manager = manager;
                Window.PushSelectionPostFilter(this, true);
                SetCommandHandlers(true);
                // Enter and Exit must stay paired, or the handler would run after this state is
                // gone.
                Window.PreselectionChanged += Window_PreselectionChanged;
            }

            /// <summary>
            /// Clears only the target. AttachmentGeometry is left alone, and the initial state's
            /// Enter resets it. Exit uses the manager stored in Enter, so it relies on Enter having
            /// run first.
            /// </summary>
            public void Exit(IInsertDatumTargetWorkflowManager tool)
            {
                manager.AttachmentTarget = null;
                Window.PopSelectionPostFilter(this, true);
                SetCommandHandlers(false);
                Window.PreselectionChanged -= Window_PreselectionChanged;
            }

            private void Window_PreselectionChanged(object sender, EventArgs e)
            {

            }

            /// <summary>
            /// Aborts the pending command in the current session, then leaves the state. In
            /// callout-only mode it cancels the whole tool, and otherwise it returns to the initial
            /// state. It always reports the escape as handled.
            /// </summary>
            public override bool ProcessEscape()
            {
                // The two false arguments are passed to the session's AbortCommand unchanged.
                Session.Current.AbortCommand(false,false);
                // A callout-only tool has no initial step to go back to, so escape closes it.
                if (manager.Tool.ToolMode == InsertDatumTargetToolMode.CreateNewDatumTargetCalloutOnly)
                {
                    ToolManager.Instance.CancelTool(((IHostWindow)Window).ActiveTool, Window);
                }
                else
                    manager.MoveToState(new InsertDatumTargetToolInitialState(Window));
                return true;
            }

            public override void OnMouseMove(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
            {
                Refresh(cursorRay.Ray);
                base.OnMouseMove(eventArgs, cursorRay);
            }

            void UpdateCursorPoint(ILine ray)
            {
                manager.TryGetAnnotationPlane().TryGetPointInPlane(ray, out cursorPosition);
            }

            bool Refresh(ILine cursorRay)
            {
                UpdateCursorPoint(cursorRay);
                ApplyCommand();
                return true;
            }
            /// <summary>
            /// Inserts a datum target text reference at position 1 in the note keyed (0, true) and
            /// in the note keyed (0, false). It returns false if either note is missing. If only
            /// the second note is missing, the first reference has already been inserted and
            /// insertedRefUpper stays set.
            /// </summary>
            public static bool TryCreateDatumTargetPointTextReference(IDatumCallout callout, IDatumTarget datumTarget, out DatumTargetTextReference insertedRefUpper, out DatumTargetTextReference insertedRefLower)
            {
                insertedRefUpper = insertedRefLower = null;
                if (datumTarget == null || callout == null)
                    return false;


                // The pair's integer selects index 0, and the bool picks the compartment that the
                // local names call upper (true) or lower (false).
                var upperCompartment = callout.GetNote(new OblaLio.Collections.Pair<int, bool>(0, true));
                if (upperCompartment == null)
                    return false;
                var upperCompartmentText = upperCompartment.NoteText;
                insertedRefUpper = new DatumTargetTextReference(datumTarget, DatumTargetTextReference.IdTagUpper);
                // The returned run is kept only to judge success at the end.
                var refRunUp = upperCompartmentText.InsertReference(1, insertedRefUpper);

                var lowerCompartment = callout.GetNote(new OblaLio.Collections.Pair<int, bool>(0, false));
                // At this point the upper reference is already in the text, so returning here does
                // not undo it.
                if (lowerCompartment == null)
                    return false;
                var lowerCompartmentText = lowerCompartment.NoteText;
                insertedRefLower = new DatumTargetTextReference(datumTarget, DatumTargetTextReference.IdTagLower);
                var refRunLow = lowerCompartmentText.InsertReference(1, insertedRefLower);

                // Success needs both insertions to have returned a run.
                return refRunUp != null && refRunLow != null;


            }
            /// <summary>
            /// Applies, without committing, a command that builds a callout and leader for the
            /// stored target. It returns false before building anything if the parent, target,
            /// geometry or target frame is missing. Otherwise the result is whatever
            /// Session.ApplyCommand reports.
            /// </summary>
            bool ApplyCommand()
            {

                var parent = manager.TryGetAnnotationParent();
                if (parent == null)
                    return false;
                var target = manager.AttachmentTarget;
                if (target == null)
                    return false;
                var geometry = manager.AttachmentGeometry;
                if (geometry == null)
                    return false;
                // Checked even though the frame is not used below.
                if (target.Frame == null)
                    return false;

                // The delegate captures parent, target, geometry and this state, and reads
                // cursorPosition when it runs.
                var cmd = new ModifyAnnotationCommand(Window, new ModifyAnnotationDelegate((innerCmd) =>
                {
                    // The callout's free frame is anchored at the projected cursor point under the
                    // annotation parent.
                    var frame = AnnotationFrameFactory.CreateFreeFrame(parent, cursorPosition);
                    var initTextSize = TextParagraphProperties.DefaultParagraphProperties.TextProperties.FontSize;
                    // The callout starts with the default paragraph font size and the bottom side
                    // and right text position arguments shown. Text position and size are not
                    // taken from the target.
                    var callout = DatumCallout.Create(parent, frame, OblaLio.RectangleSide.Bottom, initTextSize, 1, DatumCalloutTextPosition.Right);
                    AppearanceHelper.SetLayer(callout, InteractionWindow.ActiveWindow.RootContext.CurrentLayer);
                    // The success flag is not checked, so a callout whose compartments are missing
                    // still gets a leader.
                    var success = TryCreateDatumTargetPointTextReference(callout, target, out var insertedRefUpper, out var insertedRefLower);

                    // Create the leader
                    IAnnotationConnectPointTag startPoint = null;
                    // Takes the first connect point tag in the order ConnectPointTags yields them.
                    // With no tags, the callout is created without a leader.
                    foreach (var cp in callout.ConnectPointTags)
                    {
                        startPoint = cp;
                        break;
                    }
                    if (startPoint == null)
                        return;

                    // The leader runs from the callout's connect point to the attachment geometry
                    // taken from the initial state or from the tool's callout-only setup.
                    var leader = LeaderHelper.AddLeader(callout, startPoint, geometry);

                    if (leader != null)
                        AppearanceHelper.SetLayer(leader, InteractionWindow.ActiveWindow.RootContext.CurrentLayer);
                }), Resources.InsertDatumTarget);

                // Returns whatever Session.ApplyCommand reports for this command.
                return Window.Session.ApplyCommand(cmd);
            }


            /// <summary>
            /// The session completes the command only when ApplyCommand succeeded, because the
            /// and-operator short-circuits.
            /// </summary>
            private bool CompleteCommand()
            {
                return ApplyCommand() && Window.Session.CompleteCommand(false, false);
            }

            #region IInteractionHandler Overrides

            public override bool MouseMoved(ILine cursorRay)
            {
                base.MouseMoved(cursorRay);
                Refresh(cursorRay);
                return true;
            }

            public override void MouseDown(ILine cursorRay)
            {
                base.MouseDown(cursorRay);
                Refresh(cursorRay);
            }

            /// <summary>
            /// The completion result is ignored, so the state is left even when no callout was
            /// created.
            /// </summary>
            void ProcessClick(ILine cursorRay)
            {
                // The completion commits the callout built by the most recent apply.
                CompleteCommand();

                // we are done - return to the first state
                if (manager.Tool.ToolMode == InsertDatumTargetToolMode.CreateNewDatumTargetCalloutOnly)
                {
                    ToolManager.Instance.CancelTool(((IHostWindow)Window).ActiveTool, Window);
                    return;
                }
                manager.MoveToState(new InsertDatumTargetToolInitialState(Window));
            }

            public override void StartClick(ILine cursorRay)
            {
                ProcessClick(cursorRay);
            }

            public override void Click(ILine cursorRay)
            {
                ProcessClick(cursorRay);
            }

            #region ICustomRender Members

            public bool Render(IGraphics render, double pixelSize, bool highLight)
            {
                return false;
            }

            #endregion
            #endregion

            #region ISelectionPostFilter
            /// <summary>
            /// Rejects any element that is a datum callout or sits under one, including the callout
            /// created by this state's own command. Everything else, and null, passes.
            /// </summary>
            public bool IsValid(IEvaluation target, bool preselection)
            {
                if (target == null)
                    return true;
                // If preselection is a datum callout we should ignore the preselection
                if (target.GetParentOrSelf<IDatumCallout>() != null)
                    return false;
                return true;
            }
            #endregion
        }

        /// <summary>
        /// Moves an existing datum target across faces. Each move edits the master target's face
        /// reference and UV parameters inside a command, and releasing or clicking completes the
        /// command and returns to the initial state. This state is usually entered through the
        /// drag-only manager constructor.
        /// </summary>
        public class InsertDatumTargetToolDragState : AbstractMouseInteractionHandler, InsertDatumTargetToolState, ISelectionPostFilter, IToolGuide
        {
            private IInsertDatumTargetWorkflowManager manager;

            string IHasToolHints.Hint
            {
                get
                {
                    return string.Empty;
                }
            }
            public void InitializeToolGuideDialog(IToolGuideDialog dialog)
            {
            }

            private void SetCommandHandlers(bool add)
            {
            }

            public bool Locked => false;

            public event EventHandler Reset;
            public void ResetToolGuide()
            {
                if (this.Reset != null)
                    Reset(this, EventArgs.Empty);
            }

            /// <summary>
            /// False, so dragging goes on even when the annotation plane or parent is gone.
            /// </summary>
            public bool NeedsProtectionFromDisappearingPlane
            {
                get { return false; }
            }

            public void OnAnnotationPlaneAndParentGone()
            {
            }

            public bool CanAcceptHandleMessages
            {
                get { return true; }
            }

            /// <summary>
            /// True tells the tool to allow I-beam selection in the model while dragging.
            /// </summary>
            public bool? PreselectionWhileDragging
            {
                get
                {
                    return true;
                }
            }

            public InsertDatumTargetToolDragState(IInteractionWindow window)
                : base(window)
            {
            }

            /// <summary>
            /// Unlike the other two states, Enter does not clear the shared data, because
            /// DraggedObject must survive from the constructor into this state.
            /// </summary>
            public void Enter(IInsertDatumTargetWorkflowManager manager)
            {
                this.manager = manager;
                Window.PushSelectionPostFilter(this, true);
                SetCommandHandlers(true);
            }

            /// <summary>
            /// Clears both the target and the dragged object, so a later drag needs a new handle.
            /// </summary>
            public void Exit(IInsertDatumTargetWorkflowManager tool)
            {
                manager.AttachmentTarget = null;
                manager.DraggedObject = null;
                Window.PopSelectionPostFilter(this, true);
                SetCommandHandlers(false);
            }

            /// <summary>
            /// Aborts the uncommitted drag command, returns to the initial state and always reports
            /// the escape as handled.
            /// </summary>
            public override bool ProcessEscape()
            {
                Session.Current.AbortCommand(false, false);
                manager.MoveToState(new InsertDatumTargetToolInitialState(Window));
                return true;
            }

            public override void OnMouseMove(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
            {
                Refresh(cursorRay.Ray);
                base.OnMouseMove(eventArgs, cursorRay);
            }

            void UpdateCursorPoint(ILine ray)
            {
            }

            bool Refresh(ILine cursorRay)
            {
                UpdateCursorPoint(cursorRay);
                ApplyCommand();
                return true;
            }

            /// <summary>
            /// Releasing the drag commits the last position and returns to the initial state. The
            /// result of the completion is ignored.
            /// </summary>
            public override void EndDrag(ILine cursorRay)
            {
                CompleteCommand();
                manager.MoveToState(new InsertDatumTargetToolInitialState(Window));
            }

            /// <summary>
            /// Leaves the target unchanged unless every lookup succeeds: a non-empty preselection
            /// point with an approximate point, a master datum target for the dragged object, a
            /// face predicate for it, a nominal face under the cursor, UV parameters on that face
            /// and the original parent face.
            /// </summary>
            private void DoDrag(ModifyAnnotationCommand cmd)
            {
                var preselPoint = CurrentContext.PreselectionPoint;
                // first of all get pick point in appliable generic way!
                if (preselPoint.IsEmpty)
                    return;
                if (preselPoint.ApproximatePoint == null)
                    return;

                // Edits go to the master returned by Occurrence.GetMaster, not to DraggedObject
                // itself.
                var eval = Occurrence.GetMaster(manager.DraggedObject);
                if (eval == null)
                    return;
                var draggingParent = eval.GetParentOrSelf<IDatumTarget>();
                if (draggingParent == null)
                    return;
                // The predicate comes from the dragged target and is passed into the UV lookup
                // below.
                var targetFacePredicate = DatumTargetHelper.GetDatumTargetFacePredicate(draggingParent);
                if (targetFacePredicate == null)
                    return;


                if (!(preselPoint.Target is INominalFace face))
                    return;
                // The second result of TryGetUVParam is discarded, and only the UV parameters are
                // used.
                if (!DatumTargetHelper.TryGetUVParam(face, preselPoint.ApproximatePoint.Value, targetFacePredicate, out ParamUV uv, out double _))
                    return;

                // The moniker stored is that of the face returned by TryGetDatumTargetParents, not
                // necessarily the face that was preselected.
                if (!DatumTargetHelper.TryGetDatumTargetParents<INominalFace>(face, out INominalFace originalFace))
                    return;

                // Line, circle and point targets are updated the same way. Any other datum target
                // type goes through the guards but is left unchanged.
                if (draggingParent is IDatumTargetLine dtl)
                {
                    dtl.Definition.FaceMoniker = originalFace.Moniker;
                    dtl.ParamUV = uv;
                }
                else if (draggingParent is IDatumTargetCircle dtc)
                {
                    dtc.Definition.FaceMoniker = originalFace.Moniker;
                    dtc.ParamUV = uv;
                }
                else if (draggingParent is IDatumTargetPoint dtp)
                {
                    dtp.Definition.FaceMoniker = originalFace.Moniker;
                    dtp.ParamUV = uv;
                }
            }
            /// <summary>
            /// The command is labelled with the line end point drag resource whatever the target
            /// type is.
            /// </summary>
            private bool ApplyCommand()
            {
                var cmd = new ModifyAnnotationCommand(Window, new ModifyAnnotationDelegate(DoDrag), Resources.DragDatumTargetLineEndPoint);
                return Window.Session.ApplyCommand(cmd);
            }


            /// <summary>
            /// The session completes the command only when this apply succeeded.
            /// </summary>
            private bool CompleteCommand()
            {
                return ApplyCommand() && Window.Session.CompleteCommand(false, false);
            }

            #region IInteractionHandler Overrides

            public override bool MouseMoved(ILine cursorRay)
            {
                base.MouseMoved(cursorRay);
                Refresh(cursorRay);
                return true;
            }

            public override void MouseDown(ILine cursorRay)
            {
                base.MouseDown(cursorRay);
                Refresh(cursorRay);
            }

            /// <summary>
            /// A click during a drag commits and returns to the initial state, just like releasing
            /// the drag.
            /// </summary>
            void ProcessClick(ILine cursorRay)
            {
                CompleteCommand();
                manager.MoveToState(new InsertDatumTargetToolInitialState(Window));
            }

            public override void StartClick(ILine cursorRay)
            {
                ProcessClick(cursorRay);
            }

            public override void Click(ILine cursorRay)
            {
                ProcessClick(cursorRay);
            }

            #region ICustomRender Members

            public bool Render(IGraphics render, double pixelSize, bool highLight)
            {
                return false;
            }

            #endregion
            #endregion

            #region ISelectionPostFilter
            /// <summary>
            /// Only faces that the helper accepts for the dragged target can be preselected. A null
            /// target is allowed, and anything else is rejected, including every element when no
            /// dragged target can be resolved.
            /// </summary>
            public bool IsValid(IEvaluation target, bool preselection)
            {
                if (target == null)
                    return true;

                var eval = Occurrence.GetMaster(manager.DraggedObject);
                if (eval == null)
                    return false;
                var dragged = eval.GetParentOrSelf<IDatumTarget>();
                if (dragged == null)
                    return false;
                var face = target as INominalFace;
                if (face == null)
                    return false;
                // The face and the dragged master target are handed to DatumTargetHelper to
                // decide.
                return DatumTargetHelper.IsNominalFaceValidForDatumTargetAttachment(face, dragged);
            }
            #endregion
        }
        #endregion

        /// <summary>
        /// Created lazily by NormalWorkflowManager. Members that read this field directly see null
        /// until that property has been accessed once.
        /// </summary>
        InsertDatumTargetWorkflowManager manager;
        /// <summary>
        /// Set only in the constructor, so the subscribe and unsubscribe branches in IsEnabled
        /// always see the same mode.
        /// </summary>
        InsertDatumTargetToolMode insertDatumTargetToolMode;
        /// <summary>
        /// Read only in callout-only mode, where it becomes the manager's attachment target.
        /// </summary>
        IDatumTarget selectedDatumTarget;

        #region IToolGuide
        /// <summary>
        /// Reading this creates the manager if needed and returns the current state's hint.
        /// </summary>
        string IHasToolHints.Hint
        {
            get
            {
                return ((IHasToolHints)NormalWorkflowManager).Hint;
            }
        }
        /// <summary>
        /// Forwards to the base interaction handler when it implements IToolGuide, not to the
        /// workflow manager.
        /// </summary>
        public void InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            if (InteractionHandler is IToolGuide g)
            {
                g.InitializeToolGuideDialog(dialog);
            }
        }

        public bool Locked => false;

        public event EventHandler Reset;
        public void ResetToolGuide()
        {
            if (this.Reset != null)
                Reset(this, EventArgs.Empty);
        }

        #endregion

        private InsertDatumTargetPlacementPanelGroup PlacementGroup
       {
            get { return placementGroup; }
        }
        /// <summary>
        /// The first read creates the manager with this tool as both handle site and owner. Every
        /// later read returns the same instance.
        /// </summary>
        public InsertDatumTargetWorkflowManager NormalWorkflowManager
        {
            get
            {
                if (manager == null)
                {
                    manager = new InsertDatumTargetWorkflowManager(Window, this, this);
                }
                return manager;
            }
        }
        public InsertDatumTargetToolMode ToolMode { get { return insertDatumTargetToolMode; } }
        /// <summary>
        /// The optional target is used only in callout-only mode.
        /// </summary>
        public InsertDatumTargetTool(IInteractionWindow window, InsertDatumTargetToolMode insertDatumTargetToolMode, IDatumTarget selectedDatumTarget = null)
            : base(window)
        {
            this.insertDatumTargetToolMode = insertDatumTargetToolMode;
            this.selectedDatumTarget = selectedDatumTarget;
            // A target that NominalHelper does not report as alive downgrades the mode to creating
            // both a target and a callout, so callout-only mode always has a live target to point
            // at.
            if (!NominalHelper.IsAlive(selectedDatumTarget))
            {
                this.insertDatumTargetToolMode = InsertDatumTargetToolMode.CreateNewDatumTargetAndCallout;
            }
        }

        /// <summary>
        /// The setter returns early when the value is unchanged, which keeps the command-event
        /// subscriptions from being added or removed twice.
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
                // This call creates the manager if needed and hands it the new enabled state
                // before any mode-specific setup runs.
                EnableHandler(NormalWorkflowManager, value);
                if (value)
                {
                    // we could initially be here because we had a call-out-only tool type. In that case we want to initialize the tool such that we are in a call-out only state
                    if (insertDatumTargetToolMode == InsertDatumTargetToolMode.CreateNewDatumTargetCalloutOnly)
                    {
                        // The field is set here because NormalWorkflowManager was read on the
                        // EnableHandler line. The attachment data is written just before the move,
                        // which then enters callout placement directly and skips the initial
                        // state.
                        this.manager.AttachmentTarget = selectedDatumTarget;
                        this.manager.AttachmentGeometry = InsertDatumTargetToolInitialState.GetAttachmentGeometry(selectedDatumTarget);
                        this.manager.MoveToState(new InsertDatumTargetToolPlaceCalloutState(Window));
                        // While active, a callout-only tool watches UI commands so that escape can
                        // be suppressed while a new plane is being chosen.
                        UICommandManager.Instance.CommandExecuting += OnCommandExecuting;
                        UICommandManager.Instance.CommandExecuted += OnCommandExecuted;
                    }
                }
                else
                {
                    // Unregisters the five option command handlers that InitializeToolOptions
                    // registered.
                    InitializeToolOptions(NormalWorkflowManager, false);
                    placementGroup?.Dispose();
                    placementGroup = null;
                    // Mirrors the subscription made on enable. The mode cannot change after
                    // construction, so the two always match.
                    if (insertDatumTargetToolMode == InsertDatumTargetToolMode.CreateNewDatumTargetCalloutOnly)
                    {
                        UICommandManager.Instance.CommandExecuting -= OnCommandExecuting;
                        UICommandManager.Instance.CommandExecuted -= OnCommandExecuted;
                    }
                }
            }
        }

        #region IHasToolOptions
        /// <summary>
        /// Only adds or removes the option command handlers, depending on enable.
        /// </summary>
        void InitializeToolOptions(InsertDatumTargetWorkflowManager manager, bool enable)
        {
            SetPanelCommandHandlers(enable);
        }
        /// <summary>
        /// Each named option command gets an Execute handler that writes the static target type and
        /// an Update handler that sets the checked mark. The same add flag registers or removes all
        /// five.
        /// </summary>
        private void SetPanelCommandHandlers(bool add)
        {
            UICommandHelper.SetCommandHandlers("InsertDatumTargetPointOption", new UICommandEventHandler(InsertDatumTargetPointOption_Execute), new EventHandler(InsertDatumTargetPointOption_Update), add);
            UICommandHelper.SetCommandHandlers("InsertDatumTargetCircularAreaOption", new UICommandEventHandler(InsertDatumTargetCircularAreaOption_Execute), new EventHandler(InsertDatumTargetCircularAreaOption_Update), add);
            UICommandHelper.SetCommandHandlers("InsertDatumTargetRectangularAreaOption", new UICommandEventHandler(InsertDatumTargetRectangularAreaOption_Execute), new EventHandler(InsertDatumTargetRectangularAreaOption_Update), add);
            UICommandHelper.SetCommandHandlers("InsertDatumTargetLineOption", new UICommandEventHandler(InsertDatumTargetLineOption_Execute), new EventHandler(InsertDatumTargetLineOption_Update), add);
            UICommandHelper.SetCommandHandlers("InsertDatumTargetAxisOption", new UICommandEventHandler(InsertDatumTargetAxisOption_Execute), new EventHandler(InsertDatumTargetAxisOption_Update), add);
        }

        /// <summary>
        /// The five Execute handlers differ only in the choice they store, and each does nothing
        /// while no placement group exists.
        /// </summary>
        private void InsertDatumTargetAxisOption_Execute(object sender, EventArgs e)
        {
            if (placementGroup == null)
                return;
            DatumTargetType = DatumTargetUserChoice.Axis;
        }

        /// <summary>
        /// The Update handlers show as checked the one option that matches the static choice, so
        /// exactly one of the five is checked at a time.
        /// </summary>
        private void InsertDatumTargetAxisOption_Update(object sender, EventArgs e)
        {
            UICommand cmd = (UICommand)sender;
            if (placementGroup == null)
                return;
            cmd.Checked = DatumTargetType == DatumTargetUserChoice.Axis;
        }

        private void InsertDatumTargetLineOption_Execute(object sender, EventArgs e)
        {
            if (placementGroup == null)
                return;
            DatumTargetType = DatumTargetUserChoice.Line;
        }

        private void InsertDatumTargetLineOption_Update(object sender, EventArgs e)
        {
            UICommand cmd = (UICommand)sender;
            if (placementGroup == null)
                return;
            cmd.Checked = DatumTargetType == DatumTargetUserChoice.Line;
        }

        private void InsertDatumTargetRectangularAreaOption_Execute(object sender, EventArgs e)
        {
            if (placementGroup == null)
                return;
            DatumTargetType = DatumTargetUserChoice.Rectangle;
        }

        private void InsertDatumTargetRectangularAreaOption_Update(object sender, EventArgs e)
        {
            UICommand cmd = (UICommand)sender;
            if (placementGroup == null)
                return;
            cmd.Checked = DatumTargetType == DatumTargetUserChoice.Rectangle;
        }

        private void InsertDatumTargetCircularAreaOption_Execute(object sender, EventArgs e)
        {
            if (placementGroup == null)
                return;
            DatumTargetType = DatumTargetUserChoice.Circle;
        }

        private void InsertDatumTargetCircularAreaOption_Update(object sender, EventArgs e)
        {
            UICommand cmd = (UICommand)sender;
            if (placementGroup == null)
                return;
            cmd.Checked = DatumTargetType == DatumTargetUserChoice.Circle;
        }

        private void InsertDatumTargetPointOption_Execute(object sender, EventArgs e)
        {
            if (placementGroup == null)
                return;
            DatumTargetType = DatumTargetUserChoice.Point;
        }

        private void InsertDatumTargetPointOption_Update(object sender, EventArgs e)
        {
            UICommand cmd = (UICommand)sender;
            if (placementGroup == null)
                return;
            cmd.Checked = DatumTargetType == DatumTargetUserChoice.Point;

        }
        #endregion

        public override bool UndoCancelsInteraction
        {
            get
            {
                return base.UndoCancelsInteraction;
            }
        }

        /// <summary>
        /// Without a manager there is nothing to cancel, so this returns false. Otherwise the
        /// request goes through the manager's escape handling, which IgnoreEscape can suppress.
        /// </summary>
        public override bool CancelInteraction()
        {
            if (manager == null)
                return false;
            return manager.ProcessEscape();
        }

        /// <summary>
        /// Display components and annotations are always selectable. Other types return null.
        /// </summary>
        bool? ICustomSelection.IsSelectionAllowed(CustomSelectionType customSelectionType)
        {
            switch (customSelectionType)
            {
                case CustomSelectionType.AllDisplayComponents:
                case CustomSelectionType.Annotation:
                    return true;
                // I-beam selection follows the current state: true in drag state and null in the
                // other two. It is false when no manager exists.
                case CustomSelectionType.IBeamsInModel:
                    if (manager != null)
                    {
                        return manager.CurrentState.PreselectionWhileDragging;
                    }
                    else
                    {
                        return false;
                    }
                default:
                    break;
            }
            return null;
        }

        public override void MenuOpening(MenuEventArgs e)
        {
            base.MenuOpening(e);

        }

        #region IContextMenu Members

        public bool Ignore
        {
            get { return false; }
        }

        #endregion
        #region IPropertiesProvidingHandler
        public event EventHandler PropertiesChanged;

        public virtual void OnPropertiesChanged(EventArgs e)
        {
            if (this.PropertiesChanged != null)
                this.PropertiesChanged(this, e);
        }

        #endregion

        /// <summary>
        /// The command is matched by instance with the one the manager returns for
        /// "SelectNewPlane". While it runs, escape is swallowed so the workflow is not escaped.
        /// </summary>
        private void OnCommandExecuting(object sender, EventArgs e)
        {
             UICommand command = sender as UICommand;
            if (command != null && command == UICommandManager.Instance.GetUICommand("SelectNewPlane"))
            {
                if (manager != null)
                    manager.IgnoreEscape = true;
            }               
        }
        /// <summary>
        /// Restores normal escape handling once the plane command has finished.
        /// </summary>
        private void OnCommandExecuted(object sender, EventArgs e)
        {
            UICommand command = sender as UICommand;
            if (command != null && command == UICommandManager.Instance.GetUICommand("SelectNewPlane"))
            {
                if (manager != null)
                    manager.IgnoreEscape = false;
            }               
        }
        /// <summary>
        /// In callout-only mode escape is suppressed during the base plane selection. The finally
        /// block resets the flag in every mode, even when the base throws, and it reads the manager
        /// field directly, so the manager must already exist.
        /// </summary>
        public override void SetPlane()
        {
            try
            {
                // Only callout-only mode needs this, since escaping the callout state in that mode
                // would cancel the whole tool.
                if (insertDatumTargetToolMode == InsertDatumTargetToolMode.CreateNewDatumTargetCalloutOnly)
                {
                    manager.IgnoreEscape = true;
                }
                base.SetPlane();
            }
            finally
            {
                // This sets false even if the flag was true before the call.
                manager.IgnoreEscape = false;

            }
        }

        /// <summary>
        /// Point is the first member, so it is the value the static DatumTargetType holds before
        /// any option command runs.
        /// </summary>
        public enum DatumTargetUserChoice
        {
            /// <summary>
            /// Ther user has chosen the type of target to be created. The default is a point
            /// </summary>
            Point,
            /// <summary>
            /// Circular area target
            /// </summary>
            Circle,
            /// <summary>
            /// Rectangular area target
            /// </summary>
            Rectangle,
            /// <summary>
            /// Line target
            /// </summary>
            Line,
            /// <summary>
            /// Axis target
            /// </summary>
            Axis,
        }

    }

}
