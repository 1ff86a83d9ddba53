/*
 * Runs the first step of an interactive cross-section tool. While the pointer hovers, it derives a
 * candidate cutting plane from the preselected reference and the tool's placement mode, and
 * previews a temporary section arrow. On press, move or click, it hands control to drag or
 * positioning states. All shared state lives on a workflow manager that Enter stores and resets.
 * Enter and Exit must be paired because they install and remove a selection post-filter and a
 * preselection listener. The manager's selection mode decides what IsValid lets the user pick,
 * what a click does and what Render draws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Sketch;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Acts as one state of the cross-section workflow. As a mouse handler it reacts to press, move
    /// and click. As a post-filter it vets every candidate for preselection. As a custom renderer
    /// it draws pivot and break markers and the preview arrow.
    /// </summary>
    public class CrossSectionViewToolInitialState : AbstractMouseInteractionHandler,
        CalleLinCrossSectionStateHandle, ICustomRender, IClickInteractionHandler,
        IMultipleClickInteractionHandler, ISelectionPostFilter
    {
        /// <summary>
        /// Set only in Enter. Most instance members read it without a null check, so Enter must run
        /// before any mouse, filter or render callback reaches this object.
        /// </summary>
        private CalleLinCrossSectionWorkflowManager manager;
        /// <summary>
        /// Last point where a cursor ray met the manager's annotation plane. UpdateCursorPoint
        /// writes it on every Refresh.
        /// </summary>
        private Point3D cursorPosition;
        /// <summary>
        /// Pending transition recorded by MouseDown and consumed by MouseMoved. Null means the last
        /// press hit nothing draggable, so a following move stays in this state.
        /// DragCrossSectionFeature and RepositionCuttingPlane both lead to the drag state, but the
        /// latter also needs the dragged arrow's section view.
        /// </summary>
        private InternalCrossSectionState? internalState;
        /// <summary>
        /// Press ray kept as a new Line, so MouseMoved can replay the press on the drag state it
        /// enters. The drag then starts from where the button went down rather than from the first
        /// move.
        /// </summary>
        private ILine savedCursorRay;

        public CrossSectionViewToolInitialState(IInteractionWindow window)
            : base(window)
        {
        }

        /// <summary>
        /// Always true, so preselection keeps being requested while a button is held.
        /// </summary>
        public bool? PreselectionWhileDragging { get { return true; } }

        #region CalleLinCrossSectionStateHandle Members

        /// <summary>
        /// Clears every manager field that a previous state or an earlier hover could have left
        /// behind: break transfer geometry, view to section, preselected arrow view, attachment
        /// reference and composite data. It also clears the context's selection and preselection.
        /// Without this reset, a stale plane or view could be previewed or used by the first click.
        /// </summary>
        public void Enter(CalleLinCrossSectionWorkflowManager manager)
        {
            this.manager = manager;
            manager.BreakTransferGeometry = null;

            manager.ViewToSection = null;
            manager.PreselectedArrowView = null;
            manager.SetCurrentAttachmentReference(null);

            this.CurrentContext.SingleSelection = null;
            this.CurrentContext.Preselection = null;

            manager.CompositeSegments = null;
            manager.CompositeArrowView = null;

            // From here on, IsValid decides which targets may be preselected or selected. Exit
            // pops with the same flag.
            Window.PushSelectionPostFilter(this, true);
            // Subscribes the handler that recomputes the cutting plane whenever preselection
            // changes. Exit removes the same delegate; a C# event keeps calling a handler until it
            // is removed.
            Window.PreselectionChanged += Window_PreselectionChanged;
        }

        /// <summary>
        /// Undoes Enter in reverse order. The post-filter and the listener must not outlive this
        /// state.
        /// </summary>
        public void Exit(CalleLinCrossSectionWorkflowManager manager)
        {
            Window.PreselectionChanged -= Window_PreselectionChanged;
            Window.PopSelectionPostFilter(this, true);
        }

        /// <summary>
        /// Recomputes the manager's hover data each time preselection changes. The raw preselection
        /// becomes the attachment reference, a preselected drawing view becomes the view to
        /// section, and the cutting geometry is reset to Empty first so the previous plane never
        /// survives a change of target. Only ReferenceGeometry mode goes on to derive a plane, add
        /// snap candidates and refresh the preview.
        /// </summary>
        private void Window_PreselectionChanged(object sender, EventArgs e)
        {
            // Events from a window that is not active are ignored, so they cannot overwrite the
            // manager's hover state.
            if (Window != InteractionWindow.ActiveWindow) return;
            manager.SetCurrentAttachmentReference(this.CurrentContext.Preselection);

            manager.ViewToSection = this.CurrentContext.PreselectionOrSingleSelection as IDrawingView;
            manager.CuttingPlaneGeometry = DerivedCuttingGeometry.Empty;

            if (manager.SelectionMode == CrossSectionViewToolSelectionMode.ReferenceGeometry)
            {
                // Resolves the arrow view in two steps, as Refresh does: a preselected or selected
                // drawing view is used directly, otherwise GetArrowView finds a view from the
                // preselected object. With neither, nothing is derived and CuttingPlaneGeometry
                // stays Empty.
                manager.PreselectedArrowView = this.CurrentContext.PreselectionOrSingleSelection as IDrawingView;
                if (manager.PreselectedArrowView == null)
                    manager.PreselectedArrowView = CrossSectionalViewTool.GetArrowView(this.CurrentContext.Preselection);

                if (manager.PreselectedArrowView == null)
                    return;

                // Without a cursor ray no plane can be snapped or derived, and
                // CuttingPlaneGeometry keeps the Empty value set above.
                var cursorRay = Window.ActiveView.CursorRay.Ray;
                if (cursorRay == null)
                    return;

                // This result is kept locally and used only to place snap candidates; Refresh
                // below writes the manager's geometry. The ray is passed by ref, so snapping
                // inside the call may replace it, and Refresh then works from the replaced ray.
                DerivedCuttingGeometry cuttingGeometry = TryGetCuttingGeometryForArrowPlacementMode
                                     (Window, manager.CurrentAttachmentReference,
                                      CrossSectionalViewTool.ArrowPlacementMode, manager.PreselectedArrowView,
                                      null, null, ref cursorRay);

                // Registers snap candidates for the plane just derived. The snapping run on the
                // next Refresh can then catch them.
                CrossSectionViewToolPositioningCuttingPlaneState.TryAddSnapCandidates(CurrentContext, manager.CurrentAttachmentReference, cuttingGeometry.Plane, manager.PreselectedArrowView);
                Refresh(cursorRay);
            }
        }
        #endregion

        /// <summary>
        /// Refreshes the preview, then classifies the preselection in a fixed order. The order is:
        /// a whole arrow, a principal handle, a segment handle, an aligned end handle, then length
        /// and side-offset handles. A hit records which handle is dragged, the projected pick
        /// point, the press ray and a pending state, then passes the context to HandleSelection.
        /// The state change itself waits for MouseMoved, so a press without movement can still end
        /// as a click.
        /// </summary>
        public override void MouseDown(ILine cursorRay)
        {
            Refresh(cursorRay);

            // Cleared on every press, so a press on empty space cannot revive a drag recorded by
            // an earlier press.
            internalState = null;
            if (this.CurrentContext.Preselection != null)
            {
                ICrossSectionArrow crossSectionArrow = this.CurrentContext.Preselection as ICrossSectionArrow;
                if (crossSectionArrow == null)
                {
                    // A principal handle drags its whole parent arrow. The other two handle fields
                    // are cleared so the drag state sees only this one.
                    ICrossSectionArrowPrincipalHandle handle = this.CurrentContext.Preselection as ICrossSectionArrowPrincipalHandle;
                    if (handle != null)
                    {
                        crossSectionArrow = handle.Parent;
                        manager.DraggedSegmentHandle = null;
                        manager.DraggedAlignedEndHandle = null;
                        manager.DraggedPrincipalHandle = handle;
                    }

                    // Reached when the preselection is not a principal handle, or when its Parent
                    // was null.
                    if (crossSectionArrow == null)
                    {
                        ICrossSectionArrowSegmentHandle hitHandle = this.CurrentContext.Preselection as ICrossSectionArrowSegmentHandle;
                        if (hitHandle != null)
                        {
                            // For a linear segment, a perfect pivot index turns the press into a
                            // drag of that end handle. Without one it stays a segment drag. Both
                            // choices keep exactly one of the three handle fields non-null.
                            if (hitHandle.Type == CompositeSegmentType.Linear)
                            {
                                ICrossSectionArrowAlignedSectionEndHandle snappedEndHandle = null;
                                if (hitHandle.SegmentPoints.HasValue)
                                {
                                    if (hitHandle.PerfectPivotIndex.HasValue)
                                        snappedEndHandle = hitHandle.GetEndHandle(hitHandle.PerfectPivotIndex.Value);
                                }

                                if (snappedEndHandle != null)
                                {
                                    // snap the segment end in a linear composite to pivot point
                                    crossSectionArrow = hitHandle.Parent;
                                    manager.DraggedSegmentHandle = null;
                                    manager.DraggedPrincipalHandle = null;
                                    manager.DraggedAlignedEndHandle = snappedEndHandle;
                                }
                                else
                                {
                                    crossSectionArrow = hitHandle.Parent;
                                    manager.DraggedSegmentHandle = hitHandle;
                                    manager.DraggedPrincipalHandle = null;
                                    manager.DraggedAlignedEndHandle = null;
                                }
                            }
                            else if (hitHandle.Type == CompositeSegmentType.Processed)
                            {
                                // cannot drag a processed composite arrow view
                                crossSectionArrow = null;
                                manager.DraggedSegmentHandle = hitHandle;
                                manager.DraggedPrincipalHandle = null;
                                manager.DraggedAlignedEndHandle = null;

                                manager.FirstProjectedPickPoint = this.CurrentContext.PreselectionHit.ApproximatePoint;
                                savedCursorRay = new Line(cursorRay);
                                internalState = InternalCrossSectionState.DragCrossSectionFeature;
                                Window.HandleSelection(CurrentContext);
                                return;
                            }
                            else if (hitHandle.Type == CompositeSegmentType.Arc)
                            {
                                // cannot drag an arc composite arrow view
                                crossSectionArrow = null;
                                manager.DraggedSegmentHandle = hitHandle;
                                manager.DraggedPrincipalHandle = null;
                                manager.DraggedAlignedEndHandle = null;
                                manager.FirstProjectedPickPoint = this.CurrentContext.PreselectionHit.ApproximatePoint;
                                savedCursorRay = new Line(cursorRay);
                                internalState = InternalCrossSectionState.DragCrossSectionFeature;
                                Window.HandleSelection(CurrentContext);
                                return;
                            }
                        }

                        // An aligned end handle drags the arrow found at its Parent.Parent. The
                        // end handle is recorded as the only dragged handle.
                        ICrossSectionArrowAlignedSectionEndHandle endHandle = this.CurrentContext.Preselection as ICrossSectionArrowAlignedSectionEndHandle;
                        if (endHandle != null)
                        {
                            crossSectionArrow = endHandle.Parent.Parent;
                            manager.DraggedSegmentHandle = null;
                            manager.DraggedPrincipalHandle = null;
                            manager.DraggedAlignedEndHandle = endHandle;
                        }
                    }
                }

                // Any branch that found an arrow leads here. This is the only place in MouseDown
                // that sets DraggedCrossSection, and MouseMoved reads it in the
                // RepositionCuttingPlane case to pick the view to section.
                if (crossSectionArrow != null)
                {
                    manager.DraggedCrossSection = crossSectionArrow;
                    manager.FirstProjectedPickPoint = this.CurrentContext.PreselectionHit.ApproximatePoint;

                    savedCursorRay = new Line(cursorRay);
                    internalState = InternalCrossSectionState.RepositionCuttingPlane;
                    Window.HandleSelection(CurrentContext);
                    return;
                }

                // Length handles and side-offset handles are checked only after the arrow paths.
                // They go straight to feature dragging without touching DraggedCrossSection or the
                // other handle fields.
                ICrossSectionArrowLengthHandle handle1 = this.CurrentContext.Preselection as ICrossSectionArrowLengthHandle;
                if (handle1 != null)
                {
                    manager.DraggedLengthHandle = handle1;
                    manager.FirstProjectedPickPoint = this.CurrentContext.PreselectionHit.ApproximatePoint;
                    savedCursorRay = new Line(cursorRay);
                    internalState = InternalCrossSectionState.DragCrossSectionFeature;
                    Window.HandleSelection(CurrentContext);
                    return;
                }

                ICrossSectionArrowSideOffsetHandle handle2 = this.CurrentContext.Preselection as ICrossSectionArrowSideOffsetHandle;
                if (handle2 != null)
                {
                    manager.DraggedSideOffsetHandle = handle2;
                    manager.FirstProjectedPickPoint = this.CurrentContext.PreselectionHit.ApproximatePoint;
                    savedCursorRay = new Line(cursorRay);
                    internalState = InternalCrossSectionState.DragCrossSectionFeature;
                    Window.HandleSelection(CurrentContext);
                    return;
                }
            }
        }

        /// <summary>
        /// Updates the preview before the base class handles the move, so base processing sees the
        /// manager in its current state.
        /// </summary>
        public override void OnMouseMove(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
            Refresh(cursorRay.Ray);

            base.OnMouseMove(eventArgs, cursorRay);
        }

        /// <summary>
        /// Returns false when no press was recorded, leaving the hover behaviour in place. After a
        /// recorded press, the first move switches to the drag state. It then replays the saved
        /// press on manager.CurrentState and forwards this move to it, so the drag begins at the
        /// original press point. RepositionCuttingPlane additionally sets the view to section from
        /// the dragged arrow before switching.
        /// </summary>
        public override bool MouseMoved(ILine cursorRay)
        {
            Refresh(cursorRay);

            base.MouseMoved(cursorRay);

            if (internalState == null)
                return false;

            if (internalState == InternalCrossSectionState.DragCrossSectionFeature)
            {
                manager.MoveToState(new CrossSectionViewToolDragCrossSectionFeature(Window));

                if (savedCursorRay != null)
                    manager.CurrentState.MouseDown(savedCursorRay);

                manager.CurrentState.MouseMoved(cursorRay);
            }
            else if (internalState == InternalCrossSectionState.RepositionCuttingPlane)
            {
                manager.ViewToSection = manager.DraggedCrossSection.CrossSectionView;
                manager.MoveToState(new CrossSectionViewToolDragCrossSectionFeature(Window));

                if (savedCursorRay != null)
                    manager.CurrentState.MouseDown(savedCursorRay);

                manager.CurrentState.MouseMoved(cursorRay);
            }

            // Reports the move as handled once a transition has been made.
            return true;
        }

        /// <summary>
        /// Maps a reference and a sheet-side point into the reference's model instance and returns
        /// a derived point bound to that reference. Faces give PointOnFace and segments give
        /// PointOnSegment. A datum axis gives PointOfAxis only when it comes from a nominal face
        /// whose surface has an axis, with optHorizontal passed through. Sketch curves, references
        /// outside model space or outside a view, and all other types give null. The point must
        /// have a value, because Value is read before the type checks.
        /// </summary>
        public static IDerivedPointGeometry TryGetThroughDerivedGeometry(IEvaluation evaluation, Point3D? point, bool? optHorizontal)
        {
            IList<IInstance> path;
            var modelEvaluation = DrawingViewHelper.ConvertToModelSpace(evaluation, out path);
            if (Part.GetModelSpace(modelEvaluation) == null)
                return null;

            // The inverse of the instance path transform takes the point into the coordinate space
            // of the converted reference, so the derived geometry stays correct for nested
            // instances.
            var modelToTargetSpace = TransformInstance.GetInstancePathTransform(path).Inverse;
            var pt = modelToTargetSpace * point.Value;
            var view = DrawingViewHelper.TryGetView(evaluation);
            if (view == null)
                return null;

            if (modelEvaluation is ISketchCurve)
            {
                return null;
            }
            if (modelEvaluation is IDesignFace && point.HasValue)
            {
                return PointOnFace.TryCreate(modelEvaluation as IDesignFace, pt);
            }
            if (modelEvaluation is ISegment && point.HasValue)
            {
                return PointOnSegment.TryCreate(modelEvaluation as ISegment, pt);
            }
            if ((modelEvaluation as IDatumAxis) is IDatumAxis)
            {
                IDatumAxis datum = modelEvaluation as IDatumAxis;
                var nominalFace = datum.Evaluation as INominalFace;
                if (nominalFace != null && ((IDesignFace)nominalFace).ModelerFace.Surface is IHasAxis)
                {
                    var derivedAxis = AxisOfGeometric.TryCreate(DrawingViewHelper.ConvertToModelSpace(nominalFace) as IGeometric);
                    if (derivedAxis != null)
                    {
                        // The axis point is measured against the XY plane carried into the
                        // reference's space. optHorizontal is forwarded here; callers pass null,
                        // or isOrthoView from the ortho placement path.
                        return PointOfAxis.TryCreate(view.RootPartMaster.Context, derivedAxis, Plane.PlaneXY.CreateTransformedCopy(modelToTargetSpace), optHorizontal);
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Recomputes the hover preview from a cursor ray. Composite data is cleared on every call,
        /// so it survives only while the current reference still qualifies. In ReferenceGeometry
        /// mode a sketch curve in the preselected view may supply composite data and its own plane;
        /// otherwise the plane comes from the placement mode. Without an arrow view, or outside
        /// ReferenceGeometry mode, CuttingPlaneGeometry is not touched here.
        /// </summary>
        private void Refresh(ILine cursorRay)
        {
            UpdateCursorPoint(cursorRay);
            manager.CompositeSegments = null;
            manager.CompositeArrowView = null;
            if (manager.SelectionMode == CrossSectionViewToolSelectionMode.ReferenceGeometry)
            {
                manager.PreselectedArrowView = this.CurrentContext.PreselectionOrSingleSelection as IDrawingView;
                if (manager.PreselectedArrowView == null)
                    manager.PreselectedArrowView = CrossSectionalViewTool.GetArrowView(this.CurrentContext.Preselection);

                if (manager.PreselectedArrowView == null)
                    return;

                // Composite detection is tried first, because it sets CuttingPlaneGeometry itself
                // when it succeeds. The per-mode plane is computed only as the fallback.
                if (!TryGetCompositeDataFromSketchCurve(manager.CurrentAttachmentReference))
                {
                    manager.CuttingPlaneGeometry = TryGetCuttingGeometryForArrowPlacementMode
                                         (Window, manager.CurrentAttachmentReference,
                                          CrossSectionalViewTool.ArrowPlacementMode, manager.PreselectedArrowView,
                                          null, null, ref cursorRay);
                }
            }
        }

        /// <summary>
        /// Accepts only a sketch curve whose composite selection resolves to the same view as the
        /// preselected arrow view, and only when chain building reports Success. The plane is
        /// stored with no arrow point, together with the segments and the view. On false the
        /// composite fields remain as Refresh cleared them.
        /// </summary>
        private bool TryGetCompositeDataFromSketchCurve(IEvaluation currentReference)
        {
            if (currentReference == null) return false;
            // this tries see whether this sketch curve is valid for composite arrow view
            ITrimmedCurve[] trimmedCurves;
            IDrawingView view;
            OblaLio.Geometry.ITrimmedCurve paperSpaceCurve;
            if (MakeCrossSectionWorkflowManager.TryGetCompositeViewSelectionInModelSpace(Window, currentReference as ISketchCurve, out trimmedCurves, out view, out paperSpaceCurve))
            {
                if (view == manager.PreselectedArrowView)
                {
                    var status = MakeCrossSectionWorkflowManager.TryCreateCompositeSectionInfoFromTrimmedCurves
                                    (view, view.Context, trimmedCurves, paperSpaceCurve, out var cuttingGeometry, out var segments);
                    if (status == MakeCrossSectionWorkflowManager.FindChainsStatus.Success)
                    {
                        manager.CuttingPlaneGeometry = new DerivedCuttingGeometry(cuttingGeometry, null);
                        manager.CompositeSegments = segments;
                        manager.CompositeArrowView = view;
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Builds a cutting plane from a sketch curve drawn on a view. A straight line gives a
        /// plane spanned by its sheet-flattened direction and sheet Z. For example, a line along X
        /// gives a plane through the line's origin spanned by X and Z, standing upright on the
        /// sheet. A line running purely along Z has no direction left after flattening and is
        /// rejected. Any other curve must be planar with a normal perpendicular to sheet Z. The
        /// paper-space plane is then carried into model space with the view's TransformToModel.
        /// </summary>
        public static bool TryGetSketchCurvePlanarGeometry(ISketchCurve paperSpaceCurve, IDrawingView view, out IDerivedPlanarGeometry cuttingGeometry, out IPlane paperSpacePlane)
        {
            cuttingGeometry = null;
            paperSpacePlane = null;
            if (view == null || paperSpaceCurve == null)
                return false;

            // this looks for a valid cutting geometry from the same view (only lines and flat curves are allowed)
            var trimmedCurve = paperSpaceCurve.TrimmedCurve;
            if (trimmedCurve != null)
            {
                var line = trimmedCurve.GetCurve<ILine>();
                if (line != null)
                {
                    // Removing the Z component keeps only the in-sheet direction of the line, so
                    // the resulting plane always contains sheet Z.
                    var direction = line.Direction.RemoveComponent(Direction.DirZ);
                    if (!direction.IsZero)
                    {
                        paperSpacePlane = new Plane(line.Origin, direction, Direction.DirZ);
                        var modelPlane = paperSpacePlane.CreateTransformedCopy(view.TransformToModel);
                        cuttingGeometry = new FreePlane(modelPlane);
                        return true;
                    }
                    return false;
                }

                // The single trimmed curve is checked as a one-element set. On success,
                // paperSpacePlane is already set even when the perpendicularity test below rejects
                // it, so that output may be non-null on a false return.
                if (!OblaLio.Geometry.TrimmedCurve.IsPlanarSet(Walk.Over<ITrimmedCurve>(trimmedCurve), out paperSpacePlane))
                    return false;
                if (paperSpaceCurve == null)
                    return false;

                if (paperSpacePlane.DirZ.IsPerpendicularTo(Direction.DirZ))
                {
                    var modelPlane = paperSpacePlane.CreateTransformedCopy(view.TransformToModel);
                    cuttingGeometry = new FreePlane(modelPlane);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Overload that starts from an attachment reference. It returns false for anything that is
        /// not a sketch curve or has no view. sketchCurve is assigned the cast result either way,
        /// and view is set whenever the curve lies in a view.
        /// </summary>
        public static bool TryGetSketchCurvePlanarGeometry(IEvaluation currentAttachmentReference, out IDerivedPlanarGeometry cuttingGeometry, out IDrawingView view, out ISketchCurve sketchCurve, out IPlane paperSpacePlane)
        {
            cuttingGeometry = null;
            paperSpacePlane = null;
            view = null;

            sketchCurve = currentAttachmentReference as ISketchCurve;
            if (sketchCurve != null)
            {
                view = DrawingViewHelper.TryGetView(currentAttachmentReference);
                if (view != null)
                {
                    return TryGetSketchCurvePlanarGeometry(sketchCurve, view, out cuttingGeometry, out paperSpacePlane);
                }
            }
            return false;
        }

        /// <summary>
        /// Returns a pair of cutting plane and arrow point for the given placement mode. Empty
        /// means nothing could be derived. HorizontalToSheet and VerticalToSheet break out of the
        /// switch into the shared ortho code below, differing only in isOrthoView.
        /// PerpendicularAtReference and StaticOrientation return inside the switch. Any other mode
        /// returns a pair of two nulls rather than Empty. Snapping may replace cursorRay, which is
        /// passed by ref.
        /// </summary>
        public static DerivedCuttingGeometry TryGetCuttingGeometryForArrowPlacementMode
                                (IInteractionWindow window,
                                IEvaluation currentAttachmentReference,
                                CrossSectionViewToolArrowPlacementMode placementMode,
                                IDrawingView preselectedArrowView,
                                IEvaluation existingReference, ICrossSectionArrow draggedArrows,
                                ref ILine cursorRay)
        {
            if (preselectedArrowView == null)
                return DerivedCuttingGeometry.Empty;

            IDerivedPlanarGeometry cuttingGeometry = null;
            IDerivedPointGeometry cuttingPlanePoint = null;
            IDerivedPointGeometry pointForArrows = null;
            IDerivedPlanarGeometry cuttingGeometryFromAttachment = null;
            IDerivedAxisGeometry heavenGeometryOfPlane;
            IDerivedPointGeometry derivedPointGeometry;
            IDerivedPlanarGeometry sketchCurveCuttingGeometry = null;
            IDrawingView sketchCurveView = null;
            ISketchCurve sketchCurve = null; IPlane sketchCurvePlane = null;
            bool isOrthoView = false;
            switch (placementMode)
            {
                case CrossSectionViewToolArrowPlacementMode.HorizontalToSheet:
                    isOrthoView = true;
                    break;

                case CrossSectionViewToolArrowPlacementMode.VerticalToSheet:
                    break;

                // Tries, in order, a sketch-curve plane, a datum plane through its standard
                // component occurrence, and a plane through the hit point on the reference. Each
                // gives a null arrow point. The last may be replaced by a plane through a snapped
                // point.
                case CrossSectionViewToolArrowPlacementMode.PerpendicularAtReference:
                    {
                        if (currentAttachmentReference == null)
                            return DerivedCuttingGeometry.Empty;

                        if (TryGetSketchCurvePlanarGeometry(currentAttachmentReference, out sketchCurveCuttingGeometry, out sketchCurveView, out sketchCurve, out sketchCurvePlane))
                        {
                            cuttingGeometry = sketchCurveCuttingGeometry;
                            return new DerivedCuttingGeometry(cuttingGeometry, pointForArrows);
                        }

                        if (currentAttachmentReference is IDatum)
                        {
                            // A datum outside any view returns a pair whose plane is still null,
                            // not Empty.
                            IDrawingView view = DrawingViewHelper.TryGetView(currentAttachmentReference);
                            if (view == null)
                                return new DerivedCuttingGeometry(cuttingGeometry, pointForArrows);
                            IStandardComponent standardComponent;
                            // Only datums of a root part master that the drawing can resolve to a
                            // standard component are accepted. The datum is converted to model
                            // space and its occurrence in that component defines the plane.
                            if (view.GetParent<IDrawing>().TryGetStandardComponent(view.RootPartMaster, out standardComponent))
                            {
                                var datum = DrawingViewHelper.ConvertToModelSpace<IDatum>(currentAttachmentReference as IDatum);
                                cuttingGeometry = new DatumPlaneGeometry(standardComponent.GetOccurrence(datum));

                                pointForArrows = null;
                                return new DerivedCuttingGeometry(cuttingGeometry, pointForArrows);
                            }
                            return DerivedCuttingGeometry.Empty;
                        }

                        // From here on, a hit point on the preselection is required to anchor the
                        // plane.
                        if (window.RootContext.PreselectionHit.IsEmpty)
                            return DerivedCuttingGeometry.Empty;

                        // existingReference is tried only when the current attachment yields no
                        // plane. With no existing reference, failure returns Empty.
                        if (!TryGetThroughRefDerivedPlanarGeometry(window.RootContext.PreselectionHit.ApproximatePoint,
                                                                   currentAttachmentReference, preselectedArrowView, out cuttingGeometryFromAttachment))
                        {
                            if (existingReference != null)
                            {
                                if (!TryGetThroughRefDerivedPlanarGeometry(window.RootContext.PreselectionHit.ApproximatePoint,
                                                                           existingReference, preselectedArrowView, out cuttingGeometryFromAttachment))
                                    return DerivedCuttingGeometry.Empty;
                            }
                            else
                                return DerivedCuttingGeometry.Empty;
                        }
                        cuttingGeometry = cuttingGeometryFromAttachment;
                        pointForArrows = null;

                        // Snapping is tried on the plane already found. A snapped point replaces
                        // that plane only when a through-reference plane can be built from it. The
                        // axis output is ignored in this mode.
                        if (TrySnapFinal(window, cuttingGeometryFromAttachment, preselectedArrowView, ref cursorRay,
                                    out derivedPointGeometry, out heavenGeometryOfPlane))
                        {
                            if (derivedPointGeometry != null)
                            {
                                IDerivedPlanarGeometry snappedGeometry =
                                    ThroughRefArrowDerivedGeometry.TryCreate(preselectedArrowView, derivedPointGeometry);
                                if (snappedGeometry != null)
                                {
                                    cuttingGeometry = snappedGeometry;
                                    pointForArrows = null;
                                }
                            }
                        }
                        return new DerivedCuttingGeometry(cuttingGeometry, pointForArrows);
                    }

                // Keeps the orientation of the arrow being dragged and only moves the plane. It
                // requires a valid dragged arrow whose data has a section plane.
                case CrossSectionViewToolArrowPlacementMode.StaticOrientation:
                    {
                        if (draggedArrows == null || !draggedArrows.IsValid)
                            return DerivedCuttingGeometry.Empty;

                        var arrowData = draggedArrows.Data;
                        if (arrowData == null)
                            return DerivedCuttingGeometry.Empty;

                        var sectionPlane = arrowData.SectionPlane;
                        if (sectionPlane == null)
                            return DerivedCuttingGeometry.Empty;

                        // A sketch curve is accepted only when its plane normal is parallel to the
                        // section plane's normal, so the dragged arrow's orientation is preserved.
                        // A match skips point derivation and leaves the arrow point null.
                        bool attachedToSketchCurvePlane = false;
                        if (TryGetSketchCurvePlanarGeometry(currentAttachmentReference, out sketchCurveCuttingGeometry, out sketchCurveView, out sketchCurve, out sketchCurvePlane))
                        {
                            // this is only allowed for SketchCurve and if it has the same DirZ as the transformed section plane's DirZ
                            if (sketchCurvePlane.DirZ.IsParallelTo(sectionPlane.DirZ))
                            {
                                cuttingGeometry = sketchCurveCuttingGeometry;
                                attachedToSketchCurvePlane = true;
                            }
                        }

                        if (!attachedToSketchCurvePlane)
                        {
                            // An empty hit falls back to an initial point taken from the cursor
                            // ray. A non-empty hit uses the point on the reference through the hit
                            // location.
                            if (window.RootContext.PreselectionHit.IsEmpty)
                                cuttingPlanePoint = CrossSectionViewToolPositioningCuttingPlaneState.GetInitialDerivedPointGeometry(window.RootContext.PreselectionHit, cursorRay, preselectedArrowView);
                            else
                                cuttingPlanePoint = TryGetThroughDerivedGeometry(currentAttachmentReference,
                                                                                window.RootContext.PreselectionHit.ApproximatePoint, null);
                            // The section plane is brought back through the inverse of the arrow
                            // view's orientation transform. Its origin and axes then form the
                            // frame that every StaticOrientationPlaneGeometry below reuses. When
                            // no point was found, cuttingGeometry stays null, TrySnapFinal returns
                            // false at once, and the result carries a null plane.
                            sectionPlane = sectionPlane.CreateTransformedCopy(draggedArrows.ArrowView.Orientation.Transform.Inverse);
                            var matrix = Matrix.CreateTransformToFrame(sectionPlane.Origin, sectionPlane.DirX, sectionPlane.DirY);
                            if (cuttingPlanePoint != null)
                                cuttingGeometry = new StaticOrientationPlaneGeometry(matrix, cuttingPlanePoint);
                            pointForArrows = cuttingPlanePoint;
                            if (TrySnapFinal(window, cuttingGeometry, preselectedArrowView, ref cursorRay,
                                             out derivedPointGeometry, out heavenGeometryOfPlane))
                            {
                                if (derivedPointGeometry != null)
                                {
                                    IDerivedPlanarGeometry pointOnSheetGeometry =
                                        new StaticOrientationPlaneGeometry(matrix, derivedPointGeometry);
                                    if (pointOnSheetGeometry != null)
                                    {
                                        cuttingGeometry = pointOnSheetGeometry;
                                        pointForArrows = derivedPointGeometry;
                                    }
                                }
                            }
                        }

                        return new DerivedCuttingGeometry(cuttingGeometry, pointForArrows);
                    }

                default:
                    return new DerivedCuttingGeometry(cuttingGeometry, pointForArrows);
            }

            // Shared path for the two ortho modes. It needs an attachment reference and a hit
            // point, derives a point through the reference with optHorizontal set to isOrthoView,
            // and wraps it in an OrthoDrawingDerivedGeometry for the preselected view.
            if (currentAttachmentReference == null)
                return DerivedCuttingGeometry.Empty;

            if (window.RootContext.PreselectionHit.IsEmpty)
                return DerivedCuttingGeometry.Empty;

            cuttingPlanePoint = TryGetThroughDerivedGeometry(currentAttachmentReference,
                                                             window.RootContext.PreselectionHit.ApproximatePoint,
                                                             isOrthoView);
            if (cuttingPlanePoint != null)
            {
                cuttingGeometry = new OrthoDrawingDerivedGeometry(preselectedArrowView,
                                                                            cuttingPlanePoint,
                                                                            isOrthoView);
            }

            pointForArrows = cuttingPlanePoint;

            // A snapped point replaces the reference point. A snapped axis is checked afterwards
            // and, when PointOfAxis can be built from it against the view's XY plane in model
            // space, it replaces both plane and arrow point. When both kinds of snap are found,
            // the axis therefore wins.
            if (TrySnapFinal(window, cuttingGeometry, preselectedArrowView, ref cursorRay,
                                        out derivedPointGeometry, out heavenGeometryOfPlane) == true)
            {
                if (derivedPointGeometry != null)
                {
                    cuttingGeometry = new OrthoDrawingDerivedGeometry(preselectedArrowView, derivedPointGeometry, isOrthoView);
                    pointForArrows = derivedPointGeometry;
                }
                if (heavenGeometryOfPlane != null)
                {
                    var axisDistanceGeometry = PointOfAxis.TryCreate(
                                        preselectedArrowView.RootPartMaster.Context,
                                        heavenGeometryOfPlane as IDerivedTrimmedCurveGeometry,
                                        Plane.PlaneXY.CreateTransformedCopy(preselectedArrowView.TransformToModel)
                                        , isOrthoView);
                    if (axisDistanceGeometry != null)
                    {
                        cuttingGeometry = new OrthoDrawingDerivedGeometry(preselectedArrowView, axisDistanceGeometry, isOrthoView);
                        pointForArrows = axisDistanceGeometry;
                    }
                }
            }

            return new DerivedCuttingGeometry(cuttingGeometry, pointForArrows);
        }

        /// <summary>
        /// Evaluates the planar geometry in the arrow view's context, moves it onto the sheet with
        /// TransformToSheet, and looks up the sheet design context for the view's root part master.
        /// Snapping is then delegated to the positioning state's helper. It returns false with both
        /// outputs null when the plane is missing or cannot be evaluated, before any snapping is
        /// tried.
        /// </summary>
        private static bool TrySnapFinal(IInteractionWindow window,
        IDerivedPlanarGeometry initialPlanarGeometry, IDrawingView preselectedArrowView,
        ref ILine cursorRay, out IDerivedPointGeometry midPointGeometry, out IDerivedAxisGeometry axisGeometry)
        {
            midPointGeometry = null;
            axisGeometry = null;
            if (initialPlanarGeometry == null)
                return false;
            var initialPlane = initialPlanarGeometry.GetDerivedGeometry(preselectedArrowView.Context, true);
            if (initialPlane == null)
                return false;
            IPlane globalPlane = initialPlane.CreateTransformedCopy(preselectedArrowView.TransformToSheet);
            Point3D? snappedPoint;
            var context = DesignContextHelper.GetDesignContextByRootPartMaster<IDrawingSheetDesignContext>
                                             (window.RootContext, preselectedArrowView.RootPartMaster);
            return CrossSectionViewToolPositioningCuttingPlaneState.TryGetSnapping(null, window, context, globalPlane,
                                                        false, ref cursorRay,
                                                        out axisGeometry, out midPointGeometry, out snappedPoint);
        }

        /// <summary>
        /// Builds a plane through a reference for an arrow view. It first tries a point on a face,
        /// segment or datum axis. Failing that, for geometric references, it uses the reference's
        /// axis and a point along that axis. Sketch curves give no point in the first step and are
        /// rejected in the second. It returns true exactly when planarGeometry ends up non-null.
        /// </summary>
        public static bool TryGetThroughRefDerivedPlanarGeometry(
                                        Point3D initialPoint,
                                        IEvaluation currentAttachmentReference,
                                        IDrawingView preselectedArrowView,
                                        out IDerivedPlanarGeometry planarGeometry)
        {
            planarGeometry = null;

            // Points on sketch curves are not allowed.
            IDerivedPointGeometry pointGeometry = TryGetThroughDerivedGeometry(currentAttachmentReference,
                                                                             initialPoint, null);
            if (pointGeometry != null)
                planarGeometry = ThroughRefArrowDerivedGeometry.TryCreate(preselectedArrowView, pointGeometry);

            if (planarGeometry == null && currentAttachmentReference is IGeometric)
            {
                IList<IInstance> path;
                var modelEvaluation = DrawingViewHelper.ConvertToModelSpace(currentAttachmentReference, out path);
                if (Part.GetModelSpace(modelEvaluation) == null)
                    return false;
            
                // The hit point is carried into the reference's instance space in the same way as
                // in TryGetThroughDerivedGeometry.
                var modelToTargetSpace = TransformInstance.GetInstancePathTransform(path).Inverse;
                var pt = modelToTargetSpace * initialPoint;
            
                if (modelEvaluation is ISketchCurve)
                {
                    // Lines on sketch curves are not allowed.
                    return false;
                }
                // With axes, directly consider this, even if they are part of a face.
                AxisOfGeometric axis = AxisOfGeometric.TryCreate(modelEvaluation as IGeometric);
                if (axis != null)
                {
                    // The point along the axis is located relative to the view's XY plane in model
                    // space, near the mapped hit point.
                    pointGeometry = PointAlongTrimmedCurve.TryCreate(
                                                   modelEvaluation.Context, axis, Plane.PlaneXY.CreateTransformedCopy(preselectedArrowView.TransformToModel), pt);
                    if (pointGeometry != null)
                        planarGeometry = ThroughRefArrowDerivedGeometry.TryCreate(preselectedArrowView, pointGeometry);
                }
            }

            return planarGeometry != null;
        }
        /// <summary>
        /// cursorPosition keeps its last value when the ray misses the plane.
        /// </summary>
        private void UpdateCursorPoint(ILine ray)
        {
            Point3D point;
            // Intersects the ray with the plane returned by the manager's TryGetAnnotationPlane.
            if (manager.TryGetAnnotationPlane().TryGetPointInPlane(ray, out point))
            {
                cursorPosition = point;
            }
        }

        /// <summary>
        /// Collects the arrows placed on a given view. It works only when the context object is a
        /// drawing sheet, and keeps the sheet's visible arrow children whose ArrowView is that
        /// view. Null inputs or a non-sheet context give the shared empty collection.
        /// </summary>
        static ICollection<ICrossSectionArrow> GetAllCrossSectionArrowsOnView(IInteractionContext context, IDrawingView view)
        {
            if (context == null || view == null)
                return EmptyCollection<ICrossSectionArrow>.Default;
            
            IDrawingSheet sheet = context.Object as IDrawingSheet;
            if (sheet == null)
                return EmptyCollection<ICrossSectionArrow>.Default;
            
            LazyList<ICrossSectionArrow> arrowList = new LazyList<ICrossSectionArrow>();
            foreach (ICrossSectionArrow arrow in sheet.GetChildren<ICrossSectionArrow>())
                if (AppearanceHelper.IsVisible(arrow, sheet) && arrow.ArrowView == view)
                    arrowList.Add(arrow);
            return arrowList.List;
        }        

        /// <summary>
        /// Finds the first arrow whose section line passes through pt. For plain arrows the test is
        /// containment in the section plane, and index stays -1. For composites, pt and each linear
        /// segment are projected onto the profile plane. Arc and processed segments never match.
        /// When isPivot is false, only the first and last segments are tested; with three segments,
        /// indices 0 and 2 are tried and 1 is skipped.
        /// </summary>
        private static bool PointOnArrows(bool isPivot,
                            ICollection<ICrossSectionArrow> arrows, Point3D pt,
                            out ICrossSectionArrow arr, out int index)
        {
            arr = null; index = -1;
            if (arrows == null || arrows.Count < 1)
                return false;

            foreach (ICrossSectionArrow arrow in arrows)
            {
                CrossSectionArrowData data = arrow.Data;
                if (data == null)
                    continue;
                if (data.IsComposite)
                {
                    // if it is a composite arrow with a pivot, the pick point should lie on a horizontal line
                    var plane = data.ProfilePlane;
                    var pickPoint = plane.ProjectPoint(pt).Point;
                    for (int i = 0; i < data.Types.Length; i++)
                    {
                        if (!isPivot && i != 0 && i != data.Types.Length - 1)
                            continue;

                        if (data.Types[i] == CompositeSegmentType.Linear)
                        {
                            ITrimmedCurve trimmedCurve = data.Curves[i];
                            if (trimmedCurve == null)
                                continue;
                            LineSegment curve = new LineSegment(plane.ProjectPoint(trimmedCurve.StartPoint).Point,
                                                                plane.ProjectPoint(trimmedCurve.EndPoint).Point);
                            bool isAligned = false;
                            if (!isPivot)
                            {
                                // For non-pivot tests, a hit is rejected when IsValidLine fails
                                // between the pick point and either segment end.
                                isAligned = (!LineSegment.IsValidLine(curve.StartPoint, pickPoint) ||
                                             !LineSegment.IsValidLine(curve.EndPoint, pickPoint));
                            }
                            if (curve.ContainsPoint(pickPoint) && !isAligned)
                            {
                                arr = arrow;
                                index = i;
                                return true;
                            }
                        }
                    }
                }
                else
                {
                    var sectionPlane = data.SectionPlane;
                    if (sectionPlane.ContainsPoint(pt))
                    {
                        arr = arrow;
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Looks for a break point on faces taken from the preselection. It keeps only faces whose
        /// surface axis is parallel to Z, and tests each axis origin against the arrows on the
        /// first such face's view. A plain arrow needs a planar cross section, otherwise the whole
        /// call fails. A composite hit returns at once and succeeds only for a linear segment.
        /// Outputs may hold values from a rejected candidate on a false return; every caller here
        /// reads them only after true.
        /// </summary>
        private static bool TryGetBreakPointFromEvaluation(bool isPivot, IInteractionContext context, IEvaluation preselection,
                            out IDrawingView pivotView, out Point3D pivotPt, out IDerivedGeometry transferGeometry,
                            out ICrossSectionArrow arrow, out ICrossSectionArrowSegmentHandle segmentHandle)
        {
            pivotPt = Point3D.Origin;
            transferGeometry = null;
            segmentHandle = null;
            arrow = null;
            pivotView = null;

            if (preselection == null || context == null)
                return false;

            ICollection<INominalFace> faces = CrossSectionViewToolPositioningCuttingPlaneState.GetFacesFromReference(preselection);
            if (faces != null && faces.Count > 0)
            {
                ICollection<ICrossSectionArrow> arrows = null;
                foreach (INominalFace face in faces)
                {
                    if (face == null)
                        continue;
                    Modeler.IFace mFace = face.ModelerFace;
                    if (mFace == null)
                        continue;
                    var ptOnFace = mFace.Surface as IHasAxis;
                    if (ptOnFace == null)
                        continue;
                    ILine line = ptOnFace.Axis;
                    if (line == null)
                        continue;
                    Direction dir = line.Direction;
                    if (!dir.IsParallelTo(Direction.DirZ))
                        continue;

                    // The arrow list is built once, from the view of the first qualifying face,
                    // and reused for the remaining faces. If that face has no view the call fails.
                    if (arrows == null)
                    {
                        IDrawingView view = DrawingViewHelper.TryGetView(face);
                        if (view == null)
                            return false;
                        arrows = GetAllCrossSectionArrowsOnView(context, view);
                    }

                    if (PointOnArrows(isPivot, arrows, line.Origin, out ICrossSectionArrow hitArrow, out int index))
                    {
                        if (!hitArrow.IsComposite)
                        {
                            if (hitArrow.GetCrossSection<IPlanarCrossSection>() == null)
                                return false;
                            pivotPt = line.Origin;
                            transferGeometry = CrossSectionViewToolPositioningCuttingPlaneState.TryCreateAxisOfFace(true, face);
                            arrow = hitArrow;
                            pivotView = hitArrow.ArrowView;
                            // A plain arrow without transfer geometry or view does not end the
                            // search; the next face is tried.
                            if (transferGeometry == null || pivotView == null)
                                continue;
                            return true;
                        }
                        else
                        {
                            pivotPt = line.Origin;
                            transferGeometry = CrossSectionViewToolPositioningCuttingPlaneState.TryCreateAxisOfFace(true, face);
                            arrow = null;
                            segmentHandle = hitArrow.GetSegmentHandle(index);
                            pivotView = hitArrow.ArrowView;
                            return segmentHandle != null && segmentHandle.Type == CompositeSegmentType.Linear && pivotView != null;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Pivot variant of the break-point search. isPivot is true, so every linear segment of a
        /// composite counts. The arrow and segment handle found are discarded, and success requires
        /// a view.
        /// </summary>
        private static bool TryGetPivotFromEvaluation(IInteractionContext context, SelectionPoint sp, IEvaluation preselection,
                            out Point3D pivotPt, out IDerivedGeometry transferGeometry, out IDrawingView view)
        {
            pivotPt = Point3D.Origin;
            view = null;
            transferGeometry = null;

            if (preselection == null || context == null)
                return false;

            ICrossSectionArrow arrow; ICrossSectionArrowSegmentHandle segmentHandle;
            if (TryGetBreakPointFromEvaluation(true, context, preselection, out IDrawingView pivotView,
                                            out pivotPt, out transferGeometry, out arrow, out segmentHandle))
            {
                view = pivotView;
                return view != null;
            }
            return false;
        }

        /// <summary>
        /// Handles a click according to the manager's selection mode. PlacePivot stores a found
        /// pivot and switches the mode to CutAligned while staying in this state. Composite moves
        /// on when a drawing view is preselected. ReferenceGeometry moves to a positioning state
        /// once a plane exists. Every other mode looks for break points, arrows or linear segment
        /// handles to drag.
        /// </summary>
        private void ProcessClick(ILine cursorRay)
        {
            if (manager.SelectionMode == CrossSectionViewToolSelectionMode.PlacePivot)
            {
                Point3D pivotPt; IDerivedGeometry transferGeometry; IDrawingView pivotView;
                if (TryGetPivotFromEvaluation(this.RootContext,
                                              this.CurrentContext.PreselectionPoint,
                                              this.CurrentContext.Preselection,
                                              out pivotPt,
                                              out transferGeometry,
                                              out pivotView))
                {
                    manager.PivotPoint = pivotPt;
                    manager.PivotTransferGeometry = transferGeometry;
                    manager.PivotView = pivotView;
                    // Once a pivot is stored, AllowCuttingOnView limits further cutting to the
                    // pivot's view.
                    manager.SelectionMode = CrossSectionViewToolSelectionMode.CutAligned;
                }
                return;
            }

            else if (manager.SelectionMode == CrossSectionViewToolSelectionMode.Composite)
            {
                manager.ViewToSection = this.CurrentContext.PreselectionOrSingleSelection as IDrawingView;
                if (manager.ViewToSection != null)
                {
                    manager.MoveToState(new CrossSectionViewToolPositioningCuttingPlaneState(Window));
                    return;
                }
            } else if (manager.SelectionMode == CrossSectionViewToolSelectionMode.ReferenceGeometry)
            {
                // Without a derived plane the click does nothing. The composite branch therefore
                // also rests on a plane found by TryGetCompositeDataFromSketchCurve.
                if (manager.CuttingPlaneGeometry.Plane == null)
                    return;
                
                IDrawingView arrowView = manager.ArrowView;
                if (arrowView != null)
                {
                    // Composite segments present means the last Refresh accepted a sketch-curve
                    // chain. The arrow view becomes the composite view before the composite
                    // positioning state is entered.
                    if (manager.CompositeSegments != null)
                    {
                        if (manager.CuttingPlaneGeometry.Plane != null)
                        {
                            manager.CompositeArrowView = arrowView;
                            manager.MoveToState(new CrossSectionViewToolPositioningCompositeSectionViewState(Window));
                            return;
                        }              
                    }
                    manager.MoveToState(new CrossSectionViewToolPositioningSectionViewState(Window));
                    return;
                }
            }
            else
            {
                IEvaluation preselection = this.CurrentContext.Preselection;
                if (preselection == null)
                    return;

                ICrossSectionArrow arrow;
                ICrossSectionArrowSegmentHandle segmentHandle;
                Point3D pt;
                IDerivedGeometry transferGeometry;

                // this is a dual purpose state at the moment
                // it allows us to pick breakable geometry and also re-position views
                if (manager.SelectionMode == CrossSectionViewToolSelectionMode.CutAligned)
                {
                    // In CutAligned, a break point on an allowed view drags either the plain
                    // arrow, or the linear composite segment it lies on. BreakTransferGeometry
                    // carries the face axis into the drag state. A break point on a disallowed
                    // view ends the click. A found break point with neither arrow nor linear
                    // segment falls through to the checks below.
                    if (TryGetBreakPointFromEvaluation
                                    (false, this.RootContext, preselection,
                                        out IDrawingView view, out pt, out transferGeometry,
                                        out arrow, out segmentHandle))
                    {
                        if (AllowCuttingOnView(view))
                        {
                            if (arrow != null) // this could be either a normal break
                            {
                                manager.DraggedSegmentHandle = null;
                                manager.DraggedAlignedEndHandle = null;
                                manager.DraggedCrossSection = arrow;
                                manager.ViewToSection = manager.DraggedCrossSection.CrossSectionView;
                                manager.FirstProjectedPickPoint = pt;
                                manager.BreakTransferGeometry = transferGeometry;
                                manager.MoveToState(new CrossSectionViewToolDragCrossSectionFeature(Window));
                                return;
                            }
                            else if (segmentHandle != null && segmentHandle.Type == CompositeSegmentType.Linear)
                            {
                                manager.DraggedCrossSection = segmentHandle.Parent; // this could be through a composite break
                                manager.DraggedSegmentHandle = segmentHandle;
                                manager.DraggedAlignedEndHandle = null;
                                manager.ViewToSection = manager.DraggedCrossSection.CrossSectionView;
                                manager.FirstProjectedPickPoint = pt;
                                manager.BreakTransferGeometry = transferGeometry;
                                manager.MoveToState(new CrossSectionViewToolDragCrossSectionFeature(Window));
                                return;
                            }
                        }
                        else
                            return;
                    }
                }

                ICrossSectionArrow crossSection = preselection as ICrossSectionArrow;
                if (crossSection != null)
                {
                    // In CutAligned, arrows on a view other than the pivot's are ignored.
                    if (manager.SelectionMode == CrossSectionViewToolSelectionMode.CutAligned
                        && !AllowCuttingOnView(crossSection.ArrowView))
                        return;

                    manager.DraggedSegmentHandle = null;
                    manager.DraggedAlignedEndHandle = null;
                    manager.DraggedCrossSection = crossSection;
                    manager.ViewToSection = manager.DraggedCrossSection.CrossSectionView;
                    manager.FirstProjectedPickPoint = this.CurrentContext.PreselectionHit.ApproximatePoint;
                    manager.MoveToState(new CrossSectionViewToolDragCrossSectionFeature(Window));
                }

                // this allows composite since it is just a drag
                ICrossSectionArrowSegmentHandle hitHandle = preselection as ICrossSectionArrowSegmentHandle;
                if (hitHandle != null && hitHandle.Type == CompositeSegmentType.Linear)
                {
                    var hit = this.CurrentContext.PreselectionHit;
                    // Without a hit there is no pick point to start the drag from.
                    if (hit == null)
                        return;

                    var pickPoint = hit.ApproximatePoint;
                    if (manager.SelectionMode == CrossSectionViewToolSelectionMode.CutAligned)
                    {
                        if (!AllowCuttingOnView(hitHandle.Parent.ArrowView))
                            return;

                        // In CutAligned the pick point must pass IsValidLine against both the
                        // handle's start and end locations, the same test PointOnArrows applies to
                        // non-pivot hits.
                        if (!LineSegment.IsValidLine(pickPoint, hitHandle.StartLocation) ||
                            !LineSegment.IsValidLine(pickPoint, hitHandle.EndLocation))
                            return;
                    }
                    
                    manager.DraggedCrossSection = hitHandle.Parent;
                    manager.DraggedSegmentHandle = hitHandle;
                    manager.DraggedAlignedEndHandle = null;
                    manager.ViewToSection = manager.DraggedCrossSection.CrossSectionView;
                    manager.FirstProjectedPickPoint = pickPoint;
                    manager.MoveToState(new CrossSectionViewToolDragCrossSectionFeature(Window));
                }
            }
        }

        /// <summary>
        /// StartClick and Click both route to ProcessClick, so either event can trigger the same
        /// mode-dependent action.
        /// </summary>
        public override void StartClick(ILine cursorRay)
        {
            ProcessClick(cursorRay);
        }

        public override void Click(ILine cursorRay)
        {
            ProcessClick(cursorRay);
        }

        #region ISelectionPostFilter
        /// <summary>
        /// These constant answers keep this filter from taking handle messages and keep body and
        /// sketch selection off, while leaving preselection on.
        /// </summary>
        public bool CanAcceptHandleMessages { get { return false; } }

        public bool AllowBodySelection { get { return false; } }

        public bool AllowSketchSelection { get { return false; } }

        public bool AllowPreselection { get { return true; } }

        /// <summary>
        /// Lists which reference kinds each placement mode can build a plane from. The two
        /// sheet-aligned modes take faces, nominal edges and datum axes. The reference-based and
        /// static modes take faces, nominal edges, any datum and sketch curves. Any other mode
        /// accepts nothing.
        /// </summary>
        public static bool IsValid(IEvaluation target, CrossSectionViewToolArrowPlacementMode arrowPlacementMode)
        {
            switch (arrowPlacementMode)
            {
                case CrossSectionViewToolArrowPlacementMode.HorizontalToSheet:
                case CrossSectionViewToolArrowPlacementMode.VerticalToSheet:
                    if (target is IDesignFace || target is INominalEdge || target is IDatumAxis)
                        return true;
                    break;
                case CrossSectionViewToolArrowPlacementMode.PerpendicularAtReference:
                case CrossSectionViewToolArrowPlacementMode.StaticOrientation:
                    if (target is IDesignFace || target is INominalEdge)
                        return true;
                    if (target is IDatum)
                        return true;
                    if (target is ISketchCurve)
                        return true;
                    break;
            }
            return false;
        }
        /// <summary>
        /// Gates cutting once a pivot exists. For example, with a pivot on view A, A is allowed and
        /// B is refused; with no pivot, both are allowed. A null view is always refused.
        /// </summary>
        private bool AllowCuttingOnView(IDrawingView view)
        {
            if (view == null)
                return false;
            if (manager.PivotPoint != null && manager.PivotView == view)
                return true;
            return manager.PivotPoint == null;
        }

        /// <summary>
        /// Post-filter deciding what may be preselected or selected in the current mode; a null
        /// target is accepted. The checks run in order, and the first one that returns wins.
        /// PlacePivot accepts only targets that yield a pivot. CutAligned accepts any target that
        /// gives a break point on an allowed view. After that, acceptance depends on the target
        /// type and mode. Plain reference geometry is accepted only in ReferenceGeometry mode,
        /// through the static IsValid with the tool's current placement mode.
        /// </summary>
        public bool IsValid(IEvaluation target, bool preselection)
        {
            if (target == null)
                return true;
        
            var selectionMode = manager.SelectionMode;
            if (selectionMode == CrossSectionViewToolSelectionMode.PlacePivot)
            {
                Point3D pivotPt; IDerivedGeometry transferGeometry; IDrawingView view;
                return TryGetPivotFromEvaluation(this.RootContext,
                                                       SelectionPoint.Empty,
                                                       target,
                                                       out pivotPt,
                                                       out transferGeometry,
                                                       out view);
            }

            // BREAK state could be limited to faces only (using the Break Point)
            // but for easier manipulation, it might just well allow faces to be picked,
            // instead of only the arrowheads/handles.
            Point3D pt; IDerivedGeometry breakTransferGeometry;
            if (selectionMode == CrossSectionViewToolSelectionMode.CutAligned
                && TryGetBreakPointFromEvaluation(false, this.RootContext, target,
                                                        out IDrawingView breakView, out pt,
                                                        out breakTransferGeometry,
                                                        out ICrossSectionArrow arr,
                                                        out ICrossSectionArrowSegmentHandle h))
            {
                if (AllowCuttingOnView(breakView))
                    return true;
            }

            if (target is IDrawingView && selectionMode == CrossSectionViewToolSelectionMode.Composite)
                return true;
            if (target is ICrossSectionArrowLengthHandle && selectionMode == CrossSectionViewToolSelectionMode.Composite)
                return true;

            // Segment handles in CutAligned must sit on an allowed view and be an end segment.
            // With Count 4, indices 0 and 3 pass and 1 and 2 fail. In Cut mode only handles
            // without SegmentPoints pass. Any other mode accepts every segment handle.
            var segmentHandle = target as ICrossSectionArrowSegmentHandle;
            if (segmentHandle != null)
            {
                if (selectionMode == CrossSectionViewToolSelectionMode.CutAligned)
                {
                    if (!AllowCuttingOnView(segmentHandle.Parent.ArrowView))
                        return false;

                    // if this is a mid-point the handle is not valid, only start and end-points are allowed
                    if (segmentHandle.Index != 0 && segmentHandle.Index != segmentHandle.Count - 1)
                        return false;
                } else if (selectionMode == CrossSectionViewToolSelectionMode.Cut)
                {
                    // when dragging a segment we need to exclude the segment end-points and pick on the whole arrow
                    // currently, the segments end-points are found as separate start and end segment handles, whereas
                    // if a segment is at the 1st or last position, the 2 coincide.
                    return !segmentHandle.SegmentPoints.HasValue;
                }
                
                return true;
            }

            // Aligned end handles are refused in both cut modes and accepted in every other mode.
            if (target is ICrossSectionArrowAlignedSectionEndHandle)
            {
                if (selectionMode == CrossSectionViewToolSelectionMode.CutAligned || selectionMode == CrossSectionViewToolSelectionMode.Cut)
                    return false;
                
                return true;
            }
            
            if (target is ICrossSectionArrowPrincipalHandle && selectionMode == CrossSectionViewToolSelectionMode.Composite)
                return true;
            if (target is ICrossSectionArrowSideOffsetHandle && selectionMode == CrossSectionViewToolSelectionMode.Composite)
                return true;    

            // In the cut modes, an arrow must be on an allowed view and have non-composite data.
            // Arrows without data are refused there. Every other mode accepts any arrow.
            var arrow = target as ICrossSectionArrow;
            if (arrow != null)
            {
                if (selectionMode == CrossSectionViewToolSelectionMode.CutAligned || selectionMode == CrossSectionViewToolSelectionMode.Cut)
                {
                    if (!AllowCuttingOnView(arrow.ArrowView))
                        return false;
                    
                    var data = arrow.Data;
                    if (data == null || data.IsComposite)
                        return false;
                }
                
                return true;
            }
            
            return selectionMode == CrossSectionViewToolSelectionMode.ReferenceGeometry && IsValid(target, CrossSectionalViewTool.ArrowPlacementMode);
        }
        #endregion
        #region Rendering

        /// <summary>
        /// Draws a marker at a placed pivot, then mode-specific markers, then the preview arrow.
        /// PlacePivot draws the candidate pivot and returns true without a preview. The cut modes
        /// mark break points and pick points on allowed views. The preview needs a non-Composite
        /// mode, a preselected view, a derived plane and a drawing scene. It returns true only when
        /// the preview arrow was drawn or in PlacePivot mode.
        /// </summary>
        public bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            if (manager.PivotPoint != null)
                SnapAnnotation.RenderSprite(render, "OblaLio.Resources.TriangleSmallColoredHighlit.png", manager.PivotPoint.Value);

            if (manager.SelectionMode == CrossSectionViewToolSelectionMode.PlacePivot)
            {
                Point3D pivotPt; IDerivedGeometry transferGeometry; IDrawingView view;
                if (TryGetPivotFromEvaluation(this.RootContext,
                                              this.CurrentContext.PreselectionPoint,
                                              this.CurrentContext.Preselection,
                                              out pivotPt,
                                              out transferGeometry,
                                              out view))
                {
                    SnapAnnotation.RenderSprite(render, "OblaLio.Resources.TriangleSmallColoredHighlit.png", pivotPt);
                }
                return true;
            }

            if (manager.SelectionMode == CrossSectionViewToolSelectionMode.CutAligned)
            {
                Point3D pt; IDerivedGeometry transferGeometry;
                ICrossSectionArrow arrow;
                ICrossSectionArrowSegmentHandle segmentHandle;
                IDrawingView view;

                if (TryGetBreakPointFromEvaluation
                                                (false, this.RootContext,
                                                this.CurrentContext.Preselection,
                                                out view, out pt, out transferGeometry,
                                                out arrow, out segmentHandle)
                    && AllowCuttingOnView(view))
                {
                    SnapAnnotation.RenderSprite(render, "OblaLio.Resources.DiamondMediumColoredHighlit.png", pt);
                }
            }

            // Runs for both cut modes after the break-point marker. A preselected linear segment
            // or arrow on an allowed view gets a diamond at the pick point.
            if (manager.SelectionMode == CrossSectionViewToolSelectionMode.Cut || manager.SelectionMode == CrossSectionViewToolSelectionMode.CutAligned)
            {
                var hit = this.CurrentContext.PreselectionHit;
                if (hit != null && !hit.IsEmpty)
                {
                    var segmentHandle = hit.Target as ICrossSectionArrowSegmentHandle;
                    var pickPoint = hit.ApproximatePoint;
                    if (segmentHandle != null && segmentHandle.Type == CompositeSegmentType.Linear)
                    {
                        // if preselected on segment handle, render the pivotable end-points
                        if (AllowCuttingOnView(segmentHandle.Parent.ArrowView))
                            SnapAnnotation.RenderSprite(render, "OblaLio.Resources.DiamondMediumColoredHighlit.png", pickPoint);
                    }

                    var arrow = hit.Target as ICrossSectionArrow;
                    if (arrow != null && AllowCuttingOnView(arrow.ArrowView))
                        SnapAnnotation.RenderSprite(render, "OblaLio.Resources.DiamondMediumColoredHighlit.png", pickPoint);
                }
            }
        
            if (manager.SelectionMode == CrossSectionViewToolSelectionMode.Composite)
                return false;

            if (manager.PreselectedArrowView == null)
                return false;

            IDerivedPlanarGeometry cuttingGeometry = manager.CuttingPlaneGeometry.Plane;
            if (cuttingGeometry == null)
                return false;
            
            var scene = (render.CursorRay as CursorRay).View as DrawingScene;
            if (scene == null)
                return false;
            
            // The cutting geometry is evaluated in the preselected view's context to get the
            // concrete plane the preview is built on.
            var plane = cuttingGeometry.GetDerivedGeometry(manager.PreselectedArrowView.Context, true);
            if (plane == null)
                return false;

            IDetailSettings settings = DetailSettingsHelper.GetSettings(manager.PreselectedArrowView);
            
            bool isComposite = false;
            CompositeSegment[] segments = null;
            var arrowView = manager.PreselectedArrowView;
            IPlane profilePlane = null;
            Vector defaultCrossOffsetVector, defaultLongitudinalOffsetVector;
            Vector defaultCrossVector, defaultLongitudinalVector;
            double defaultExtents;
            // Composite preview uses the composite view. Its per-segment loops are clipped to that
            // view's bounding box, and its initial offsets come from the first and last segments.
            // The cross and longitudinal offset vectors stay zero here, while the plain path below
            // computes them from the plane.
            if (manager.CompositeSegments != null && manager.CompositeArrowView != null)
            {
                isComposite = true;
                arrowView = manager.CompositeArrowView;
                Box bBox = arrowView.GetBoundingBox(Matrix.Identity);
                if (bBox.IsEmpty)
                    return false;
                segments = CompositeSectionHelper.GetPerSegmentLoops(arrowView.Context, bBox, plane, manager.CompositeSegments, out profilePlane);
                if (segments == null || segments.Length < 1)
                    return false;

                defaultCrossOffsetVector = Vector.Zero;
                defaultLongitudinalOffsetVector = Vector.Zero;
                if (!CrossSectionArrowHelper.TryCalculateInitialCompositeArrowOffsets(
                    manager.CompositeArrowView, segments[0], segments[segments.Length - 1],
                    settings.SectionLineLength, settings.SectionLineLength,
                    out defaultCrossVector, out defaultLongitudinalVector, out defaultExtents))
                    return false;
            }
            else
            {
                if (!CrossSectionArrowHelper.TryCalculateArrowOffsets
                        (manager.PreselectedArrowView, plane,
                         settings.SectionLineLength, settings.SectionLineLength,
                         out defaultCrossOffsetVector, out defaultLongitudinalOffsetVector,
                         out defaultCrossVector, out defaultLongitudinalVector, out defaultExtents))
                    return false;
            }

            CrossSectionArrowData tempData = null;
            ILineStyleRenderItem[] renderItems = null;
            ICollection<ICollection<Point3D[]>> surfacePoints = null;
            ICollection<ICollection<Point3D[]>> startPoints = null;
            ICollection<ICollection<Point3D[]>> endPoints = null;
            ICollection<Pair<ITrimmedCurve, bool>> contextualFeatures = null;
            ICollection<ICollection<Point3D[]>> nominalCurves = null;

            // Builds throwaway arrow data from the offsets and section line lengths and draws it
            // in black adjusted by LineStyle. Nothing is stored on the manager, so the preview is
            // rebuilt on every render.
            if (CrossSectionArrow.TryCreateData
                    (1, isComposite, segments, profilePlane, settings,
                            false, arrowView, null,
                            plane, settings.SectionLineLength, settings.SectionLineLength,
                            defaultCrossOffsetVector, defaultLongitudinalOffsetVector,
                            defaultCrossVector, defaultLongitudinalVector, defaultExtents,
                            out renderItems,
                            out startPoints, out endPoints, out surfacePoints,
                            out contextualFeatures,
                            out nominalCurves,
                            out tempData))
            {
                System.Drawing.Color color = LineStyle.TryAdjustColor(System.Drawing.Color.Black);
                DrawingScene.DrawCrossSectionArrow(scene, plane, arrowView, tempData,
                                                   false, SelectionStyle.None, startPoints,
                                                   endPoints, surfacePoints, nominalCurves,
                                                   renderItems,
                                                    color
                                                   );
                return true;
            }

            return false;
        }
        #endregion
    }
}
