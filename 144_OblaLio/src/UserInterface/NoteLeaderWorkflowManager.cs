#pragma warning restore 1591
#region Using directives

using System.Windows.Forms;
using OblaLio.Annotations;
using OblaLio.Commands;
using OblaLio.Geometry;

#endregion

namespace OblaLio.UserInterface
{
    internal partial class NoteLeaderWorkflowManager : AbstractMouseInteractionHandler, ICustomRender, ILeaderWorkflowManager, IToolManager
    {
        /// <summary>
        /// Active interaction state; every mouse, click and escape event below is forwarded to it,
        /// so it must be non-null once the handler is enabled or any event dereferences null.
        /// </summary>
        private IUIHandleState currentState;

        private IUIHandleState previousState;

        private ISegment geometryReference;

        private IAnnotation explicitAnnotationContext;

        private TagReference selectedTag;

        private Point3D pointOnGeometry;

        private IDerivedPointGeometry derivedEndPointGeometry;

        private IDerivedPointGeometry derivedStartPointGeometry;

        private ITerminalLeaderPoint terminalLeaderPoint;

        private ITerminalLeaderPoint parentTerminalLeaderPoint;

        private IAbstractJogLeaderPoint jogLeaderPoint;

        private IPart saveCurrentPart;

        private readonly IHandleSite handleSite;

        private bool calledAutoScale;

        /// <summary>
        /// The interface setters are empty on purpose of this class: state changes go through
        /// MoveToState so Exit and Enter are sent, and assigning through IToolManager has no
        /// effect.
        /// </summary>
        IToolInternalState IToolManager.CurrentState
        {
            get => CurrentState;
            set {}
        }

        IToolInternalState IToolManager.PreviousState
        {
            get => PreviousState;
            set {}
        }

        /// <summary>
        /// Changes which interaction state handles mouse interactions.
        /// If we are currently in an interaction state, send a Leave notification to our current state.
        /// Send the CurrentState an Enter notification, regardless of whether it's a new state or not.
        /// </summary>
        public IUIHandleState CurrentState
        {
            get => currentState;
            set => currentState = value;
        }

        public IUIHandleState PreviousState
        {
            get => previousState;
            set => previousState = value;
        }

        /// <summary>
        /// Set the new interaction state for mouse handling,
        /// sending the Leave and Enter notifications as required.
        /// </summary>
        /// <param name="newState">The new interaction state.</param>
        public void MoveToState(IUIHandleState newState)
        {
            if (CurrentState != null)
            {
                // Tell our current state that it's being left
                CurrentState.Exit(this);
            }

            // Recorded before the assignment so PreviousState holds the state just left; if
            // newState is the same object, PreviousState equals CurrentState.
            PreviousState = CurrentState;

            // Update our current state to the new value
            CurrentState = newState;

            // Tell our current (new) state it's been entered
            newState.Enter(this);
        }

        /// <summary>
        /// Gets or sets a value indicating whether this handler is enabled.
        /// A disabled handler does not take part in mouse interactions.
        /// If we become enabled, we will also enter the current interaction state if there is one.
        /// If we become disabled, we will exit the current interaction state if there is one.
        /// </summary>
        public override bool IsEnabled
        {
            get => base.IsEnabled;
            set
            {
                // Set our enabled property
                base.IsEnabled = value;

                // Move to current state, to signify whether we are now enabled or not
                if (CurrentState == null)
                {
                    // With no state yet, the initial state is created and entered whatever the new
                    // value is, so setting IsEnabled to false on a fresh handler still enters a
                    // state.
                    MoveToState(new NoteLeaderToolInitialState(Window));
                }
                else
                {
                    if (value)
                    {
                        // Enter and Exit are sent again on each toggle, even if the value has not
                        // changed, so states should tolerate repeated Enter or Exit calls.
                        CurrentState.Enter(this);
                    }
                    else
                    {
                        CurrentState.Exit(this);
                    }
                }

                // The window is autoscaled only on the first enable of this instance; later
                // enables leave the view alone.
                if (value && !calledAutoScale)
                {
                    Autoscale3DWindowCommand.JournalInvoke(Window);
                    calledAutoScale = true;
                }
            }
        }

        private Point3D firstPickPoint = Point3D.Origin;
        /// <summary>
        /// -1 means no polyline segment is being dragged; the leader TryCreate passes the real
        /// index once a segment is hit.
        /// </summary>
        private int draggedSegmentEndPointIndex = -1;
        private ILeader draggedLeader;

        public NoteLeaderWorkflowManager(IInteractionWindow window, IHandleSite handleSite) : base(window)
        {
            this.handleSite = handleSite;
        }

        public static NoteLeaderWorkflowManager TryCreate(IInteractionWindow window, ITerminalLeaderPoint draggedPoint)
        {
            if (window == null || draggedPoint == null)
            {
                return null;
            }

            // A parent terminal point that belongs to a welding symbol is not edited here, so no
            // manager is created for it.
            if (draggedPoint is IParentTerminalLeaderPoint && draggedPoint.GetParent<IWeldingSymbol>() != null)
            {
                return null;
            }

            return new NoteLeaderWorkflowManager(window, draggedPoint);
        }

        public static NoteLeaderWorkflowManager TryCreate(IInteractionWindow window, IAbstractJogLeaderPoint jogPoint)
        {
            if (window == null || jogPoint == null)
            {
                return null;
            }

            return new NoteLeaderWorkflowManager(window, jogPoint);
        }
            

        /// <summary>
        /// The active tool of the host window is cast to IHandleSite, so this constructor needs a
        /// window whose active tool implements it or the cast throws.
        /// </summary>
        private NoteLeaderWorkflowManager(IInteractionWindow window, IAbstractJogLeaderPoint jogPoint) : this(window,(IHandleSite)((IHostWindow)window).ActiveTool)
        {
            JogLeaderPoint = jogPoint;
            // The jog point becomes the single selection before the move state is entered, so that
            // state sees it as selected from its first Enter.
            CurrentContext.SingleSelection = jogPoint;
            MoveToState(new NoteLeaderToolMoveJogPointState(window));
        }

        /// <summary>
        /// A terminal point dragged from outside the tool: the parent terminal point and the start
        /// terminator move with the parent-point drag state, any other terminal point with the
        /// ordinary point move (as the initial state chooses). The point becomes the single
        /// selection first.
        /// </summary>
        private NoteLeaderWorkflowManager(IInteractionWindow window, ITerminalLeaderPoint draggedPoint) : this(window, (IHandleSite)((IHostWindow)window).ActiveTool)
        {
            CurrentContext.SingleSelection = draggedPoint;
            ILeader parent = ((IAnnotationLeaderPoint)draggedPoint).Parent;
            if (draggedPoint is IParentTerminalLeaderPoint || (parent != null && draggedPoint == parent.StartTerminator))
            {
                ParentTerminalLeaderPoint = draggedPoint;
                MoveToState(new NoteLeaderToolDragLeaderParentPointState(window));
            }
            else
            {
                TerminalLeaderPoint = draggedPoint;
                MoveToState(new NoteLeaderToolMoveLeaderPointState(window));
            }
        }

        /// <summary>
        /// A leader segment dragged from outside the tool: the segment move state starts from the
        /// press ray (its point on the annotation plane is the first pick point) and then takes the
        /// current ray, as the initial state starts it.
        /// </summary>
        private NoteLeaderWorkflowManager(IInteractionWindow window, ILeader leader, ILine ray, ILine firstRay, Point3D annotationPoint, int draggedSegmentEndPointIndex) : this(window, (IHandleSite)((IHostWindow)window).ActiveTool)
        {
            DraggedLeader = leader;
            DraggedSegmentEndPointIndex = draggedSegmentEndPointIndex;
            FirstPickPoint = annotationPoint;
            MoveToState(new NoteLeaderToolMoveSegmentPointState(window));
            ((IInteractionHandler)CurrentState).MouseDown(firstRay);
            ((IInteractionHandler)CurrentState).MouseMoved(ray);
        }

        public static NoteLeaderWorkflowManager TryCreate(IInteractionWindow window, ILeader leader, ILine ray, ILine firstRay)
        {
            if (window == null || leader == null || ray == null || firstRay == null)
            {
                return null;
            }

            GraphicsScene view = ((IHostWindow)window).ActiveView;
            if (view == null)
            {
                return null;
            }

            IPlane annotationPlane = LeaderHelper.GetLeaderAnnotationPlane(leader);
            if (annotationPlane == null)
            {
                return null;
            }

            // The first ray must cross the annotation plane; a ray parallel to it yields no pick
            // point and no manager.
            if (!annotationPlane.TryGetPointInPlane(firstRay, out Point3D annotationPoint))
            {
                return null;
            }

            double hitRadius = view.CalculateHitRadius(firstRay);
            LineStyleHelper.GetEffectiveOverrideLineWeight(LineWeight.Thin, leader, view.VisualOverrides, null, false, out double effectiveLineWeight, out double? effectiveDashSize, out double effectiveVectorWeight);
            double? lineWeight = effectiveLineWeight;
            // A zero effective line weight is passed on as null rather than 0, leaving the segment
            // hit test to use only the hit radius.
            if (Accuracy.LengthIsZero(effectiveLineWeight))
            {
                lineWeight = null;
            }

            // A manager is made only when the first ray hits a segment of the leader polyline; the
            // index returned is the end point of that segment.
            if (
                NoteLeaderTool.TryGetPolylineSegmentInformation(firstRay, view.ScreenDirZ, hitRadius, lineWeight, annotationPlane, leader.GetPolyline(), out int draggedSegmentEndPointIndex, out Point3D closestPoint))
            {
                return new NoteLeaderWorkflowManager(window, leader, ray, firstRay, annotationPoint, draggedSegmentEndPointIndex);
            }

            return null;
        }

        public int DraggedSegmentEndPointIndex
        {
            get => draggedSegmentEndPointIndex;
            set => draggedSegmentEndPointIndex = value;
        }

        public ILeader DraggedLeader
        {
            get => draggedLeader;
            set => draggedLeader = value;
        }

        public Point3D FirstPickPoint
        {
            get => firstPickPoint;
            set => firstPickPoint = value;
        }

        public IHandleSite HandleSite => handleSite;

        public override bool UpdateSelectionFirst => true;

        /// <summary>
        /// Changes the current part in the window to the root part if it can be found.
        /// Note that RestoreActivePart must always be called when finished with it.
        /// If the part cannot be set, the active part remains unchanged.
        /// </summary>
        public void SetActivePartRootPart()
        {
            // The current part is saved in saveCurrentPart so RestoreActivePart can put it back;
            // when the root part cannot be set nothing changes.
            CurrentPartHelper.TrySetCurrentPartRootPart((IHostWindow) Window, out saveCurrentPart);
        }

        public void RestoreActivePart()
        {
            // Does nothing when no part was saved, and the saved part is not cleared, so a second
            // call restores it again.
            if (saveCurrentPart != null)
            {
                CurrentPartHelper.SetCurrentPart((IHostWindow) Window, saveCurrentPart);
            }
        }

        public bool AnnotationPlaneAndParentAvailable
        {
            get
            {
                return DynamicDatumTool.TryGetAnnotationPlaneAndParent(this.Window, out IFramedEvaluation _, out IPlane _);
            }
        }

        public bool CheckAnnotationPlaneAndParentAvailable()
        {
            // Only states that flag themselves as needing it are told the annotation plane or
            // parent has gone; they then get no mouse event for this call.
            if (!AnnotationPlaneAndParentAvailable && this.CurrentState.NeedsProtectionFromDisappearingPlane)
            {
                this.CurrentState.OnAnnotationPlaneAndParentGone();
                return false;
            }
            return true;
        }

        public bool CanModifyObject(IEvaluation eval)
        {
            return NoteLeaderTool.CanModifyObject(Window, eval);
        }

        public IPlane TryGetAnnotationPlane()
        {
            IPlane plane = DynamicDatumTool.GetAnnotationPlane(base.Window);
            if (plane == null)
            {
                // Falls back to the XY plane, so callers never get null despite the Try prefix.
                return Plane.PlaneXY;
            }
            return plane;
        }

        public IFramedEvaluation TryGetAnnotationParent()
        {
            return DynamicDatumTool.GetAnnotationParentAsFramed(base.Window, true);
        }

        public void ClearDatumPlane()
        {
            Window.ActiveDatum = null;
        }

        public ITerminalLeaderPoint TerminalLeaderPoint
        {
            get => terminalLeaderPoint;
            set => terminalLeaderPoint = value;
        }

        public ITerminalLeaderPoint ParentTerminalLeaderPoint
        {
            get => parentTerminalLeaderPoint;
            set => parentTerminalLeaderPoint = value;
        }

        public IDerivedPointGeometry DerivedEndPointGeometry
        {
            get => derivedEndPointGeometry;
            set => derivedEndPointGeometry = value;
        }

        public IDerivedPointGeometry DerivedStartPointGeometry
        {
            get => derivedStartPointGeometry;
            set => derivedStartPointGeometry = value;
        }

        public void ExitNested()
        {
            Window.PopTool();
        }

        public Point3D PointOnGeometry
        {
            get => pointOnGeometry;
            set => pointOnGeometry = value;
        }

        public TagReference SelectedAnnotationTag
        {
            get => selectedTag;
            set => selectedTag = value;
        }

        public bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            return false;
        }

        public void Reset()
        {
            TerminalLeaderPoint = null;
            ParentTerminalLeaderPoint = null;
            JogLeaderPoint = null;
            DraggedLeader = null;
            DerivedEndPointGeometry = null;
            DerivedStartPointGeometry = null;
            GeometryReference = null;

            // Reset leaves ExplicitAnnotationContext, PointOnGeometry and FirstPickPoint
            // untouched, so IsNested survives a reset.
            SelectedAnnotationTag = null;
        }

        public IAnnotation ExplicitAnnotationContext
        {
            get => explicitAnnotationContext;
            set
            {
                // Null is ignored, so once set the context cannot be cleared and IsNested stays
                // true for the life of this manager.
                if (value == null)
                {
                    return;
                }
                explicitAnnotationContext = value;
            }
        }

        public ISegment GeometryReference
        {
            get => geometryReference;
            set => geometryReference = value;
        }

        public bool IsNested => explicitAnnotationContext != null;

        public IAbstractJogLeaderPoint JogLeaderPoint
        {
            get => jogLeaderPoint;
            set => jogLeaderPoint = value;
        }

        #region Mouse handling

        public override bool ProcessEscape()
        {
            // The state handles Escape first; the plane check runs afterwards so a state that left
            // the plane behind is notified, and the state's result is returned unchanged.
            bool value = CurrentState.ProcessEscape();
            this.CheckAnnotationPlaneAndParentAvailable();
            return value;
        }

        /// <summary>
        /// Handles mouse-move events.  Delegates to the CurrentState.
        /// If the mouse handler is disabled, will not forward the events to the CurrentState.
        /// </summary>
        /// <param name="eventArgs">The native event args for the event.</param>
        /// <param name="cursorRay">The mouse-pointer view-projection.</param>
        public override void OnMouseMove(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
            // Middle-button moves are left to the view for panning and never reach the state, not
            // even for the plane check.
            if (eventArgs != null && eventArgs.Button == MouseButtons.Middle)
            {
                // let the view handle the panning that will occur
                return;
            }
            if (!CheckAnnotationPlaneAndParentAvailable()) { return; }
            CurrentState.OnMouseMove(eventArgs, cursorRay);
        }

        public override void StartClick(ILine cursorRay)
        {
            if (!CheckAnnotationPlaneAndParentAvailable()) { return; }
            CurrentState.StartClick(cursorRay);
        }

        public override void Click(ILine cursorRay)
        {
            if (!CheckAnnotationPlaneAndParentAvailable()) { return; }
            CurrentState.Click(cursorRay);
        }

        public override void MouseDown(ILine cursorRay)
        {
            if (!CheckAnnotationPlaneAndParentAvailable()) { return; }

            // Base handling runs before the state sees the press, here and in EndDrag,
            // AbortMouseOperation and DoubleClick.
            base.MouseDown(cursorRay);
            CurrentState.MouseDown(cursorRay);
        }

        public override bool AbortMouseOperation()
        {
            if (!CheckAnnotationPlaneAndParentAvailable()) { return false; }

            base.AbortMouseOperation();

            return CurrentState.AbortMouseOperation();
        }

        public override bool MouseMoved(ILine cursorRay)
        {
            if (!CheckAnnotationPlaneAndParentAvailable()) { return false; }
            return CurrentState.MouseMoved(cursorRay);
        }

        public override void EndDrag(ILine cursorRay)
        {
            if (!CheckAnnotationPlaneAndParentAvailable()) { return; }

            base.EndDrag(cursorRay);
            CurrentState.EndDrag(cursorRay);
        }

        public override bool DoubleClick(MouseEventArgs e)
        {
            if (!CheckAnnotationPlaneAndParentAvailable()) { return false; }

            base.DoubleClick(e);
            // The base result is discarded; only the state decides whether the double click was
            // handled.
            return CurrentState.DoubleClick(e);
        }

        #endregion
    }
}
