/*
 * Drags a cross-section arrow, or one of its length, side-offset, segment or aligned-end handles,
 * and rewrites the annotation live while the mouse moves. Enter reads which dragged object the
 * workflow manager holds, derives the view to section, fixes a selection mode and a placement
 * mode, and hooks preselection when the whole arrow is dragged. Every mouse-down or move runs
 * Refresh, which updates the cursor point and the cutting geometry and then re-applies one shared
 * ModifyAnnotationCommand whose delegates perform the edit. A click or the end of a drag completes
 * that command, a double-click or Escape aborts it, and Exit restores the manager's fields and
 * flags.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Nominal;
using OblaLio.Properties;
using OblaLio.SessionCore;
using OblaLio.UserInterface;
using System.Windows.Forms;
using ProjectionHelper = OblaLio.Modeler.ProjectionHelper;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Also serves as its own selection post filter: Enter pushes it, Exit pops it, and IsValid
    /// judges each candidate in between.
    /// </summary>
    public class CrossSectionViewToolDragCrossSectionFeature : AbstractMouseInteractionHandler, CalleLinCrossSectionStateHandle, ICustomRender, IClickInteractionHandler, IMultipleClickInteractionHandler, IInteractionHandler, IDrag, IMouseHandler, ISelectionPostFilter
    {
        /// <summary>
        /// The workflow manager given to Enter; every other member reads its dragged-handle fields,
        /// so Enter must run before any mouse or render callback. Exit clears those fields but
        /// keeps this reference.
        /// </summary>
        private CalleLinCrossSectionWorkflowManager manager;
        /// <summary>
        /// Last point where the cursor ray met the annotation plane, or the parallel plane through
        /// a dragged length or side-offset handle; a ray that yields no point leaves the previous
        /// value in place.
        /// </summary>
        private Point3D cursorPosition;
        /// <summary>
        /// Last cursor ray seen; the snapping and reference helpers take it by ref and may replace
        /// it, and the free-plane fallback and the hit-radius calculation read the result.
        /// </summary>
        private ILine currentCursorRay;
        /// <summary>
        /// MakeTotalCrossSection as it was before Enter overrode it; it holds a value only once
        /// Enter has overridden the setting, and Exit restores it only in that case.
        /// </summary>
        private bool? oldMakeTotalCrossSection;
        /// <summary>
        /// The arrow view's occurrence of the first determinant of a through-reference section
        /// plane, found in Enter; while set, Render draws it instead of the principal handle, and
        /// it is passed to the reference cutting-geometry helper.
        /// </summary>
        private IEvaluation existingReference;
        /// <summary>
        /// Fixed once per Enter by GetSelectionMode; DrawingViews routes cutting-plane updates and
        /// candidate filtering through drawing-view sites, any other mode through the arrow's own
        /// reference geometry.
        /// </summary>
        private CrossSectionViewToolSelectionMode selectionMode;
        /// <summary>
        /// Placement rule used in ReferenceGeometry mode; it keeps the HorizontalToSheet default
        /// whenever GetSelectionMode cannot derive one.
        /// </summary>
        private CrossSectionViewToolArrowPlacementMode placementMode;
        /// <summary>
        /// Created on the first ApplyCommand and reused, so every refresh re-applies the same
        /// command instead of stacking new ones; Enter and Exit drop it so each drag starts a fresh
        /// command.
        /// </summary>
        private ModifyAnnotationCommand cmd;

        /// <summary>
        /// Adds no setup of its own; the instance does nothing useful until Enter supplies the
        /// manager.
        /// </summary>
        public CrossSectionViewToolDragCrossSectionFeature(IInteractionWindow window) : base(window)
        {

        }

        /// <summary>
        /// Always requests preselection while dragging, which keeps PreselectionChanged firing so
        /// the attachment reference can follow the cursor.
        /// </summary>
        public bool? PreselectionWhileDragging
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Must be called before the mouse callbacks. It resolves the view to section from
        /// whichever handle is dragged, overrides MakeTotalCrossSection for views that already hold
        /// sections, and for reference-geometry drags looks up the existing reference to draw.
        /// </summary>
        public void Enter(CalleLinCrossSectionWorkflowManager manager)
        {
            this.cmd = null;
            // The manager is stored first because IsValid, reachable once this instance is pushed
            // as a post filter below, reads it; Exit pops the filter again.
            this.manager = manager;
            ((IHasSelectionPostFilters)base.Window).PushSelectionPostFilter(this, true);
            // These checks run in sequence without else, so if more than one handle is set the
            // last one wins and an aligned-end handle overrides the others. Each handle's parent
            // arrow supplies the cross-section view.
            if (manager.DraggedLengthHandle != null)
            {
                manager.ViewToSection = manager.DraggedLengthHandle.Parent.CrossSectionView;
            }
            if (manager.DraggedSideOffsetHandle != null)
            {
                manager.ViewToSection = manager.DraggedSideOffsetHandle.Parent.CrossSectionView;
            }
            if (manager.DraggedSegmentHandle != null)
            {
                manager.ViewToSection = manager.DraggedSegmentHandle.Parent.CrossSectionView;
            }
            if (manager.DraggedAlignedEndHandle != null)
            {
                // An aligned-end handle sits one level deeper, so its arrow is reached through
                // Parent.Parent.
                manager.ViewToSection = manager.DraggedAlignedEndHandle.Parent.Parent.CrossSectionView;
            }
            // Preselection tracking is needed only when the whole arrow is dragged, because only
            // then does Window_PreselectionChanged pick an attachment reference; Exit unsubscribes
            // under the same condition.
            if (manager.DraggedCrossSection != null)
            {
                base.Window.PreselectionChanged += new EventHandler(this.Window_PreselectionChanged);
            }
            // Only a view that already holds cross-section entries forces the mode: its
            // HasTotalSections replaces the manager's setting for this drag, and the prior value
            // is saved for Exit. With no entries the setting is left alone.
            if (manager.ViewToSection != null && manager.ViewToSection.CrossSectionInfoTable.Count > 0)
            {
                this.oldMakeTotalCrossSection = new bool?(manager.MakeTotalCrossSection);
                manager.MakeTotalCrossSection = manager.ViewToSection.HasTotalSections;
            }
            // The modes depend on the tool's selection mode, the dragged arrow and any segment or
            // aligned-end handle; GetSelectionMode decides them.
            CrossSectionViewToolDragCrossSectionFeature.GetSelectionMode(manager.SelectionMode, manager.DraggedCrossSection, manager.DraggedSegmentHandle, manager.DraggedAlignedEndHandle, out this.selectionMode, out this.placementMode);
            // ReferenceGeometry implies a dragged arrow, since GetSelectionMode returns it only
            // for a non-null arrow. A non-planar section returns early without looking for a
            // reference.
            if (this.selectionMode == CrossSectionViewToolSelectionMode.ReferenceGeometry)
            {
                IPlanarCrossSection planarCrossSection = manager.DraggedCrossSection.CrossSection as IPlanarCrossSection;
                if (planarCrossSection == null)
                {
                    return;
                }
                IDerivedPlanarGeometry sectionPlaneDerivation = planarCrossSection.SectionPlaneDerivation;
                if (sectionPlaneDerivation != null && sectionPlaneDerivation is ThroughRefArrowDerivedGeometry)
                {
                    // Only a ThroughRefArrowDerivedGeometry derivation contributes a reference;
                    // its determinants are evaluated in the arrow's context and the first one is
                    // taken. With an empty collection existingReference is not assigned here.
                    ICollection<IEvaluation> collection = ((IHasDeterminants)sectionPlaneDerivation).Determinants(manager.DraggedCrossSection.Context);
                    if (collection.Count > 0)
                    {
                        this.existingReference = OblaLio.Collections.CollectionHelper.GetFirstMember<IEvaluation>(collection);
                        // The determinant is mapped to its occurrence inside the arrow view, so
                        // drawing and comparison use the instance seen on the sheet.
                        this.existingReference = ((IInstance)manager.DraggedCrossSection.ArrowView).GetOccurrence<IEvaluation>(this.existingReference);
                    }
                }
            }
        }

        /// <summary>
        /// Draws drag feedback. Cut modes with a dragged arrow show only sprites; otherwise an
        /// existing reference is drawn as secondary, or the dragged principal handle is drawn in
        /// blue. Returns true only when the existing reference was drawn.
        /// </summary>
        public bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            if (manager.SelectionMode == CrossSectionViewToolSelectionMode.Cut || manager.SelectionMode == CrossSectionViewToolSelectionMode.CutAligned)
            {
                if (manager.DraggedCrossSection != null)
                {
                    // In Cut and CutAligned the first projected pick point is marked with a
                    // diamond sprite, and CutAligned also marks the pivot with a triangle when one
                    // is set; nothing else is drawn in these modes.
                    Point3D firstProjectedPickPoint = manager.FirstProjectedPickPoint;
                    SnapAnnotation.RenderSprite(render, "OblaLio.Resources.DiamondMediumColoredHighlit.png", firstProjectedPickPoint);
                    if (manager.SelectionMode == CrossSectionViewToolSelectionMode.CutAligned && manager.PivotPoint.HasValue)
                    {
                        SnapAnnotation.RenderSprite(render, "OblaLio.Resources.TriangleSmallColoredHighlit.png", manager.PivotPoint.Value);
                    }
                    return false;
                }
            }
            // The drawing scene comes from the view behind the cursor ray; without one nothing can
            // be drawn and false is returned.
            DrawingScene drawingScene = (render.CursorRay as CursorRay).View as DrawingScene;
            if (drawingScene == null)
            {
                return false;
            }
            // An existing reference takes priority and suppresses the principal-handle highlight.
            if (this.existingReference != null)
            {
                drawingScene.DrawObject(this.existingReference, SelectionStyle.Secondary);
                return true;
            }
            if (manager.DraggedPrincipalHandle != null)
            {
                drawingScene.DrawCrossSectionArrowPrincipalHandle(manager.DraggedPrincipalHandle, SelectionStyle.Primary, Color.Blue);
            }
            return false;
        }

        /// <summary>
        /// Undoes Enter's effects: clears the command, turns clipped-body display suspension back
        /// off, pops the post filter, ends fast preview, and empties the manager's drag state.
        /// </summary>
        public void Exit(CalleLinCrossSectionWorkflowManager manager)
        {
            this.cmd = null;
            // PrepareDrag may have set this flag; it is cleared here as well so an aborted drag
            // does not leave clipped bodies suspended.
            GraphicsSceneContext.SuspendClippedBodyDisplays = false;
            ((IHasSelectionPostFilters)base.Window).PopSelectionPostFilter(this, true);
            // Refresh may have enabled fast preview for arrow, segment-handle and aligned-end
            // drags, so it is disabled for those; the preselection handler is removed only in the
            // arrow case, matching Enter.
            if (manager.DraggedCrossSection != null)
            {
                CrossSectionViewToolPositioningCuttingPlaneState.DisableFastPreview(base.Window, manager);
                base.Window.PreselectionChanged -= new EventHandler(this.Window_PreselectionChanged);
            }
            else if (manager.DraggedSegmentHandle != null || manager.DraggedAlignedEndHandle != null)
            {
                CrossSectionViewToolPositioningCuttingPlaneState.DisableFastPreview(base.Window, manager);
            }
            // Resetting these fields lets the next state start from a clean manager;
            // CuttingPlaneGeometry goes to Empty rather than null.
            manager.DraggedCrossSection = null;
            manager.DraggedLengthHandle = null;
            manager.DraggedSideOffsetHandle = null;
            manager.DraggedAlignedEndHandle = null;
            manager.BreakTransferGeometry = null;
            manager.SetCurrentAttachmentReference(null);
            manager.CuttingPlaneGeometry = DerivedCuttingGeometry.Empty;
            manager.ViewToSection = null;
            // Restores only what Enter saved, as tracked by oldMakeTotalCrossSection.
            if (this.oldMakeTotalCrossSection.HasValue)
            {
                manager.MakeTotalCrossSection = this.oldMakeTotalCrossSection.Value;
            }
        }

        /// <summary>
        /// Decides the modes in order: Cut tool modes and segment or aligned-end handles keep the
        /// DrawingViews and HorizontalToSheet defaults, as does a missing arrow or orientation.
        /// ReferenceGeometry is chosen only when the arrow's cross-section view has an
        /// auxiliary-view relationship and the section plane's derivation yields a placement mode.
        /// </summary>
        private static void GetSelectionMode(CrossSectionViewToolSelectionMode toolselectionMode, ICrossSectionArrow arrow, ICrossSectionArrowSegmentHandle segment, ICrossSectionArrowAlignedSectionEndHandle endHandle, out CrossSectionViewToolSelectionMode selectionMode, out CrossSectionViewToolArrowPlacementMode placementMode)
        {
            selectionMode = CrossSectionViewToolSelectionMode.DrawingViews;
            placementMode = CrossSectionViewToolArrowPlacementMode.HorizontalToSheet;
            if (toolselectionMode == CrossSectionViewToolSelectionMode.Cut || toolselectionMode == CrossSectionViewToolSelectionMode.CutAligned)
            {
                selectionMode = CrossSectionViewToolSelectionMode.DrawingViews;
                placementMode = CrossSectionViewToolArrowPlacementMode.HorizontalToSheet;
                return;
            }
            if (segment != null || endHandle != null)
            {
                selectionMode = CrossSectionViewToolSelectionMode.DrawingViews;
                placementMode = CrossSectionViewToolArrowPlacementMode.HorizontalToSheet;
                return;
            }
            if (arrow == null)
            {
                return;
            }
            IOrientationElement orientation = arrow.CrossSectionView.Orientation;
            if (orientation == null || orientation.Relationships == null)
            {
                return;
            }
            // TryGetArrowPlacementMode ignores the relationship, so its answer is the same for
            // every auxiliary relationship; the loop ends at the first auxiliary one where it
            // succeeds. On failure it leaves placementMode at HorizontalToSheet, so the defaults
            // hold.
            foreach (IOrientationViewRelationship relationship in orientation.Relationships)
            {
                if (relationship is ICrossSectionAuxiliaryViewRelationship && CrossSectionViewToolDragCrossSectionFeature.TryGetArrowPlacementMode(arrow, out placementMode))
                {
                    selectionMode = CrossSectionViewToolSelectionMode.ReferenceGeometry;
                    break;
                }
            }
        }

        /// <summary>
        /// Resolves which derived plane governs the arrow: a composite section defers to its
        /// principal planar geometry, a planar section to its section-plane derivation. Any other
        /// or missing section gives false with HorizontalToSheet.
        /// </summary>
        private static bool TryGetArrowPlacementMode(ICrossSectionArrow arrow, out CrossSectionViewToolArrowPlacementMode placementMode)
        {
            placementMode = CrossSectionViewToolArrowPlacementMode.HorizontalToSheet;
            if (arrow == null)
            {
                return false;
            }
            if (arrow.IsComposite)
            {
                ICompositeCrossSection compositeCrossSection = arrow.CrossSection as ICompositeCrossSection;
                return compositeCrossSection != null && CrossSectionViewToolDragCrossSectionFeature.TryGetArrowPlacementMode(compositeCrossSection.PrincipalPlanarGeometry, out placementMode);
            }
            IPlanarCrossSection planarCrossSection = arrow.CrossSection as IPlanarCrossSection;
            return planarCrossSection != null && CrossSectionViewToolDragCrossSectionFeature.TryGetArrowPlacementMode(planarCrossSection.SectionPlaneDerivation, out placementMode);
        }

        /// <summary>
        /// Maps the derivation type to a placement mode: datum planes and through-reference planes
        /// place perpendicular at the reference, static-orientation and free planes keep static
        /// orientation, and ortho-drawing planes depend on IsHorizontal. The type tests run in that
        /// order, so the first match wins; any other type gives false.
        /// </summary>
        private static bool TryGetArrowPlacementMode(IDerivedPlanarGeometry derivedGeom, out CrossSectionViewToolArrowPlacementMode placementMode)
        {
            placementMode = CrossSectionViewToolArrowPlacementMode.HorizontalToSheet;
            if (derivedGeom == null)
            {
                return false;
            }
            if (derivedGeom is DatumPlaneGeometry)
            {
                placementMode = CrossSectionViewToolArrowPlacementMode.PerpendicularAtReference;
                return true;
            }
            if (derivedGeom is ThroughRefArrowDerivedGeometry)
            {
                placementMode = CrossSectionViewToolArrowPlacementMode.PerpendicularAtReference;
                return true;
            }
            if (derivedGeom is StaticOrientationPlaneGeometry || derivedGeom is FreePlane)
            {
                placementMode = CrossSectionViewToolArrowPlacementMode.StaticOrientation;
                return true;
            }
            if (!(derivedGeom is OrthoDrawingDerivedGeometry))
            {
                return false;
            }
            OrthoDrawingDerivedGeometry orthoDrawingDerivedGeometry = derivedGeom as OrthoDrawingDerivedGeometry;
            if (orthoDrawingDerivedGeometry == null)
            {
                return false;
            }
            // Example: a horizontal ortho-drawing derivation yields HorizontalToPlane and true; a
            // non-horizontal one yields HorizontalToSheet but still true, which GetSelectionMode
            // treats as success.
            placementMode = (orthoDrawingDerivedGeometry.IsHorizontal ? CrossSectionViewToolArrowPlacementMode.HorizontalToPlane : CrossSectionViewToolArrowPlacementMode.HorizontalToSheet);
            return true;
        }

        /// <summary>
        /// Subscribed in Enter only when an arrow is dragged and removed in Exit before
        /// DraggedCrossSection is cleared. The preselection becomes the attachment reference unless
        /// it belongs to a different arrow view; a target with no arrow view is kept.
        /// </summary>
        private void Window_PreselectionChanged(object sender, EventArgs e)
        {
            manager.SetCurrentAttachmentReference(((IHasSelection)this.CurrentContext).Preselection);
            IDrawingView arrowView = CrossSectionalViewTool.GetArrowView(manager.CurrentAttachmentReference);
            if (arrowView != null && arrowView != manager.DraggedCrossSection.ArrowView)
            {
                manager.SetCurrentAttachmentReference(null);
            }
            // The cutting plane is recomputed at once, under the mode fixed in Enter, so a
            // preselection change takes effect before the next mouse move.
            if (this.selectionMode == CrossSectionViewToolSelectionMode.DrawingViews)
            {
                manager.CuttingPlaneGeometry = CrossSectionViewToolPositioningCuttingPlaneState.RefreshCuttingGeometry(base.Window, manager.ArrowView, manager.ViewToSection, this.currentCursorRay);
            }
            else
            {
                this.RefreshReferenceCuttingGeometry(this.placementMode);
            }
            // A surviving attachment is marked visited for the snap manager and contributes snap
            // candidates on the new cutting plane, so later moves can snap to it.
            if (manager.CurrentAttachmentReference != null)
            {
                this.CurrentContext.SnapManager.AddVisited(manager.CurrentAttachmentReference);
                CrossSectionViewToolPositioningCuttingPlaneState.TryAddSnapCandidates(this.CurrentContext, manager.CurrentAttachmentReference, manager.CuttingPlaneGeometry.Plane, manager.ArrowView);
            }
        }

        /// <summary>
        /// Recomputes the cutting geometry for an arrow drag, then switches fast preview on when a
        /// plane results and off otherwise.
        /// </summary>
        private void RefreshDragCrossSectionArrow()
        {
            if (this.selectionMode == CrossSectionViewToolSelectionMode.DrawingViews)
            {
                // DrawingViews mode first derives cutting geometry from the current ray, then
                // refines it by snapping. For aligned operations the aligned plane constrains
                // snapping and AcceptSnapPt filters snap points; without an aligned plane no
                // filter is passed.
                DerivedCuttingGeometry derivedCuttingGeometry = CrossSectionViewToolPositioningCuttingPlaneState.RefreshCuttingGeometry(base.Window, manager.ArrowView, manager.ViewToSection, this.currentCursorRay);
                Predicate<Point3D> func = null;
                IPlane alignedPlane = this.GetAlignedPlane();
                if (alignedPlane != null)
                {
                    func = new Predicate<Point3D>(this.AcceptSnapPt);
                }
                manager.CuttingPlaneGeometry = CrossSectionViewToolPositioningCuttingPlaneState.RefreshSnapping(func, base.Window, alignedPlane, derivedCuttingGeometry.Plane, derivedCuttingGeometry.Point, manager.CurrentAttachmentReference, manager.ViewToSection, manager.ArrowView, ref this.currentCursorRay);
                // When snapping produced no plane, the drag falls back to a free cutting plane
                // through the clamped cursor position.
                if (manager.CuttingPlaneGeometry.Plane == null)
                {
                    this.RefreshFreeCuttingPlane();
                }
            }
            else
            {
                this.RefreshReferenceCuttingGeometry(this.placementMode);
            }
            // Preview needs a plane; with none, any preview from an earlier move is removed.
            if (manager.CuttingPlaneGeometry.Plane != null)
            {
                CrossSectionViewToolPositioningCuttingPlaneState.EnableFastPreview(base.Window, manager.ViewToSection, true);
                return;
            }
            CrossSectionViewToolPositioningCuttingPlaneState.DisableFastPreview(base.Window, manager);
        }

        /// <summary>
        /// Computes cutting geometry relative to the attachment reference under the given placement
        /// rule; without a dragged arrow it does nothing and CuttingPlaneGeometry keeps its value.
        /// </summary>
        private void RefreshReferenceCuttingGeometry(CrossSectionViewToolArrowPlacementMode placementMode)
        {
            if (manager.DraggedCrossSection == null)
            {
                return;
            }
            manager.CuttingPlaneGeometry = CrossSectionViewToolInitialState.TryGetCuttingGeometryForArrowPlacementMode(base.Window, manager.CurrentAttachmentReference, placementMode, manager.DraggedCrossSection.ArrowView, this.existingReference, manager.DraggedCrossSection, ref this.currentCursorRay);
        }

        /// <summary>
        /// Returns the fixed end of an aligned cut projected to PlaneXY: in CutAligned the pivot if
        /// set, else the first projected pick point; otherwise the other end of a dragged
        /// aligned-end handle. Null for every other drag.
        /// </summary>
        private Point3D? GetFirstPointForAlignedOperation()
        {
            Point3D? result = null;
            if (manager.SelectionMode == CrossSectionViewToolSelectionMode.CutAligned)
            {
                Point3D value = manager.FirstProjectedPickPoint;
                if (manager.PivotPoint.HasValue)
                {
                    value = manager.PivotPoint.Value;
                }
                result = new Point3D?(Plane.PlaneXY.ProjectPoint(value).Point);
            }
            else if (manager.DraggedAlignedEndHandle != null)
            {
                result = new Point3D?(Plane.PlaneXY.ProjectPoint(manager.DraggedAlignedEndHandle.OtherLocation).Point);
            }
            return result;
        }

        /// <summary>
        /// Builds the section plane of an aligned segment running from the fixed end to the cursor,
        /// both projected to PlaneXY. Returns null when there is no fixed end, when
        /// LineSegment.IsValidLine rejects the pair, or when CompositeSectionHelper finds no plane.
        /// </summary>
        private IPlane GetAlignedPlane()
        {
            Point3D? firstPointForAlignedOperation = this.GetFirstPointForAlignedOperation();
            if (!firstPointForAlignedOperation.HasValue)
            {
                return null;
            }
            Point3D? point3D = new Point3D?(Plane.PlaneXY.ProjectPoint(this.cursorPosition).Point);
            if (firstPointForAlignedOperation.HasValue && LineSegment.IsValidLine(firstPointForAlignedOperation.Value, point3D.Value))
            {
                IPlane result;
                if (CompositeSectionHelper.TryGetSectionPlane(false, new LineSegment(firstPointForAlignedOperation.Value, point3D.Value), Plane.PlaneXY, out result))
                {
                    return result;
                }
            }
            return null;
        }

        /// <summary>
        /// Snap filter for aligned drags: with no fixed end every point passes; otherwise a point
        /// passes only if it and the fixed end form a line IsValidLine accepts, the same test
        /// GetAlignedPlane applies to the cursor.
        /// </summary>
        private bool AcceptSnapPt(Point3D pt)
        {
            Point3D? firstPointForAlignedOperation = this.GetFirstPointForAlignedOperation();
            return !firstPointForAlignedOperation.HasValue || LineSegment.IsValidLine(firstPointForAlignedOperation.Value, Plane.PlaneXY.ProjectPoint(pt).Point);
        }

        /// <summary>
        /// A double-click abandons the drag: the session command is aborted and the tool returns to
        /// its initial or idle state.
        /// </summary>
        public override bool DoubleClick(MouseEventArgs e)
        {
            this.Abort();
            return true;
        }

        /// <summary>
        /// Both click entry points finish the drag; the ray argument is not used because the last
        /// move already updated the cursor state.
        /// </summary>
        public override void StartClick(ILine cursorRay)
        {
            this.ProcessClick(cursorRay);
        }

        public override void Click(ILine cursorRay)
        {
            this.ProcessClick(cursorRay);
        }

        private void ProcessClick(ILine cursorRay)
        {
            this.CompleteDragging();
        }

        /// <summary>
        /// Mouse-down, mouse move and MouseMoved all funnel into Refresh, so the annotation tracks
        /// the cursor from the first press.
        /// </summary>
        public override void MouseDown(ILine cursorRay)
        {
            this.Refresh(cursorRay);
        }

        public override void OnMouseMove(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
            this.Refresh(cursorRay.Ray);
            base.OnMouseMove(eventArgs, cursorRay);
        }

        public override bool MouseMoved(ILine cursorRay)
        {
            this.Refresh(cursorRay);
            return false;
        }

        /// <summary>
        /// Releasing a drag completes the command, just as a click does.
        /// </summary>
        public override void EndDrag(ILine cursorRay)
        {
            this.CompleteDragging();
        }

        public override bool AbortMouseOperation()
        {
            return base.AbortMouseOperation();
        }

        /// <summary>
        /// Order matters: the cursor point and ray must be current before the cutting geometry is
        /// refreshed, and both must be ready before ApplyCommand re-runs
        /// DragCrossSectionArrowFeature, which reads them. Segment and aligned-end drags without an
        /// arrow only need fast preview of the view to section.
        /// </summary>
        private void Refresh(ILine cursorRay)
        {
            this.UpdateCursorPoint(cursorRay);
            if (manager.DraggedCrossSection != null)
            {
                this.RefreshDragCrossSectionArrow();
            }
            else if (manager.DraggedSegmentHandle != null || manager.DraggedAlignedEndHandle != null)
            {
                CrossSectionViewToolPositioningCuttingPlaneState.EnableFastPreview(base.Window, manager.ViewToSection, true);
            }
            this.ApplyCommand();
        }

        /// <summary>
        /// Aborts the session's active command, discarding the live edits, then changes state;
        /// ProcessEscape does the same.
        /// </summary>
        private void Abort()
        {
            Session.Current.AbortCommand(false, false);
            this.GotoInitialState();
        }

        /// <summary>
        /// Chooses the next state from manager.IsEnabled: the initial state when enabled, the idle
        /// state otherwise.
        /// </summary>
        private void GotoInitialState()
        {
            if (manager.IsEnabled)
            {
                manager.MoveToState(new CrossSectionViewToolInitialState(base.Window));
                return;
            }
            manager.MoveToState(new CrossSectionViewToolIdleState(base.Window));
        }

        /// <summary>
        /// CompleteCommand always reports success, so the state always changes here; fast preview
        /// is disabled afterwards in every case.
        /// </summary>
        private void CompleteDragging()
        {
            if (this.CompleteCommand())
            {
                this.GotoInitialState();
            }
            CrossSectionViewToolPositioningCuttingPlaneState.DisableFastPreview(base.Window, manager);
        }

        /// <summary>
        /// Fallback cutting plane for an arrow drag: it keeps the section plane's orientation and
        /// slides it along its sheet normal to the cursor, clamped to the arrow view's bounding
        /// box. It returns without change when the section plane is missing or the box is empty.
        /// </summary>
        private void RefreshFreeCuttingPlane()
        {
            Point3D point = DrawingSheetHelper.ToSheet(this.currentCursorRay);
            IPlane iPlane;
            if (!manager.DraggedCrossSection.TryGetSectionPlaneInSectionSpace(out iPlane))
            {
                return;
            }
            Box boundingBox = ((IBounded)manager.DraggedCrossSection.ArrowView).GetBoundingBox(Matrix.Identity);
            if (boundingBox.IsEmpty)
            {
                return;
            }
            IPlane sheetPlane = iPlane.CreateTransformedCopy(manager.DraggedCrossSection.ArrowView.TransformToSheet);
            // A line through the cursor point along the sheet plane's normal; each box corner is
            // projected onto it to find the parameter range the view covers.
            Line line = new Line(point, sheetPlane.DirZ);
            double minParam = double.MaxValue;
            double maxParam = double.MinValue;
            foreach (Point3D corner in boundingBox.Corners)
            {
                double cornerParam = line.ProjectPoint(corner).Param;
                if (cornerParam < minParam)
                {
                    minParam = cornerParam;
                }
                if (cornerParam > maxParam)
                {
                    maxParam = cornerParam;
                }
            }
            // Example: if the corners span parameters 1 to 6 and the cursor point projects to 0,
            // the point is moved to the point at parameter 1; a projection of 3 leaves it in
            // place.
            double param = line.ProjectPoint(point).Param;
            if (param > maxParam)
            {
                point = line.Evaluate(maxParam).Point;
            }
            else if (param < minParam)
            {
                point = line.Evaluate(minParam).Point;
            }
            // The clamped sheet point is taken into model space and wrapped as a free point; the
            // cutting geometry is a view-plane geometry of the view to section passing through it.
            IDerivedPointGeometry derivedPointGeometry = new FreePoint(manager.DraggedCrossSection.ArrowView.TransformToModel * point);
            manager.CuttingPlaneGeometry = new DerivedCuttingGeometry(new ViewPlaneGeometry(manager.ViewToSection, derivedPointGeometry), derivedPointGeometry);
        }

        /// <summary>
        /// Allows dragging only for an arrow whose section plane can be found and, mapped to the
        /// sheet, has a normal that IsSameAs does not equate with the normal of the arrow's parent
        /// planar evaluation. A null arrow or a missing plane gives false.
        /// </summary>
        private bool AllowDragOperation(ICrossSectionArrow arrow)
        {
            if (arrow == null)
            {
                return false;
            }
            IPlane plane;
            if (arrow.TryGetSectionPlaneInSectionSpace(out plane))
            {
                IPlane iPlane = plane.CreateTransformedCopy(arrow.ArrowView.TransformToSheet);
                if (iPlane != null)
                {
                    if (iPlane.DirZ.IsSameAs(((IPlanarEvaluation)arrow.Parent).Plane.DirZ))
                    {
                        return false;
                    }
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Edit delegate of the shared ModifyAnnotationCommand, run on every ApplyCommand. It
        /// dispatches on the dragged object in a fixed order: length handle, side-offset handle,
        /// whole arrow, then segment handle alone. Length and side-offset drags, and arrow drags
        /// with a cutting plane outside the Cut modes, throw a CommandException when
        /// AllowDragOperation refuses.
        /// </summary>
        private void DragCrossSectionArrowFeature(ModifyAnnotationCommand cmd)
        {
            // The hit radius comes from the active view at the current ray and is passed to the
            // setters and segment drags as a distance tolerance.
            double hitRadius = ((IHostWindow)base.Window).ActiveView.CalculateHitRadius(this.currentCursorRay);
            if (manager.DraggedLengthHandle != null)
            {
                if (!this.AllowDragOperation(manager.DraggedLengthHandle.Parent))
                {
                    throw CommandException.Create(Resources.Error);
                }
                // The length is set on the side the handle marks with IsLeft, toward the cursor
                // position.
                manager.DraggedLengthHandle.Parent.TrySetArrowLength(manager.DraggedLengthHandle.IsLeft, this.cursorPosition, new double?(hitRadius));
                return;
            }
            else if (manager.DraggedSideOffsetHandle != null)
            {
                if (!this.AllowDragOperation(manager.DraggedSideOffsetHandle.Parent))
                {
                    throw CommandException.Create(Resources.Error);
                }
                // IsLeft picks which side offset the cursor position sets.
                if (manager.DraggedSideOffsetHandle.IsLeft)
                {
                    manager.DraggedSideOffsetHandle.Parent.TrySetLeftSideOffset(this.cursorPosition);
                    return;
                }
                manager.DraggedSideOffsetHandle.Parent.TrySetRightSideOffset(this.cursorPosition);
                return;
            }
            else
            {
                if (manager.DraggedCrossSection != null)
                {
                    // This is the cutting geometry Refresh computed just before applying the
                    // command.
                    DerivedCuttingGeometry cuttingPlaneGeometry = manager.CuttingPlaneGeometry;
                    // Cut modes split the arrow instead of moving its plane. A segment handle
                    // supplies its arrow and both indices; a directly dragged arrow uses -1 for
                    // both. Each view the split returns gets a fast preview.
                    if (manager.SelectionMode == CrossSectionViewToolSelectionMode.Cut || manager.SelectionMode == CrossSectionViewToolSelectionMode.CutAligned)
                    {
                        ICrossSectionArrow parent = null;
                        int index = -1;
                        int segmentIndex = -1;
                        ICrossSectionArrowSegmentHandle draggedSegmentHandle = manager.DraggedSegmentHandle;
                        if (draggedSegmentHandle != null)
                        {
                            parent = draggedSegmentHandle.Parent;
                            index = draggedSegmentHandle.Index;
                            segmentIndex = draggedSegmentHandle.SegmentIndex;
                        }
                        else
                        {
                            parent = manager.DraggedCrossSection;
                        }
                        ICollection<IDrawingView> collection;
                        if (CrossSectionHelper.TrySplitCrossSection(manager.BreakTransferGeometry, manager.SelectionMode == CrossSectionViewToolSelectionMode.CutAligned, parent, manager.FirstProjectedPickPoint, this.cursorPosition, index, segmentIndex, cuttingPlaneGeometry.Point, manager.PivotTransferGeometry, manager.PivotPoint, hitRadius, out collection))
                        {
                            foreach (IDrawingView view in collection)
                            {
                                CrossSectionViewToolPositioningCuttingPlaneState.EnableFastPreview(base.Window, view, false);
                            }
                        }
                        
                    }
                    else
                    {
                        // Outside the Cut modes nothing happens without a cutting plane.
                        if (cuttingPlaneGeometry.Plane != null)
                        {
                            if (!this.AllowDragOperation(manager.DraggedCrossSection))
                            {
                                throw CommandException.Create(Resources.Error);
                            }
                            // A segment handle with segment points moves the aligned segment using
                            // the first pick point and the cursor; one without points is re-cut
                            // from the cursor and the cutting geometry's point.
                            if (manager.DraggedSegmentHandle != null)
                            {
                                Pair<Point3D, Point3D>? segmentPoints = manager.DraggedSegmentHandle.SegmentPoints;
                                if (segmentPoints.HasValue)
                                {
                                    manager.DraggedCrossSection.TryMoveAlignedSegment(manager.DraggedSegmentHandle, manager.FirstProjectedPickPoint, this.cursorPosition);
                                    return;
                                }
                                manager.DraggedCrossSection.TrySetSectionSegmentCuttingPlane(manager.DraggedSegmentHandle, this.cursorPosition, hitRadius, null, cuttingPlaneGeometry.Point);
                                return;
                            }
                            else if (manager.DraggedAlignedEndHandle != null)
                            {
                                // An aligned-end handle re-cuts its aligned segment, identified by
                                // the handle's index and arrow, at the cursor.
                                manager.DraggedCrossSection.TrySetAlignedSegmentCuttingPlane(manager.DraggedAlignedEndHandle.Index, manager.DraggedAlignedEndHandle.Parent, this.cursorPosition, hitRadius, cuttingPlaneGeometry.Point);
                                return;
                            }
                            else
                            {
                                // A plain arrow drag replaces the whole cutting plane. First the
                                // view's info-table entry for this cross section gets SideFlip
                                // true when total sections are made and null otherwise, so the
                                // flag follows MakeTotalCrossSection as set in Enter.
                                IDrawingView crossSectionView = manager.DraggedCrossSection.CrossSectionView;
                                ICrossSection crossSection = manager.DraggedCrossSection.CrossSection;
                                if (crossSectionView != null && crossSection != null)
                                {
                                    if (manager.MakeTotalCrossSection)
                                    {
                                        ((ICrossSectionInfo)crossSectionView.CrossSectionInfoTable[crossSection]).SideFlip = new bool?(true);
                                    }
                                    else
                                    {
                                        ((ICrossSectionInfo)crossSectionView.CrossSectionInfoTable[crossSection]).SideFlip = null;
                                    }
                                }
                                manager.DraggedCrossSection.TrySetCuttingPlane(cuttingPlaneGeometry.Plane);
                                return;
                            }
                        }
                    }
                }
                else if (manager.DraggedSegmentHandle != null)
                {
                    // A segment handle without a dragged arrow edits a composite section directly:
                    // step-and-break segments get a new break location, arc segments a new radius;
                    // other types are ignored.
                    if (manager.DraggedSegmentHandle.Type == CompositeSegmentType.StepAndBreak)
                    {
                        CrossSectionViewToolDragCrossSectionFeature.TryDragSideSegment(manager.DraggedSegmentHandle, this.cursorPosition, hitRadius);
                        return;
                    }
                    if (manager.DraggedSegmentHandle.Type == CompositeSegmentType.Arc)
                    {
                        CrossSectionViewToolDragCrossSectionFeature.TryDragArc(manager.DraggedSegmentHandle, this.cursorPosition, hitRadius);
                    }
                }
            }
        }

        /// <summary>
        /// Sets a new radius on the arc segment behind a handle from the cursor. It returns
        /// silently for a straight curve, a deleted or frozen target, any missing geometry, an end
        /// segment, or a profile plane whose sheet normal is not parallel to the sheet Z axis.
        /// </summary>
        private static void TryDragArc(ICrossSectionArrowSegmentHandle handle, Point3D cursorPosition, double hitRadius)
        {
            if (handle == null)
            {
                return;
            }
            if (handle.Type != CompositeSegmentType.Arc)
            {
                return;
            }
            ITrimmedCurve curve = handle.Curve;
            if (curve == null)
            {
                return;
            }
            if (curve.GetCurve<ILine>() != null)
            {
                return;
            }
            // Two indices are kept: index addresses the composite segments built for the view,
            // segmentIndex the section's own segment list that is rewritten at the end.
            int segmentIndex = handle.SegmentIndex;
            int index = handle.Index;
            ICrossSectionArrow parent = handle.Parent;
            if (parent == null || parent.IsDeleted)
            {
                return;
            }
            ICompositeCrossSection crossSection = parent.GetCrossSection<ICompositeCrossSection>();
            if (crossSection == null || crossSection.IsFrozen)
            {
                return;
            }
            IDrawingView arrowView = parent.ArrowView;
            if (arrowView == null || arrowView.IsDeleted)
            {
                return;
            }
            Matrix transformToSheet = arrowView.TransformToSheet;
            if (crossSection.ParamLine == null)
            {
                return;
            }
            Box boundingBox = ((IBounded)arrowView).GetBoundingBox(Matrix.Identity);
            boundingBox = arrowView.TransformToModel * boundingBox;
            if (boundingBox.IsEmpty)
            {
                return;
            }
            if (crossSection.SectionPlane == null)
            {
                return;
            }
            IPlane iPlane;
            if (!parent.TryGetSectionPlaneInSectionSpace(out iPlane))
            {
                return;
            }
            CompositeSegment[] compositeSegments = crossSection.GetCompositeSegments(boundingBox, iPlane);
            if (compositeSegments == null || compositeSegments.Length < 1)
            {
                return;
            }
            // The first and last composite segments are never edited here.
            if (index == 0 || index == compositeSegments.Length - 1)
            {
                return;
            }
            IPlane sheetProfilePlane = crossSection.ProfilePlane.CreateTransformedCopy(transformToSheet);
            IPlane xy = Plane.PlaneXY;
            // The profile plane mapped to the sheet must have its normal parallel to the sheet's Z
            // axis, so distances measured in it match sheet distances.
            if (!sheetProfilePlane.DirZ.IsParallelTo(xy.DirZ))
            {
                return;
            }
            List<ITrimmedCurve> sheetCurves = new List<ITrimmedCurve>();
            List<int> sectionSegmentIndices = new List<int>();
            CompositeSegment[] compositeSegmentArray = compositeSegments;
            for (int i = 0; i < compositeSegmentArray.Length; i++)
            {
                CompositeSegment compositeSegment = compositeSegmentArray[i];
                ITrimmedCurve iTrimmedCurve = null;
                if (compositeSegment.Curve != null)
                {
                    iTrimmedCurve = TrimmedCurve.Create(compositeSegment.Curve, transformToSheet);
                    iTrimmedCurve = ProjectionHelper.ProjectTrimmedCurve(iTrimmedCurve, xy);
                }
                sheetCurves.Add(iTrimmedCurve);
                sectionSegmentIndices.Add(compositeSegment.SectionSegmentIndex);
            }
            List<ISectionSegment> segments = new List<ISectionSegment>(crossSection.Segments);
            CompositeSegment draggedSegment = compositeSegments[index];
            ILine arcParamLine = draggedSegment.ArcParamLine;
            if (arcParamLine == null)
            {
                return;
            }
            ILine line = arcParamLine.CreateTransformedCopy(transformToSheet);
            // The radius is the in-profile distance from the arc's parameter-line origin to the
            // cursor, scaled to model size by dividing by the view scale and negated when the
            // cursor projects behind that origin. At or within hitRadius it stays null.
            double magnitude = (sheetProfilePlane.ProjectPoint(line.Origin).Point - sheetProfilePlane.ProjectPoint(cursorPosition).Point).Magnitude;
            double param = line.ProjectPoint(cursorPosition).Param;
            double? radius = null;
            if (magnitude > hitRadius)
            {
                // Example: a distance of 20 sheet units at view scale 2 gives a radius of 10; if
                // the cursor's parameter on the line is negative, -10 is stored instead.
                radius = new double?(magnitude / arrowView.Scale);
                if (param < 0.0)
                {
                    double? unsignedRadius = radius;
                    if (!unsignedRadius.HasValue)
                    {
                        radius = default(double?);
                    }
                    else
                    {
                        radius = new double?(-unsignedRadius.GetValueOrDefault());
                    }
                }
            }
            // The segment is copied with its break location and step type unchanged and only the
            // radius replaced, then the view is rebuilt from the full segment list.
            segments[segmentIndex] = segments[segmentIndex].GetCopy(segments[segmentIndex].BreakLocation, segments[segmentIndex].StepType, radius);
            DrawingViewFactory.ModifyCompositeCrossSectionView(parent.CrossSectionView, null, segments.ToArray());
        }

        /// <summary>
        /// Moves a step-and-break segment of a composite section, or, when the cursor is pushed
        /// past or near the border of its neighbours, removes or merges steps via TryOverDrag. It
        /// requires the dragged sheet curve and both neighbours to be lines, the dragged one
        /// perpendicular to both, and never edits end segments. Afterwards it re-applies the arrow
        /// ends next to an end-adjacent step.
        /// </summary>
        private static void TryDragSideSegment(ICrossSectionArrowSegmentHandle handle, Point3D cursorPosition, double hitRadius)
        {
            if (handle == null)
            {
                return;
            }
            if (handle.Type != CompositeSegmentType.StepAndBreak)
            {
                return;
            }
            int segmentIndex = handle.SegmentIndex;
            int index = handle.Index;
            ICrossSectionArrow parent = handle.Parent;
            if (!NominalHelper.IsAlive(parent))
            {
                return;
            }
            CrossSectionArrowData data = parent.Data;
            if (data == null)
            {
                return;
            }
            ICompositeCrossSection crossSection = parent.GetCrossSection<ICompositeCrossSection>();
            if (crossSection == null || crossSection.IsFrozen)
            {
                return;
            }
            IDrawingView arrowView = parent.ArrowView;
            if (arrowView == null || arrowView.IsDeleted)
            {
                return;
            }
            Matrix transformToSheet = arrowView.TransformToSheet;
            ILine paramLine = crossSection.ParamLine;
            if (paramLine == null)
            {
                return;
            }
            Box boundingBox = ((IBounded)arrowView).GetBoundingBox(Matrix.Identity);
            boundingBox = arrowView.TransformToModel * boundingBox;
            if (boundingBox.IsEmpty)
            {
                return;
            }
            IPlane sectionPlane = crossSection.SectionPlane;
            if (sectionPlane == null)
            {
                return;
            }
            IPlane iPlane;
            if (!parent.TryGetSectionPlaneInSectionSpace(out iPlane))
            {
                return;
            }
            // Composite segments are evaluated within the arrow view's bounding box mapped to
            // model space, and against the section plane in section space.
            CompositeSegment[] compositeSegments = crossSection.GetCompositeSegments(boundingBox, iPlane);
            if (compositeSegments == null || compositeSegments.Length < 1)
            {
                return;
            }
            if (index == 0 || index == compositeSegments.Length - 1)
            {
                return;
            }
            IPlane profilePlane = crossSection.ProfilePlane;
            IPlane sheetProfilePlane = profilePlane.CreateTransformedCopy(transformToSheet);
            IPlane xy = Plane.PlaneXY;
            if (!sheetProfilePlane.DirZ.IsParallelTo(xy.DirZ))
            {
                return;
            }
            List<ITrimmedCurve> sheetCurves = new List<ITrimmedCurve>();
            List<int> sectionSegmentIndices = new List<int>();
            CompositeSegment[] compositeSegmentArray = compositeSegments;
            // Each composite curve is mapped to the sheet and projected onto PlaneXY; a segment
            // without a curve leaves a null slot so positions still match composite indices, and
            // sectionSegmentIndices records which section segment each position belongs to.
            for (int i = 0; i < compositeSegmentArray.Length; i++)
            {
                CompositeSegment compositeSegment = compositeSegmentArray[i];
                ITrimmedCurve iTrimmedCurve = null;
                if (compositeSegment.Curve != null)
                {
                    iTrimmedCurve = TrimmedCurve.Create(compositeSegment.Curve, transformToSheet);
                    iTrimmedCurve = ProjectionHelper.ProjectTrimmedCurve(iTrimmedCurve, xy);
                }
                sheetCurves.Add(iTrimmedCurve);
                sectionSegmentIndices.Add(compositeSegment.SectionSegmentIndex);
            }
            ITrimmedCurve previousSheetCurve = sheetCurves[index - 1];
            if (previousSheetCurve == null)
            {
                return;
            }
            ITrimmedCurve nextSheetCurve = sheetCurves[index + 1];
            if (nextSheetCurve == null)
            {
                return;
            }
            ITrimmedCurve draggedSheetCurve = sheetCurves[index];
            if (draggedSheetCurve == null)
            {
                return;
            }
            ILine line = draggedSheetCurve.GetCurve<ILine>();
            if (line == null)
            {
                return;
            }
            ILine previousLine = previousSheetCurve.GetCurve<ILine>();
            if (previousLine == null)
            {
                return;
            }
            ILine nextLine = nextSheetCurve.GetCurve<ILine>();
            if (nextLine == null)
            {
                return;
            }
            // Only a true step qualifies: the dragged line must be perpendicular to both
            // neighbours on the sheet.
            if (!line.Direction.IsPerpendicularTo(previousLine.Direction) || !line.Direction.IsPerpendicularTo(nextLine.Direction))
            {
                return;
            }
            // Neighbour availability around the dragged step. hasTwoLeft and hasTwoRight mean a segment two
            // away exists on the left or right. hasThreeLeft and hasThreeRight mean one three away exists, which is
            // needed before a merge is attempted. With 7 curves and index 3, all four flags are
            // true. With index 2, only the left three-away flag is false.
            bool hasTwoLeft = index >= 2;
            bool hasTwoRight = index < sheetCurves.Count - 2;
            bool hasThreeLeft = index >= 3;
            bool hasThreeRight = index < sheetCurves.Count - 3;
            // All positions are parameters along the previous line: startParam from the previous
            // curve's start, endParam from the next curve's end and cursorParam from the cursor,
            // so the three are comparable.
            double startParam = previousLine.ProjectPoint(previousSheetCurve.StartPoint).Param;
            double endParam = previousLine.ProjectPoint(nextSheetCurve.EndPoint).Param;
            Point3D startPoint = previousLine.ProjectPoint(previousSheetCurve.StartPoint).Point;
            Point3D endPoint = previousLine.ProjectPoint(nextSheetCurve.EndPoint).Point;
            double cursorParam = previousLine.ProjectPoint(cursorPosition).Param;
            // Example: with startParam = 10, hitRadius = 0.5 and the cursor at 10.3, the cursor is
            // within hitRadius, so a left over-drag is triggered even though it has not reached
            // the border.
            bool overDragLeft = cursorParam <= startParam || Math.Abs(cursorParam - startParam) < hitRadius;
            bool overDragRight = cursorParam >= endParam || Math.Abs(cursorParam - endParam) < hitRadius;
            // The segment list, break parameters and last segments are indexed the same way;
            // TryOverDrag filters all three together so they stay aligned.
            List<ISectionSegment> segments = new List<ISectionSegment>(crossSection.Segments);
            List<double?> breakParams = CrossSectionArrow.GetBreakParams(crossSection);
            List<Pair<Point3D, Point3D>?> lastSegments = CrossSectionArrow.GetLastSegments(crossSection);
            // The left over-drag is tested first and wins if both sides qualify; either side also
            // needs its two-away neighbour.
            if (hasTwoLeft && overDragLeft)
            {
                List<ISectionSegment> newLeftSegments;
                List<double?> newLeftBreakParams;
                List<Pair<Point3D, Point3D>?> source;
                // For a left drag the merge candidate lies three away on the left and is compared
                // with the next line; the border point is the start of the previous curve.
                if (CrossSectionViewToolDragCrossSectionFeature.TryOverDrag(true, parent.Context, sectionPlane, profilePlane, sectionSegmentIndices, segmentIndex, segments, breakParams, lastSegments, cursorPosition, transformToSheet, paramLine, hasThreeLeft, index - 3, nextLine, line, sheetCurves, index - 2, index - 1, startPoint, out newLeftSegments, out newLeftBreakParams, out source))
                {
                    // If only a single horizontal segment remains, the composite section is
                    // collapsed to a planar one instead of being rebuilt.
                    if (newLeftSegments.Count == 1 && newLeftSegments[0] is HorizontalSegment)
                    {
                        CrossSectionArrow.TryCollapseToPlanarSection(crossSection, parent);
                    }
                    else
                    {
                        DrawingViewFactory.ModifyCompositeCrossSectionView(parent.CrossSectionView, null, newLeftSegments.ToArray(), newLeftBreakParams.ToArray(), source.ToArray());
                    }
                }
            }
            else
            {
                if (hasTwoRight && overDragRight)
                {
                    List<ISectionSegment> newRightSegments;
                    List<double?> newRightBreakParams;
                    List<Pair<Point3D, Point3D>?> rightSource;
                    // The right drag mirrors the left: three-away and two-away indices count
                    // rightwards, the previous line is the merge comparison, and the border point
                    // is the end of the next curve.
                    if (CrossSectionViewToolDragCrossSectionFeature.TryOverDrag(false, parent.Context, sectionPlane, profilePlane, sectionSegmentIndices, segmentIndex, segments, breakParams, lastSegments, cursorPosition, transformToSheet, paramLine, hasThreeRight, index + 3, previousLine, line, sheetCurves, index + 2, index + 1, endPoint, out newRightSegments, out newRightBreakParams, out rightSource))
                    {
                        if (newRightSegments.Count == 1 && newRightSegments[0] is HorizontalSegment)
                        {
                            CrossSectionArrow.TryCollapseToPlanarSection(crossSection, parent);
                        }
                        else
                        {
                            DrawingViewFactory.ModifyCompositeCrossSectionView(parent.CrossSectionView, null, newRightSegments.ToArray(), newRightBreakParams.ToArray(), rightSource.ToArray());
                        }
                    }
                }
                else
                {
                    // Without over-drag the step is simply moved: its section segment is copied
                    // with its break at the cursor, mapped back from the sheet through the inverse
                    // transform, keeping its step type.
                    ISectionSegment sectionSegment = segments[segmentIndex];
                    if (sectionSegment == null)
                    {
                        return;
                    }
                    ISectionSegment segmentCopyAtBreakLocation = CompositeSectionHelper.GetSegmentCopyAtBreakLocation(lastSegments[segmentIndex], sectionSegment, transformToSheet.Inverse * cursorPosition, parent.Context, sectionPlane, profilePlane, paramLine, sectionSegment.StepType);
                    if (segmentCopyAtBreakLocation == null)
                    {
                        return;
                    }
                    segments[segmentIndex] = segmentCopyAtBreakLocation;
                    DrawingViewFactory.ModifyCompositeCrossSectionView(parent.CrossSectionView, null, segments.ToArray());
                }
            }
            // After the edit, a step next to an end gets that side's arrow end from data set again
            // as a side offset: index 1 touches the left end, the second-to-last index the right
            // end, and a step touching both uses TrySetSideOffsets once.
            Point3D? point3D = null;
            Point3D? point3D2 = null;
            if (index == 1)
            {
                point3D = new Point3D?(data.LeftArrowEnd);
            }
            if (index == sheetCurves.Count - 2)
            {
                point3D2 = new Point3D?(data.RightArrowEnd);
            }
            if (point3D.HasValue && point3D2.HasValue)
            {
                parent.TrySetSideOffsets(point3D.Value, point3D2.Value);
                return;
            }
            if (point3D.HasValue)
            {
                parent.TrySetLeftSideOffset(point3D.Value);
                return;
            }
            if (point3D2.HasValue)
            {
                parent.TrySetRightSideOffset(point3D2.Value);
            }
        }

        /// <summary>
        /// Resolves an over-drag past a border into a new segment list. The step at address is
        /// either dropped or moved to the border, and one other segment may be dropped or moved.
        /// Replacements are written into the caller's segments list, and the three output lists are
        /// filtered together. It returns false when a needed curve is not a line or a segment copy
        /// cannot be made.
        /// </summary>
        private static bool TryOverDrag(bool isLeft, IEvalContext context, IPlane principalPlane, IPlane profilePlane, List<int> indexes, int address, List<ISectionSegment> segments, List<double?> breakParams, List<Pair<Point3D, Point3D>?> lastSegments, Point3D cursorPosition, Matrix transToSheet, ILine paramLine, bool tryMerge, int mergeIndex, ILine mergeSecond, ILine currentLine, List<ITrimmedCurve> allExistingTrimCurves, int twoAwayIndex, int oneAwayIndex, Point3D borderPt, out List<ISectionSegment> resultingSegments, out List<double?> resultingBreakParams, out List<Pair<Point3D, Point3D>?> resultingLastSegments)
        {
            resultingSegments = null;
            resultingBreakParams = new List<double?>();
            resultingLastSegments = new List<Pair<Point3D, Point3D>?>();
            ILine curve = allExistingTrimCurves[twoAwayIndex].GetCurve<ILine>();
            if (curve == null)
            {
                return false;
            }
            // Two flags drive the outcome: whether the two-away curve runs parallel to the dragged
            // step, and whether the three-away curve matches mergeSecond, which Line.CompareLines
            // must judge Similar or Same.
            bool parallelToTwoAway = curve.Direction.IsParallelTo(currentLine.Direction);
            bool canMerge = false;
            if (tryMerge && parallelToTwoAway)
            {
                ILine existingLine = allExistingTrimCurves[mergeIndex].GetCurve<ILine>();
                if (existingLine == null)
                {
                    return false;
                }
                GeometryComparison geometryComparison = Line.CompareLines(existingLine, mergeSecond);
                if (geometryComparison == GeometryComparison.Similar || geometryComparison == GeometryComparison.Same)
                {
                    canMerge = true;
                }
            }
            // Merge: the left drag drops the step and the three-away segment; the right drag drops
            // the step and the one-away segment. Example: with five segments, address 2 and
            // indexes[mergeIndex] 0, segments 1, 3 and 4 are kept.
            if (canMerge)
            {
                if (isLeft)
                {
                    resultingSegments = new List<ISectionSegment>();
                    for (int i = 0; i < segments.Count; i++)
                    {
                        if (i != address && i != indexes[mergeIndex])
                        {
                            resultingSegments.Add(segments[i]);
                            resultingBreakParams.Add(breakParams[i]);
                            resultingLastSegments.Add(lastSegments[i]);
                        }
                    }
                    return true;
                }
                resultingSegments = new List<ISectionSegment>();
                for (int j = 0; j < segments.Count; j++)
                {
                    if (j != address && j != indexes[oneAwayIndex])
                    {
                        resultingSegments.Add(segments[j]);
                        resultingBreakParams.Add(breakParams[j]);
                        resultingLastSegments.Add(lastSegments[j]);
                    }
                }
                return true;
            }
            else
            {
                // Parallel without merge: the left drag drops just the step; the right drag moves
                // the step to the border with a Reset step type and drops the one-away segment.
                if (parallelToTwoAway)
                {
                    if (isLeft)
                    {
                        resultingSegments = new List<ISectionSegment>();
                        for (int k = 0; k < segments.Count; k++)
                        {
                            if (k != address)
                            {
                                resultingSegments.Add(segments[k]);
                                resultingBreakParams.Add(breakParams[k]);
                                resultingLastSegments.Add(lastSegments[k]);
                            }
                        }
                        return true;
                    }
                    // This list is created before the null check, so a false return here leaves an
                    // empty list rather than null; the caller here reads the outputs only on true.
                    resultingSegments = new List<ISectionSegment>();
                    ISectionSegment sectionSegment = segments[address];
                    if (sectionSegment == null)
                    {
                        return false;
                    }
                    ISectionSegment segmentCopyAtBreakLocation = CompositeSectionHelper.GetSegmentCopyAtBreakLocation(lastSegments[address], sectionSegment, transToSheet.Inverse * borderPt, context, principalPlane, profilePlane, paramLine, SectionStepType.Reset);
                    if (segmentCopyAtBreakLocation == null)
                    {
                        return false;
                    }
                    segments[address] = segmentCopyAtBreakLocation;
                    for (int l = 0; l < segments.Count; l++)
                    {
                        if (l != indexes[oneAwayIndex])
                        {
                            resultingSegments.Add(segments[l]);
                            resultingBreakParams.Add(breakParams[l]);
                            resultingLastSegments.Add(lastSegments[l]);
                        }
                    }
                    return true;
                }
                // Not parallel: the left drag moves the two-away segment to the border with a
                // Reset step and drops the step; the right drag moves the step itself to the
                // border and drops the one-away segment.
                if (isLeft)
                {
                    ISectionSegment twoAwaySegment = segments[indexes[twoAwayIndex]];
                    if (twoAwaySegment == null)
                    {
                        return false;
                    }
                    ISectionSegment twoAwaySegmentCopy = CompositeSectionHelper.GetSegmentCopyAtBreakLocation(lastSegments[indexes[twoAwayIndex]], twoAwaySegment, transToSheet.Inverse * borderPt, context, principalPlane, profilePlane, paramLine, SectionStepType.Reset);
                    if (twoAwaySegmentCopy == null)
                    {
                        return false;
                    }
                    segments[indexes[twoAwayIndex]] = twoAwaySegmentCopy;
                    resultingSegments = new List<ISectionSegment>();
                    for (int m = 0; m < segments.Count; m++)
                    {
                        if (m != address)
                        {
                            resultingSegments.Add(segments[m]);
                            resultingBreakParams.Add(breakParams[m]);
                            resultingLastSegments.Add(lastSegments[m]);
                        }
                    }
                    return true;
                }
                ISectionSegment borderSegment = segments[address];
                if (borderSegment == null)
                {
                    return false;
                }
                ISectionSegment borderSegmentCopy = CompositeSectionHelper.GetSegmentCopyAtBreakLocation(lastSegments[address], borderSegment, transToSheet.Inverse * borderPt, context, principalPlane, profilePlane, paramLine, SectionStepType.Reset);
                if (borderSegmentCopy == null)
                {
                    return false;
                }
                segments[address] = borderSegmentCopy;
                resultingSegments = new List<ISectionSegment>();
                for (int n = 0; n < segments.Count; n++)
                {
                    if (n != indexes[oneAwayIndex])
                    {
                        resultingSegments.Add(segments[n]);
                        resultingBreakParams.Add(breakParams[n]);
                        resultingLastSegments.Add(lastSegments[n]);
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// Preparation delegate handed to the ModifyAnnotationCommand next to the edit delegate. It
        /// finds the arrow being edited in the same handle order as DragCrossSectionArrowFeature,
        /// but returns quietly instead of throwing when a length or side-offset handle fails
        /// AllowDragOperation.
        /// </summary>
        private void PrepareDrag(ModifyAnnotationCommand cmd)
        {
            ICrossSectionArrow arrow = null;
            if (manager.DraggedLengthHandle != null)
            {
                if (!this.AllowDragOperation(manager.DraggedLengthHandle.Parent))
                {
                    return;
                }
                arrow = manager.DraggedLengthHandle.Parent;
            }
            else if (manager.DraggedSideOffsetHandle != null)
            {
                if (!this.AllowDragOperation(manager.DraggedSideOffsetHandle.Parent))
                {
                    return;
                }
                arrow = manager.DraggedSideOffsetHandle.Parent;
            }
            else if (manager.DraggedCrossSection != null)
            {
                arrow = manager.DraggedCrossSection;
            }
            else if (manager.DraggedSegmentHandle != null)
            {
                arrow = manager.DraggedSegmentHandle.Parent;
            }
            if (arrow == null)
            {
                return;
            }
            arrow.Definition.Depth = arrow.Definition.Depth;
            // The undo action makes undo or redo of the command clear the suspension again; Exit
            // and CompleteCommand clear it on the normal paths.
            GraphicsSceneContext.SuspendClippedBodyDisplays = true;
            UndoManagerBase.Instance.AddUndoAction(new PartialDetailViewToolDragBoundaryState.SetSuspendClippedBodyDisplays(false), UndoActionType.UndoOrRedo);
        }

        /// <summary>
        /// Creates the command once, with DragCrossSectionArrowFeature as edit delegate and
        /// PrepareDrag as preparation delegate, then applies it to the session on every call; the
        /// return value is always true.
        /// </summary>
        private bool ApplyCommand()
        {
            if (this.cmd == null)
            {
                this.cmd = new ModifyAnnotationCommand(base.Window, new ModifyAnnotationDelegate(this.DragCrossSectionArrowFeature), new ModifyAnnotationDelegate(this.PrepareDrag), Resources.DragCrossSectionFeature);
            }
            ((IHostWindow)base.Window).Session.ApplyCommand(this.cmd);
            return true;
        }

        /// <summary>
        /// Clears clipped-body suspension before the final apply, then completes the session
        /// command; since ApplyCommand always returns true, so does this.
        /// </summary>
        private bool CompleteCommand()
        {
            GraphicsSceneContext.SuspendClippedBodyDisplays = false;
            if (this.ApplyCommand())
            {
                ((IHostWindow)base.Window).Session.CompleteCommand(false, false);
                return true;
            }
            return false;
        }

        /// <summary>
        /// A null ray falls back to the active view's cursor ray. The target plane is the manager's
        /// annotation plane, shifted for length and side-offset handles to pass through the handle
        /// while keeping its axes, so such a handle is tracked in its own plane.
        /// </summary>
        private void UpdateCursorPoint(ILine ray)
        {
            if (ray == null)
            {
                ray = ((IHostWindow)base.Window).ActiveView.CursorRay.Ray;
            }
            IPlane plane = manager.TryGetAnnotationPlane();
            if (manager.DraggedLengthHandle != null)
            {
                plane = new Plane(manager.DraggedLengthHandle.Location, plane.DirX, plane.DirY);
            }
            else if (manager.DraggedSideOffsetHandle != null)
            {
                plane = new Plane(manager.DraggedSideOffsetHandle.StartLocation, plane.DirX, plane.DirY);
            }
            Point3D point;
            // A ray for which no point in the plane is found leaves cursorPosition unchanged, but
            // the ray is stored regardless.
            if (plane.TryGetPointInPlane(ray, out point))
            {
                this.cursorPosition = point;
            }
            this.currentCursorRay = ray;
        }

        /// <summary>
        /// Escape behaves like a double-click, aborting the command and changing state, and reports
        /// the key as handled.
        /// </summary>
        public override bool ProcessEscape()
        {
            Session.Current.AbortCommand(false, false);
            this.GotoInitialState();
            return true;
        }

        /// <summary>
        /// Always false: this state does not take handle messages.
        /// </summary>
        public bool CanAcceptHandleMessages
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Post-filter test for each selection candidate. A null target always passes; with no
        /// dragged arrow every real target fails. In DrawingViews mode a target must be a valid
        /// cross-section site for the arrow's cross-section view; otherwise it must lie in the
        /// dragged arrow's own arrow view and suit the placement mode.
        /// </summary>
        public bool IsValid(IEvaluation target, bool preselection)
        {
            if (target == null)
            {
                return true;
            }
            if (manager.DraggedCrossSection == null)
            {
                return false;
            }
            if (this.selectionMode == CrossSectionViewToolSelectionMode.DrawingViews)
            {
                return CrossSectionalViewTool.ValidCrossSectionSite(manager.DraggedCrossSection.CrossSectionView, target);
            }
            IDrawingView arrowView = CrossSectionalViewTool.GetArrowView(target);
            return !(arrowView == null) && !(arrowView != manager.DraggedCrossSection.ArrowView) && CrossSectionViewToolInitialState.IsValid(target, this.placementMode);
        }

        /// <summary>
        /// Preselection stays on so the preselection handler can keep tracking attachment
        /// references.
        /// </summary>
        public bool AllowPreselection
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Bodies are never selectable in this state, and neither are sketches below.
        /// </summary>
        public bool AllowBodySelection
        {
            get
            {
                return false;
            }
        }

        public bool AllowSketchSelection
        {
            get
            {
                return false;
            }
        }
    }
}
