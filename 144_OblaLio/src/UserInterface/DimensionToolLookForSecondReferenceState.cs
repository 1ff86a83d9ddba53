using OblaLio.Annotations;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.SessionCore;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Class that deals with two pick dimension creation.
    /// </summary>
    public partial class DimensionTool : DynamicDatumTool, IHasExpandedHudViewModelInfo, IHasHudViewModelInfo, IHasToolOptions, IMiniToolbar, IJournalValidateClassProvider, ICustomSelection, IHasToolProperties, ITool, IToolGuide, IHasToolHints
    {
        /// <summary>
        /// Waits for the second reference. On each move or hover change it previews either a
        /// one-reference dimension (nothing hovered) or a two-reference one. A click then completes
        /// the dimension, starts over with a virtual sharp or line segment as first reference, or
        /// moves on to placement.
        /// </summary>
        public class DimensionToolLookForSecondReferenceState : AbstractMouseInteractionHandler, IDimensionStateHandle, ICustomRender, IClickInteractionHandler, IMultipleClickInteractionHandler, IInteractionHandler, IDrag, IMouseHandler, ISelectionPostFilter
        {
            /// <summary>
            /// <para>The manager. This is useful to call upper methods in the tool/hudViewModel stack.</para>
            /// <para>A reference of the IDimensionWorkflowManager Class is created, named manager, in the begining.
            /// Along the following states it will be referenced and accessed in order to receive and keep information
            /// between states, for rebuilding, in case of an abort, to the initial state.</para>
            /// </summary>
            IDimensionWorkflowManager manager;

            /// <summary>
            /// The cursor position relative to the datum plane shown on cursor intersection.
            /// </summary>
            Point3D cursorPosition;
            private ILine cursorRay;
            /// <summary>
            /// Records which branch ApplyCommand took last; ProcessClick reads it to decide whether
            /// to finish at once.
            /// </summary>
            private bool lastCommandIsSinglePick;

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
                    return true;
                }
            }

            /// <summary>
            /// Initializes a new instance of the <see cref="DimensionToolLookForSecondReferenceState"/> class.
            /// </summary>
            /// <param name="window">The window.</param>
            public DimensionToolLookForSecondReferenceState(IInteractionWindow window)
                : base(window)
            {
            }

            /// <summary>
            /// Sets the future state machine.
            /// </summary>
            public void OnAnnotationPlaneAndParentGone()
            {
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
                // Clears any second pick left over from an earlier pass.
                manager.SecondPickedEvaluation = null;
                manager.FilterOnEnter(this);
                // Lets the preview refresh when the hovered item changes without a mouse move.
                // Exit must unsubscribe, or the handler would keep running for a dead state.
                this.Window.PreselectionChanged += Window_PreselectionChanged;
                // Forces an idle pass so the preselection, and thus the preview, is evaluated
                // right after entering.
                System.Windows.Forms.Application.RaiseIdle(ForcedIdleEventArgs.Empty);
            }

            private void Window_PreselectionChanged(object sender, EventArgs e)
            {
                // The annotation plane was deleted  
                if (!this.manager.AnnotationPlaneAndParentAvailable)
                {
                    return;
                }

                // cursorRay is null until the first move. UpdateSecondProjectedPickPoint then
                // falls back to the view's cursor ray.
                this.UpdateSecondProjectedPickPoint(cursorRay);
                this.Refresh();
            }

            /// <summary>
            /// Exits the specified manager.
            /// </summary>
            /// <param name="manager">The manager.</param>
            public void Exit(IDimensionWorkflowManager manager)
            {
                manager.FilterOnExit(this);
                this.Window.PreselectionChanged -= Window_PreselectionChanged;
                RemoveRendering();
            }

            #endregion

            #region Private methods
            /// <summary>
            /// Updates the and refresh states for cursor movements.
            /// </summary>
            private void Refresh()
            {
                IDimensionPresentation dimPresent;
                IVirtualSharpPresentation virtualSharpCreated;

                ICollection<DerivedGeometryPickResult> virtualSharpPool;
                LineSegment previewSegment;
                DerivedGeometryPickResult? previewResult;
                ICollection<DerivedGeometryPickResult> outputSecondPool;

                this.ApplyCommand(true, manager.SkipNextApplyCommand, out dimPresent, out virtualSharpCreated, out virtualSharpPool, out previewSegment, out previewResult, out outputSecondPool);
                // Slot 0 holds the hover preview segment. Slot 1 holds the stored picked segment,
                // and slot 2 the segment handed to placement.
                manager.PreviewVirtualSegments[0] = previewSegment;
                manager.LineSegmentPickRes = previewResult;
            
                this.RemoveRendering();
                this.AddRendering();
            }

            /// <summary>
            /// Applies the command.
            /// </summary>
            /// <param name="skipValidation">if set to <c>true</c> [skip validation].</param>
            /// <param name="dimPresent">The dim present.</param>
            /// <param name="virtualSharpCreated">The virtual sharp created.</param>
            /// <param name="virtualSharpPool">The virtual sharp pool.</param>
            /// <param name="previewSegment">The preview segment.</param>
            /// <param name="lineSegmentPickRes">The line segment pick res.</param>
            /// <param name="outputSecondPool">The output second pool.</param>
            /// <returns></returns>
            private bool ApplyCommand(bool skipValidation, bool skipAll, out IDimensionPresentation dimPresent, out IVirtualSharpPresentation virtualSharpCreated, out ICollection<DerivedGeometryPickResult> virtualSharpPool, out LineSegment previewSegment, out DerivedGeometryPickResult? lineSegmentPickRes, out ICollection<DerivedGeometryPickResult> outputSecondPool)
            {
                virtualSharpPool = OblaLio.Collections.EmptyCollection<DerivedGeometryPickResult>.Default;
                virtualSharpCreated = null;
                dimPresent = null;
                previewSegment = null;
                lineSegmentPickRes = null;
                outputSecondPool = OblaLio.Collections.EmptyCollection<DerivedGeometryPickResult>.Default;

                if (!this.manager.AnnotationPlaneAndParentAvailable)
                {
                    return false;
                }

                var annotationParent = this.manager.TryGetAnnotationParent();
                var annotationPlane = this.manager.TryGetAnnotationPlane();

                ICollection<DerivedGeometryPickResult> pool = OblaLio.Collections.EmptyCollection<DerivedGeometryPickResult>.Default;

                // The one-reference path is tried only when nothing is hovered. If something is
                // hovered or that path fails, the two-reference path runs with FirstPool and the
                // preselection.
                if (this.CurrentContext.Preselection == null && DimensionUIHelper.ApplyCreateDimensionCommandForOneReference(
                    true,
                    skipValidation,
                    this.Window,
                    annotationParent,
                    annotationPlane,
                    this.Window.Object,
                    manager.FirstPickedEvaluation,
                    cursorPosition,
                    manager,
                    manager.DimensionOrientation,
                    false,
                    ref pool,
                    out dimPresent))
                {
                    lastCommandIsSinglePick = true;
                    return true;
                }
                else
                {
                    lastCommandIsSinglePick = false;
                    return DimensionUIHelper.ApplyCreateDimensionCommandForTwoReferences(
                        skipValidation,
                        this.Window,
                        manager,
                        this.Window.Object,
                        manager.FirstPool,
                        OblaLio.Collections.EmptyCollection<DerivedGeometryPickResult>.Default,
                        this.CurrentContext.Preselection,
                        null,
                        null,
                        annotationParent,
                        annotationPlane,
                        this.cursorPosition,
                        this.cursorRay,
                        true,
                        this.manager.DimensionOrientation,
                        this.manager.FirstRefOrientation,
                        this.manager.SecondRefOrientation,
                        out dimPresent,
                        out virtualSharpCreated,
                        out virtualSharpPool,
                        out previewSegment,
                        out lineSegmentPickRes,
                        out outputSecondPool);
                }
            }

            public override void OnMouseMove(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
            {
                this.UpdateCursorPoint(cursorRay.Ray);
                Refresh();
            }

            /// <summary>
            /// Completes the command.
            /// <para>If the current command creation a virtual sharp, generates a new CreateDimensionCommand that creates it.</para>
            /// </summary>
            /// <param name="vsPresentation">The created virtual sharp, if any.</param>
            /// <param name="vsPool">Pick pool of the created virtual sharp, if necessary.</param>
            /// <returns>Boolean indicatin if the command was successfully completed or not.</returns>
            private bool CompleteCommand(
                                                    out IVirtualSharpPresentation vsPresentation,
                                                    out ICollection<DerivedGeometryPickResult> vsPool)
            {
                bool success = false;
                vsPresentation = null;

                if (!License.Instance.IsSuperSketcherEnabled)
                {
                    manager.SetActivePartRootPart();
                }

                IDimensionPresentation dimPresentation;
                LineSegment segment;
                DerivedGeometryPickResult? prevRes;
                ICollection<DerivedGeometryPickResult> outputSecondPool;

                bool properlyApplied = this.ApplyCommand(
                                                                                 false,
                                                                                 false,
                                                                                 out dimPresentation, 
                                                                                 out vsPresentation, 
                                                                                 out vsPool, 
                                                                                 out segment, 
                                                                                 out prevRes, 
                                                                                 out outputSecondPool);

                if (properlyApplied)
                {
                    success = this.Window.Session.CompleteCommand(false, false);
                    if (success)
                    {
                        manager.LastCreatedDimensionPresentation = dimPresentation;
                        manager.Tool.FireOnPropertiesChanged();
                    }
                }

                // Restore only when unlicensed, matching the SetActivePartRootPart above.
                if (!License.Instance.IsSuperSketcherEnabled)
                {
                    manager.RestoreActivePart();
                }
                return success;
            }

            /// <summary>
            /// Process a click and checks if the dimensions are built in 2 turns or in a single click
            /// </summary>
            /// <param name="cursorRay"></param>
            private void ProcessClick(ILine cursorRay)
            {
                this.UpdateCursorPoint(cursorRay);
                
                IDimensionPresentation dimPres;
                IVirtualSharpPresentation vsPres;
                ICollection<DerivedGeometryPickResult> vsPool;
                LineSegment previewSegment;
                DerivedGeometryPickResult? outRes;
                ICollection<DerivedGeometryPickResult> secondPool;

                bool validDim = this.ApplyCommand(
                                                                true,
                                                                manager.SkipNextApplyCommand, 
                                                                out dimPres, 
                                                                out vsPres, 
                                                                out vsPool, 
                                                                out previewSegment, 
                                                                out outRes, 
                                                                out secondPool);


                if (validDim)
                {
                    // A single-pick dimension is completed at once and the tool returns to the
                    // first state.
                    if (this.lastCommandIsSinglePick)
                    {
                        if (this.CompleteCommand(out vsPres, out vsPool))
                        {
                            // This returns back to the first reference state in order to allow double click dimensions creation
                            manager.MoveToState(new DimensionToolLookForFirstReferenceState(this.Window));
                        }

                        return; 
                    }

                    // When a virtual sharp was produced, it is committed and becomes the new first
                    // reference. Its center, projected onto the annotation plane, becomes the
                    // first pick point, and the second-reference search restarts.
                    if (vsPres != null)
                    {
                        if (this.CompleteCommand(out vsPres, out vsPool) && vsPres != null)
                        {
                            
                            manager.FirstPickedEvaluation = vsPres;
                            manager.FirstCursorPosition = this.cursorPosition;
                            manager.FirstPool = null;
                            manager.FirstProjectedPickPoint = this.manager.TryGetAnnotationPlane().ProjectPoint(vsPres.Geometry.CenterPoint).Point;
                            manager.MoveToState(new DimensionToolLookForSecondReferenceState(Window));
                            return;
                        }
                    }

                    // Otherwise the second pool and segment are carried to placement, and hover
                    // results are cleared.
                    manager.SecondPool = secondPool;
                    manager.PreviewVirtualSegments[2] = previewSegment;
                    manager.LineSegmentPickRes = null;
                    manager.PickedLineSegmentPickRes = null;
                    manager.MoveToState(new DimensionToolLookForPlacementState(Window));
                    return;
                }

                // Nothing was created, storage the segment
                if (outRes != null)
                {
                    // No dimension was built but a line segment was hit. The segment becomes the
                    // new first reference through FirstPool, and the previous first evaluation is
                    // dropped.
                    manager.FirstPool = new DerivedGeometryPickResult[] { outRes.Value };
                    manager.FirstPickedEvaluation = null;
                    manager.PickedLineSegmentPickRes = outRes;
                    manager.PreviewVirtualSegments[1] = previewSegment;
                    manager.LineSegmentPickRes = null;

                    // The hover preview slot is cleared so only the picked segment stays drawn.
                    manager.PreviewVirtualSegments[0] = null;

                    manager.MoveToState(new DimensionToolLookForSecondReferenceState(Window));
                }
            }

            #endregion

            #region IMouseInteractionHandler Members

            /// <summary>
            /// Deals with mouse clicks
            /// </summary>
            /// <param name="cursorRay">Ray emmited from the mouse position, projecting the 3D space to the 2D window used in the signature.</param>
            public override void StartClick(ILine cursorRay)
            {
                ProcessClick(cursorRay);
            }
            /// <summary>
            /// A click was issued
            /// </summary>
            /// <param name="cursorRay">Ray emmited from the mouse position, projecting the 3D space to the 2D window used in the signature.</param>
            public override void Click(ILine cursorRay)
            {
                ProcessClick(cursorRay);
            }


            #endregion

            private void UpdateSecondProjectedPickPoint(ILine ray)
            {
                if (ray == null)
                {
                    ray = this.Window.ActiveView.CursorRay.Ray;
                }

                // If hit list is empty, just return.
                if (this.CurrentContext.PreselectionHit == null || this.CurrentContext.PreselectionHit.IsEmpty)
                {
                    return;
                }

                Point3D cursor;
                manager.TryGetAnnotationPlane().TryGetPointInPlane(ray, out cursor);
                manager.SecondProjectedPickPoint = cursor;
            }


            /// <summary>
            /// Update the second projected pick point only if user has hovered over target
            /// </summary>
            /// <param name="ray"></param>
            private void UpdateCursorPoint(ILine ray)
            {
                this.cursorRay = ray;
                // A ray that misses the plane leaves cursorPosition as it was. An annotation plane
                // is assumed to exist.
                if (manager.TryGetAnnotationPlane().TryGetPointInPlane(ray, out var projected))
                    this.cursorPosition = projected;

                this.UpdateSecondProjectedPickPoint(ray);
            }

            /// <summary>
            /// Proccess escape key
            /// </summary>
            /// <returns>If the view reset key is processed</returns>
            public override bool ProcessEscape()
            {
                ((ISessionCore)Session.Current).AbortCommand(false, false);
                manager.MoveToState(new DimensionToolLookForFirstReferenceState(Window));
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

            public bool Render(OblaLio.IGraphics render, double pixelSize, bool highLight)
            {
                return DimensionUIHelper.TryRenderPreviewSegment(render, manager);
            }

            /// <summary>
            /// Check if transient preview handler should accept each selected element (highlight or receive preselect call)
            /// </summary>
            /// <param name="target"></param>
            /// <param name="preselection"></param>
            /// <returns></returns>
            public bool IsValid(OblaLio.IEvaluation target, bool preselection)
            {
                // If the annotation tool was deactivated, doesn't filter geometry in the context
                if (this.manager.Tool == null)
                {
                    // When the tool is gone every target is rejected, which also keeps the call
                    // below from reading a null Tool.
                    return false;
                }

                return DimensionUIHelper.IsValidDimToolReference(
                                                                            this.Window, 
                                                                            target,
                                                                            this.manager, 
                                                                            false,
                                                                            this.manager.Tool.SelectionMode);
            }
            #endregion
        }
    }
}
