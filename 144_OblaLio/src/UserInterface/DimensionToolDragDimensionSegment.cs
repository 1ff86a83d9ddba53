using OblaLio.Annotations;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.SessionCore;
using OblaLio.Sketch;
using System;
using System.Windows.Forms;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Interaction handler to drag an extension line segment.
    /// </summary>
    public partial class DimensionTool : DynamicDatumTool, IHasExpandedHudViewModelInfo, IHasHudViewModelInfo, IHasToolOptions, IMiniToolbar, IJournalValidateClassProvider, ICustomSelection, IHasToolProperties, ITool, IToolGuide, IHasToolHints
    {
        /// <summary>
        /// Class that deals with the dragging of a jogged extension line segment of a dimension
        /// </summary>
        public class DimensionToolDragDimensionSegmentState : AbstractMouseInteractionHandler, IDimensionStateHandle, ICustomRender, IClickInteractionHandler, IMultipleClickInteractionHandler, IInteractionHandler, IDrag, IMouseHandler, ISelectionPostFilter
        {

            /// <summary>
            /// Set by Enter. Every handler below reads it, so none may run before Enter.
            /// </summary>
            DimensionTool.IDimensionWorkflowManager manager;
            OblaLio.Geometry.Point3D cursorPosition;
            OblaLio.Geometry.ILine currentCursorRay;

            #region IDimensionStateHandle Members
            /// <summary>
            /// Gets a value indicating whether this instance needs protection from disappearing plane.
            /// </summary>
            /// <value>
            ///   <c>true</c> if this instance needs protection from disappearing plane; otherwise, <c>false</c>.
            /// </value>
            public bool NeedsProtectionFromDisappearingPlane
            {
                get
                {
                    // This drag state returns false, unlike the creation states, which return
                    // true.
                    return false;
                }
            }

            /// <summary>
            /// Initializes a new instance of the <see cref="DimensionToolDragDimensionSegmentState"/> class.
            /// </summary>
            /// <param name="window">The window.</param>
            public DimensionToolDragDimensionSegmentState(IInteractionWindow window)
                : base(window) { }

            /// <summary>
            /// Called when [annotation plane and parent gone].
            /// </summary>
            public void OnAnnotationPlaneAndParentGone()
            {
                // The state is switched first and the command aborted afterwards. Abort below uses
                // the opposite order.
                manager.MoveToState(new DimensionToolLookForFirstReferenceState(this.Window));
                ((ISessionCore)Session.Current).AbortCommand(false, false);
            }

            /// <summary>
            /// Removes the rendering.
            /// </summary>
            public void RemoveRendering()
            {
                ((IHostWindow)this.Window).ActiveTool.RemoveHandle((IInteractionHandler)(this));
            }

            /// <summary>
            /// Adds the rendering.
            /// </summary>
            public void AddRendering()
            {
                ((IHostWindow)this.Window).ActiveTool.AddHandle((IInteractionHandler)(this));
            }

            /// <summary>
            /// Enters the specified manager.
            /// </summary>
            /// <param name="manager">The manager.</param>
            public void Enter(IDimensionWorkflowManager manager)
            {
                this.manager = manager;
                manager.FilterOnEnter(this);
            }

            /// <summary>
            /// Exits the specified manager.
            /// </summary>
            /// <param name="manager">The manager.</param>
            public void Exit(IDimensionWorkflowManager manager)
            {
                manager.FilterOnExit(this);
                this.RemoveRendering();
            }

            #endregion

            #region IMouseInteractionHandler Members

            /// <summary>
            /// Similar of StartClick, Click and DClick events, but at the state where the annotation doesn't cares about the other clicks
            /// </summary>
            /// <param name="e">Integration mouse event arguments</param>
            /// <returns>Boolean that indicates that the event has been processed here (cancels other subscribers of the MouseClick event)</returns>
            public override bool DoubleClick(MouseEventArgs e)
            {
                // Any further click during the drag cancels it instead of being taken as a pick.
                this.Abort();
                return true;
            }

            /// <summary>
            /// Deals with mouse clicks
            /// </summary>
            /// <param name="cursorRay">Ray emmited from the mouse position, projecting the 3D space to the 2D window used in the signature.</param>
            public override void StartClick(ILine cursorRay)
            {
                this.Abort();
            }

            /// <summary>
            /// Deals with mouse click down
            /// </summary>
            /// <param name="cursorRay">Ray emmited from the mouse position, projecting the 3D space to the 2D window used in the signature.</param>
            public override void MouseDown(ILine cursorRay)
            {
                // Each press and move re-applies a whole ModifyDimensionCommand, so the preview
                // always follows the current cursor.
                this.Refresh(cursorRay);
            }

            /// <summary>
            /// Handles the mouse move event.
            /// </summary>
            /// <param name="cursorRay">Ray emmited from the mouse position, projecting the 3D space to the 2D window used in the signature.</param>
            public override bool MouseMoved(ILine cursorRay)
            {
                this.Refresh(cursorRay);
                // Returning false leaves the move event open to other handlers.
                return false;
            }

            /// <summary>
            /// A mouse button was released after having previously have been pressed simultaneously with the beginning of a drag operation, and a potential operation is giving. 
            /// </summary>
            /// <param name="cursorRay">Ray emmited from the mouse position, projecting the 3D space to the 2D window used in the signature.</param>
            public override void EndDrag(ILine cursorRay)
            {
                this.CompleteSegmentMovement();
            }

            /// <summary>
            /// Annoulces that the esc key was pressed so the drag operation should be cancelled
            /// </summary>
            /// <returns>Boolean if the key has been processed by the annotation module, on this case 'false' to release</returns>
            public override bool AbortMouseOperation()
            {
                return base.AbortMouseOperation();
            }

            #endregion

            #region Private methods
            /// <summary>
            /// Updates the and refresh states for cursor movements
            /// </summary>
            /// <param name="cursorRay">Windows position for 2D mouse position free in the windows</param>
            private void Refresh(OblaLio.Geometry.ILine cursorRay)
            {
                this.UpdateCursorPoint(cursorRay);
                this.ApplyCommand();

                // Removing and re-adding the handle makes the host pick up the updated rendering.
                this.RemoveRendering();
                this.AddRendering();
            }

            /// <summary>
            /// Aborts the comand.
            /// </summary>
            private void Abort()
            {
                ((ISessionCore)Session.Current).AbortCommand(false, false);
                this.GotoInitialState();
            }

            /// <summary>
            /// Gotoes the initial state.
            /// </summary>
            private void GotoInitialState()
            {
                // DraggedNote is cleared so the first-reference state starts without drag
                // leftovers.
                manager.DraggedNote = null;
                manager.MoveToState(new DimensionToolLookForFirstReferenceState(this.Window));
            }

            /// <summary>
            /// Completes the segment movement.
            /// </summary>
            private void CompleteSegmentMovement()
            {
                // If completion fails the state is kept, so the user can keep dragging or press
                // Esc.
                if (this.CompleteCommand())
                {
                    this.GotoInitialState();
                }
            }

            /// <summary>
            /// Drags the extension line segment.
            /// </summary>
            /// <param name="cmd">The command.</param>
            /// <param name="tmpcmd">The TMPCMD.</param>
            private void DragDimensionExtensionLineSegment(ModifyDimensionCommand cmd, ref CreateDimensionCommand tmpcmd)
            {
                // DraggedJogSegment must already be set by the state that entered here. Its
                // grandparent is the owning dimension.
                IDimensionPresentation presentation = manager.DraggedJogSegment.Parent.Parent;

                ILinearDimensionDisplay linear = presentation.CalculateUntrimmedDisplay() as ILinearDimensionDisplay;

                // Only a linear dimension with a valid untrimmed display can have its jogs moved.
                // Otherwise the presentation is left unchanged.
                if (linear == null || !linear.IsValid)
                {
                    return;
                }

                // The offset is the total cursor travel since the first projected pick point, not
                // the step since the last move.
                Vector vector = this.cursorPosition - manager.FirstProjectedPickPoint;

                // Segment endpoint index N lies between jog N-1 and jog N (1-based), stored in
                // array slots N-2 and N-1. Example: endpoint index 3 moves jogs 2 and 3, slots 1
                // and 2.
                int jogIndex = manager.DraggedSegmentEndPointIndex - 1;
                int nextJogIndex = manager.DraggedSegmentEndPointIndex;

                // A jogIndex of 0 means the segment starts at the extension line origin, which is
                // not a jog and cannot be moved.
                if (jogIndex == 0)
                {
                    return;
                }

                bool isStartExtension = manager.DraggedJogSegment.IsStartExtension;
                Point3D currentPoint;
                Point3D nextPoint = Point3D.Origin;
                if (!presentation.TryGetJogLocation(isStartExtension, jogIndex - 1, out currentPoint))
                {
                    return;
                }

                int numberOfExtensionJogs = isStartExtension ? presentation.StartExtensionLineJogArray.Length : presentation.EndExtensionLineJogArray.Length;
                bool hasNextJogPoint = false;
                // A next jog exists only while nextJogIndex is at most the jog count. Example:
                // with 2 jogs and endpoint index 3, nextJogIndex 3 is not below 3, so only jog 2
                // moves.
                if (nextJogIndex < numberOfExtensionJogs + 1)
                {
                    if (!presentation.TryGetJogLocation(isStartExtension, nextJogIndex - 1, out nextPoint))
                    {
                        return;
                    }

                    hasNextJogPoint = true;
                }

                Vector currentJogVector;
                // Both jog points are shifted by the same offset, so the segment moves parallel to
                // itself. Each point is then turned back into a jog vector against the linear
                // display.
                if (!AnnotationGeometryHelper.TryGetExtensionJogVector(isStartExtension, linear, currentPoint + vector, out currentJogVector))
                {
                    return;
                }

                Vector nextJogVector = Vector.Zero;
                if (hasNextJogPoint
                    && !AnnotationGeometryHelper.TryGetExtensionJogVector(isStartExtension, linear, nextPoint + vector, out nextJogVector))
                {
                    return;
                }

                presentation.ChangeJogVector(isStartExtension, jogIndex - 1, currentJogVector);
                if (hasNextJogPoint)
                {
                    presentation.ChangeJogVector(isStartExtension, nextJogIndex - 1, nextJogVector);
                }

                // Update runs once, only after both jog vectors are written.
                presentation.Update();
            }

            /// <summary>
            /// Applies the command.
            /// </summary>
            /// <returns></returns>
            private bool ApplyCommand()
            {
                return this.Window.Session.ApplyCommand(new ModifyDimensionCommand(this.Window, DragDimensionExtensionLineSegment, OblaLio.Properties.Resources.DragDimensionExtensionSegment));
            }

            /// <summary>
            /// Completes the command.
            /// </summary>
            /// <returns></returns>
            private bool CompleteCommand()
            {
                // CompleteCommand runs only when the final apply succeeded; the && short-circuits
                // otherwise.
                return this.ApplyCommand() && this.Window.Session.CompleteCommand(false, false);
            }

            /// <summary>
            /// Updates the cursor point.
            /// </summary>
            /// <param name="ray">The line collection.</param>
            private void UpdateCursorPoint(OblaLio.Geometry.ILine ray)
            {
                if (ray == null)
                {
                    // A null ray falls back to the active view's current cursor ray.
                    ray = Window.ActiveView.CursorRay.Ray;
                }

                // The cursor is projected into the dragged dimension's own annotation plane. A ray
                // that misses the plane leaves cursorPosition as it was.
                if (new OblaLio.Geometry.Plane(LeaderHelper.GetAnnotationPlaneFromEvaluation(manager.DraggedJogSegment.Parent.Parent)).TryGetPointInPlane(ray, out var projected))
                    this.cursorPosition = projected;
                this.currentCursorRay = ray;
            }
            #endregion

            #region IDimensionStateHandle Members

            /// <summary>
            /// Proccess escape key
            /// </summary>
            /// <returns>If the view reset key is processed</returns>
            public override bool ProcessEscape()
            {
                this.Abort();
                return true;
            }

            /// <summary>
            /// Gets a value indicating whether this instance can accept handle messages.
            /// </summary>
            /// <value>
            ///   <c>true</c> if this instance can accept handle messages; otherwise, <c>false</c>.
            /// </value>
            public bool CanAcceptHandleMessages
            {
                get
                {
                    return false;
                }
            }

            /// <summary>
            /// For rendering transient messages
            /// </summary>
            /// <param name="render">For passing the graphic to not persistent rendering</param>
            /// <param name="pixelSize">View size</param>
            /// <param name="highLight">If the object shall be highlighted or not</param>
            /// <returns>Rendering have finished</returns>
            public bool Render(OblaLio.IGraphics render, double pixelSize, bool highLight)
            {
                return false;
            }

            /// <summary>
            /// Check if transient preview handler should accept each selected element (highlight or receive preselect call).
            /// </summary>
            /// <param name="target">Evaluated target (potential element)</param>
            /// <param name="preselection">If it is preselecting or selecting</param>
            /// <returns>If the element should be accepted (highlight) in the view.</returns>
            public bool IsValid(OblaLio.IEvaluation target, bool preselection)
            {
                // Rejecting every target keeps hover and pick from interfering with the drag.
                return false;
            }
            #endregion
        }
    }
}
