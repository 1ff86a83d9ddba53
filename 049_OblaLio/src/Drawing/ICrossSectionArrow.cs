using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using OblaLio.Numeric;
using OblaLio.Collections;

namespace OblaLio.Drawing
{
    /// <summary>
    /// Section arrow on a drawing sheet that ties a view showing the arrow to the view showing the
    /// section.
    /// </summary>
    public interface ICrossSectionArrow : IHasLayer, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasVisibility, IHasModifiableMasterVisibility, IHasMasterVisibility, IValidEvaluation, IHasMoniker<ICrossSectionArrow>, ISelectable, ISelectionHitComparable

    {
        #region IEvaluation
        /// <summary>
        /// Typed moniker for this arrow.
        /// </summary>
        IMoniker<ICrossSectionArrow> Moniker { get; }
        /// <summary>
        /// Moniker for this arrow as seen from the given source context.
        /// </summary>
        IMoniker<ICrossSectionArrow> GetTargetMoniker( IEvalContext sourceContext );
        #endregion

        /// <summary>
        /// Definition this arrow was evaluated from.
        /// </summary>
        ICrossSectionArrowDef Definition
        { get; }

        /// <summary>
        /// Sheet that owns the arrow.
        /// </summary>
        IDrawingSheet Parent
        {
            get;
        }

        /// <summary>
        /// View the arrow is drawn in.
        /// </summary>
        IDrawingView ArrowView
        {
            get;
        }

        /// <summary>
        /// View that shows the resulting section; the setter changes which view is linked.
        /// </summary>
        IDrawingView CrossSectionView
        {
            get;
            set;
        }
        
        /// <summary>
        /// Section this arrow produces.
        /// </summary>
        ICrossSection CrossSection { get; }
        
        /// <summary>
        /// True when the section is composite instead of a single plane.
        /// </summary>
        bool IsComposite
        {
            get;
        }

        /// <summary>
        /// Section cast to the requested type; the class constraint lets it come back as null when
        /// the type does not match.
        /// </summary>
        TCrossSection GetCrossSection<TCrossSection>() where TCrossSection : class, ICrossSection;

        /// <summary>
        /// Returns false when no section plane is available.
        /// </summary>
        bool TryGetSectionPlaneInSectionSpace(out IPlane plane);

        /// <summary>
        /// Data used to build the arrow geometry.
        /// </summary>
        CrossSectionArrowData Data
        {
            get;
        }

        /// <summary>
        /// Length of the left arrowhead segment.
        /// </summary>
        double LeftArrowLength
        {
            get;
        }

        /// <summary>
        /// Length of the right arrowhead segment.
        /// </summary>
        double RightArrowLength
        {
            get;
        }

        /// <summary>
        /// Changes the left or right length from the cursor; returns false when nothing is changed.
        /// </summary>
        bool TrySetArrowLength( bool isLeft, Point3D cursorPosition, double? hitRadius );

        /// <summary>
        /// Moves the left side extent to the cursor; returns false when this is not possible.
        /// </summary>
        bool TrySetLeftSideOffset( Point3D cursorPosition );

        /// <summary>
        /// Moves the right side extent to the cursor; returns false when this is not possible.
        /// </summary>
        bool TrySetRightSideOffset( Point3D cursorPosition );

        /// <summary>
        /// Replaces the cutting plane; returns false when it cannot be applied.
        /// </summary>
        bool TrySetCuttingPlane( IDerivedPlanarGeometry cuttingPlane );

        /// <summary>
        /// Moves the cutting plane of one section segment, picked through its handle, to the
        /// cursor.
        /// </summary>
        bool TrySetSectionSegmentCuttingPlane(ICrossSectionArrowSegmentHandle handle, OblaLio.Geometry.Point3D cursorPosition, double hitDistance, IDerivedPlanarGeometry principalPlaneGeometry, IDerivedGeometry segmentGeometry);
        /// <summary>
        /// Aligned sections only; isPivot tells whether the segment turns about its pivot rather
        /// than moving.
        /// </summary>
        bool TrySetAlignedSegmentCuttingPlane( bool isPivot, ICrossSectionArrowSegmentHandle segmentHandle, Point3D cursorPosition, double hitDistance, IDerivedGeometry segmentGeometry );

        /// <summary>
        /// Moves an aligned segment by the distance from the first pick to the cursor.
        /// </summary>
        bool TryMoveAlignedSegment( ICrossSectionArrowSegmentHandle segmentHandle, Point3D firstPickPoint, Point3D cursorPosition );

        /// <summary>
        /// Sets both side offsets from one pair of drag points.
        /// </summary>
        bool TrySetSideOffsets(Point3D leftDragPoint, Point3D rightDragPoint);

        /// <summary>
        /// Offset of the left extent.
        /// </summary>
        Vector LeftExtentOffset
        {
            get;
            set;
        }

        /// <summary>
        /// Offset of the right extent.
        /// </summary>
        Vector RightExtentOffset
        {
            get;
            set;
        }

        /// <summary>
        /// Alternative left offset; null when unset.
        /// </summary>
        Vector? LeftExtentOffsetR4
        {
            get;
            set;
        }

        /// <summary>
        /// Alternative right offset; null when unset.
        /// </summary>
        Vector? RightExtentOffsetR4
        {
            get;
            set;
        }

        /// <summary>
        /// Section depth; null when no depth is set.
        /// </summary>
        double? Depth
        {
            get;
            set;
        }

        /// <summary>
        /// Polylines of the left arrowhead, grouped into chains.
        /// </summary>
        ICollection<ICollection<Point3D[]>> LeftArrowChains
        {
            get;
        }

        ICollection<ICollection<Point3D[]>> RightArrowChains
        {
            get;
        }

        /// <summary>
        /// Polylines of the contour, grouped into chains.
        /// </summary>
        ICollection<ICollection<Point3D[]>> ContourChains
        {
            get;
        }

        /// <summary>
        /// Curves for export, each paired with a flag.
        /// </summary>
        ICollection<Pair<ITrimmedCurve, bool>> CurvesForAcadExport
        {
            get;
        }

        /// <summary>
        /// Polylines of the top side, grouped into chains.
        /// </summary>
        ICollection<ICollection<Point3D[]>> TopSideChains
        {
            get;
        }

        /// <summary>
        /// first element in effective top side rendering is the top line between
        /// the two component arrowheads top corners, the following elements are
        /// the effective top contour lines of each component arrowhead. 
        /// </summary>
        ILineStyleRenderItem[] EffectiveTopContourRendering
        {
            // Index 0 is the top line and the following items are the arrowheads, so keep that
            // order.
            get;
        }

        /// <summary>
        /// Tells which extent offsets are in use.
        /// </summary>
        bool IsR3ExtentOffsetActive
        {
            get;
        }

        /// <summary>
        /// This denotes whether or not the Cross Section Arrow shows a car grid description
        /// </summary>
        bool ShowCarGridDescription
        {
            // Turns the car grid text on or off.
            get;
            set;
        }

        /// <summary>
        /// The label associated with the car grid description which is currently user entered.
        /// </summary>
        string CarGridDescriptionLabel
        {
            // Text set by the user for the car grid label.
            get;
            set;
        }

        /// <summary>
        /// For managing and retrieving the CAR grid descriptor geometry
        /// which is used to display distances from a view edge to a CAR grid axis
        /// in a textual form. This will return null if TryComputeCarGridDescription fails.
        /// </summary>
        ICarGridSectionDescriptionGeometry CarGridSectionDescriptionGeometry
        {
            // Null whenever the description cannot be computed.
            get;
        }

        /// <summary>
        /// This indicates what scenarios the description can be computed in.
        /// * In Parallel, for 3 arrow cross sections the CAR grid description is computable.
        /// * In Aligned, You can compute car grid descriptions IF the Middle segment is on an axis!.
        /// </summary>
        bool CanComputeCarGridDescription
        {
            // Check this before relying on the description geometry.
            get;
        }

        /// <summary>
        /// Handle for moving the whole arrow.
        /// </summary>
        ICrossSectionArrowPrincipalHandle PrincipalHandle
        {
            get;
        }
        /// <summary>
        /// Handle of segment i.
        /// </summary>
        ICrossSectionArrowSegmentHandle GetSegmentHandle(int i);
    }

    /// <summary>
    /// Handle at the end of an aligned segment; its bool index picks which end it is.
    /// </summary>
    public interface ICrossSectionArrowAlignedSectionEndHandle:IValidEvaluation,  IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, ISelectable, IHasImplicitEvalIndex<bool>, IHasImplicitEvalIndex, ISelectionHitComparable, IHighlightable
    {
        /// <summary>
        /// Segment that owns this end.
        /// </summary>
        ICrossSectionArrowSegmentHandle Parent { get; set; }

        Point3D Location { get; }
        Point3D OtherLocation { get; }
        /// <summary>
        /// Picks which end; Location and OtherLocation swap with it.
        /// </summary>
        bool Index { get; }
    }

    /// <summary>
    /// Stored definition of a section arrow; evaluating it in a context gives the arrow.
    /// </summary>
    public interface ICrossSectionArrowDef : IDefinition, ICloneable
    {
        /// <summary>
        /// Evaluates the arrow within the given context.
        /// </summary>
        ICrossSectionArrow GetEvaluation( IEvalContext context );

        /// <summary>
        /// Definition of the sheet that owns the arrow.
        /// </summary>
        IDrawingSheetDef Parent
        {
            get;
        }

        /// <summary>
        /// Moniker of the view that shows the arrow.
        /// </summary>
        IMoniker<IDrawingView> ArrowViewMoniker
        {
            get;
        }

        /// <summary>
        /// Moniker of the section view; it can be replaced.
        /// </summary>
        IMoniker<IDrawingView> CrossSectionViewMoniker
        {
            get;set;
        }

        double LeftArrowLength
        {
            get;
            set;
        }

        double RightArrowLength
        {
            get;
            set;
        }

        Vector LeftExtentOffset
        {
            get;
            set;
        }

        Vector RightExtentOffset
        {
            get;
            set;
        }

        Vector? LeftExtentOffsetR4
        {
            get;
            set;
        }

        Vector? RightExtentOffsetR4
        {
            get;
            set;
        }

        /// <summary>
        /// Null when no depth is set.
        /// </summary>
        double? Depth
        {
            get;
            set;
        }

        bool IsR3ExtentOffsetActive
        {
            get;
        }

        string CarGridDescriptionLabel
        {
            get;
            set;
        }

        bool ShowCarGridDescription
        {
            get;
            set;
        }

        /// <summary>
        /// Used in the sketch since the sketch digitzer doesnt want to keep track of handles, and the old code
        /// doesnt do a proper off by one check when dealing with the case where the parameter version is updated
        /// and the arrow gui does. In fact the GUI has known about this for a while (CrossSectionArrowVersionProvider - Line ~174)
        /// </summary>
        int SideParamVersion
        {
            // Callers compare this version to notice side parameter changes without keeping
            // handles.
            get;
            set;
        }
    }

    /// <summary>
    /// Drag handle that changes one arrowhead length.
    /// </summary>
    public interface ICrossSectionArrowLengthHandle : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, ISelectable, ISelectionHitComparable, IHighlightable
    {
        ICrossSectionArrow Parent
        {
            get;set;
        }

        Point3D Location
        {
            get;
        }

        /// <summary>
        /// True for the left arrow, false for the right.
        /// </summary>
        bool IsLeft
        {
            get;
        }

        /// <summary>
        /// Plane in which the handle lies.
        /// </summary>
        IPlane Plane
        {
            get;
        }

        /// <summary>
        /// Builds the handle outline at the given pixel size; returns false when it cannot.
        /// </summary>
        bool TryGetGeometry( double pixelSize, out Point3D[] arrow );
        /// <summary>
        /// Returns false when no direction can be found.
        /// </summary>
        bool TryGetArrowDirection( out Direction arrowDir );
    }
}
