using OblaLio.Annotations;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Journal;
using OblaLio.SessionCore;
using OblaLio.Sketch;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Tool that deals with single diameter dimension creation by dragging the pointer instead of single clicking it.
    /// <para>This is useful for panning the camera.</para>
    /// </summary>
    public partial class DimensionTool : DynamicDatumTool, IHasExpandedHudViewModelInfo, IHasHudViewModelInfo, IHasToolOptions, IMiniToolbar, IJournalValidateClassProvider, ICustomSelection, IHasToolProperties, ITool, IToolGuide, IHasToolHints
    {
        /// <summary>
        /// Tool that deals with single diameter dimension creation by dragging the pointer instead of single clicking it.
        /// <para>This is useful for panning the camera.</para>
        /// </summary>
        public class DimensionToolCreateSinglePickDimensionByDragging : AbstractMouseInteractionHandler, IDimensionStateHandle, ICustomRender, IClickInteractionHandler, IMultipleClickInteractionHandler, IInteractionHandler, IDrag, IMouseHandler, ISelectionPostFilter
        {
            /// <summary>
            /// The manager. This is useful for controlling the tool stack
            /// </summary>
            private DimensionTool.IDimensionWorkflowManager manager;

            /// <summary>
            /// The cursor position relative to the datum plane shown on cursor intersection.
            /// </summary>
            private Point3D cursorPosition;


            #region IDimensionState Members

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
                    // This state returns true, unlike the segment drag state.
                    return true;
                }
            }


            /// <summary>
            /// Initializes a new instance of the <see cref="DimensionToolCreateSinglePickDimensionByDragging"/> class.
            /// </summary>
            /// <param name="window">The window.</param>
            public DimensionToolCreateSinglePickDimensionByDragging(IInteractionWindow window)
                : base(window) { }



            /// <summary>
            /// Called when [annotation plane and parent gone].
            /// </summary>
            public void OnAnnotationPlaneAndParentGone()
            {
                manager.MoveToState(new DimensionToolLookForFirstReferenceState(this.Window));
                ((ISessionCore)Session.Current).AbortCommand(false, false);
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
                // Exit does not remove any rendering, because this state never adds a handle.
                manager.FilterOnExit(this);
            }

            #endregion

            #region IMouseInteractionHandler Members

            /// <summary>
            /// <para>Similar of StartClick, Click and DClick events, but at the state where the annotation doesn't cares about the other clicks.</para>
            /// </summary>
            /// <param name="e">Integration mouse event arguments</param>
            /// <returns>Boolean that indicates that the event has been processed here (cancels other subscribers of the MouseClick event)</returns>
            public override bool DoubleClick(MouseEventArgs e)
            {
                // Any click or double click during the drag cancels creation and returns to the
                // first state.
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
            /// Deals with mouse click down.
            /// </summary>
            /// <param name="cursorRay">Ray emmited from the mouse position, projecting the 3D space to the 2D window used in the signature.</param>
            public override void MouseDown(ILine cursorRay)
            {
                this.Refresh(cursorRay);
            }

            /// <summary>
            /// Handles the mouse move event.
            /// </summary>
            /// <param name="cursorRay">Ray emmited from the mouse position, projecting the 3D space to the 2D window used in the signature.</param>
            public override bool MouseMoved(ILine cursorRay)
            {
                this.Refresh(cursorRay);
                // Returning true marks the move as handled here.
                return true;
            }

            /// <summary>
            /// Handles the mouse up event.
            /// </summary>
            /// <param name="cursorRay">The cursor ray.</param>
            public override void EndDrag(ILine cursorRay)
            {
                this.CompleteDiameterDimensionCreation();
            }
            #endregion

            #region Private methods
            /// <summary>
            /// Updates the and refresh states for cursor movements.
            /// </summary>
            /// <param name="cursorRay">Windows position for 2D mouse position free in the windows.</param>
            private void Refresh(ILine cursorRay)
            {
                this.UpdateCursorPoint(cursorRay);
                IDimensionPresentation dimPresent;
                // The preview apply skips validation, and its result is ignored because an
                // intermediate cursor position may not form a valid dimension.
                ApplyCommand(true, out dimPresent);
            }

            /// <summary>
            /// This method is called by mouse and keyboard actions, for abort the current dimension CreateDimensionCommand
            /// </summary>
            private void Abort()
            {

                ((ISessionCore)Session.Current).AbortCommand(false, false);
                GotoInitialState();
            }

            /// <summary>
            /// Moves the tool to the first state.
            /// </summary>
            private void GotoInitialState()
            {
                manager.DraggedNote = null;
                manager.MoveToState(new DimensionToolLookForFirstReferenceState(this.Window));

            }

            /// <summary>
            /// Completes the diameter dimension creation.
            /// </summary>
            private void CompleteDiameterDimensionCreation()
            {
                if (this.CompleteCommand())
                {
                    this.GotoInitialState();
                }
            }

            /// <summary>
            /// Applies the command for creating the diameter dimension.
            /// </summary>
            /// <param name="skipValidation">if set to <c>true</c> will skip the validation.</param>
            /// <returns>Boolean indicating if the command is successfully applied or not.</returns>
            private bool ApplyCommand(bool skipValidation, out IDimensionPresentation dimPresent)
            {
                dimPresent = null;

                // Without an annotation plane and parent nothing can be placed. The method returns
                // false with dimPresent left null.
                if (!manager.AnnotationPlaneAndParentAvailable)
                {
                    return false;
                }

                // The empty pool is passed by ref so the one-reference helper can replace it.
                ICollection<DerivedGeometryPickResult> pool = OblaLio.Collections.EmptyCollection<DerivedGeometryPickResult>.Default;
                return DimensionUIHelper.ApplyCreateDimensionCommandForOneReference(
                    false,
                    skipValidation,
                    this.Window,
                    manager.TryGetAnnotationParent(),
                    manager.TryGetAnnotationPlane(),
                    this.Window.Object,
                    manager.FirstPickedEvaluation,
                    cursorPosition,
                    manager,
                    manager.DimensionOrientation,
                    false,
                    ref pool,
                    out dimPresent);
            }

            /// <summary>
            /// Completes the command.
            /// </summary>
            /// <returns>Boolean indicatin if the command is successfully completed or not.</returns>
            private bool CompleteCommand()
            {
                bool success = false;

                // Without the SuperSketcher license the root part is made active for the creation
                // and restored afterwards.
                if (!License.Instance.IsSuperSketcherEnabled)
                {
                    manager.SetActivePartRootPart();
                }

                IDimensionPresentation dimPresent;
                // The final apply runs with validation, unlike the preview in Refresh.
                if (this.ApplyCommand(false, out dimPresent))
                {
                    success = this.Window.Session.CompleteCommand(false, false);
                    if (success)
                    {
                        // The last created dimension is recorded, and properties refreshed, only
                        // on success.
                        manager.LastCreatedDimensionPresentation = dimPresent;
                        manager.Tool.FireOnPropertiesChanged();
                    }
                }

                // RestoreActivePart is called here whatever the license. The second-reference
                // state restores only when unlicensed.
                manager.RestoreActivePart();

                return success;
            }

            /// <summary>
            /// Updates the cursor point.
            /// </summary>
            /// <param name="ray">The ray.</param>
            private void UpdateCursorPoint(ILine ray)
            {
                // Assumes an annotation plane exists; a ray that misses it leaves cursorPosition
                // as it was.
                if (manager.TryGetAnnotationPlane().TryGetPointInPlane(ray, out var projected))
                    this.cursorPosition = projected;
            }
            #endregion


            // IDimensionStateHandle Members

            /// <summary>
            /// Proccess escape key
            /// </summary>
            /// <returns>If the view reset key is processed</returns>
            public override bool ProcessEscape()
            {
                ((ISessionCore)Session.Current).AbortCommand(false, false);
                // Escape behaves exactly like Abort.
                GotoInitialState();
                return true;
            }

            #region IHandle Members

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

            #endregion

            #region ICustomRender Members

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
                return false;
            }
            #endregion
        }
    }
}
