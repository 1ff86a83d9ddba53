/*
 * Drives the interactive move of a leader's terminal point, manager.TerminalLeaderPoint, as a
 * state of the leader workflow manager. Each update projects the cursor onto the annotation plane,
 * or takes the preselected hit point when it lies on something other than this leader. When the
 * preselection yields derived point geometry, it applies a ModifyAnnotationCommand that attaches
 * the terminal point there and re-projects the leader's jog points onto its plane. A release or
 * second click completes the command and returns the manager to the initial state.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using OblaLio.Geometry;
using OblaLio.Annotations;
using OblaLio.Commands;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// leader end point move state
    /// </summary>
    class NoteLeaderToolMoveLeaderPointState : AbstractMouseInteractionHandler, IUIHandleState, ISelectionPostFilter, ICustomRender
    {
        public bool NeedsProtectionFromDisappearingPlane => false;

        /// <summary>
        /// Moves to the initial tool state first, then aborts the session's current command.
        /// </summary>
        public void OnAnnotationPlaneAndParentGone()
        {
            manager.MoveToState(new NoteLeaderToolInitialState(Window));
            Session.Current.AbortCommand();
        }

        public bool CanAcceptHandleMessages => false;

        /// <summary>
        /// True from Enter until Exit, false before Enter and after Exit.
        /// </summary>
        public bool? PreselectionWhileDragging => this.preSelectionWhileDragging;

        /// <summary>
        /// Resolved on each access from the manager's terminal point; null before Enter or when the
        /// manager has no terminal point.
        /// </summary>
        private ILeader Leader
        {
            get
            {
                if (object.Equals(manager, null))
                {
                    return null;
                }

                ITerminalLeaderPoint point = manager.TerminalLeaderPoint;

                if (object.Equals(point, null))
                {
                    return null;
                }

                return point.GetParent<ILeader>();
            }
        }

        public NoteLeaderToolMoveLeaderPointState(IInteractionWindow window)
            : base(window)
        {
        }

        public void Enter(ILeaderWorkflowManager manager)
        {
            while (true)
            {
                this.manager = manager;
                // Preselection stays active during the drag because UpdateCursorPoint and the
                // geometry factory read CurrentContext preselection.
                this.preSelectionWhileDragging = true;
                Window.PushSelectionPostFilter(this);

                ILeader leader = this.Leader;
                annotationPlane = LeaderHelper.GetLeaderAnnotationPlane(leader);

                if (object.Equals(annotationPlane, null))
                {
                    annotationPlane = manager.TryGetAnnotationPlane();
                }

                break;
            }
        }

        /// <summary>
        /// Reverses Enter's flag and post-filter. The selection clear is queued with BeginInvoke
        /// onto the view's thread.
        /// </summary>
        public void Exit(ILeaderWorkflowManager manager)
        {
            while (true)
            {
                this.preSelectionWhileDragging = false;
                Window.PopSelectionPostFilter(this);

                Window.ActiveView.BeginInvoke((MethodInvoker)delegate
                {
                    (Window.RootContext as IHasSelection).SingleSelection = null;
                });

                break;
            }
        }

        /// <summary>
        /// The plane point is the default. A non-empty preselection hit replaces it with the hit's
        /// approximate point unless the target is the leader itself or something the leader is
        /// parent of, which keeps the end from attaching to its own leader. With no leader or a
        /// null target, the hit is used.
        /// </summary>
        private void UpdateCursorPoint(ILine ray)
        {
            while (true)
            {
                annotationPlane.TryGetPointInPlane(ray, out cursorPt);

                if (object.Equals(CurrentContext.PreselectionHit, null))
                {
                    break;
                }

                if (!CurrentContext.PreselectionHit.IsEmpty)
                {
                    IEvaluation target = CurrentContext.PreselectionHit.TargetEvaluation;
                    ILeader leader = Leader;
                    if (!ReferenceEquals(target, leader) && (ReferenceEquals(leader, null) || object.Equals(target, null) || !EvaluationHelper.IsParentOf(leader, target)))
                    {
                        cursorPt = CurrentContext.PreselectionHit.ApproximatePoint;
                    }
                }

                break;
            }
        }

        /// <summary>
        /// Updates the point on every move but applies only in click-drag mode; during a
        /// press-drag, MouseMoved applies.
        /// </summary>
        public override void OnMouseMove(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
            this.cursorRay = cursorRay;
            UpdateCursorPoint(cursorRay.Ray);
            if (!isInDragMode)
            {
                ApplyCommand();
            }
        }

        public override bool MouseMoved(ILine cursorRay)
        {
            UpdateCursorPoint(cursorRay);
            ApplyCommand();
            return false;
        }

        public override void EndDrag(ILine cursorRay)
        {
            base.EndDrag(cursorRay);
            CompletePointMovement(cursorRay);
        }

        public bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            return false;
        }

        /// <summary>
        /// The factory result decides whether ApplyCommand does anything at all.
        /// </summary>
        private IDerivedPointGeometry TryGetExternalConnectGeometry()
        {
            return DerivedPointGeometryFactory.TryCreatePointGeometry(CurrentContext.Preselection, cursorPt);
        }

        /// <summary>
        /// With no geometry, nothing is applied and false is returned. Otherwise the action
        /// attaches the terminal point, re-projects each jog point onto the leader's plane as
        /// evaluated after the attach, and returns true.
        /// </summary>
        private bool ApplyCommand()
        {
            while (true)
            {
                IDerivedPointGeometry externalConnect = TryGetExternalConnectGeometry();

                if (!object.Equals(externalConnect, null))
                {
                    ModifyAnnotationDelegate setAction = (ModifyAnnotationCommand cmd) =>
                    {
                        if (!manager.CanModifyObject(manager.TerminalLeaderPoint))
                        {
                            return;
                        }

                        ILeader leader = Leader;

                        LeaderHelper.TrySetExternalTerminalPoint(manager.TerminalLeaderPoint, externalConnect);

                        IPlane plane = LeaderHelper.GetLeaderAnnotationPlane(leader);

                        foreach (IJogLeaderPoint jogPoint in leader.GetChildren<IJogLeaderPoint>())
                        {
                            Point3D ptProject = plane.ProjectPoint(jogPoint.Location).Point;
                            jogPoint.TrySetPoint(ptProject);
                        }

                        IWeldingSymbol weldSymbol = leader.Parent as IWeldingSymbol;

                        if (!object.Equals(weldSymbol, null))
                        {
                            // Assigns Frame its own current value, which runs its setter again
                            // after the leader changed.
                            weldSymbol.Frame = weldSymbol.Frame;
                        }
                        else
                        {
                            IDatumFeatureSymbol datumSymbol = leader.Parent as IDatumFeatureSymbol;
                            if (!object.Equals(datumSymbol, null))
                            {
                                datumSymbol.Frame = datumSymbol.Frame;
                            }
                        }
                    };

                    ModifyAnnotationCommand command = new ModifyAnnotationCommand(Window, setAction, OblaLio.Properties.Resources.MoveLeaderPoint);
                    Window.Session.ApplyCommand(command);

                    return true;
                }

                break;
            }
            
            return false;
        }

        /// <summary>
        /// Applies one last update, which may do nothing when no geometry is found, then completes
        /// the session command.
        /// </summary>
        private bool CompleteCommand()
        {
            ApplyCommand();
            Window.Session.CompleteCommand();
            return true;
        }

        /// <summary>
        /// Same gesture rule as the jog state: a press before any click starts a press-drag, and
        /// presses after the first click leave isInDragMode false.
        /// </summary>
        public override void MouseDown(ILine cursorRay)
        {
            if (!isClickDrag)
            {
                isInDragMode = true;
            }

            base.MouseDown(cursorRay);
        }

        /// <summary>
        /// Recomputes the point from the final ray before completing, then returns to the initial
        /// state, leaving the nesting when nested.
        /// </summary>
        private void CompletePointMovement(ILine cursorRay)
        {
            while (true)
            {
                UpdateCursorPoint(cursorRay);
                CompleteCommand();

                if (manager.IsNested)
                {
                    manager.MoveToState(new NoteLeaderToolInitialState(Window));
                    manager.ExitNested();
                }
                else
                {
                    manager.MoveToState(new NoteLeaderToolInitialState(Window));
                }

                break;
            }
        }

        /// <summary>
        /// The first click of a press-drag switches to click-drag mode; a later click commits the
        /// move.
        /// </summary>
        private void ProcessClick(ILine cursorRay)
        {
            if (isInDragMode)
            {
                isInDragMode = false;
                isClickDrag = true;
            }
            else
            {
                CompletePointMovement(cursorRay);
            }
        }

        public override void StartClick(ILine cursorRay)
        {
            ProcessClick(cursorRay);
        }

        public override void Click(ILine cursorRay)
        {
            ProcessClick(cursorRay);
        }

        /// <summary>
        /// Both branches go to the initial state; the result is false when nested and true
        /// otherwise.
        /// </summary>
        public override bool ProcessEscape()
        {
            while (true)
            {
                if (manager.IsNested)
                {
                    manager.MoveToState(new NoteLeaderToolInitialState(Window));
                    Session.Current.AbortCommand();
                    return false;
                }
                else
                {
                    manager.MoveToState(new NoteLeaderToolInitialState(Window));
                    return true;
                }
            }
        }

        public bool IsVisible => true;

        /// <summary>
        /// As post-filter, accepts an empty target, terminal leader points, notes and any target
        /// the derived point factory accepts.
        /// </summary>
        public bool IsValid(IEvaluation target, bool preselection)
        {
            if (object.Equals(target, null))
            {
                return true;
            }

            if(target is ITerminalLeaderPoint)
            {
                return true;
            }

            if(target is INote)
            {
                return true;
            }

            return DerivedPointGeometryFactory.IsValid(target);
        }

        ILeaderWorkflowManager manager;
        /// <summary>
        /// Latest ray from OnMouseMove; it is stored but not read by the rest of this class.
        /// </summary>
        ICursorRay cursorRay;
        Point3D cursorPt;
        bool isInDragMode;
        bool isClickDrag;
        IPlane annotationPlane;
        bool preSelectionWhileDragging;
    }
}
