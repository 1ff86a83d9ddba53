/*
 * Defines a view region and its definition. The region answers clipping queries for broken-out
 * sections, composite sections and broken views, mostly through Try methods with out sheet bodies,
 * planes and a full-clip flag. It also exposes its boundary curve in model and paper space with
 * matching matrices. The definition keeps the persistent side as monikers, cuts and last evaluated
 * points, and GetEvaluation produces the region for a context.
 */
using System;
using System.Collections.Generic;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.Drawing
{
    public interface IViewRegion : IHasDetailViewEvaluation, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IHasDetailViewEvaluation>, IHasDetailView, IViewElement, IHasMoniker<IViewElement>, IHasMoniker<IViewRegion>
    {
        #region Broken Out Sections
        bool TryGetOverallBrokenOutSectionClippingSheetBody(ICrossSection xsec, out ISolidBody sheetBody, out IPlane sheetBodyPlane, out bool fullClip);
        /// <summary>
        /// Adds an out map from sheet-body edges to surfaces to the overload above.
        /// </summary>
        bool TryGetOverallBrokenOutSectionClippingSheetBody(ICrossSection xsec, out ISolidBody sheetBody, out IPlane sheetBodyPlane, out bool fullClip, out IDictionary<IEdge, ISurface> sheetEdgeToSurface);
        bool TryGetOverallExtrudedBrokenOutSectionClippingSheetBody(ICrossSection xsec, out ISolidBody sheetBody, out IPlane sheetBodyPlane);
        bool TryGetBrokenOutSectionRelativeSizeExtrudedDisc(ICrossSection xsec, out ISolidBody sheetBody);
        /// <summary>
        /// Sections are read here as ICrossSectionInfo items. AddBrokenOutCrossSection takes an
        /// ICrossSection, while RemoveBrokenOutCrossSection takes the info and reports its outcome
        /// as a bool.
        /// </summary>
        IList<ICrossSectionInfo> BrokenOutSectionsList
        {
            get;
        }
        void AddBrokenOutCrossSection(ICrossSection xsec);
        bool RemoveBrokenOutCrossSection(ICrossSectionInfo info);
        /// <summary>
        /// These getters take an int index. The nullable Point3D results may be null, so check
        /// HasValue before using them.
        /// </summary>
        IPlane GetBrokenOutPlane(int index);
        Point3D[] GetBrokenOutSplinePolyline(int index);
        ICircle GetBrokenOutCircleBoundary(int index);
        Point3D? GetBrokenOutAttachmentPoint(int index);
        Point3D? GetBrokenOutTranslationPoint(int index);
        IViewCrossSectionInfo GetBrokenOutViewInfo(int index);
        CompositeCurve GetBrokenOutCompositeCurve(int index);
        /// <summary>
        /// Within the broken-out group, depth is the only per-index value with a setter.
        /// </summary>
        double GetDepth(int index);
        void SetDepth(int index, double depth);
        IBrokenOutBoundaryHandle GetBrokenOutBoundaryHandle(int i);
        #endregion

        /// <summary>
        /// Returns two sheet bodies, one for the cross section and one for exclusion; the plane
        /// comes through a parameter named extrusionDirection.
        /// </summary>
        bool TryGetOverallCompositeSectionClippingBody(out ISolidBody crossSectionSheetBody, out ISolidBody exclusionSheetBody, out IPlane extrusionDirection, out bool fullClip);
        bool TryGetCompositeSectionData(out BoxUV[] sectionBoxes, out CompositeSegment[] compositeSegments);

        #region Broken Views
        bool TryGetBrokenViewCutsIntersectionSheets(out Pair<int, ICollection<ISolidBody>>[] intersectionSheets);
        bool TryGetBrokenCutCurveAndDirection(int index, out ITrimmedCurve curve, out Direction curveDir);
        bool TryGetCutAngle(int index, out double angle);
        void TrySetCutAngle(int index, double angle);
        bool TryGetAttachPoint(int index, out Point3D attachPt);
        /// <summary>
        /// Broken views use two numberings, an index and an address. This method maps an index to
        /// its cut and address, and TryGetIndex maps an address back to an index.
        /// </summary>
        bool TryGetCutAndAddress(int index, out IBrokenViewCut cut, out int address);
        bool TryGetIndex(int address, out int index);
        ViewRegion.CachedBrokenViewClippingData BrokenClippingData
        {
            get;
        }
        ViewRegion.CachedBrokenViewCutInfo[] BrokenViewCutInfo
        {
            get;
        }
        bool IsBrokenDataValid
        {
            get;
        }
        #endregion

        bool QuickRejectInModelSpace(Box box);
        bool TryGetOverallClippingSheetBody(out ISolidBody sheetBody);
        /// <summary>
        /// The overloads build on each other, each adding out values up to the edge-to-surface map.
        /// The AndVolume variant instead returns a trajectory curve and a clip volume.
        /// </summary>
        bool TryGetOverallClippingSheetBody(out ISolidBody sheetBody, out IPlane sheetBodyPlane, out bool fullClip);
        bool TryGetOverallClippingSheetBody(out ISolidBody sheetBody, out IPlane sheetBodyPlane, out bool fullClip, out IDictionary<IEdge, ISurface> sheetEdgeToSurface);
        bool TryGetOverallClippingSheetBodyAndVolume(out ISolidBody sheetBody, out IPlane sheetBodyPlane, out ITrimmedCurve trajectory, out ISolidBody clipVolume, out bool fullClip);

        #region Moniker
        /// <summary>
        /// The new modifier hides inherited members of the same name and gives them the view-region
        /// types.
        /// </summary>
        new IMoniker<IViewRegion> Moniker { get; }
        IMoniker<IViewRegion> GetTargetMoniker(IEvalContext sourceContext);
        #endregion

        #region Section and Region Manipulation
        new IViewRegionDef Definition
        {
            get;
        }

        new IDrawingView Parent
        {
            get;
            set;
        }

        /// <summary>
        /// The evaluation holds settable CrossSection and CrossSectionInfo objects, whereas the
        /// definition stores only an IMoniker&lt;ICrossSectionInfo&gt;.
        /// </summary>
        ICrossSection CrossSection
        {
            get;
            set;
        }   

        IViewCrossSectionInfo CrossSectionInfo
        {
            get;
            set;
        }

        RegionBoundaryType BoundaryType
        {
            get;
            set;
        }

        RegionInteriorType InteriorType
        {
            get;
            set;
        }
        
        IEnumerable<ICrossSection> WalkSections(bool pushIntoExternalDetailViews);
        IEnumerable<IViewRegion> WalkViewRegions();
        IEnumerable<IViewRegion> WalkViewRegions(bool pushIntoExternalDetailViews);
        bool IsEmpty
        {
            get;
        }

        IDerivedPointGeometry RegionAttachmentPoint
        {
            get;
            set;
        }

		CompositeCurve BoundaryCurve
		{
			get;
			set;
		}

        /// <summary>
        /// The boundary getters come in pairs for each space, a curve and its projection. The
        /// CurveToPaper and CurveToModel matrices likewise each come as a transform and a
        /// projection.
        /// </summary>
        IPlane BoundaryCurveProjectionPlaneInModelSpace
        {
            get;
        }

        CompositeCurve BoundaryCurveInModelSpace
        {
            get;
        }

        CompositeCurve BoundaryCurveProjectionInModelSpace
        {
            get;
        }

        CompositeCurve BoundaryCurveInPaperSpace
        {
            get;
        }

        CompositeCurve BoundaryCurveProjectionInPaperSpace
        {
            get;
        }

        Matrix CurveToPaperTransform
        {
            get;
        }

        Matrix CurveToPaperProjection
        {
            get;
        }
        
        Matrix CurveToModelTransform
        {
            get;
        }

        Matrix CurveToModelProjection
        {
            get;
        }

        IDrawingView SourceView
        {
            get;
            set;
        }
#endregion

        IViewRegionModelBoundaryUpdateState OverallBoundaryCurveUpdateState { get; }
    }

    /// <summary>
    /// Besides the view-element definition interfaces, the definition is a node in a linked list of
    /// IDefinitionWithUpdate items and tracks its references.
    /// </summary>
    public interface IViewRegionDef : IViewElementDef, IDefinition, ICloneable, IUsageCounted, IUsageCountUser, IDefinitionWithUpdate, Collections.ILinkedListNode<IDefinitionWithUpdate>, IDefinitionWithTrackedReferences
    {
	    IViewRegion GetEvaluation(IEvalContext context);

        #region Break Out Sections
        /// <summary>
        /// Broken-out sections are added one moniker at a time, removed as a range or replaced
        /// wholesale, and read back as an array.
        /// </summary>
        void AddBrokenOutSection(IMoniker<ICrossSectionInfo> xsec);
        void RemoveBrokenOutSectionRange(ICollection<IMoniker<ICrossSectionInfo>> xsec);
        void ReplaceBrokenOutSections(ICollection<IMoniker<ICrossSectionInfo>> xsec);
	    IMoniker<ICrossSectionInfo>[] BrokenOutCrossSectionsMonikers
        {
            get;
        }
        IBrokenViewCut[] BrokenViewCuts
        {
            get;
            set;
        }
        /// <summary>
        /// An array of nullable points that sits beside the single LastEvaluatedPoint below; null
        /// entries carry no point.
        /// </summary>
        Point3D?[] LastEvaluatedPoints { get; set; }
        int? AlignedSectionIndex { get; set; }
        #endregion
        IMoniker<ICrossSectionInfo> CrossSectionInfo
        {
            get;
            set;
        }

        RegionBoundaryType BoundaryType
        {
            get;
            set;
        }

        RegionInteriorType InteriorType
        {
            get;
            set;
        }

        IDerivedPointGeometry RegionAttachmentPoint
        {
            get;
            set;
        }

		CompositeCurve BoundaryCurve
		{
			get;
			set;
		}

		Point3D? LastEvaluatedPoint
		{
			get;
			set;
		}

        /// <summary>
        /// The definition keeps the source view as a moniker, while the evaluation exposes a
        /// settable IDrawingView.
        /// </summary>
        IMoniker<IDrawingView> SourceViewMoniker
        {
            get;
            set;
        }

        bool IsEmpty { get; }
    }
}
