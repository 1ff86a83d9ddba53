/*
 * Handles a drawing view's placement on the sheet, its selection ordering, its names and its
 * cross-section queries. The orientation, placement, scale and origin getters each cache the first
 * child of their type and look it up again once the cached element is deleted. TransformToSheet
 * combines those elements into a cached model-to-sheet matrix. Most section queries start from
 * TryGetOuterRegion, the first explicit child region whose boundary is unbounded, while
 * CrossSectionInfoTable gathers per-view section info from every region and broken-out section.
 * Setting the outer cross-section is applied to every cut-connected view and can delete aligned
 * sub-views.
 */
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using OblaLio.Drawing.Properties;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq;


namespace OblaLio.Drawing
{
    #region DrawingView Class
    public partial class DrawingView : TransformInstance, IAbstractView, IDrawingView, IAnnotationView, IFramedEvaluation, IImplicitAnnotationContainerParent
    {
        #region SelectionAndHighlighting
        /// <summary>
        /// Orders this view against another hit view, where a negative result puts this view first.
        /// A view whose select box contains the hit point beats one whose box does not. If both or
        /// neither contain it, the two boundary-distance arrays are compared entry by entry, using
        /// a length tolerance, and the first entry that differs decides, with the smaller distance
        /// winning. If every entry matches, the Id comparison decides.
        /// </summary>
        public int CompareTo(double myDistanceAway, double myDistanceAlong, SelectionHit otherHit)
        {
            IDrawingView otherDV = otherHit.TargetEvaluation as IDrawingView;
            // A hit on anything that is not a drawing view gives no preference.
            if (otherDV == null)
                return 0;
            // Both boxes use the identity matrix, so both are measured in the same untransformed
            // space and can be compared directly.
            Box myBox = this.GetSelectBoundingBox(Matrix.Identity);
            Box otherBox = otherDV.GetSelectBoundingBox(Matrix.Identity);
            // compare the boxes
            bool myContains = myBox.Contains2D(otherHit.ApproximatePoint);
            bool otherContains = otherBox.Contains2D(otherHit.ApproximatePoint);
            // Containment only decides when exactly one of the two boxes holds the point.
            if (myContains && !otherContains)
                return -1;
            if (otherContains && !myContains)
                return 1;
            // either both contain the hit or both don't
            double[] myDistances = BoundaryDistances(myBox, otherHit.ApproximatePoint);
            double[] otherDistances = BoundaryDistances(otherBox, otherHit.ApproximatePoint);
            // The loop assumes both arrays have the same length, which holds because both come
            // from the same BoundaryDistances call shape.
            for (int i = 0; i < myDistances.Length; i++)
            {
                if (!Accuracy.EqualLengths(myDistances[i], otherDistances[i]))
                    return myDistances[i] < otherDistances[i] ? -1 : 1;
            }
            // both are on the corner equidistant from both sides
            // return the earliest one created
            return Id.CompareTo(((IEvaluation)otherDV).Id);
        }
        /// <summary>
        /// A style with IsHighlight set gets the prehighlight width of 2.0, and any other style
        /// gets the highlight width of 3.0.
        /// </summary>
        public static float BorderSelectionWidth(SelectionStyle selectionStyle)
        {
            return (selectionStyle.IsHighlight ? BorderPrehighlightWidth : BorderHighlightWidth);
        }
        /// <summary>
        /// A mid-gray (100, 100, 100) drawn with alpha 150, so the border is partly transparent
        /// over the sheet.
        /// </summary>
        public static Color BorderColor
        {
            get
            {
                return Color.FromArgb(150, 100, 100, 100);
            }
        }
        public static float BorderHighlightWidth
        {
            get
            {
                return 3.0f;
            }
        }
        public static float BorderPrehighlightWidth
        {
            get
            {
                return 2.0f;
            }
        }
        public static bool BorderIsConstruction
        {
            get
            {
                return true;
            }
        }
        #endregion
        #region Locking
        /// <summary>
        /// Reads true only when the definition is locked and the view is Independent, so an aligned
        /// view never reports itself as locked.
        /// </summary>
        public bool Locked
        {
            get
            {
                return Definition.Locked && AlignmentType == DrawingViewAlignmentType.Independent;
            }
            set
            {
                // Writes to an Aligned view are ignored, which keeps its stored lock flag
                // unchanged. Other non-Independent types still store the value even though the
                // getter then reports false.
                if (AlignmentType == DrawingViewAlignmentType.Aligned)
                    return;
                Definition.Locked = value;
            }
        }
        #endregion

        /// <summary>
        /// Always follows ShowViewSpaceAnnotations, so hiding view-space annotations also stops
        /// them from rendering.
        /// </summary>
        public bool RenderViewSpaceAnnotations
        {
            get
            {
                return ShowViewSpaceAnnotations;
            }
        }

        public bool ShowViewSpaceAnnotations
        {
            get
            {
                return Definition.ShowViewSpaceAnnotations;
            }
            set
            {
                Definition.ShowViewSpaceAnnotations = value;
            }
        }

        #region Detail Source/Alignment

        /// <summary>
        /// Lets callers treat aligned sub-views and their principal view the same way. A view that
        /// is not an aligned sub-view stands for itself.
        /// </summary>
        public IDrawingView AlignedPrincipalViewOrSelf => AlignedPrincipalView ?? this;

        #endregion
        #region Orientation/Placement/Scale/Origin
        /// <summary>
        /// Looks for the orientation in three places, in this order: the cached element if it is
        /// not deleted, the element resolved from the definition's moniker, and finally the first
        /// IOrientationElement child. The moniker can name an orientation that is not a child of
        /// this view.
        /// </summary>
        public IOrientationElement Orientation
        {
            get
            {
                if (cachedOrientation != null && !cachedOrientation.IsDeleted)
                    return cachedOrientation;

                IMoniker<IOrientationElement> monikerCache = Definition.Orientation;
                if (monikerCache != null)
                {
                    // The resolved value is cached even when it is null. The fallback below then
                    // overwrites it with a child or with null.
                    cachedOrientation = monikerCache.Resolve(this.Context);
                    if (cachedOrientation != null)
                        return cachedOrientation;
                }
                ICollection<IOrientationElement> orientationCollection = this.GetChildren<IOrientationElement>();
                // A missing collection and an empty collection are handled the same way, and both
                // leave the cache null so the next read searches again.
                if (orientationCollection == null || orientationCollection.Count < 1)
                {
                    return cachedOrientation = null;
                }
                else
                    return cachedOrientation = CollectionHelper.GetFirstMember<IOrientationElement>(orientationCollection);
            }
        }

        /// <summary>
        /// Same caching pattern as Orientation, but it has no moniker step, so only child elements
        /// are considered.
        /// </summary>
        public IPlacementElement Placement
        {
            get
            {
                if (cachedPlacement != null && !cachedPlacement.IsDeleted)
                    return cachedPlacement;
                ICollection<IPlacementElement> placementCollection = this.GetChildren<IPlacementElement>();
                if (placementCollection == null || placementCollection.Count < 1)
                {
                    return cachedPlacement = null;
                }
                else
                    return cachedPlacement = CollectionHelper.GetFirstMember<IPlacementElement>(placementCollection);
            }
        }

        /// <summary>
        /// Same cache-then-first-child lookup as Placement. TransformToSheet and Scale read through
        /// this getter and need it to be non-null.
        /// </summary>
        public IScaleElement Scaling
        {
            get
            {
                if (cachedScaling != null && !cachedScaling.IsDeleted)
                    return cachedScaling;
                ICollection<IScaleElement> scalingCollection = this.GetChildren<IScaleElement>();
                if (scalingCollection == null || scalingCollection.Count < 1)
                {
                    return cachedScaling = null;
                }
                else
                    return cachedScaling = CollectionHelper.GetFirstMember<IScaleElement>(scalingCollection);
            }
        }

        /// <summary>
        /// Same cache-then-first-child lookup. A null result makes ModelOrigin fall back to the
        /// world origin.
        /// </summary>
        public IOriginElement Origin
        {
            get
            {
                if (cachedOrigin != null && !cachedOrigin.IsDeleted)
                    return cachedOrigin;
                ICollection<IOriginElement> originCollection = this.GetChildren<IOriginElement>();
                if (originCollection == null || originCollection.Count < 1)
                {
                    return cachedOrigin = null;
                }
                else
                    return cachedOrigin = CollectionHelper.GetFirstMember<IOriginElement>(originCollection);
            }
        }

        /// <summary>
        /// Returns the children of the requested type plus the orientation when it is of that type
        /// and is not already among them. This covers an orientation that was resolved by moniker
        /// rather than found as a child.
        /// </summary>
        public IEnumerable<TViewElement> Elements<TViewElement>() where TViewElement : class, IViewElement
        {
            ICollection<TViewElement> children = this.GetChildren<TViewElement>();

            TViewElement orientation = Orientation as TViewElement;
            if (orientation == null)
                return children;
            if (children.Contains(orientation))
                return children;
            // Appends the orientation as a one-element collection instead of copying the children,
            // so the result is built without a new list.
            return CompoundCollection<TViewElement>.Create(children, OblaLio.Collections.CollectionHelper.Collection<TViewElement>(orientation));
        }

        /// <summary>
        /// The design comes from the source part's parent when a source part exists. Otherwise it
        /// is found from this view's own parents.
        /// </summary>
        public IDesign Design
        {
            get
            {
                if (this.RootPartMaster != null)
                    return ((IEvaluation)(this.RootPartMaster)).GetParent<IDesign>();

                return base.GetParent<IDesign>();
            }
        }

        /// <summary>
        /// Clears cachedSourcePart on every read and then returns Source.
        /// </summary>
        public IPart RootPartMaster
        {
            get
            {
                cachedSourcePart = null;
                return this.Source;
            }
        }

        public IPart RootPart
        {
            get
            {
                return this.SourceOccurrence;
            }
        }

        /// <summary>
        /// Without an origin element the model origin is the world origin, so the model is placed
        /// without any shift.
        /// </summary>
        public Point3D ModelOrigin
        {
            get
            {
                IOriginElement origin = this.Origin;
                return (origin != null ? origin.ModelOrigin : Point3D.Origin);
            }
        }

        /// <summary>
        /// Reading the product from the right, a model point is first shifted so that modelOrigin
        /// sits at zero, then rotated by orientation, scaled, and finally moved to sheetPosition.
        /// Example with identity orientation, modelOrigin (10,0,0), scale 0.5 and sheetPosition
        /// (100,50,0): the point (12,0,0) becomes (2,0,0), then (1,0,0), then (101,50,0).
        /// </summary>
        public static Matrix CreateTransformToSheet(Point3D sheetPosition, double scale, Matrix orientation, Point3D modelOrigin)
        {
            return (Matrix.CreateTranslation(sheetPosition - Point3D.Origin) * Matrix.CreateScale(scale) * orientation) * Matrix.CreateTranslation(Point3D.Origin - modelOrigin);
        }

        public Matrix TransformToSheet
        {
            get
            {
                // Update checking is suspended while the matrix is computed and put back to its
                // earlier state in the finally block, so nested calls do not trigger further
                // updates.
                bool wasActive = CheckUpdateIsActive;
                Matrix ret = null;
                try
                {
                    CheckUpdateAndSuspend();
                    ret = cachedTransformToSheet;
                    // While a cached matrix exists, it is returned as it is. The finally block
                    // then stores the same value again.
                    if (ret != null)
                    {
                        return cachedTransformToSheet;
                    }
                    double viewScale = Scaling.Scale;
                    // The factor of 1000 is only applied when the document's length units are
                    // small and the scale is not linked to the sheet. Example: a FromPartMeter
                    // scale of 2 becomes 0.002.
                    if (Scaling.ScaleOption != ViewScaleOptions.LinkedToSheet && DocumentUnitHelper.GetUnits(Context).IsLengthScaleSmall)
                    {
                        if (Scaling.ScaleOption == ViewScaleOptions.FromPartMeter)
                            viewScale /= 1000.0;
                        else if (Scaling.ScaleOption == ViewScaleOptions.LinkedToView)
                        {
                            // A scale linked to another view gets the same division only when that
                            // view is still alive and is itself scaled FromPartMeter.
                            IDrawingView viewScaled = Scaling.DeterminantView;
                            if (NominalHelper.IsAlive(viewScaled) && viewScaled.Scaling.ScaleOption == ViewScaleOptions.FromPartMeter)
                                viewScale /= 1000.0;
                        }
                    }
                    // Placement, Orientation and Scaling must all be non-null here. If any is
                    // null, an exception leaves ret null, and the finally block then keeps the
                    // cache empty.
                    ret = CreateTransformToSheet(Placement.Position, viewScale, Orientation.Transform, ModelOrigin);

                    return ret;
                }
                finally
                {
                    // Runs on every exit. It caches a newly built matrix, or clears the cache when
                    // building it failed.
                    cachedTransformToSheet = ret;
                    RestoreCheckUpdate(wasActive);
                }
            }
        }

        public Matrix TransformToModel
        {
            get
            {
                // The inverse is recomputed on every read, because only the forward matrix is
                // cached.
                return TransformToSheet.Inverse;
            }
        }
        #endregion

        #region Sections
        /// <summary>
        /// Succeeds only when the view has an outer (unbounded) region that carries cross-section
        /// info. The region may still be returned through the out parameter when the info is
        /// missing.
        /// </summary>
        private bool GetSingleRegionSectionData(out IViewRegion region, out ICrossSectionInfo info)
        {
            region = null;
            info = null;
            if (!this.TryGetOuterRegion(out region))
                return false;
            info = region.CrossSectionInfo;

            return info != null;
        }
        public bool IsSingleRegionAreaSectionView
        {
            get
            {
                IViewRegion region;
                ICrossSectionInfo info;
                return
                    GetSingleRegionSectionData(out region, out info) &&
                    info.IsAreaSection;
            }
        }
        /// <summary>
        /// Fails unless the outer region's section is an area section. On success, the info
        /// returned is the view-specific wrapper for that section.
        /// </summary>
        public bool TryGetSingleRegionAreaSectionViewInfo(out IViewCrossSectionInfo info)
        {
            IViewRegion region;
            ICrossSectionInfo crossSectionInfo;
            if (!GetSingleRegionSectionData(out region, out crossSectionInfo))
                return TryGetHelper.Failed(out info);

            if (!crossSectionInfo.IsAreaSection)
                return TryGetHelper.Failed(out info);

            info = this.GetViewCrossSectionInfo(crossSectionInfo);
            return true;
        }
        /// <summary>
        /// Unlike the area-only variant, this accepts any outer section type, and it fails when no
        /// view-specific info can be produced.
        /// </summary>
        public bool TryGetOuterViewCrossSectionInfo(out IViewCrossSectionInfo info)
        {
            IViewRegion region;
            ICrossSectionInfo crossSectionInfo;
            if (!GetSingleRegionSectionData(out region, out crossSectionInfo))
                return TryGetHelper.Failed(out info);

            info = this.GetViewCrossSectionInfo(crossSectionInfo);
            return info != null;
        }
        public bool IsSingleRegionTotalSectionView
        {
            get
            {
                IViewRegion region;
                ICrossSectionInfo info;
                return
                    GetSingleRegionSectionData(out region, out info) &&
                    info.IsTotalSection;
            }
        }
        /// <summary>
        /// Null means either that no outer region exists or that the region is not an aligned
        /// section. The index itself comes straight from the region's definition.
        /// </summary>
        public int? AlignedSectionIndex
        {
            get
            {
                IViewRegion outerRegion;
                if (!TryGetOuterRegion(out outerRegion))
                {
                    return null;
                }
                return outerRegion.Definition.AlignedSectionIndex;
            }
        }

        /// <summary>
        /// Reports cuts stored only on this view's own outer region. A null array and an empty
        /// array both count as having no cuts.
        /// </summary>
        bool InnerHasBrokenViewCuts
        {
            get
            {
                IViewRegion outerRegion;
                if (!TryGetOuterRegion(out outerRegion))
                {
                    return false;
                }
                return
                    outerRegion.Definition.BrokenViewCuts != null &&
                    outerRegion.Definition.BrokenViewCuts.Length > 0;
            }
        }

        /// <summary>
        /// Aligned sub-views report their principal view's broken cuts rather than their own. The
        /// cast requires that view to be a DrawingView.
        /// </summary>
        public bool HasBrokenViewCuts
        {
            get
            {
                return ((DrawingView)this.AlignedPrincipalViewOrSelf).InnerHasBrokenViewCuts;
            }
        }

        public bool IsAlignedSectionSubView
        {
            get
            {
                return this.AlignedSectionIndex != null;
            }
        }
        /// <summary>
        /// The outer region's SourceView counts as the principal view only when the region has an
        /// aligned section index. A SourceView set for any other reason is ignored here.
        /// </summary>
        public IDrawingView AlignedPrincipalView
        {
            get
            {
                IViewRegion outerRegion;
                if (!TryGetOuterRegion(out outerRegion))
                {
                    return null;
                }
                return
                    outerRegion.Definition.AlignedSectionIndex != null ?
                    outerRegion.SourceView :
                    null;
            }
        }
        /// <summary>
        /// Null unless the single-region section's subject is a composite cross-section, and every
        /// composite query below depends on that.
        /// </summary>
        ICompositeCrossSection GetCompositeCrossSection()
        {
            IViewRegion outerRegion;
            ICrossSectionInfo info;
            if (!GetSingleRegionSectionData(out outerRegion, out info))
                return null;
            return info.Subject as ICompositeCrossSection;
        }

        public bool HasBrokenOutSections
        {
            get
            {
                IViewRegion outerRegion;
                if (!TryGetOuterRegion(out outerRegion))
                {
                    return false;
                }
                // Returns on the first element, so any entry in the list counts, including a null
                // one.
                foreach (ICrossSectionInfo info in outerRegion.BrokenOutSectionsList)
                {
                    return true;
                }
                return false;
            }
        }

        public bool IsCompositeAlignedCrossSectionView
        {
            get
            {
                ICompositeCrossSection c = GetCompositeCrossSection();
                if (c == null)
                    return false;
                return c.IsAligned;
            }
        }
        /// <summary>
        /// Null composites report invalid. Otherwise the composite's own validity is read through
        /// its IValidEvaluation interface.
        /// </summary>
        public bool IsCompositeCrossSectionValid
        {
            get
            {
                ICompositeCrossSection comp = GetCompositeCrossSection();
                if (comp == null)
                    return false;
                return ((IValidEvaluation)comp).IsValid;
            }
        }
        public bool IsCompositeCrossSectionView
        {
            get
            {
                return GetCompositeCrossSection() != null;
            }
        }
        public bool IsSingleRegionSectionView
        {
            get
            {
                IViewRegion outer;
                ICrossSectionInfo info;
                return GetSingleRegionSectionData(out outer, out info);
            }
        }
        /// <summary>
        /// Reading CrossSectionInfoTable may build the table, so this can walk every region and
        /// broken-out section.
        /// </summary>
        public bool HasAreaSections
        {
            get
            {
                foreach (IViewCrossSectionInfo info in CrossSectionInfoTable.Values)
                {
                    if (info.IsAreaSection)
                        return true;
                }
                return false;
            }
        }
        public bool HasTotalSections
        {
            get
            {
                foreach (IViewCrossSectionInfo info in CrossSectionInfoTable.Values)
                {
                    if (info.IsTotalSection)
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Yields a determinant only for a section owned by this view: one with an outer
        /// cross-section and no SourceView, whose name the caption lookup can resolve.
        /// </summary>
        public ICollection<IEvaluation> SectionNameDeterminants
        {
            get
            {
                string text;
                string url;
                IEvaluation determinant;
                IViewRegion outerRegion;
                if (this.TryGetOuterRegion(out outerRegion) && outerRegion.CrossSection != null && outerRegion.SourceView == null && CaptionHelper.TryGetName(outerRegion.CrossSection, out text, out url, out determinant))
                {
                    return CollectionHelper.CreateNonNull<IEvaluation>(determinant);
                }

                return EmptyCollection<IEvaluation>.Default;
            }
        }

        public ICollection<IEvaluation> ViewNameDeterminants
        {
            get
            {
                string text;
                string url;
                IEvaluation determinant;

                if (CaptionHelper.TryGetName(this, out text, out url, out determinant))
                {
                    return CollectionHelper.CreateNonNull<IEvaluation>(determinant);
                }

                return EmptyCollection<IEvaluation>.Default;
            }
        }

        /// <summary>
        /// Detail views always report an empty section name, even when their outer region has a
        /// cross-section.
        /// </summary>
        public string SectionName
        {
            get
            {
                IViewRegion outerRegion;
                string foundName;
                if (this.TryGetOuterRegion(out outerRegion) && outerRegion.CrossSection != null && !IsDetailView && CaptionHelper.TryGetName(outerRegion.CrossSection, out foundName))
                {
                    return foundName;
                }
                return string.Empty;
            }
            set
            {
                // Null and empty names are rejected before any other check, so a section cannot be
                // renamed to nothing.
                if (string.IsNullOrEmpty(value))
                {
                    throw CommandException.Create(Resources.CannotRenameToEmptyString);
                }
                // Setting the current name again does nothing, which avoids a false clash with the
                // section's own name.
                if (!this.SectionName.Equals(value))
                {
                    IViewRegion outerRegion;
                    // Views without an outer section, and detail views, ignore the new name
                    // without reporting an error.
                    if (this.TryGetOuterRegion(out outerRegion) && outerRegion.CrossSection != null && !IsDetailView)
                    {
                        ICrossSection existingSection;
                        // Uniqueness is checked across the grandparent's sections, so two views on
                        // the sheets under it cannot share a section name.
                        if (DrawingViewNameHelper.GetSectionNameOwner(this.Parent.Parent, value, out existingSection))
                            throw CommandException.Create(Resources.ExistingViewName);
                        else
                            CaptionHelper.SetName(outerRegion.CrossSection, value, false, true);
                    }
                }
            }
        }

        /// <summary>
        /// A projection view's non-empty label takes priority over its caption name. If neither is
        /// available, an empty string is returned.
        /// </summary>
        public string ViewName
        {
            get
            {
                {
                    DrawingViewOrientationType dummy;
                    IRelativeMatrixViewRelationship dummy2;
                    IAuxiliaryViewRelationship dummy3;
                    ILinkedViewRelationship dummy4;

                    // For projection views, if there is a label assigned, return it.
                    if (this.GetCanHaveProjectionViewLabel(out dummy, out dummy2, out dummy3, out dummy4))
                    {
                        if (!string.IsNullOrEmpty(this.ProjectionViewLabel))
                            return this.ProjectionViewLabel;
                    }

                    string viewName;
                    if (CaptionHelper.TryGetName(this, out viewName))
                    {
                        return viewName;
                    }

                    return string.Empty;
                }

            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    throw CommandException.Create(Resources.CannotRenameToEmptyString);
                }

                //For label projection views, modify the ProjectionViewLabel property instead of the Name
                if (this.ValidProjectionViewLabelType != ProjectionViewLabelType.NotProjectionView)
                {
                    this.ProjectionViewLabel = value;
                    return;
                }

                // An unchanged name is not written again, so renaming a view to its current name
                // cannot fail the clash check.
                if (!this.ViewName.Equals(value))
                {
                    IDrawingView existingView;
                    // Uniqueness is checked among the views under this view's parent.
                    if (DrawingViewNameHelper.GetDetailNameOwner(this.Parent, value, out existingView))
                        throw CommandException.Create(Resources.ExistingViewName);
                    else
                        CaptionHelper.SetName(this, value, false, true);
                }
            }
        }

        public string StructureTreeNameOverride
        {
            get
            {
                return Definition.StructureTreeNameOverride;
            }

            set
            {
                Definition.StructureTreeNameOverride = value;
            }
        }

        public bool StructureTreeShowPrefix
        {
            get
            {
                return Definition.StructureTreeShowPrefix;
            }

            set
            {
                Definition.StructureTreeShowPrefix = value;
            }
        }

        public int StructureTreeSeedNumber
        {
            get
            {
                return this.Definition.StructureTreeSeedNumber;
            }

            set
            {
                this.Definition.StructureTreeSeedNumber = value;
            }
        }

        public bool ShowBendDimensionNotes
        {
            get
            {
                return this.Definition.ShowBendDimensionNotes;
            }

            set
            {
                this.Definition.ShowBendDimensionNotes = value;
            }
        }
        #endregion



        #region ViewRegions

        /// <summary>
        /// Yields only the direct explicit region children and does not descend into them.
        /// </summary>
        public IEnumerable<IViewRegion> WalkViewRegions()
        {
            foreach (IViewRegion region in GetExplicitChildren<IViewRegion>())
            {
                yield return region;
            }
        }

        /// <summary>
        /// Flattens each explicit region's own walk. The flag is passed down to decide whether that
        /// walk continues into external detail views.
        /// </summary>
        public IEnumerable<IViewRegion> WalkViewRegions(bool pushIntoExternalDetailViews)
        {
            foreach (IViewRegion region in GetExplicitChildren<IViewRegion>())
            {
                foreach (IViewRegion childRegion in region.WalkViewRegions(pushIntoExternalDetailViews))
                {
                    yield return childRegion;
                }
            }
        }
        /// <summary>
        /// Collects sections in the same region order as WalkViewRegions, passing the flag down to
        /// each region.
        /// </summary>
        public IEnumerable<ICrossSection> WalkSections(bool pushIntoExternalDetailViews)
        {
            foreach (IViewRegion region in GetExplicitChildren<IViewRegion>())
            {
                foreach (ICrossSection xsec in region.WalkSections(pushIntoExternalDetailViews))
                {
                    yield return xsec;
                }
            }
        }
        #endregion
        #region ClipBoundary

        /// <summary>
        /// Returns the last view in the detail-source chain. Example: if A is a detail of B and B
        /// is a detail of C, the walk yields A, B, C and the result is C. A view with no clipping
        /// boundary gets an empty walk and returns itself.
        /// </summary>
        public IDrawingView MasterDetailSource
        {
            get
            {
                IDrawingView masterView = this;
                foreach (IDrawingView view in WalkSelfAndDetailSources())
                {
                    masterView = view;
                }
                return masterView;
            }
        }
        public IEnumerable<IDrawingView> WalkSelfAndDetailSources()
        {
            // The whole chain is skipped only when this view has no boundary. The loop below does
            // not check the boundary type of the source views.
            if (BoundaryType == ClippingBoundaryType.None)
                yield break;

            yield return this;
            IDrawingView currentView = DetailSourceView;
            while (currentView != null)
            {
                yield return currentView;
                currentView = currentView.DetailSourceView;
            }
        }
        /// <summary>
        /// The list is rebuilt only when the global document update state has changed since the
        /// last read.
        /// </summary>
        public ICollection<IViewRegionModelBoundaryUpdateState> ClipBoundaryUpdateStates
        {
            get
            {
                ObjectId curUpdateState = OblaLio.Document.UpdateStateOfAllDocuments;
                if (curUpdateState != prevGlobalDocUpdateState)
                {
                    LazyList<IViewRegionModelBoundaryUpdateState> tmpUpdateStates = default(LazyList<IViewRegionModelBoundaryUpdateState>);
                    foreach (IViewRegion viewRegion in this.WalkViewRegions(false))
                    {
                        tmpUpdateStates.Add(viewRegion.OverallBoundaryCurveUpdateState);
                    }
                    // The stored list is replaced only when its contents differ, so callers see
                    // the same list instance until a region's boundary state really changes.
                    if (!ListHelper.Equals(tmpUpdateStates.List, prevUpdateStates.List, null))
                        prevUpdateStates = tmpUpdateStates;
                    // The state is recorded even when the contents are unchanged, so the next read
                    // skips the walk.
                    prevGlobalDocUpdateState = curUpdateState;
                }
                return prevUpdateStates.List;
            }
        }
        #endregion
        #region Xsec and broken view cuts
        /// <summary>
        /// Fails both when there is no outer region and when the outer region has no cross-section.
        /// </summary>
        public bool TryGetOuterSection(out ICrossSection xsec)
        {
            IViewRegion outerRegion;
            if (!TryGetOuterRegion(out outerRegion))
            {
                xsec = null;
                return false;
            }
            xsec = outerRegion.CrossSection;
            return xsec != null;
        }
        /// <summary>
        /// Only planar sections have a plane. Any other section type fails even when an outer
        /// section exists.
        /// </summary>
        public bool TryGetOuterSectionPlane(out IPlane plane)
        {
            ICrossSection section;
            if (!TryGetOuterSection(out section))
            {
                plane = null;
                return false;
            }
            IBasePlanarCrossSection planar = section as IBasePlanarCrossSection;
            if (planar == null)
            {
                plane = null;
                return false;
            }
            plane = planar.SectionPlane;
            return plane != null;
        }
        /// <summary>
        /// Looks up the view-specific info for the outer section and asks it for the inward plane.
        /// A null entry in the table is treated as failure.
        /// </summary>
        bool DoTryGetOuterInwardSectionPlane(out IPlane plane)
        {
            ICrossSection section;
            if (!TryGetOuterSection(out section))
                return TryGetHelper.Failed(out plane);
            IViewCrossSectionInfo info = this.CrossSectionInfoTable[section];
            if (info == null)
                return TryGetHelper.Failed(out plane);
            return info.TryGetInwardSectionPlane(out plane);
        }
        public bool TryGetOuterInwardSectionPlane(out IPlane plane)
        {
            bool wasActive = CheckUpdateIsActive;
            try
            {
                CheckUpdateAndSuspend();
                // A null flag means nothing has been computed yet. After the first call, the flag
                // and the plane are both returned from the cache, including a cached failure.
                if (outerInwardSectionPlaneFound == null)
                {
                    outerInwardSectionPlaneFound = DoTryGetOuterInwardSectionPlane(out cachedOuterInwardSectionPlane);
                }
                plane = cachedOuterInwardSectionPlane;
                return outerInwardSectionPlaneFound.Value;
            }
            finally
            {
                RestoreCheckUpdate(wasActive);
            }
        }
        public bool TryGetOuterOutwardSectionPlane(out IPlane plane, out IViewCrossSectionInfo info)
        {
            ICrossSection section;
            if (!TryGetOuterSection(out section))
            {
                // A view without an outer section but with expander children still gets a plane.
                // It passes through the placement position, lies along the sheet's X and Y
                // directions, and is carried into model space by TransformToModel. The info is
                // null in that case.
                if (this.GetChildren<IDrawingViewExpander>().Count > 0)
                {
                    info = null;
                    plane = new Plane(this.Placement.Position, this.Parent.Plane.DirX, this.Parent.Plane.DirY).CreateTransformedCopy(this.TransformToModel);
                    return true;
                }
                return TryGetHelper.Failed(out plane, out info);
            }
            // With an outer section, the plane comes from that section's view-specific info. A
            // missing entry fails.
            info = this.CrossSectionInfoTable[section];
            if (info == null)
                return TryGetHelper.Failed(out plane, out info);
            return info.TryGetOutwardSectionPlane(out plane);
        }
        public bool TryGetOuterOutwardSectionPlane(out IPlane plane)
        {
            IViewCrossSectionInfo info;
            return TryGetOuterOutwardSectionPlane(out plane, out info);
        }
        /// <summary>
        /// Returns the outward section plane in sheet coordinates when there is one, and the
        /// sheet's own plane otherwise. A view with no source part returns null.
        /// </summary>
        public IPlane GetViewCrossSectionPlaneOrSheetPlane()
        {
            if (this.RootPartMaster == null) return null;
            IPlane plane;
            if (this.TryGetOuterOutwardSectionPlane(out plane))
                return plane.CreateTransformedCopy(this.TransformToSheet);
            return this.Parent.Plane;
        }
        /// <summary>
        /// The first explicit child region whose boundary is unbounded is the outer region. Bounded
        /// regions are skipped, and if none is unbounded the call fails.
        /// </summary>
        public bool TryGetOuterRegion(out IViewRegion outerRegion)
        {
            foreach (IViewRegion region in GetExplicitChildren<IViewRegion>())
            {
                if (region.BoundaryType == RegionBoundaryType.Unbounded)
                {
                    outerRegion = region;
                    return true;
                }
            }
            outerRegion = null;
            return false;
        }
        public bool RemoveBrokenOutCrossSection(ICrossSectionInfo info)
        {
            if (info == null) return false;
            IViewRegion outerRegion;
            if (!TryGetOuterRegion(out outerRegion)) return false;
            // An outer region left empty after the removal is deleted, so no bare region stays
            // behind.
            if (outerRegion.RemoveBrokenOutCrossSection(info))
            {
                if (outerRegion.IsEmpty)
                    outerRegion.Delete();
                return true;
            }
            return false;
        }
        /// <summary>
        /// Clearing the section (null xsec) first deletes the aligned sub-views of this view and of
        /// every non-aligned view that references it. It then clears the outer region's section,
        /// deletes the region if it is now empty, and purges section arrows. A non-null xsec
        /// creates or updates the outer region.
        /// </summary>
        void InnerSetOuterRegionCrossSection(ICrossSection xsec, int? sectionIndex, IDrawingView sourceView, bool suspendNotesRefresh)
        {
            if (xsec == null)
            {
                // remove all aligned sub views
                foreach (IDrawingView otherView in DrawingViewHelper.GetAllNonAlignedViewsReferencingThis(this))
                {
                    foreach (IDrawingView alignedView in DrawingViewHelper.GetAllAlignedSubViews(otherView))
                        alignedView.Delete();
                }
                foreach (IDrawingView alignedView in DrawingViewHelper.GetAllAlignedSubViews(this))
                    alignedView.Delete();
                IViewRegion outerRegion;
                if (!TryGetOuterRegion(out outerRegion))
                    return;
                outerRegion.CrossSection = null;
                if (outerRegion.IsEmpty)
                    outerRegion.Delete();
                // Arrows are purged from the grandparent, because the section arrows for this view
                // may sit in other views under it.
                DrawingViewInternalHelper.PurgeArrowsThatNoLongerHaveSections(Parent.Parent);
            }
            else
            {
                IViewRegion outerRegion;
                if (!TryGetOuterRegion(out outerRegion))
                        // we can't know if the view will have an aligned section yet
                        // so we must pass it really
                        outerRegion = ViewRegion.Create(this, sectionIndex == null ? xsec : null);
                    
                else
                    outerRegion.CrossSection = xsec;

                // The source view and the aligned index are written only when supplied, so a plain
                // section change keeps their existing values.
                if (sourceView != null)
                    outerRegion.SourceView = sourceView;

                if (sectionIndex != null)
                    outerRegion.Definition.AlignedSectionIndex = sectionIndex;
            }
            // Aligned sub-views and views with a source view skip the notes refresh, as do callers
            // that ask to suspend it.
            if (sectionIndex != null || sourceView != null)
                return;
            if (suspendNotesRefresh)
                return;
            // The cached projection-label check is reset before the notes refresh, because a
            // changed section can change whether the view may carry such a label.
            cachedCanHaveProjectionViewLabel = null;
            DrawingViewHelper.RefreshDrawingViewNotes(this);
        }

        /// <summary>
        /// Applies the same section change to this view and to every view connected to it by
        /// broken-view cuts. The set holds each view once, so no view is updated twice.
        /// </summary>
        public void SetOuterRegionCrossSection(ICrossSection xsec, int? sectionIndex, IDrawingView sourceView, bool suspendNotesRefresh)
        {
            // Recursive but guaranteed to be limited in depth
            // Alignment
            // SourceView
            // Broken Views
            Set<IDrawingView> commonViews = new Set<IDrawingView>();
            commonViews.Add(this);
            BrokenViewHelper.TryGetAllCutConnectedViews(this, null, commonViews);

            foreach (IDrawingView commonView in commonViews)
            {
                ((DrawingView)commonView).InnerSetOuterRegionCrossSection(xsec, sectionIndex, sourceView, suspendNotesRefresh);
            }
        }

        public void SetOuterRegionCrossSection(ICrossSection xsec)
        {
            SetOuterRegionCrossSection(xsec, null, null, false);
        }

        /// <summary>
        /// Builds or reuses view-specific info through implicitXsecInfoTable, so repeated requests
        /// for the same info can share entries.
        /// </summary>
        public IViewCrossSectionInfo GetViewCrossSectionInfo(ICrossSectionInfo info)
        {
            return DrawingViewInternalHelper.GetViewCrossSectionInfo(this, implicitXsecInfoTable, info);
        }

        /// <summary>
        /// Yields each region's own section info first and then the view-specific info for each of
        /// its broken-out sections. Null entries are skipped.
        /// </summary>
        IEnumerable<IViewCrossSectionInfo> WalkCrossSectionInfo
        {
            get
            {
                foreach (IViewRegion region in WalkViewRegions(false))
                {
                    IViewCrossSectionInfo xsecInfo = region.CrossSectionInfo;
                    if (xsecInfo != null) yield return xsecInfo;
                    foreach (ICrossSectionInfo info in region.BrokenOutSectionsList)
                    {
                        if (info != null)
                        {
                            IViewCrossSectionInfo listInfo = GetViewCrossSectionInfo(info);
                            if (listInfo != null)
                                yield return listInfo;
                        }

                    }
                }
            }
        }
        /// <summary>
        /// The table is built on first use from WalkCrossSectionInfo, keyed by each subject's
        /// moniker. Each call returns a new wrapper over the same dictionary.
        /// </summary>
        public IDictionary<ICrossSection, IViewCrossSectionInfo> CrossSectionInfoTable
        {
            get
            {
                // CheckUpdate runs before the cached dictionary is read.
                CheckUpdate();
                Dictionary<IMoniker<ICrossSection>, IViewCrossSectionInfo> table = crossSectionInfoTable;
                if (table == null)
                {
                    table = new Dictionary<IMoniker<ICrossSection>, IViewCrossSectionInfo>();
                    foreach (IViewCrossSectionInfo info in WalkCrossSectionInfo)
                    {
                        // When two infos share a subject, the one walked later replaces the
                        // earlier entry.
                        table[info.Subject.Moniker] = info;
                    }
                    crossSectionInfoTable = table;
                }
                return new CrossSectionInfoTableWrapper(Context, table);
            }
        }
        #endregion
        #region RenderingMode/isPartDimmed

        public RenderingMode RenderingMode
        {
            get
            {
                return Definition.RenderingMode;
            }
        }

        public bool UseParentRenderingMode
        {
            get
            {
                return Definition.UseParentRenderingMode;
            }
        }

        /// <summary>
        /// Aligned sub-views are switched to the parent rendering mode before this view, so the
        /// whole aligned group changes together.
        /// </summary>
        public void SetRenderingToParent()
        {
            foreach (IDrawingView alignedView in DrawingViewHelper.GetAllAlignedSubViews(this))
            {
                alignedView.SetRenderingToParent();
            }

            Definition.UseParentRenderingMode = true;
        }

        /// <summary>
        /// Pushes the same explicit mode to every aligned sub-view, then stores the mode on this
        /// view and clears the flag that uses the parent's mode.
        /// </summary>
        public void SetIndependentRenderingMode(RenderingMode renderingMode)
        {
            foreach (IDrawingView alignedView in DrawingViewHelper.GetAllAlignedSubViews(this))
            {
                alignedView.SetIndependentRenderingMode(renderingMode);
            }

            Definition.UseParentRenderingMode = false;
            Definition.RenderingMode = renderingMode;
        }
        /// <summary>
        /// Parts are never dimmed when the tree's root is this view's own source part. Otherwise a
        /// part is dimmed unless its path reaches an occurrence equivalent to one under this view's
        /// source part.
        /// </summary>
        public bool IsPartDimmed(IPart part, IComponent[] path, IPart rootPart)
        {
            IPart rootMaster = this.RootPartMaster;
            if (rootMaster == rootPart)
                return false; // do not dim parts specifically in this view
            // Do not compare RefOccStruct path here, as the rootPart is the global path for this tree, but the rest of
            // path falls within the scope of the drawing view
            return !Occurrence.IsEquivalentOccurrence(path, part, rootMaster);
        }
        #endregion
        #region SkipCrossCutProvider/showTotalSecGuide/AllSymmetric
        /// <summary>
        /// The outer section's view info acts as the skip-cross-cut provider only when the view has
        /// at least one total section. Otherwise the shared dummy instance is returned.
        /// </summary>
        public IsSkipCrossCutProvider IsSkipCrossCutProvider
        {
            get
            {
                IViewCrossSectionInfo info;
                if (this.TryGetOuterViewCrossSectionInfo(out info) && this.HasTotalSections)
                    return info;
                return DummySkipCrossCutProvider.Instance;
            }
        }
        #endregion

        /// <summary>
        /// Caches the raw Scaling.Scale value. This does not include the division by 1000 that
        /// TransformToSheet applies for small length units.
        /// </summary>
        public double Scale
        {
            get
            {
                bool wasActive = CheckUpdateIsActive;
                try
                {
                    CheckUpdateAndSuspend();
                    if (!cachedScale.HasValue)
                    {
                        cachedScale = Scaling.Scale;
                    }

                    return cachedScale.Value;
                }
                finally
                {
                    RestoreCheckUpdate(wasActive);
                }
            }
        }
        public string ScaleText
        {
            get
            {
                return Scaling.ScaleText;
            }
        }

        public IScaleFormat ScaleFormat
        {
            get
            {
                return Scaling.ScaleFormat;
            }
        }
        #region Implicit Section Support

        /// <summary>
        /// Recomputed on every read from whether a view exists that this view is a detail of. The
        /// setter therefore has nothing to store.
        /// </summary>
        public bool IsDetailView
        {
            get
            {
                return DrawingViewInternalHelper.GetDeterminantViewForDetailView(this) != null;
            }
            set
            {
                // Nothing to do, since it is auto calculated each time
            }
        }
        #endregion

        /// <summary>
        /// Allowed changes are: keeping the same type, changing to None from any type, and changing
        /// from Detail to Partial. Examples: Detail to Partial is allowed, while None to Detail and
        /// Partial to Detail are refused.
        /// </summary>
        public bool ValidNewBoundaryType(ClippingBoundaryType newType)
        {
            ClippingBoundaryType oldBoundaryType = BoundaryType;
            if (oldBoundaryType == newType)
                return true;

            switch (newType)
            {
                case ClippingBoundaryType.None:
                    return true;
                case ClippingBoundaryType.Partial:
                    // A Partial old type never reaches this check, because equal types already
                    // returned true above.
                    if (oldBoundaryType == ClippingBoundaryType.Partial || oldBoundaryType == ClippingBoundaryType.Detail)
                        return true;
                    return false;
                case ClippingBoundaryType.Detail:
                    // Detail to Detail is already handled by the equality check, so changing to
                    // Detail from any other type is refused.
                    if (oldBoundaryType == ClippingBoundaryType.Detail)
                        return true;
                    return false;
            }
            // Any new type not listed in the switch is refused.
            return false;
        }
    }
    #endregion
}
