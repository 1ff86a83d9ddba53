/*
 * Switches projected drawing views between top, bottom, left and right projections, and classifies
 * a view's orientation relationships into an orientation type plus the types it may be changed to.
 * TryChangeOrientationTypeFromProjected drives the main path: it builds the rotation relationship
 * for the target type, measures the current offset between the view and its determinant, detaches
 * old determinants, installs new relationships and updates both views. It then either rebuilds the
 * alignment relationships or repositions the view. Other helpers find a detail view's source
 * through its single clipping region, delete cross-section arrows whose section or views are gone,
 * and look up per-view cross-section info in a weak table. CrossSectionInfoTableWrapper exposes a
 * moniker-keyed table as one keyed by resolved cross sections.
 */
using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Collections;
using Collections = OblaLio.Collections;

namespace OblaLio.Drawing
{
    class DrawingViewInternalHelper
    {
        /// <summary>
        /// These arrays are what GetOrientationTypeData hands back as validNewTypes for each
        /// classification. Every array except the detailed one also offers General, so a non-detail
        /// view can always be turned back into a general view.
        /// </summary>
        static DrawingViewOrientationType[] ValidAuxTypes = new DrawingViewOrientationType[] 
        {
            DrawingViewOrientationType.Auxiliary,
            DrawingViewOrientationType.General
        };
        static DrawingViewOrientationType[] ValidProjectedTypes = new DrawingViewOrientationType[]
        {
            DrawingViewOrientationType.TopProjected,
            DrawingViewOrientationType.BottomProjected,
            DrawingViewOrientationType.LeftProjected,
            DrawingViewOrientationType.RightProjected,
            DrawingViewOrientationType.General
        };
        static DrawingViewOrientationType[] ValidDetailedTypes = new DrawingViewOrientationType[]
        {
            DrawingViewOrientationType.Detailed
        };
        static DrawingViewOrientationType[] ValidGeneralTypes = new DrawingViewOrientationType[] 
        {
            DrawingViewOrientationType.General
        };
        static DrawingViewOrientationType[] ValidLinkedTypes = new DrawingViewOrientationType[]
        {
            DrawingViewOrientationType.Linked,
            DrawingViewOrientationType.General
        };

        //Gets the bounding boxes of both views and the offset FROM the determinant view to the other view
        internal static bool TryGetOffsetFromDeterminantViewToProjectedView(
            IDrawingView determinantView,
            IDrawingView projectedView,
            out Box determinantViewBox,
            out Box projectedViewBox,
            out Vector offset)
        {
            // The outputs are reset first so that every false return still leaves empty boxes and
            // a zero offset.
            determinantViewBox = Box.Empty;
            projectedViewBox = Box.Empty;
            offset = Vector.Zero;

            if (determinantView == null || determinantView.IsDeleted)
            {
                return false;
            }

            if (projectedView == null || projectedView.IsDeleted)
            {
                return false;
            }

            // Both boxes are taken with the identity matrix and are written out even when the
            // parent check below fails and the method returns false.
            projectedViewBox = projectedView.GetBoundingBox(Matrix.Identity);
            determinantViewBox = determinantView.GetBoundingBox(Matrix.Identity);

            if (!projectedViewBox.IsEmpty &&
                !determinantViewBox.IsEmpty &&
                (projectedView.Parent == determinantView.Parent))
            {
                // The center difference is flattened to the sheet plane, e.g. centers (10,0,5) and
                // (0,0,0) give (10,0,0).
                Vector centerDif = projectedViewBox.Center - determinantViewBox.Center;
                centerDif = new Vector(centerDif[0], centerDif[1], 0.0);
                // Coincident centers give no direction to offset along, so the method returns
                // false.
                if (Accuracy.LengthIsPositive(centerDif.Magnitude))
                {
                    // maxDist becomes the largest planar distance from the determinant center to a
                    // box corner, i.e. half the flattened diagonal; a 4 by 3 box gives 2.5.
                    double maxDist = 0.0;
                    Point3D determinantCenter = new Point3D(
                        determinantViewBox.Center[0],
                        determinantViewBox.Center[1],
                        0.0);

                    foreach(Point3D point in determinantViewBox.Corners)
                    {
                        Vector dif = new Point3D(point[0], point[1], 0.0) - determinantCenter;
                        if (Accuracy.LengthIsPositive(dif.Magnitude))
                        {
                            double dist = dif.Magnitude;
                            if (dist > maxDist)
                            {
                                maxDist = dist;
                            }
                        }
                    }

                    // centerDif runs from the determinant to the projected view, so the negated
                    // direction makes the offset point the other way, and its length depends only
                    // on the determinant's size. Projected view at (10,0) and a 4 by 3 determinant
                    // at the origin: direction (1,0,0), offset (-3.75,0,0).
                    offset = -centerDif.Direction*(1.5)*maxDist; //the 1.5 * maxDist is me trying to make sure the views don't overlap.
                    
                    // Z is forced to zero so the offset stays a displacement within the sheet
                    // plane.
                    offset = new Vector(offset[0], offset[1], 0);

                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Has the view 'broken away' from the determining position?
        /// </summary>
        internal static bool HasAlignedPlacementRelationship(IDrawingView view)
        {
            // Returns true at the first IAlignedPlacementRelationship in the placement
            // relationships, and false when there are none.
            bool hasAlignedRelationship = false;
            foreach (IPlacementViewRelationship relationship in view.Placement.Relationships)
            {
                if (relationship is IAlignedPlacementRelationship)
                {
                    hasAlignedRelationship = true;
                    break;
                }
            }
            return hasAlignedRelationship;
        }

        /// <summary>
        /// Tri-state result: true if a horizontal alignment comes first in the placement
        /// relationships, false if a vertical one does, and null when the view has neither; the
        /// first match in list order wins.
        /// </summary>
        internal static bool? OrthogonallyAlignedViewOrientation(IDrawingView view)
        {
            bool? isHorizontal = null;
            foreach (IViewRelationship relationship in view.Placement.Relationships)
            {
                if (relationship is IHorizontallyAlignedRelationship)
                {
                    isHorizontal = true;
                    break;
                }
                if (relationship is IVerticallyAlignedRelationship)
                {
                    isHorizontal = false;
                    break;
                }
            }
            return isHorizontal;
        }

        /// <summary>
        /// Handles only a change from a projected-family type to one of the four directional
        /// projections; every other pair returns false without touching the view. Once the
        /// orientation relationships are replaced, it returns true whether or not the view was
        /// moved.
        /// </summary>
        public static bool TryChangeOrientationTypeFromProjected(IDrawingView view, DrawingViewOrientationType oldtype, DrawingViewOrientationType value, bool moveView)
        {
            if (view == null)
            {
                return false;
            }

            //no change?
            if (oldtype == value)
            {
                return false;
            }

            // Plain Projected is accepted as a source but not as a target, because
            // TryGetProjectedOrientationRelationshipByType has no relationship for it.
            if (oldtype == DrawingViewOrientationType.Projected ||
                oldtype == DrawingViewOrientationType.TopProjected ||
                oldtype == DrawingViewOrientationType.BottomProjected ||
                oldtype == DrawingViewOrientationType.LeftProjected ||
                oldtype == DrawingViewOrientationType.RightProjected)
            {
                if (value == DrawingViewOrientationType.TopProjected ||
                value == DrawingViewOrientationType.BottomProjected ||
                value == DrawingViewOrientationType.LeftProjected ||
                value == DrawingViewOrientationType.RightProjected)
                {
                    IOrientationViewRelationship newRelationship = null;
                    // The rotation relationship is created before any change is made, so an
                    // unsupported target leaves the view untouched.
                    if (!TryGetProjectedOrientationRelationshipByType(value, out newRelationship))
                    {
                        return false;
                    }

                    //preserve the determinant
                    IDrawingView determinant = view.Orientation.SingleDeterminantView;
                    // A view without exactly one determinant cannot be re-linked, so the method
                    // bails out here, still before any change is made.
                    if (determinant == null)
                    {
                        return false;
                    }

                    // The offset is measured before the relationships are torn down and the views
                    // updated, so it reflects the layout before the change. If it cannot be
                    // measured, offsetToView stays null and all repositioning below is skipped.
                    Vector? offsetToView = null;
                    Vector difBounds;
                    Box determinantBounds;
                    Box viewBounds;
                    if (TryGetOffsetFromDeterminantViewToProjectedView(determinant, view, out determinantBounds, out viewBounds, out difBounds))
                    {
                        offsetToView = difBounds;
                    }

                    // Every determinant of the orientation's elements is detached, and the
                    // orientation is then rebuilt as a link to the same determinant plus the new
                    // rotation.
                    TryRemoveExistingDeterminants(view, Collections.Walk.Over<IViewElement>(view.Orientation));
                    view.Orientation.Relationships = new List<IOrientationViewRelationship> { 
                        new LinkedViewRelationship(determinant), newRelationship};

                    //evaluate the relationship
                    view.Update();
                    determinant.Update();

                    // The placement alignment is read after the update, from the placement
                    // relationships that are still in place.
                    bool? isOrthogonallyAligned = OrthogonallyAlignedViewOrientation(view);
                    if (isOrthogonallyAligned != null)
                    {
                        // True when the alignment axis must change: an existing horizontal
                        // alignment with a Top or Bottom target, or an existing vertical alignment
                        // with a Left or Right target. Example: a horizontally aligned view (true)
                        // changed to TopProjected gives true, so the placement is rebuilt with a
                        // vertical alignment below.
                        bool newIsOrthogonallyAligned = (isOrthogonallyAligned.Value && (value == DrawingViewOrientationType.TopProjected || value == DrawingViewOrientationType.BottomProjected)) 
                            || (isOrthogonallyAligned.Value == false && (value == DrawingViewOrientationType.LeftProjected || value == DrawingViewOrientationType.RightProjected));

                        // The default multi-view projection decides how placements above, below,
                        // left and right map to orientation types in both factory lookups below.
                        MultiViewProjection defaultMultiViewProjection = (MultiViewProjection)((IUserDetailSettings)DetailSettingsHelper.GetSettings(view)).DefaultViewProjection;

                        if (offsetToView != null)
                        {
                            // A zero-length offset gives nothing to reposition by, so nothing else
                            // happens.
                            if (Accuracy.LengthIsPositive(offsetToView.Value.Magnitude))
                            {
                                Point3D determinantPosition = new Point3D(determinantBounds.Center[0], determinantBounds.Center[1], 0);
                                

                                // When the alignment axis stays the same, the placement
                                // relationships are kept, and the view is only moved if its
                                // current position no longer matches the target type.
                                if (!newIsOrthogonallyAligned)
                                {
                                    Point3D viewPosition = new Point3D(viewBounds.Center[0], viewBounds.Center[1], 0);

                                    bool needtomove = false;
                                    {
                                        ProjectionPlacement oldplacement;
                                        // The old type is inferred from where the view sits
                                        // relative to the determinant. If either inference fails,
                                        // needtomove stays false and the view is left where it is.
                                        if(DrawingViewFactory.TryInferProjectionPlacement(determinant, viewPosition, out oldplacement))
                                        {
                                            DrawingViewOrientationType oldviewtype;
                                            if(OrientationRelationshipFactory.TryGetDrawingViewOrientationTypeFromPlacementAndArrangement(oldplacement, defaultMultiViewProjection, out oldviewtype))
                                            {
                                                needtomove = !(oldviewtype == value);
                                            }
                                        }
                                    }

                                    if (needtomove && moveView)
                                    {
                                        //set the position based off the previous offset
                                        Point3D desiredPosition = determinantPosition + offsetToView.Value;

                                        view.Placement.UserPosition = desiredPosition;
                                    }
                                }
                                else
                                {
                                    // When the axis changes, the placement determinants are
                                    // detached and rebuilt: a vertical alignment for Top or
                                    // Bottom, a horizontal one for Left or Right, and always a
                                    // projection alignment to the same determinant.
                                    TryRemoveExistingDeterminants(view, Collections.Walk.Over<IViewElement>(view.Placement));
                                    IList<IPlacementViewRelationship> newrelationships = new List<IPlacementViewRelationship>();
                                    if (value == DrawingViewOrientationType.TopProjected || value == DrawingViewOrientationType.BottomProjected)
                                    {
                                        newrelationships.Add(new VerticallyAlignedRelationship(determinant));
                                    }
                                    else if (value == DrawingViewOrientationType.RightProjected || value == DrawingViewOrientationType.LeftProjected)
                                    {
                                        newrelationships.Add(new HorizontallyAlignedRelationship(determinant));
                                    }
                                    //always retain the projection, but it might get smarter relationships added to it
                                    newrelationships.Add(new ProjectionAlignedRelationship(determinant));
                                    view.Placement.Relationships = newrelationships;
                                    ProjectionPlacement placement;

                                    // The view is placed at the determinant center plus the old
                                    // offset's length along the placement direction. With an
                                    // offset length of 3.75 and PlaceAbove, it lands at the
                                    // determinant center plus (0,3.75,0). Any other placement
                                    // value leaves dirToMove zero, and the view does not move.
                                    if (moveView && OrientationRelationshipFactory.TryGetDrawingViewProjectionPlacementFromOrientationTypeAndArrangement(value, defaultMultiViewProjection, out placement))
                                    {
                                        Direction dirToMove = Direction.Zero;

                                        switch (placement)
                                        {
                                            case ProjectionPlacement.PlaceAbove:
                                                dirToMove = Direction.DirY;
                                                break;
                                            case ProjectionPlacement.PlaceBelow:
                                                dirToMove = -Direction.DirY;
                                                break;
                                            case ProjectionPlacement.PlaceLeft:
                                                dirToMove = -Direction.DirX;
                                                break;
                                            case ProjectionPlacement.PlaceRight:
                                                dirToMove = Direction.DirX;
                                                break;
                                        }

                                        if (!dirToMove.IsZero)
                                        {
                                            view.Placement.UserPosition = determinantPosition + (offsetToView.Value.Magnitude * dirToMove);
                                        }
                                    }
                                }
                            }
                        }
                    }

                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// For each element, all reported determinants are detached repeatedly until none are left.
        /// masterSet collects everything detached for the current element and is cleared per
        /// element. If a view that was already detached is reported again, an exception is thrown
        /// rather than looping forever. The view argument serves only as a null guard and in the
        /// error message.
        /// </summary>
        internal static void TryRemoveExistingDeterminants(IDrawingView view, IEnumerable<IViewElement> elements)
        {
            if (view == null)
            {
                return;
            }

            Set<IDrawingView> masterSet = new Set<IDrawingView>();

            foreach (IViewElement element in elements)
            {
                masterSet.Clear();
                while (true)
                {
                    LazyList<IDrawingView> determinants = new LazyList<IDrawingView>();

                    foreach (IDrawingView oldDet in element.Determinants<IDrawingView>())
                    {
                        if (masterSet.Contains(oldDet))
                        {
                            throw Error.UnexpectedCaseException(string.Format("Failed to detach view {0} from view {1}", oldDet, view));
                        }
                        determinants.Add(oldDet);
                        element.DetachFromDeterminant<IDrawingView>(oldDet);
                    }

                    // An empty pass means the element has no determinants left, so the loop moves
                    // on to the next element.
                    if (determinants.Count < 1)
                    {
                        break;
                    }

                    masterSet.AddRange(determinants);
                }
            }
        }

        /// <summary>
        /// Returns the view's region only when there is exactly one explicit child region and it
        /// either has a boundary curve or has at least one broken-view cut; otherwise null.
        /// </summary>
        internal static IViewRegion GetSingleClippingViewRegion(IDrawingView view)
        {
            ICollection<IViewRegion> children = view.GetExplicitChildren<IViewRegion>();

            if (children.Count != 1)
            {
                return null;
            }

            IViewRegion child = children.GetFirstMember();

            if (child.BoundaryCurve == null)
            {
                if (child.Definition.BrokenViewCuts == null || child.Definition.BrokenViewCuts.Length == 0)
                {
                    return null;
                }
            }

            return child;
        }

        /// <summary>
        /// The definition-side variant requires exactly one child region with a boundary curve;
        /// broken-view cuts are not considered here.
        /// </summary>
        internal static IViewRegionDef GetSingleClippingViewRegionDef(IDrawingViewDef view)
        {
            ICollection<IViewRegionDef> children = view.GetChildren<IViewRegionDef>();

            if (children.Count != 1)
            {
                return null;
            }

            IViewRegionDef child = children.GetFirstMember();

            if (child.BoundaryCurve == null)
            {
                return null;
            }

            return child;
        }
        
        /// <summary>
        /// A detail view's determinant is the source view of its single clipping region, and null
        /// when there is no such region.
        /// </summary>
        internal static IDrawingView GetDeterminantViewForDetailView(IDrawingView view)
        {
            IViewRegion singleClippingViewRegionForDetailView = GetSingleClippingViewRegion(view);
            if (singleClippingViewRegionForDetailView == null)
            {
                return null;
            }

            return singleClippingViewRegionForDetailView.SourceView;
        }

        /// <summary>
        /// Same lookup on definitions, returning the source view's moniker instead of a resolved
        /// view.
        /// </summary>
        internal static IMoniker<IDrawingView> GetDeterminantViewMonikerForDetailViewDef(IDrawingViewDef view)
        {
            IViewRegionDef singleClippingViewRegionDefForDetailView = GetSingleClippingViewRegionDef(view);
            if (singleClippingViewRegionDefForDetailView == null)
            {
                return null;
            }

            return singleClippingViewRegionDefForDetailView.SourceViewMoniker;
        }

        /// <summary>
        /// Each check runs only if no earlier one has flagged the arrow. This order guarantees
        /// CrossSectionView is non-null and not deleted before its sections are walked, and
        /// CrossSection is checked before membership is tested. A flagged arrow is removed through
        /// its definition.
        /// </summary>
        internal static void PurgeArrowsThatNoLongerHaveSections(IDrawing drawing)
        {
            foreach (IDrawingSheet drawingSheet in drawing.Sheets)
            {
                foreach (ICrossSectionArrow arrow in drawingSheet.GetChildren<ICrossSectionArrow>())
                {
                    bool deleteArrow = false;

                    if (!deleteArrow && (arrow.CrossSectionView == null || arrow.CrossSectionView.IsDeleted))
                    {
                        deleteArrow = true;
                    }

                    if (!deleteArrow && (arrow.CrossSection == null || arrow.CrossSection.IsDeleted))
                    {
                        deleteArrow = true;
                    }

                    if (!deleteArrow && !new Set<ICrossSection>(arrow.CrossSectionView.WalkSections(false)).Contains(arrow.CrossSection))
                    {
                        deleteArrow = true;
                    }

                    if (!deleteArrow && (arrow.ArrowView == null || arrow.ArrowView.IsDeleted))
                    {
                        deleteArrow = true;
                    }

                    if (deleteArrow)
                    {
                        arrow.Definition.Delete();
                    }
                }
            }
        }

        /// <summary>
        /// Chains of implicit infos are unwrapped to their root source before the lookup. This way
        /// an info and any implicit wrapper of it share one table entry, and a newly provided value
        /// wraps the root together with this view. Null info returns null.
        /// </summary>
        internal static IViewCrossSectionInfo GetViewCrossSectionInfo(IDrawingView view, WeakDictionary<ICrossSectionInfo, IViewCrossSectionInfo> implicitXsecInfoTable, ICrossSectionInfo info)
        {
            if (info == null)
            {
                return null;
            }

            while (info is ImplicitCrossSectionInfo)
            {
                info = ((ImplicitCrossSectionInfo)info).Source;
            }

            return implicitXsecInfoTable.DemandValue(info,
                new ViewCrossSectionInfoProvider(view));
        }

        /// <summary>
        /// Exact matrix equality against the four rotation constants picks a directional type, and
        /// any other matrix yields plain Projected. Only a null matrix returns false, with the type
        /// left as General.
        /// </summary>
        internal static bool TryGetProjectedOrientationType(Matrix orientationMatrix, out DrawingViewOrientationType type)
        {
            type = DrawingViewOrientationType.General;
            if (orientationMatrix == null)
            {
                return false;
            }

            if (orientationMatrix == RotationalRelationship.Rotate270AroundXAxisMatrix)
            {
                type = DrawingViewOrientationType.BottomProjected;
            }
            else if (orientationMatrix == RotationalRelationship.Rotate90AroundXAxisMatrix)
            {
                type = DrawingViewOrientationType.TopProjected;
            }
            else if (orientationMatrix == RotationalRelationship.Rotate270AroundYAxisMatrix)
            {
                type = DrawingViewOrientationType.RightProjected;
            }
            else if (orientationMatrix == RotationalRelationship.Rotate90AroundYAxisMatrix)
            {
                type = DrawingViewOrientationType.LeftProjected;
            }
            else
            {
                type = DrawingViewOrientationType.Projected;
            }

            return true;
        }

        /// <summary>
        /// Inverse of TryGetProjectedOrientationType with the same pairing: Top uses 90° and Bottom
        /// 270° about X, Left uses 90° and Right 270° about Y. Any other type returns false with a
        /// null relationship.
        /// </summary>
        internal static bool TryGetProjectedOrientationRelationshipByType(DrawingViewOrientationType type, out IOrientationViewRelationship relationship)
        {
            relationship = null;

            if (type == DrawingViewOrientationType.TopProjected)
            {
                relationship = new Rotate90AroundXAxisRelationship();
            }
            else if (type == DrawingViewOrientationType.BottomProjected)
            {
                relationship = new Rotate270AroundXAxisRelationship();
            }
            else if (type == DrawingViewOrientationType.LeftProjected)
            {
                relationship = new Rotate90AroundYAxisRelationship();
            }
            else if (type == DrawingViewOrientationType.RightProjected)
            {
                relationship = new Rotate270AroundYAxisRelationship();
            }

            return relationship != null;
        }

        /// <summary>
        /// Convenience overload that discards the individual relationships found.
        /// </summary>
        internal static bool GetOrientationTypeData(IDrawingView view, out DrawingViewOrientationType type, out ICollection<DrawingViewOrientationType> validNewTypes)
        {
            IRelativeMatrixViewRelationship relativeRelationship;
            IAuxiliaryViewRelationship auxiliaryRelationship;
            ILinkedViewRelationship linkedRelationship;

            return GetOrientationTypeData(view, out relativeRelationship, out auxiliaryRelationship, out linkedRelationship, out type, out validNewTypes);
        }

        /// <summary>
        /// When a kind of relationship occurs more than once, the last one found fills its out
        /// parameter. Priority: any auxiliary relationship gives Auxiliary; linked plus
        /// relative-matrix gives a projected type from the matrix; linked alone gives Detailed for
        /// detail views and Linked otherwise; everything else, including a relative matrix without
        /// a link, gives General. Every path returns true.
        /// </summary>
        internal static bool GetOrientationTypeData(IEnumerable<IOrientationViewRelationship> relationships, bool isDetailView, out IRelativeMatrixViewRelationship relativeRelationship, out IAuxiliaryViewRelationship auxiliaryRelationship, out ILinkedViewRelationship linkedRelationship, out DrawingViewOrientationType type, out ICollection<DrawingViewOrientationType> validNewTypes)
        {
            bool wasLinked = false;
            bool wasProjected = false;
            bool wasAuxiliary = false;
            relativeRelationship = null;
            auxiliaryRelationship = null;
            linkedRelationship = null;

            foreach (IViewRelationship relationship in relationships)
            {
                if (relationship is ILinkedViewRelationship)
                {
                    wasLinked = true;
                    linkedRelationship = relationship as ILinkedViewRelationship;
                }
                else if (relationship is IAuxiliaryViewRelationship)
                {
                    wasAuxiliary = true;
                    auxiliaryRelationship = relationship as IAuxiliaryViewRelationship;
                }
                else if (relationship is IRelativeMatrixViewRelationship)
                {
                    wasProjected = true;
                    relativeRelationship = relationship as IRelativeMatrixViewRelationship;
                }
            }

            if (wasAuxiliary)
            {
                type = DrawingViewOrientationType.Auxiliary;
                validNewTypes = ValidAuxTypes;
                return true;
            } 
            else if (wasLinked && wasProjected)
            {
                validNewTypes = ValidProjectedTypes;
                // relativeRelationship is non-null here because wasProjected is set only together
                // with it. For example, a link plus a Rotate90AroundX matrix yields TopProjected.
                TryGetProjectedOrientationType(relativeRelationship.Transformation, out type);
                return true;
            }
            else if (wasLinked && !wasProjected)
            {
                if (isDetailView)
                {
                    type = DrawingViewOrientationType.Detailed;
                    validNewTypes = ValidDetailedTypes;
                }
                else
                {
                    type = DrawingViewOrientationType.Linked;
                    validNewTypes = ValidLinkedTypes;
                }

                return true;
            }
            else
            {
                type = DrawingViewOrientationType.General;
                validNewTypes = ValidGeneralTypes;
                return true;
            }
        }

        /// <summary>
        /// Reads the relationships and the detail flag from the view and forwards them to the
        /// enumerable overload.
        /// </summary>
        internal static bool GetOrientationTypeData(IDrawingView view, out IRelativeMatrixViewRelationship relativeRelationship, out IAuxiliaryViewRelationship auxiliaryRelationship, out ILinkedViewRelationship linkedRelationship, out DrawingViewOrientationType type, out ICollection<DrawingViewOrientationType> validNewTypes)
        {
            return GetOrientationTypeData(view.Orientation.Relationships, view.IsDetailView, out relativeRelationship, out auxiliaryRelationship, out linkedRelationship, out type, out validNewTypes);
        }

        /// <summary>
        /// Captures the view so that a table miss can build an implicit info bound to that view for
        /// the given root info.
        /// </summary>
        private struct ViewCrossSectionInfoProvider : IValueProvider<ICrossSectionInfo, IViewCrossSectionInfo>
        {
            private readonly IDrawingView view;

            public ViewCrossSectionInfoProvider(IDrawingView view)
            {
                this.view = view;
            }

            public IViewCrossSectionInfo GetValue(ICrossSectionInfo info)
            {
                return new ImplicitCrossSectionInfo(this.view, info);
            }
        }
    }

    /// <summary>
    /// Presents a moniker-keyed table as one keyed by cross sections. Keys are converted to
    /// monikers on the way in and resolved through the stored context on the way out, while values
    /// pass through unchanged.
    /// </summary>
    internal class CrossSectionInfoTableWrapper : Collections.OutputDictionary<IMoniker<ICrossSection>, IViewCrossSectionInfo, ICrossSection, IViewCrossSectionInfo>
    {
        private IEvalContext context;
        private IDictionary<IMoniker<ICrossSection>, IViewCrossSectionInfo> monikerTable;

        public CrossSectionInfoTableWrapper(IEvalContext context, IDictionary<IMoniker<ICrossSection>, IViewCrossSectionInfo> monikerTable)
            : base(monikerTable)
        {
            this.context = context;
            this.monikerTable = monikerTable;
        }

        protected override IMoniker<ICrossSection> GetInputKey(ICrossSection outputKey)
        {
            return outputKey.Moniker;
        }

        protected override IViewCrossSectionInfo GetInputValue(IViewCrossSectionInfo outputValue)
        {
            return outputValue;
        }

        /// <summary>
        /// Resolution depends on the evaluation context captured at construction, so output keys
        /// reflect that context.
        /// </summary>
        protected override ICrossSection GetOutputKey(IMoniker<ICrossSection> inputKey)
        {
            return inputKey.Resolve(this.context);
        }

        protected override IViewCrossSectionInfo GetOutputValue(IViewCrossSectionInfo inputValue)
        {
            return inputValue;
        }
    }
}
