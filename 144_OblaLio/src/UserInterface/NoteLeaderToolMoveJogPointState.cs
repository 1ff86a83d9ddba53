/*
 * Drives the interactive move of the jog point named by manager.JogLeaderPoint, as a state that
 * the leader workflow manager enters and exits. Enter registers the state as a selection
 * post-filter and finds the leader, its annotation plane and, when it has one, the parent
 * annotation with its handle box and connect tag. Each drag step projects the cursor onto the
 * plane and, for a shoulder point, may switch the connect tag to the opposite side. It then snaps
 * to nearby jog points and applies a ModifyAnnotationCommand. A release or second click completes
 * the command and returns to the initial state; Escape or loss of the plane aborts it.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using OblaLio.Geometry;
using OblaLio.Annotations;
using OblaLio.Commands;
using OblaLio.Collections;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// jog point move state
    /// </summary>
    class NoteLeaderToolMoveJogPointState : AbstractMouseInteractionHandler, IUIHandleState, ISelectionPostFilter, ICustomRender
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

        public bool? PreselectionWhileDragging => null;

        public NoteLeaderToolMoveJogPointState(IInteractionWindow window)
            : base(window)
        {
        }

        public void RemoveRendering()
        {
            ((IHandleSite)Window.ActiveTool).RemoveHandle(this);
        }

        public void AddRendering()
        {
            ((IHandleSite)Window.ActiveTool).AddHandle(this);
        }

        /// <summary>
        /// A press before any click marks a press-drag. Once a click has turned the gesture into
        /// click-move-click (isClickDrag), later presses leave isInDragMode false, so plain mouse
        /// moves keep moving the point.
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
        /// Trace: press sets isInDragMode; the first click clears it and sets isClickDrag, so the
        /// point follows moves with no button held. The next press leaves isInDragMode false, so
        /// the following click commits the move and removes the handle.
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
                CompleteJogMovement();
                RemoveRendering();
            }
        }

        /// <summary>
        /// StartClick and Click share the same two-step click handling.
        /// </summary>
        public override void StartClick(ILine cursorRay)
        {
            ProcessClick(cursorRay);
        }

        public override void Click(ILine cursorRay)
        {
            ProcessClick(cursorRay);
        }
        
        /// <summary>
        /// Fills the parent fields. With no IAnnotation parent, it resolves the annotation behind
        /// an external terminal point that refers to a derived point on an annotation, and returns
        /// without setting the handle box, tags or inner point. DoDrag then skips tag switching,
        /// because annotationTag is unset.
        /// </summary>
        private void TryGetParentAnnotation()
        {
            while (true)
            {
                parentAnnotation = leader.GetParent<IAnnotation>();
                if (object.Equals(parentAnnotation, null))
                {
                    if (LeaderHelper.TryFindParentPoint(leader, out parentTerminalLeaderPoint))
                    {
                        IExternalTerminalLeaderPoint externalTerminalLeaderPoint = parentTerminalLeaderPoint as IExternalTerminalLeaderPoint;
                        if (!object.Equals(externalTerminalLeaderPoint, null))
                        {
                            IDerivedPointOnAnnotation externalConnectData = externalTerminalLeaderPoint.PointReference as IDerivedPointOnAnnotation;
                            if (!object.Equals(externalConnectData, null))
                            {
                                parentAnnotation = externalConnectData.AnnotationMoniker.Resolve(leader.Context);
                            }
                        }
                    }
                    return;
                }
                // The first note handle box child is taken. The tag read from the parent terminal
                // point seeds currentTag and annotationTagWithSameSide, and its inner point
                // becomes the base for the gesture tests.
                var children = parentAnnotation.GetChildren<INoteHandleBox>();
                parentHandleBox = CollectionHelper.GetFirstMember(children);
                LeaderHelper.TryFindParentPoint(leader, out parentTerminalLeaderPoint);
                annotationTag = LeaderHelper.TryGetTagFromParentPoint(parentTerminalLeaderPoint);
                currentTag = annotationTag;
                annotationTagWithSameSide = annotationTag;
                parentAnnotation.TryEvaluateInnerPoint(annotationTag, out annotationTagInnerPoint);
                break;
            }
        }

        public void Enter(ILeaderWorkflowManager manager)
        {
            while (true)
            {
                // Pushed here and popped in Exit, so IsValid filters selection only while this
                // state is active.
                Window.PushSelectionPostFilter(this);
                this.manager = manager;
                this.leader = manager.JogLeaderPoint.GetParent<ILeader>();
                // Only a StartShoulderLeaderPoint enables tag switching, the inside-note preview
                // and its rendering.
                isDraggingShoulderPoint = manager.JogLeaderPoint is StartShoulderLeaderPoint;
                annotationPlane = LeaderHelper.GetLeaderAnnotationPlane(leader);

                // Falls back to the manager's plane when the leader yields none.
                if (object.Equals(annotationPlane, null))
                {
                    annotationPlane = manager.TryGetAnnotationPlane();
                }

                TryGetParentAnnotation();

                break;
            }
        }

        public void Exit(ILeaderWorkflowManager manager)
        {
            // Clearing the single selection is queued with BeginInvoke, so it runs later on the
            // view's UI thread rather than inside the state change.
            Window.PopSelectionPostFilter(this);
            RemoveRendering();

            Window.ActiveView.BeginInvoke((MethodInvoker)delegate
            {
                (Window.RootContext as IHasSelection).SingleSelection = null;
            });
        }

        /// <summary>
        /// Compares the direction from basePoint to currentPoint with the surface normal at tag;
        /// LeaderHelper.GetDirectionOrientation decides whether the two agree.
        /// </summary>
        private bool IsCurrentGestureSame(IAnnotationConnectPointTag tag, Point3D basePoint, Point3D currentPoint)
        {
            Direction vec = (currentPoint - basePoint).Direction;
            Direction surfaceVec;
            parentAnnotation.TryEvaluateNormal(tag, out surfaceVec);
            return LeaderHelper.GetDirectionOrientation(vec, surfaceVec);
        }

        /// <summary>
        /// The inside-note preview is shown only when the handle allows an underline preview at
        /// this tag and the gesture test from the tag's inner point returns false.
        /// </summary>
        private bool PreviewInsideNote(IAnnotationConnectPointTag tag, ICursorRay ray, INoteHandleBox handleBox, Point3D tagInnerPoint, Point3D currentPoint)
        {
            if (!NoteLeaderHandle.CanPreviewUnderline(tag, ray, handleBox))
            {
                return false;
            }

            if (!IsCurrentGestureSame(tag, tagInnerPoint, currentPoint))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Works from the fields annotationTag and currentTag. Without an opposite-side tag, the
        /// original tag is kept. While currentTag is not yet the opposite tag, the result switches
        /// to it once the gesture from its inner point agrees with its normal. After switching, it
        /// goes back to annotationTag once the gesture agrees with that tag's normal. In every
        /// other case currentTag stays.
        /// </summary>
        private IAnnotationConnectPointTag ChangeConnectPointTag(IAnnotationConnectPointTag tag, ICursorRay ray, INoteHandleBox handleBox, Point3D tagInnerPoint, Point3D currentPoint)
        {
            while (true)
            {
                IAnnotationConnectPointTag oppositeSideTag = LeaderHelper.GetOppositeSideTag(annotationTag);

                if (object.Equals(oppositeSideTag, null))
                {
                    return annotationTag;
                }

                Point3D tagEvalResult;

                if (!oppositeSideTag.Equals(currentTag))
                {
                    parentAnnotation.TryEvaluateInnerPoint(oppositeSideTag, out tagEvalResult);
                    if (IsCurrentGestureSame(oppositeSideTag, tagEvalResult, currentPoint))
                    {
                        return oppositeSideTag;
                    }
                }
                else
                {
                    parentAnnotation.TryEvaluateInnerPoint(annotationTag, out tagEvalResult);
                    if (IsCurrentGestureSame(annotationTag, tagEvalResult, currentPoint))
                    {
                        return annotationTag;
                    }
                }

                break;
            }

            //No valid tag found!
            return currentTag;
        }

        /// <summary>
        /// Projects the ray onto the annotation plane into cursorPt, which DoSnapping inside
        /// ApplyCommand may then replace with a snap point.
        /// </summary>
        private void DoDrag(ICursorRay cursorRay)
        {
            while (true)
            {
                annotationPlane.TryGetPointInPlane(cursorRay.Ray, out cursorPt);

                if (isDraggingShoulderPoint && !object.Equals(annotationTag, null) && !object.Equals(parentHandleBox, null))
                {
                    //Find the proper tag to use.
                    currentTag = this.ChangeConnectPointTag(annotationTag, cursorRay, parentHandleBox, annotationTagInnerPoint, cursorPt);

                    // The preview test always uses the original annotationTag and its inner point,
                    // not the tag just chosen.
                    previewMode = this.PreviewInsideNote(annotationTag, cursorRay, parentHandleBox, annotationTagInnerPoint, cursorPt);
                }

                ApplyCommand(cursorRay.Ray);
                // Removing and re-adding the handle re-registers it with the tool after each
                // update.
                RemoveRendering();
                AddRendering();

                break;
            }
        }

        /// <summary>
        /// Stores the ray for MouseMoved and CompleteJogMovement. During a press-drag, moves are
        /// handled only through MouseMoved; in click-drag mode each move drags the point.
        /// </summary>
        public override void OnMouseMove(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
            this.cursorRay = cursorRay;
            if (isInDragMode)
            {
                return;
            }
            DoDrag(cursorRay);
        }

        /// <summary>
        /// Uses the ICursorRay stored by OnMouseMove rather than the ILine argument, and does
        /// nothing before the first OnMouseMove. Always returns false.
        /// </summary>
        public override bool MouseMoved(ILine cursorRay)
        {
            if (!object.Equals(this.cursorRay, null))
            {
                DoDrag(this.cursorRay);
            }
            
            return false;
        }

        /// <summary>
        /// Releasing a press-drag commits the move after the base handling.
        /// </summary>
        public override void EndDrag(ILine cursorRay)
        {
            base.EndDrag(cursorRay);

            CompleteJogMovement();
            RemoveRendering();
        }

        /// <summary>
        /// Draws the rubber-band preview only when the last DoDrag set previewMode for a shoulder
        /// point; otherwise it returns false.
        /// </summary>
        public bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            return (this.previewMode && this.isDraggingShoulderPoint && NoteLeaderHandle.RenderRubberbandPreviewInsideNote(render, pixelSize, highLight, parentAnnotation, annotationTag, cursorPt));
        }

        /// <summary>
        /// Gathers candidates: the other jog points of this leader, plus jog points of sibling
        /// leaders under the parent annotation whose start terminator attaches on the same side.
        /// The nearest candidate within the hit radius replaces cursorPt. Example: radius 5 with
        /// candidates at distances 3 and 4 gives the one at 3; with 6 and 7, nothing snaps.
        /// </summary>
        private void DoSnapping(ILine cursorRay)
        {
            while (true)
            {
                double hitRadius = Window.ActiveView.CalculateHitRadius(cursorRay);

                ITextConnectPointTag textConnectPointTag = currentTag as ITextConnectPointTag;

                List<Point3D> snapPts = new List<Point3D>();

                foreach (IAbstractJogLeaderPoint jogPoint in leader.GetChildren<IAbstractJogLeaderPoint>())
                {
                    // The dragged point is excluded so it cannot snap onto itself.
                    if (!ReferenceEquals(jogPoint, manager.JogLeaderPoint))
                    {
                        snapPts.Add(jogPoint.Location);
                    }
                }

                if (!object.Equals(parentAnnotation, null))
                {
                    foreach (ILeader otherLeader in parentAnnotation.GetChildren<ILeader>())
                    {
                        if (!ReferenceEquals(leader, otherLeader))
                        {
                            bool isValid = false;

                            // A sibling counts as same side if its tag is on the same text edge as
                            // currentTag, when both are text tags, or if it equals the original
                            // tag.
                            if (LeaderHelper.IsParentTerminalPoint(otherLeader.StartTerminator, out IAnnotationConnectPointTag tag))
                            {
                                if (!object.Equals(textConnectPointTag, null))
                                {
                                    ITextConnectPointTag otherTextConnectPointTag = tag as ITextConnectPointTag;
                                    if (!object.Equals(otherTextConnectPointTag, null) && otherTextConnectPointTag.Edge == textConnectPointTag.Edge)
                                    {
                                        isValid = true;
                                    }
                                }

                                if (!object.Equals(annotationTagWithSameSide, null) && tag.Equals(annotationTagWithSameSide))
                                {
                                    isValid = true;
                                }

                                if (isValid)
                                {
                                    foreach (IAbstractJogLeaderPoint jogPoint in otherLeader.GetChildren<IAbstractJogLeaderPoint>())
                                    {
                                        if (!ReferenceEquals(jogPoint, manager.JogLeaderPoint))
                                        {
                                            snapPts.Add(jogPoint.Location);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                
                Point3D? nearestSnapPt = null;

                double nearestDist = Double.MaxValue;

                foreach (Point3D snapPt in snapPts)
                {
                    // Distance is measured from the candidate to its projection on the cursor ray,
                    // so a point hidden behind the cursor along the view line still snaps.
                    double dist = (snapPt - cursorRay.ProjectPoint(snapPt).Point).Magnitude;

                    // Strict less-than keeps the first candidate when two lie at equal distance.
                    if (dist <= hitRadius && dist < nearestDist)
                    {
                        nearestDist = dist;
                        nearestSnapPt = snapPt;
                    }
                }

                if (nearestSnapPt.HasValue)
                {
                    cursorPt = nearestSnapPt.Value;
                }

                break;
            }
        }

        private void ApplyCommand(ILine cursorRay)
        {
            while (true)
            {
                DoSnapping(cursorRay);

                // The lambda captures this, so it reads currentTag and cursorPt as they are when
                // the command runs its action.
                ModifyAnnotationDelegate setAction = (ModifyAnnotationCommand cmd) =>
                {
                    while (true)
                    {
                        if (!object.Equals(currentTag, null))
                        {
                            // When the terminal point cannot be modified, the action returns
                            // before the jog point is moved too.
                            if (!this.manager.CanModifyObject(parentTerminalLeaderPoint))
                            {
                                return;
                            }

                            LeaderHelper.TryChangeParentConnectTag(parentTerminalLeaderPoint, currentTag);
                        }

                        if (!this.manager.CanModifyObject(this.manager.JogLeaderPoint))
                        {
                            return;
                        }

                        this.manager.JogLeaderPoint.TrySetPoint(cursorPt);
                        return;
                    }
                };

                ModifyAnnotationCommand command = new ModifyAnnotationCommand(Window, setAction, OblaLio.Properties.Resources.MoveLeaderJogPoint);
                Window.Session.ApplyCommand(command);

                break;
            }
        }

        /// <summary>
        /// Applies one last update from the given ray, then completes the session command. Always
        /// returns true.
        /// </summary>
        private bool CompleteCommand(ILine cursorRay)
        {
            ApplyCommand(cursorRay);
            Window.Session.CompleteCommand();
            return true;
        }

        private void CompleteJogMovement()
        {
            while (true)
            {
                // cursorRay is the last ray from OnMouseMove. If a click arrives before any move,
                // it is null here and no command has been applied, so there is nothing to complete.
                if (!object.Equals(cursorRay, null))
                {
                    this.CompleteCommand(cursorRay.Ray);
                }
                // Both branches return to the initial state; a nested workflow also leaves its
                // nesting afterwards.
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
        /// Both branches go to the initial state and abort the command; the result is false when
        /// nested and true otherwise.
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
                    Session.Current.AbortCommand();
                    return true;
                }
            }
       }

        /// <summary>
        /// As post-filter, lets through only an empty target or jog leader points.
        /// </summary>
        public bool IsValid(IEvaluation target, bool preselection)
        {
            if (object.Equals(target, null))
            {
                return true;
            }

            if (target is IAbstractJogLeaderPoint)
            {
                return true;
            }

            return false;
        }

        ILeaderWorkflowManager manager;
        Point3D cursorPt;
        /// <summary>
        /// Latest ray from OnMouseMove; null until the first move.
        /// </summary>
        ICursorRay cursorRay;
        bool isInDragMode;
        /// <summary>
        /// isInDragMode marks a press-drag before the first click; isClickDrag marks that the
        /// gesture has become click-move-click.
        /// </summary>
        bool isClickDrag;
        
        ILeader leader;
        /// <summary>
        /// annotationTag is the tag on entry; currentTag is the tag chosen for the latest cursor
        /// position.
        /// </summary>
        IAnnotationConnectPointTag annotationTag;
        IAnnotationConnectPointTag annotationTagWithSameSide;
       
        IAnnotation parentAnnotation;
        INoteHandleBox parentHandleBox;
        Point3D annotationTagInnerPoint;
        ITerminalLeaderPoint parentTerminalLeaderPoint;
        IAnnotationConnectPointTag currentTag;
        bool isDraggingShoulderPoint = false;
        bool previewMode;
        IPlane annotationPlane;
    }
}
