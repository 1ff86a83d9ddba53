/*
 * Drives the interactive creation and editing of cross-section views in drawings. Mouse, click,
 * drag, escape, render and selectability calls are passed on to a current state object, and
 * MoveToState replaces that state by calling Exit on the old one and then Enter on the new one.
 * The manager keeps the data the states work with: the dragged arrow or handle, snap geometry, the
 * attachment reference, the view being sectioned, pivot and break geometry, and composite
 * segments. While enabled it registers toolbar command handlers that change SelectionMode. Static
 * helpers turn a selected chain of sketch lines into model-space trimmed curves, and then into a
 * section plane and aligned section segments.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Concrete subclasses supply the four mode properties. Everything else is either shared state
    /// the states use or a call passed on to CurrentState.
    /// </summary>
    public abstract class MakeCrossSectionWorkflowManager : AbstractMouseInteractionHandler, ICustomRender,
                                                            CalleLinCrossSectionWorkflowManager, IInteractionHandler, IDrag, IDrawingInteractionHandler
    {
        /// <summary>
        /// The state that receives every forwarded input and render call. The constructor always
        /// sets it through MoveToState, so members that call it right away assume it is not null.
        /// </summary>
        private CalleLinCrossSectionStateHandle currentState;
        /// <summary>
        /// The state that was current before the last MoveToState call, kept so a state can find
        /// out where the workflow came from.
        /// </summary>
        private CalleLinCrossSectionStateHandle previousState;
        private IDrawingView viewToSection;
        private IDerivedPlanarGeometry cuttingPlaneSnappedGeometry;
        private IDerivedAxisGeometry axisSnapGeometry;
        private IDerivedPointGeometry midPointSnapGeometry;
        private Point3D? currentSnapPoint;
        /// <summary>
        /// Read only through CurrentAttachmentReference, which clears it once the referenced object
        /// is deleted. Written through SetCurrentAttachmentReference, which also updates arrowView.
        /// </summary>
        private IEvaluation currentAttachmentReference;
        /// <summary>
        /// Set by the constructor when the drag starts on an arrow, or on a principal,
        /// aligned-segment or aligned-end handle, which all resolve to their owning arrow.
        /// </summary>
        private ICrossSectionArrow draggedCrossSection;
        private ICrossSectionArrowLengthHandle draggedLengthHandle;
        private ICrossSectionArrowSideOffsetHandle draggedSideOffsetHandle;
        private IDrawingView preselectedArrowView;
        private ICrossSectionArrowSegmentHandle draggedSegmentHandle;
        private ICrossSectionArrowPrincipalHandle draggedPrincipalHandle;
        private IDrawingView arrowView;
        private DerivedCuttingGeometry cuttingPlaneGeometry;
        /// <summary>
        /// Segments of a composite (multi-part) section, held for the states to use.
        /// </summary>
        private ISectionSegment[] compositeSegments;
        private ICrossSectionArrowAlignedSectionEndHandle draggedAlignedEndHandle;
        private IDrawingView compositeArrowView;
        private IDrawingView pivotView;
        private IDerivedGeometry pivotTransferGeometry;
        private IDerivedGeometry breakTransferGeometry;
        private Point3D? pivotPoint;

        /// <summary>
        /// Result of the chain helpers. Error means a missing window, an empty selection or an
        /// internal mismatch after the input was accepted. ErrorBadInput means the selection cannot
        /// form a straight, planar, open cutting chain. ChainAmbiguous means the curves do not
        /// combine into exactly one composite curve.
        /// </summary>
        public enum FindChainsStatus
        {
            Error,
            ErrorBadInput,
            Success,
            ChainAmbiguous
        }

        /// <summary>
        /// Whether a total cross section is made. Subclasses decide where this value is stored.
        /// </summary>
        public abstract bool MakeTotalCrossSection { get; set; }
        public abstract CrossSectionViewToolArrowPlacementMode ArrowPlacementMode { get; set; }
        public abstract CrossSectionViewToolViewPlacementMode ViewPlacementMode { get; set; }
        /// <summary>
        /// The command handlers below write this mode and read it back to show which toolbar
        /// command is checked.
        /// </summary>
        public abstract CrossSectionViewToolSelectionMode SelectionMode { get; set; }

        /// <summary>
        /// Switches cross section workflow to current drawing view.
        /// </summary>
        void ToolGuideSelectDrawingView_Execute(object sender, OblaLio.UICommands.UICommandEventArgs e)
        {
            // The handlers can still be called while the tool is not active, so every Execute and
            // Update handler returns early in that case.
            if (!IsActive)
                return;
            SelectionMode = CrossSectionViewToolSelectionMode.DrawingViews;
        }

        /// <summary>
        /// Updates command.
        /// </summary>
        void ToolGuideSelectDrawingView_Update(object sender, EventArgs e)
        {
            // Marks the command as checked only while the drawing-view mode is current, so among
            // these five commands exactly the one that matches SelectionMode appears checked.
            if (!IsActive)
                return;
            ((OblaLio.UICommands.UICommand)sender).Checked = SelectionMode == CrossSectionViewToolSelectionMode.DrawingViews;
        }

        /// <summary>
        /// Switches cross section workflow to select reference geometry.
        /// </summary>
        void ToolGuideSelectReferenceGeometry_Execute(object sender, OblaLio.UICommands.UICommandEventArgs e)
        {
            if (!IsActive)
                return;
            SelectionMode = CrossSectionViewToolSelectionMode.ReferenceGeometry;
        }

        /// <summary>
        /// Updates command.
        /// </summary>
        void ToolGuideSelectReferenceGeometry_Update(object sender, EventArgs e)
        {
            if (!IsActive)
                return;
            ((OblaLio.UICommands.UICommand)sender).Checked = SelectionMode == CrossSectionViewToolSelectionMode.ReferenceGeometry;
        }

        /// <summary>
        /// Switches cross section workflow to cutting.
        /// </summary>
        void ToolGuideCutSection_Execute(object sender, OblaLio.UICommands.UICommandEventArgs e)
        {
            if (!IsActive)
                return;
            SelectionMode = CrossSectionViewToolSelectionMode.Cut;
        }

        /// <summary>
        /// Updates command.
        /// </summary>
        void ToolGuideCutSection_Update(object sender, EventArgs e)
        {
            if (!IsActive)
                return;
            ((OblaLio.UICommands.UICommand)sender).Checked = SelectionMode == CrossSectionViewToolSelectionMode.Cut;
        }

        /// <summary>
        /// Switches cross section workflow to set pivot point.
        /// </summary>
        void ToolGuideSetPivot_Execute(object sender, OblaLio.UICommands.UICommandEventArgs e)
        {
            if (!IsActive)
                return;
            SelectionMode = CrossSectionViewToolSelectionMode.PlacePivot;
        }

        /// <summary>
        /// Updates command.
        /// </summary>
        void ToolGuideSetPivot_Update(object sender, EventArgs e)
        {
            if (!IsActive)
                return;
            ((OblaLio.UICommands.UICommand)sender).Checked = SelectionMode == CrossSectionViewToolSelectionMode.PlacePivot;
        }
        
        /// <summary>
        /// Switches cross section workflow to aligned cutting section.
        /// </summary>
        void ToolGuideCutAligned_Execute(object sender, OblaLio.UICommands.UICommandEventArgs e)
        {
            if (!IsActive)
                return;
            SelectionMode = CrossSectionViewToolSelectionMode.CutAligned;
        }

        /// <summary>
        /// Updates command.
        /// </summary>
        void ToolGuideCutAligned_Update(object sender, EventArgs e)
        {
            if (!IsActive)
                return;
            ((OblaLio.UICommands.UICommand)sender).Checked = SelectionMode == CrossSectionViewToolSelectionMode.CutAligned;
        }
        
        /// <summary>
        /// Sets the command handlers for cross section creation 
        /// </summary>
        protected virtual void SetCommandHandlers(bool add)
        {
            // With add set to true, each named command is bound to its Execute and Update pair;
            // with false, it is unbound. The IsEnabled setter calls this with the new value, so
            // the commands respond only while the tool is enabled.
            OblaLio.UICommands.UICommandHelper.SetCommandHandlers("CrossSectionToolSelectSectionView",
                                           new OblaLio.UICommands.UICommandEventHandler(ToolGuideSelectDrawingView_Execute),
                                           new EventHandler(ToolGuideSelectDrawingView_Update), add);
            OblaLio.UICommands.UICommandHelper.SetCommandHandlers("CrossSectionToolSelectReferenceGeometry",
                                new OblaLio.UICommands.UICommandEventHandler(ToolGuideSelectReferenceGeometry_Execute),
                                new EventHandler(ToolGuideSelectReferenceGeometry_Update), add);
            OblaLio.UICommands.UICommandHelper.SetCommandHandlers("CrossSectionToolCutSection",
                                new OblaLio.UICommands.UICommandEventHandler(ToolGuideCutSection_Execute),
                                new EventHandler(ToolGuideCutSection_Update), add);
            OblaLio.UICommands.UICommandHelper.SetCommandHandlers("CrossSectionToolSetPivot",
                                new OblaLio.UICommands.UICommandEventHandler(ToolGuideSetPivot_Execute),
                                new EventHandler(ToolGuideSetPivot_Update), add);
            OblaLio.UICommands.UICommandHelper.SetCommandHandlers("CrossSectionToolCutAlignedSection",
                                new OblaLio.UICommands.UICommandEventHandler(ToolGuideCutAligned_Execute),
                                new EventHandler(ToolGuideCutAligned_Update), add);
        }

        public IDrawingView PivotView
        {
            get { return pivotView; }
            set { pivotView = value; }
        }

        public IDerivedGeometry PivotTransferGeometry
        {
            get { return pivotTransferGeometry; }
            set { pivotTransferGeometry = value; }
        }

        public IDerivedGeometry BreakTransferGeometry
        {
            get { return breakTransferGeometry; }
            set { breakTransferGeometry = value; }
        }

        public Point3D? PivotPoint
        {
            get { return pivotPoint; }
            set { pivotPoint = value; }
        }

        public ISectionSegment[] CompositeSegments
        {
            get { return compositeSegments; }
            set { compositeSegments = value; }
        }

        public ICrossSectionArrowPrincipalHandle DraggedPrincipalHandle
        {
            get { return draggedPrincipalHandle; }
            set { draggedPrincipalHandle = value; }
        }

        public ICrossSectionArrowSegmentHandle DraggedSegmentHandle
        {
            get { return draggedSegmentHandle; }
            set { draggedSegmentHandle = value; }
        }

        public ICrossSectionArrowAlignedSectionEndHandle DraggedAlignedEndHandle
        {
            get { return draggedAlignedEndHandle; }
            set { draggedAlignedEndHandle = value; }
        }

        public IDrawingView PreselectedArrowView
        {
            get { return preselectedArrowView; }
            set { preselectedArrowView = value; }
        }

        public override bool UpdateSelectionFirst => true;

        /// <summary>
        /// Works in two passes. The first pass checks that the chain is non-null and that every
        /// curve has a trimmed curve that is a straight line. It also checks that the lines form
        /// one planar set whose normal is parallel to the Z axis of the XY plane. The second pass
        /// rebuilds the list in model space, and its first element becomes the principal curve. On
        /// any failure both out values stay null.
        /// </summary>
        private static FindChainsStatus TryGetModelSpaceCuttingData(bool isPaperSpaceSketch, ICollection<OblaLio.Sketch.ISketchCurve> chain, IDrawingView arrowView, out ITrimmedCurve[] modelSpaceTrimmedCurves, out ITrimmedCurve principalTrimmedCurve)
        {
            modelSpaceTrimmedCurves = null;
            principalTrimmedCurve = null;
            if (arrowView is null || chain is null)
            {
                return FindChainsStatus.ErrorBadInput;
            }

            List<ITrimmedCurve> modelSpaceTrimmedCurveList = new List<ITrimmedCurve>();

            foreach (var curve in chain)
            {
                if (curve is null)
                {
                    return FindChainsStatus.ErrorBadInput;
                }

                var modelSpace = curve.TrimmedCurve;
                if (modelSpace is null)
                {
                    return FindChainsStatus.ErrorBadInput;
                }

                // Arcs and other non-line curves are rejected here, because the section segments
                // built later are line based.
                ILine line = modelSpace.GetCurve<ILine>();

                if (line is null)
                {
                    return FindChainsStatus.ErrorBadInput;
                }

                modelSpaceTrimmedCurveList.Add(modelSpace);
            }

            IPlane plane;
            if (!TrimmedCurve.IsPlanarSet(modelSpaceTrimmedCurveList, out plane))
            {
                return FindChainsStatus.ErrorBadInput;
            }

            // The check uses the curves as they are before conversion, so they must lie in a plane
            // parallel to their own XY plane.
            if (!plane.DirZ.IsParallelTo(Plane.PlaneXY.DirZ))
            {
                return FindChainsStatus.ErrorBadInput;
            }

            // The same list is reused. The validated raw curves are dropped and replaced with
            // their model-space equivalents.
            modelSpaceTrimmedCurveList.Clear();
            if (isPaperSpaceSketch)
            {
                foreach (var curve in chain)
                {
                    // Curves sketched on the drawing sheet are mapped into model space by the
                    // arrow view's model transform.
                    modelSpaceTrimmedCurveList.Add(TrimmedCurve.Create(curve.TrimmedCurve, arrowView.TransformToModel));
                }
            }
            else
            {
                foreach (var curve in chain)
                {
                    // Curves not on a sheet go through the view helper instead. A null conversion
                    // or a missing trimmed curve makes the whole chain bad input.
                    var modelSpaceSketchCurve = DrawingViewHelper.ConvertToModelSpace(curve);
                    if (modelSpaceSketchCurve is null || modelSpaceSketchCurve.TrimmedCurve is null)
                    {
                        return FindChainsStatus.ErrorBadInput;
                    }

                    modelSpaceTrimmedCurveList.Add(modelSpaceSketchCurve.TrimmedCurve);
                }
            }

            // The principal curve is whichever curve the chain enumerates first.
            principalTrimmedCurve = modelSpaceTrimmedCurveList[0];
            modelSpaceTrimmedCurves = modelSpaceTrimmedCurveList.ToArray();
            if (modelSpaceTrimmedCurves.Length == 0)
            {
                return FindChainsStatus.ErrorBadInput;
            }

            return FindChainsStatus.Success;
        }

        /// <summary>
        /// Accepts two shapes of selection. A single selected item is passed as-is to the initial
        /// state's helper. Otherwise exactly two items are needed, one sketch curve and one drawing
        /// view, and the sketch curve must belong to a drawing sheet. The plane produced by the
        /// helpers is not returned.
        /// </summary>
        protected static bool TryGetSingleLinearSketchCurveDerivedPlanarGeometry(IInteractionWindow window, out IDerivedPlanarGeometry derivedGeometry, out IDrawingView arrowView, out OblaLio.Sketch.ISketchCurve sketchCurve)
        {
            arrowView = null;
            derivedGeometry = null;
            sketchCurve = null;
            if (window is null)
            {
                return false;
            }

            IPlane plane = null;

            IEvaluation evaluation = window.RootContext.SingleSelection;
            if (evaluation != null)
            {
                return CrossSectionViewToolInitialState.TryGetSketchCurvePlanarGeometry(evaluation, out derivedGeometry, out arrowView, out sketchCurve, out plane);
            }

            ICollection<IEvaluation> selection = window.RootContext.Selection;
            // Anything other than exactly two selected items fails when there is no single
            // selection.
            if (selection == null || selection.Count != 2)
                return false;

            // If both selected items are sketch curves, or both are views, one of the two out
            // values stays null and the check below fails.
            foreach (IEvaluation subEval in selection)
            {
                OblaLio.Sketch.ISketchCurve sCurve = subEval as OblaLio.Sketch.ISketchCurve;
                if (sCurve != null)
                {
                    sketchCurve = sCurve;
                    continue;
                }
                IDrawingView view = subEval as IDrawingView;
                if (view != null)
                    arrowView = view;
            }
            if (arrowView is null || sketchCurve is null)
                return false;

            // Only curves drawn on the sheet are accepted in the two-item form. A curve sketched
            // inside the view itself would have to be selected on its own.
            bool isPaperSketchCurve = sketchCurve.Parent is IDrawingSheet;
            if (!isPaperSketchCurve)
                return false;

            return CrossSectionViewToolInitialState.TryGetSketchCurvePlanarGeometry(sketchCurve, arrowView, out derivedGeometry, out plane);
        }

        /// <summary>
        /// Finds the cutting data for a composite section from the current selection. A single
        /// selection supplies a sketch curve, and the view is looked up from that curve. Otherwise
        /// the selection must be exactly one curve and one view. An empty selection returns Error
        /// and any other count returns ErrorBadInput. The picked curve is then grown into its chain
        /// of connected curves and converted to model space.
        /// </summary>
        protected static FindChainsStatus TryGetCompositeViewSelectionInModelSpace(IInteractionWindow window, out ITrimmedCurve[] modelSpaceTrimmedCurves, out IDrawingView arrowView, out ITrimmedCurve principalTrimmedCurve)
        {
            modelSpaceTrimmedCurves = null;
            principalTrimmedCurve = null;
            arrowView = null;
            if (window is null)
            {
                return FindChainsStatus.Error;
            }

            IEvaluation eval = window.RootContext.SingleSelection;
            OblaLio.Sketch.ISketchCurve sketchCurve = null;
            if (eval != null)
            {
                sketchCurve = eval as OblaLio.Sketch.ISketchCurve;
                arrowView = DrawingViewHelper.TryGetView(sketchCurve);
            }
            else
            {
                ICollection<IEvaluation> selection = window.RootContext.Selection;
                if (selection == null || selection.Count < 1)
                    return FindChainsStatus.Error;
                if (selection.Count != 2)
                    return FindChainsStatus.ErrorBadInput;

                foreach (IEvaluation subEval in selection)
                {
                    OblaLio.Sketch.ISketchCurve sCurve = subEval as OblaLio.Sketch.ISketchCurve;
                    if (sCurve != null)
                    {
                        sketchCurve = sCurve;
                        continue;
                    }
                    IDrawingView view = subEval as IDrawingView;
                    if (view != null)
                        arrowView = view;
                }
            }

            if (arrowView is null || sketchCurve is null)
                return FindChainsStatus.ErrorBadInput;

            // Only sketch curves visible under the window's visual overrides can join the chain,
            // so hidden curves never extend it.
            var chain = OblaLio.Sketch.SketchLoopHelper.GetAllConnectedCurves(sketchCurve,
                    ListHelper.Create(Walk.Filter(sketchCurve.Parent.SketchCurves, s => AppearanceHelper.IsVisible(s, window.VisualOverrides))));
            if (chain is null || chain.Count < 1)
                return FindChainsStatus.ErrorBadInput;

            // Whether the curves are on a sheet decides which model-space conversion
            // TryGetModelSpaceCuttingData uses.
            bool isPaperSpaceSketch = sketchCurve.Parent is IDrawingSheet;
            return TryGetModelSpaceCuttingData(isPaperSpaceSketch, chain, arrowView, out modelSpaceTrimmedCurves, out principalTrimmedCurve);
        }

        /// <summary>
        /// Variant for a caller that already knows the sketch curve. The view always comes from the
        /// curve, the chain is always converted as non-sheet curves, and every status other than
        /// Success becomes false.
        /// </summary>
        public static bool TryGetCompositeViewSelectionInModelSpace(IInteractionWindow window, OblaLio.Sketch.ISketchCurve sketchCurve, out ITrimmedCurve[] modelSpaceTrimmedCurves, out IDrawingView arrowView, out ITrimmedCurve principalTrimmedCurve)
        {
            modelSpaceTrimmedCurves = null;
            arrowView = null;
            principalTrimmedCurve = null;
            if (sketchCurve is null)
            {
                return false;
            }

            arrowView = DrawingViewHelper.TryGetView(sketchCurve);
            if (arrowView is null)
                return false;

            var chain = OblaLio.Sketch.SketchLoopHelper.GetAllConnectedCurves(sketchCurve,
                ListHelper.Create(Walk.Filter(sketchCurve.Parent.SketchCurves, s => AppearanceHelper.IsVisible(s, window.VisualOverrides))));
            if (chain is null || chain.Count < 1)
                return false;

            return TryGetModelSpaceCuttingData(false, chain, arrowView, out modelSpaceTrimmedCurves, out principalTrimmedCurve) == FindChainsStatus.Success;
        }

        /// <summary>
        /// Builds the section plane and aligned segments from model-space lines. The lines must
        /// join into exactly one open composite curve, which is made to run the same way as the
        /// principal curve. It is then merged and checked to be planar, and aligned with the view's
        /// drawing plane. Next the merged curve that contains the principal line is located, and
        /// the aligned segments are created around it. Only a successful segment build returns
        /// Success, with the section plane wrapped as a FreePlane.
        /// </summary>
        public static FindChainsStatus TryCreateCompositeSectionInfoFromTrimmedCurves(IDrawingView arrowView, IEvalContext context, ITrimmedCurve[] curves, ITrimmedCurve principalTrimmedCurve, out IDerivedPlanarGeometry principalGeometry, out ISectionSegment[] segments)
        {
            principalGeometry = null;
            segments = null;

            if (curves is null || principalTrimmedCurve is null || arrowView is null)
            {
                return FindChainsStatus.ErrorBadInput;
            }
            // The view must have a clipping trajectory, otherwise the input is rejected. The
            // trajectory itself is not used further here.
            var viewRegion = ViewRegionHelper.GetDrawingViewClippingTrajectory(arrowView);
            if (viewRegion is null)
            {
                return FindChainsStatus.ErrorBadInput;
            }

            var compositeCurves = CompositeCurveHelper.Create(curves, default, out var principalCurveFlipped);

            if (compositeCurves is null)
            {
                return FindChainsStatus.ErrorBadInput;
            }

            // More than one composite curve means the lines form separate runs, so the chain is
            // reported as ambiguous instead of picking one.
            if (compositeCurves.Count == 1)
            {
                var compositeCurve = CollectionHelper.GetFirstMember(compositeCurves);

                // A closed loop has no start or end for a section line, so it is rejected.
                if (compositeCurve is null || compositeCurve.IsClosed)
                {
                    return FindChainsStatus.ErrorBadInput;
                }

                // If the composite was built opposite to the principal curve, both are reversed
                // together, keeping their directions the same for the section-plane step.
                if (principalCurveFlipped.HasValue && principalCurveFlipped.Value)
                {
                    principalTrimmedCurve = TrimmedCurve.ReverseTrimmedCurve(principalTrimmedCurve);
                    compositeCurve.Reverse();
                }

                // From here on, curves holds the composite's ordered members, not the caller's
                // array.
                curves = CollectionHelper.ToArray(compositeCurve.TrimmedCurves);
            }
            else
            {
                return FindChainsStatus.ChainAmbiguous;
            }

            if (!CompositeSectionHelper.TryMergeTrimmedCurves(curves, out var mergedCurves))
            {
                return FindChainsStatus.ErrorBadInput;
            }

            // Merging can join neighbouring pieces, so the principal curve may no longer appear as
            // a separate element. The search below matches it by geometry for that reason.
            curves = CollectionHelper.ToArray(mergedCurves);

            IPlane plane;

            if (!TrimmedCurve.IsPlanarSet(curves, out plane))
            {
                return FindChainsStatus.ErrorBadInput;
            }
            // The drawing plane is the XY plane carried into model space by the view's transform.
            IPlane drawingPlane = Plane.PlaneXY.CreateTransformedCopy(arrowView.TransformToModel);
            // The new plane keeps the curves' position but takes its axes from the drawing plane.
            // Its origin is the drawing-plane origin projected onto the curves' plane, which makes
            // the result line up with the view directions.
            plane = new Plane(plane.ProjectPoint(drawingPlane.Origin).Point, drawingPlane.DirX, drawingPlane.DirY);

            //get section plane to match with arrow view directions
            if (!CompositeSectionHelper.TryGetSectionPlane(false, principalTrimmedCurve, plane, out var sectionPlane))
            {
                return FindChainsStatus.ErrorBadInput;
            }

            // Updates sectionPlane in place using the view's orientation transform, and replaces
            // plane with the base plane that the segment builder uses.
            if (!CompositeSectionHelper.TryGetBaseSectionData((arrowView.Orientation as ITransformInstance).Transform, ref sectionPlane, out plane))
            {
                return FindChainsStatus.ErrorBadInput;
            }

            //now create aligned segments
            int principalSketchIndex = -1;

            // The principal curve was checked to be a line earlier, so failing here is reported as
            // Error, not bad input.
            var principalLine = principalTrimmedCurve.GetCurve<ILine>();
            if (principalLine is null)
            {
                return FindChainsStatus.Error;
            }

            for (int i = 0; i < curves.Length; i++)
            {
                ITrimmedCurve trimmedCurve = curves[i];
                var line = trimmedCurve.GetCurve<ILine>();
                if (line is null)
                {
                    return FindChainsStatus.Error;
                }

                // A merged curve counts as the principal only if it lies on the same infinite line
                // and its parameter range overlaps the principal's span. For example, a principal
                // that projects to parameters 2 to 5 matches a merged curve covering 0 to 12, but
                // not one covering 6 to 9 on the same line.
                if (Line.Coincident(line, principalLine))
                {
                    Interval interval = Interval.CreatePositive(line.ProjectPoint(principalTrimmedCurve.StartPoint).Param, line.ProjectPoint(principalTrimmedCurve.EndPoint).Param);
                    if (!Interval.Intersect(trimmedCurve.Interval, interval).IsEmpty)
                    {
                        principalSketchIndex = i;
                        break;
                    }
                }
            }

            // No merged curve overlapped the principal line, so the segments cannot be anchored.
            if (principalSketchIndex == -1)
            {
                return FindChainsStatus.Error;
            }

            // Segments are created only for the slanted curves. The principal index tells the
            // builder which segment stays on the section plane.
            if (CompositeSectionHelper.TryCreateAlignedSectionSegmentsForSlantedCurvesOnly(context, curves, plane, sectionPlane, principalSketchIndex, out segments)) // aligned
            {
                principalGeometry = new FreePlane(sectionPlane);
                return FindChainsStatus.Success;
            }

            return FindChainsStatus.ErrorBadInput;
        }

        public IDrawingView CompositeArrowView
        {
            get { return compositeArrowView; }
            set { compositeArrowView = value; }
        }

        /// <summary>
        /// Replaced in the constructor by the approximate point of the preselection hit.
        /// </summary>
        private Point3D firstProjectedPickPoint = Point3D.Origin;

        /// <summary>
        /// Sets IsEnabled first, which also registers or removes the command handlers. It then
        /// records what the user grabbed, based on the type of eval. Finally it enters the drag
        /// state if enabled and the idle state otherwise, so CurrentState is never null after
        /// construction.
        /// </summary>
        protected MakeCrossSectionWorkflowManager(IInteractionWindow window, IEvaluation eval, bool enable) : base(window)
        {
            IsEnabled = enable;
            FirstProjectedPickPoint = CurrentContext.PreselectionHit.ApproximatePoint;

            if (eval is ICrossSectionArrow)
            {
                DraggedCrossSection = eval as ICrossSectionArrow;
                ViewToSection = DraggedCrossSection.CrossSectionView;
            }
            else if (eval is ICrossSectionArrowLengthHandle)
            {
                // Length and side-offset handles set only their own field. DraggedCrossSection and
                // ViewToSection are left untouched in these cases.
                ICrossSectionArrowLengthHandle lengthHandle = eval as ICrossSectionArrowLengthHandle;
                DraggedLengthHandle = lengthHandle;
            }
            else if (eval is ICrossSectionArrowSideOffsetHandle)
            {
                ICrossSectionArrowSideOffsetHandle offsetHandle = eval as ICrossSectionArrowSideOffsetHandle;
                DraggedSideOffsetHandle = offsetHandle;
            }
            else if (eval is ICrossSectionArrowSegmentHandle)
            {
                var segHandle = eval as ICrossSectionArrowSegmentHandle;
                DraggedSegmentHandle = segHandle;

                if (segHandle != null)
                {
                    // For an aligned segment that has segment points and a perfect pivot index,
                    // the drag is redirected to the end handle at that index. Otherwise the
                    // segment handle itself is dragged. In both cases the owning arrow and its
                    // view are recorded.
                    if (segHandle.Type == CompositeSegmentType.Aligned)
                    {
                        ICrossSectionArrowAlignedSectionEndHandle endHandle = null;
                        if (segHandle.SegmentPoints != null)
                        {
                            if (segHandle.PerfectPivotIndex.HasValue)
                            {
                                endHandle = segHandle.GetEndHandle(segHandle.PerfectPivotIndex.Value);
                            }
                        }
                        if (endHandle != null)
                        {
                            DraggedCrossSection = segHandle.Parent;
                            ViewToSection = DraggedCrossSection.CrossSectionView;
                            DraggedSegmentHandle = null;
                            DraggedAlignedEndHandle = endHandle;
                            DraggedPrincipalHandle = null;
                        }
                        else
                        {
                            DraggedCrossSection = segHandle.Parent;
                            ViewToSection = DraggedCrossSection.CrossSectionView;
                            DraggedSegmentHandle = segHandle;
                            DraggedPrincipalHandle = null;
                            DraggedAlignedEndHandle = null;
                        }
                    }
                    else if (segHandle.Type == CompositeSegmentType.Perpendicular)
                    {
                        // A perpendicular segment clears the arrow and does not set ViewToSection.
                        DraggedCrossSection = null;
                        DraggedSegmentHandle = segHandle;
                        DraggedAlignedEndHandle = null;
                    }
                }
            }
            else if (eval is ICrossSectionArrowPrincipalHandle)
            {
                ICrossSectionArrowPrincipalHandle handle = eval as ICrossSectionArrowPrincipalHandle;
                DraggedPrincipalHandle = handle;
                DraggedSegmentHandle = null;
                DraggedAlignedEndHandle = null;
                DraggedCrossSection = handle.Parent;
                ViewToSection = DraggedCrossSection.CrossSectionView;
            }
            else if (eval is ICrossSectionArrowAlignedSectionEndHandle)
            {
                ICrossSectionArrowAlignedSectionEndHandle endHandle = eval as ICrossSectionArrowAlignedSectionEndHandle;
                if (endHandle != null)
                {
                    DraggedAlignedEndHandle = endHandle;
                    // An end handle's owner is a segment handle, so the arrow is two parents up.
                    DraggedCrossSection = endHandle.Parent.Parent;
                    ViewToSection = DraggedCrossSection.CrossSectionView;
                    DraggedSegmentHandle = null;
                    DraggedAlignedEndHandle = endHandle;
                    DraggedPrincipalHandle = null;
                }
            }

            if (IsEnabled)
            {
                MoveToState(new CrossSectionViewToolDragCrossSectionFeature(Window));
            }
            else
            {
                MoveToState(new CrossSectionViewToolIdleState(window));
            }
        }

        /// <summary>
        /// The previous value is read before the base property changes, so the current state's Exit
        /// runs only on a change from enabled to disabled. Every set also clears the suspension of
        /// clipped body displays and adds or removes the command handlers to match the new value.
        /// </summary>
        public override bool IsEnabled
        {
            get { return base.IsEnabled; }
            set
            {
                bool wasEnabled = IsEnabled;
                base.IsEnabled = value;

                if (!value && wasEnabled)
                {
                    CurrentState.Exit(this);
                }
                GraphicsSceneContext.SuspendClippedBodyDisplays = false;
                SetCommandHandlers(value);
            }
        }

        public OblaLio.Geometry.Point3D FirstProjectedPickPoint
        {
            get { return firstProjectedPickPoint; }
            set { firstProjectedPickPoint = value; }
        }

        public ICrossSectionArrow DraggedCrossSection
        {
            get { return draggedCrossSection; }
            set { draggedCrossSection = value; }
        }

        public ICrossSectionArrowLengthHandle DraggedLengthHandle
        {
            get { return draggedLengthHandle; }
            set { draggedLengthHandle = value; }
        }

        public ICrossSectionArrowSideOffsetHandle DraggedSideOffsetHandle
        {
            get { return draggedSideOffsetHandle; }
            set { draggedSideOffsetHandle = value; }
        }

        /// <summary>
        /// Checks the length handle first, then the side-offset handle, then the arrow. The first
        /// one that is not null is returned cast with "as", so a type mismatch returns null and
        /// does not fall through to the next candidate. Segment, principal and aligned-end handles
        /// are never returned here.
        /// </summary>
        public TEvaluation GetDraggedObject<TEvaluation>() where TEvaluation : class, IEvaluation
        {
            if (DraggedLengthHandle != null)
                return DraggedLengthHandle as TEvaluation;

            if (DraggedSideOffsetHandle != null)
                return DraggedSideOffsetHandle as TEvaluation;

            if (DraggedCrossSection != null)
                return DraggedCrossSection as TEvaluation;

            return null;
        }

        /// <summary>
        /// Passes the window on to DynamicDatumTool and returns its annotation plane as-is.
        /// </summary>
        public IPlane TryGetAnnotationPlane()
        {
            return DynamicDatumTool.GetAnnotationPlane(Window);
        }

        /// <summary>
        /// Each input override casts CurrentState to the interface it needs. A state that does not
        /// implement that interface causes an InvalidCastException, so every state used must
        /// support all of these calls.
        /// </summary>
        public override void Click(ILine cursorRay)
        {
            ((IClickInteractionHandler)CurrentState).Click(cursorRay);
        }

        public override void MouseDown(ILine cursorRay)
        {
            ((IInteractionHandler)CurrentState).MouseDown(cursorRay);
        }

        public override bool MouseMoved(ILine cursorRay)
        {
            return ((IInteractionHandler)CurrentState).MouseMoved(cursorRay);
        }

        public override bool AbortMouseOperation()
        {
            return ((IInteractionHandler)CurrentState).AbortMouseOperation();
        }

        /// <summary>
        /// Double-click needs the multiple-click interface, which the other input calls do not.
        /// </summary>
        public override bool DoubleClick(System.Windows.Forms.MouseEventArgs e)
        {
            return ((IMultipleClickInteractionHandler)CurrentState).DoubleClick(e);
        }

        public override void EndDrag(ILine cursorRay)
        {
            ((IInteractionHandler)CurrentState).EndDrag(cursorRay);
        }

        public override void StartClick(ILine cursorRay)
        {
            ((IClickInteractionHandler)CurrentState).StartClick(cursorRay);
        }

        public override void OnMouseMove(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
            ((IMouseHandler)CurrentState).OnMouseMove(eventArgs, cursorRay);
        }

        public IDerivedPlanarGeometry CuttingPlaneSnappedGeometry
        {
            get { return cuttingPlaneSnappedGeometry; }
            set { cuttingPlaneSnappedGeometry = value; }
        }

        public IDerivedAxisGeometry AxisSnapGeometry
        {
            get { return axisSnapGeometry; }
            set { axisSnapGeometry = value; }
        }

        public IDerivedPointGeometry MidPointSnapGeometry
        {
            get { return midPointSnapGeometry; }
            set { midPointSnapGeometry = value; }
        }

        public Point3D? CurrentSnapPoint
        {
            get { return currentSnapPoint; }
            set { currentSnapPoint = value; }
        }

        public IDrawingView ArrowView
        {
            get { return arrowView; }
            set { arrowView = value; }
        }

        public DerivedCuttingGeometry CuttingPlaneGeometry
        {
            get { return cuttingPlaneGeometry; }
            set { cuttingPlaneGeometry = value; }
        }

        /// <summary>
        /// The geometry tracked for the tool that has been used as the starting reference for creating or placing the cross section view.
        /// </summary>
        public IEvaluation CurrentAttachmentReference
        {
            get
            {
                // Clears a reference whose object has been deleted when the property is read, so
                // callers never receive a deleted reference.
                if (currentAttachmentReference is object && currentAttachmentReference.IsDeleted)
                {
                    currentAttachmentReference = null;
                }

                return currentAttachmentReference;
            }
        }

        /// <summary>
        /// Also recomputes arrowView from the new reference, overwriting any view set earlier
        /// through ArrowView.
        /// </summary>
        public void SetCurrentAttachmentReference(IEvaluation reference)
        {
            currentAttachmentReference = reference;
            arrowView = CrossSectionalViewTool.GetArrowView(currentAttachmentReference);
        }

        public IDrawingView ViewToSection
        {
            get
            {
                //this is needed because drawing windows/drawing views can be deleted and remade
                if (viewToSection != null && viewToSection.IsDeleted)
                    viewToSection = null;

                return viewToSection;
            }
            set
            {
                // The setter stores the view without checks. A deleted view is dropped the next
                // time the getter runs.
                viewToSection = value;
            }
        }

        /// <summary>
        /// Selection permissions always come from the current state, so they change whenever
        /// MoveToState runs.
        /// </summary>
        public bool AllowBodySelection
        {
            get { return CurrentState.AllowBodySelection; }
        }

        public bool AllowSketchSelection
        {
            get { return CurrentState.AllowSketchSelection; }
        }

        public bool AllowPreselection
        {
            get { return CurrentState.AllowPreselection; }
        }

        public CalleLinCrossSectionStateHandle CurrentState
        {
            get { return currentState; }
            set { currentState = value; }
        }

        public CalleLinCrossSectionStateHandle PreviousState
        {
            get { return previousState; }
            set { previousState = value; }
        }

        /// <summary>
        /// The old state's Exit runs before the fields change. The new state's Enter runs after
        /// CurrentState already points to it, so Enter sees itself as the current state. Passing
        /// null fails with an exception at Enter, after the old state has already exited.
        /// </summary>
        public void MoveToState(CalleLinCrossSectionStateHandle newState)
        {
            if (CurrentState != null)
                CurrentState.Exit(this);

            PreviousState = CurrentState;
            CurrentState = newState;

            newState.Enter(this);
        }

        /// <summary>
        /// Escape handling, and whether it was consumed, comes entirely from the current state.
        /// </summary>
        public override bool ProcessEscape()
        {
            return CurrentState.ProcessEscape();
        }

        /// <summary>
        /// Unlike the selectability checks below, this casts without a fallback, so the current
        /// state must implement ICustomRender.
        /// </summary>
        public bool Render(OblaLio.IGraphics render, double pixelSize, bool highLight)
        {
            return ((ICustomRender)CurrentState).Render(render, pixelSize, highLight);
        }

        /// <summary>
        /// A state that does not implement IDrawingInteractionHandler leaves section geometry
        /// selectable. Otherwise the state's answer is returned.
        /// </summary>
        public bool IsDrawingViewSectionGeometrySelectable(IDrawingView view)
        {
            IDrawingInteractionHandler di = CurrentState as IDrawingInteractionHandler;
            if (di != null)
            {
                if (!di.IsDrawingViewSectionGeometrySelectable(view))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Same rule as above, applied to the view's model geometry.
        /// </summary>
        public bool IsDrawingViewModelGeometrySelectable(IDrawingView view)
        {
            IDrawingInteractionHandler di = CurrentState as IDrawingInteractionHandler;
            if (di != null)
            {
                if (!di.IsDrawingViewModelGeometrySelectable(view))
                    return false;
            }
            return true;
        }
    }
}
