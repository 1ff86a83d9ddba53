using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Drawing
{
    /// <summary>
    /// A view placed on a sheet: placement, scale, orientation, rendering, section regions and
    /// detail view chains.
    /// </summary>
    public interface IDrawingView : IDeleteParent, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasLayer, IHasVisibility, IHasModifiableMasterVisibility,
        IHasMasterVisibility, IHasLinkedVisibility, IAnnotationView, IComponent, ITransformInstance, IInstance, IHasMoniker<IInstance>, IHasMoniker<ITransformInstance>, IHasMoniker<IComponent>, IBounded, IHasMoniker<IAnnotationView>, IHasViewScale,
        IAbstractView, IHasVisualOverrideProvider, ISpinnable, IHasMoniker<IDrawingView>, IFramedEvaluation, IHasMoniker<IFramedEvaluation>, IConfigurable, ISelectable, IHighlightable, ISelectionHitComparable, IImplicitAnnotationContainerParent
    {
        // These are all required for XML Serialization interactions
        new IDrawingViewDef Definition { get; }
        new IDrawingSheet Parent { get; set; }

        DrawingView.CachedProjectionArrowData ProjectionArrowData {
            get;
        }
        bool ShowProjectionArrow { get; set; }
        bool ShowProjectedViewLabel { get; set; }
        /// <summary>
        /// Null when no projection arrow exists, so check before use even when ShowProjectionArrow
        /// is true.
        /// </summary>
        IDrawingViewProjectionArrow ProjectionArrow { get; } // Returns null if no projection arrow exists
        bool CanHaveProjectionArrow { get; }
        DrawingView.ProjectionViewLabelType ValidProjectionViewLabelType { get; }
        double ProjectionArrowLength { get; set; }
        double ProjectionArrowLeftSideOffset { get; set; }
        double ProjectionArrowRightSideOffset { get; set; }
        double ProjectionArrowSingleSideOffset { get; set; }
        double ProjectionArrowAlongOffset { get; set; }
        string ProjectionViewLabel { get; set; }
        double TextHeight { get; set; }
        double ProjectionNoteOffset { get; }
        /// <summary>
        /// Cached data is used by later rendering and walk calls that take RenderListBuildData.
        /// </summary>
        void CacheRenderListBuildData(RenderListBuildData data);

        /// <summary>
        /// When checkUpdate is true the rendering is updated before it is returned; defaultMode
        /// applies only when no mode is set.
        /// </summary>
        DrawingViewRendering GetRendering(bool checkUpdate, RenderingMode? defaultMode, DrawingScene drawingScene, bool includeBodyRendering);
        DrawingWireFrameContext WireFrameContext { get; }
        DrawingHiddenLineContext HiddenLineContext { get; }
        IPostProcessingRenderingContext GetPostProcessingContext(bool has3drotation);
        /// <summary>
        /// Each body section is paired with the cross section that produced it; includeExcluded
        /// also yields excluded bodies.
        /// </summary>
        IEnumerable<Pair<IBodySection, ICrossSection>> WalkVisibleBodySections(RenderListBuildData renderListBuildData, bool includeExcluded);

        IEnumerable<IDesignBody> WalkVisibleBodies(RenderListBuildData renderListBuildData, IPart part);
        void VisitVisibleSketchDisplays(IHostWindow window, RenderListBuildData renderListBuildData, bool visitPartSketches, bool visitLayoutDatumSketches, bool forceAll, VisibleSketchDisplayMethod method);
        IEnumerable<Pair<ISketchCurveContainer, IEnumerable<ISketchCurve>>> WalkVisibleSketchCurves(IHostWindow window, RenderListBuildData renderListBuildData, bool forceAll);

        new IMoniker<IDrawingView> Moniker { get; }
        IMoniker<IDrawingView> GetTargetMoniker(IEvalContext sourceContext);

        new TChild[] GetExplicitChildren<TChild>() where TChild : class, IEvaluation;


        /// <summary>
        /// Re-points the view at a part and separates it from its former source.
        /// </summary>
        void SetSourceAndSeparate(IPart part);


        /// <summary>
        /// Ignores clipping; the other box methods take the scene, selection and inflation into
        /// account.
        /// </summary>
        Box GetUnclippedBoundingBox(Matrix trans);
        Box GetSceneBox(RenderListBuildData data, Matrix trans);
        Box GetBoundingBox(RenderListBuildData data, Matrix trans);
        double ViewBoundingBoxEnlargementInflation { get; }
        Box GetSelectBoundingBox(Matrix trans);
        /// <summary>
        /// Fast test that lets out-of-view content be skipped before any detailed work.
        /// </summary>
        bool QuickRejectInModelSpace(Box box);
        bool QuickReject(IDesignBody desBody);

        SelectionHit GetFirstHit(IGraphics renderer, ICursorRay cursorRay, double expansion);
        /// <summary>
        /// Returns true to veto a hit that lies in the view's selection space.
        /// </summary>
        bool RejectSelection(IEvaluation selection, Point3D hitPoint, ICursorRay rayInSelectionSpace);

        void UpdateAttachedNotes();

        IPart RootPartMaster { get; }
        IPart RootPart { get; }
        IDesign Design { get; }

        IOrientationElement Orientation { get; }
        IPlacementElement Placement { get; }
        IScaleElement Scaling { get; }
        IOriginElement Origin { get; }
        IEnumerable<TViewElement> Elements<TViewElement>() where TViewElement : class, IViewElement;

        /// <summary>
        /// Point mapping points and regions in the source model into the SheetSpace
        /// </summary>
        Matrix TransformToSheet { get; }

        /// <summary>
        /// The inverse of the TransformToSheet matrix used to map actions in the SheetSpace back into the modeling space
        /// </summary>
        Matrix TransformToModel { get; }
        /// <summary>
        /// Model point that maps through TransformToSheet; TransformToModel must stay its exact
        /// inverse.
        /// </summary>
        Point3D ModelOrigin { get; }

        // Represents the actual rendering mode which will be obeyed by the view.
        RenderingMode RenderingMode { get; }
        // Indicates that view inherits its rendering mode from the Parent's DefaultRenderingMode.
        // On deserialization, this will be static per the XML hints. Thereafter it will be based
        // on DefaultRenderingMode.
        bool UseParentRenderingMode { get; }

        // API to be called from UI.
        void SetRenderingToParent();

        // API to be called from UI.
        void SetIndependentRenderingMode(RenderingMode renderingMode);

        bool ShowViewSpaceAnnotations { get; set; }

        /// <summary>
        /// Succeeds only when the view has a single region and that region holds an area section.
        /// </summary>
        bool TryGetSingleRegionAreaSectionViewInfo(out IViewCrossSectionInfo info);
        /// <summary>
        /// True if this view has 2 or more regions and at least 1 area section in it
        /// </summary>
        bool IsCompositeCrossSectionView { get; }
        /// <summary>
        /// Validity is tracked separately from IsCompositeCrossSectionView, so a composite view can
        /// be invalid.
        /// </summary>
        bool IsCompositeCrossSectionValid { get; }
        bool HasBrokenOutSections { get; }
        /// <summary>
        /// True if this view was created from ProjectedView.CreateAlignedSectionSubview
        /// </summary>
        bool IsAlignedSectionSubView { get; }
        /// <summary>
        /// If this is an aligned section view subview, the section index of
        /// the view region that moved here will be returned.
        /// </summary>
        int? AlignedSectionIndex { get; }
        /// <summary>
        /// Kept separate from broken-out sections; both kinds can be present in the same view.
        /// </summary>
        bool HasBrokenViewCuts { get; }

        IDrawingView AlignedPrincipalView { get; }
        /// <summary>
        /// Falls back to this view when it is not an aligned subview.
        /// </summary>
        IDrawingView AlignedPrincipalViewOrSelf { get; }
        /// <summary>
        /// True if this view has only 1 region and it has an area or total cross section
        /// </summary>
        bool IsSingleRegionSectionView { get; }
        /// <summary>
        /// True if this view has only 1 region and it has a total section
        /// </summary>
        bool IsSingleRegionTotalSectionView { get; }
        /// <summary>
        /// True if this view has only 1 region and it has an area section
        /// </summary>
        bool IsSingleRegionAreaSectionView { get; }
        /// <summary>
        /// True if any region has an area cross section
        /// </summary>
        bool HasAreaSections { get; }
        /// <summary>
        /// Total sections and area sections can both exist in one view.
        /// </summary>
        bool HasTotalSections { get; }
        /// <summary>
        /// shortcut to this.FindDescendant equivalent, returns any outer total cross section
        /// </summary>
        /// <returns>true if there is any outer total cross section, false otherwise</returns>
        bool TryGetOuterSection(out ICrossSection xsec);
        /// <summary>
        /// shortcut to ICrossSection.TryGetPlane(...) equivalent, returns the plane for any outer cross section
        /// </summary>
        /// <returns>true if there is any outer cross section, false otherwise</returns>
        bool TryGetOuterSectionPlane(out IPlane plane);
        /// <summary>
        /// shortcut to ICrossSection.TryGetInwardFacingPlane(...) equivalent, returns the plane for any outer cross section
        /// </summary>
        /// <returns>true if there is any outer cross section, false otherwise</returns>
        bool TryGetOuterInwardSectionPlane(out IPlane plane);
        /// <summary>
        /// shortcut to ICrossSection.TryGetOutwardFacingPlane(...) equivalent, returns the plane for any outer cross section
        /// </summary>
        /// <returns>true if there is any outer cross section, false otherwise</returns>
        bool TryGetOuterOutwardSectionPlane(out IPlane plane);
        /// <summary>
        /// When pushIntoExternalDetailViews is true, the walk also descends into detail views that
        /// are external to this one.
        /// </summary>
        IEnumerable<ICrossSection> WalkSections(bool pushIntoExternalDetailViews);
        IEnumerable<IViewRegion> WalkViewRegions();
        IEnumerable<IViewRegion> WalkViewRegions(bool pushIntoExternalDetailViews);
        bool TryGetOuterRegion(out IViewRegion outerRegion);
        /// <summary>
        /// Sets only this view's outer region; the overload below also updates source and break-out
        /// views.
        /// </summary>
        void SetOuterRegionCrossSection(ICrossSection xsec);
        /// <summary>
        /// Returns false when the info does not belong to a broken-out section of this view.
        /// </summary>
        bool RemoveBrokenOutCrossSection(ICrossSectionInfo info);
        /// <summary>
        /// Sets the CrossSection on the ViewRegion and the source and break out view regions for Broken Out SectionViews.
        /// </summary>
        /// <param name="xsec">An xsec to set to the outer region of this view and to the outer region of all appropriate source and break out views.</param>
        /// <param name="sectionIndex">the original xsec.SectionIndex. This is necessary because the region xsec is already set with a new index, we need the old to know if the view region is part of the break out region</param>
        void SetOuterRegionCrossSection(ICrossSection xsec, int? sectionIndex, IDrawingView sourceView, bool suspendNotesRefresh);
        /// <summary>
        /// Returns false when the outer region has no cross section info.
        /// </summary>
        bool TryGetOuterViewCrossSectionInfo(out IViewCrossSectionInfo info);

        /// <summary>
        /// Maps each cross section in this view to its view-specific info.
        /// </summary>
        IDictionary<ICrossSection, IViewCrossSectionInfo> CrossSectionInfoTable { get; }
        IViewCrossSectionInfo GetViewCrossSectionInfo(ICrossSectionInfo info);

        // Detail VIew variables and methods

        bool IsDetailView { get; set; }
        /// <summary>
        /// Null for views that are not detail views; MasterDetailSource walks the whole chain back
        /// to the root.
        /// </summary>
        IDrawingView DetailSourceView { get; }
        /// <summary>
        /// This is the original view in a Detail/source view chain.
        /// Recursively walk until a view, that IsDetailView==false is found.
        /// </summary>
        IDrawingView MasterDetailSource { get; }
        /// <summary>
        /// When this is true, hatching is taken from the source view rather than set on this view.
        /// </summary>
        bool UseSourceViewCrossHatchCosmetics { get; set; }
        ClippingBoundaryType BoundaryType { get; set; }
        /// <summary>
        /// Call the ValidNew checks before setting the matching type; each one returns whether the
        /// new value is allowed in the current state.
        /// </summary>
        bool ValidNewBoundaryType(ClippingBoundaryType newType);
        /// <summary>
        /// Walks from this detail view back up to the master with each enumeration being one view back in the chain
        /// </summary>
        IEnumerable<IDrawingView> WalkSelfAndDetailSources();


        /// <summary>
        /// One update state per clip boundary, used to spot a boundary that needs recomputing.
        /// </summary>
        ICollection<IViewRegionModelBoundaryUpdateState> ClipBoundaryUpdateStates { get; }

        string ViewName { get; set; }
        string SectionName { get; set; }

        /// <summary>
        /// The evaluations that the generated names depend on; a change in any of them can rename
        /// the view.
        /// </summary>
        ICollection<IEvaluation> ViewNameDeterminants { get; }
        ICollection<IEvaluation> SectionNameDeterminants { get; }

        DrawingViewOrientationType OrientationType { get; set; }
        bool ValidNewOrientationType(DrawingViewOrientationType newType);

        DrawingViewAlignmentType AlignmentType { get; set; }
        bool ValidNewAlignmentType(DrawingViewAlignmentType newType);

        /// <summary>
        /// Views that this view may currently be aligned to.
        /// </summary>
        ICollection<IDrawingView> ValidNewAlignmentViews { get; }


        IPart RenderListRootPart { get; }

        /// <summary>
        /// Component path down to RenderListRootPart.
        /// </summary>
        IComponent[] RenderListRootPath { get; }

        string StructureTreeNameOverride { get; set; }
        bool StructureTreeShowPrefix { get; set; }
        int StructureTreeSeedNumber { get; set; }
        bool ShowBendDimensionNotes { get; set; }

        /// <summary>
        /// A locked view is meant to refuse edits to its placement and settings.
        /// </summary>
        bool Locked { get; set; }

    }
}
