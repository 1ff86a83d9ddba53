/*
 * Defines one segment handle of a cross-section arrow, an evaluation with an implicit int index.
 * It shares the location, plane, extents and contour members of the principal handle. It adds the
 * segment's composite type, its curve and an optional endpoint pair. Its end handles are reached
 * either by a pivot flag or by an integer index.
 */
using OblaLio.Annotations;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using OblaLio.Collections;

namespace OblaLio.Drawing
{
    public interface ICrossSectionArrowSegmentHandle : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, ISelectable, IHasImplicitEvalIndex<int>, ISelectionHitComparable, IHighlightable, IDeleteParent
    {

        ICrossSectionArrow Parent { get; set; }
        IMoniker<ICrossSectionArrowSegmentHandle> GetTargetMoniker(
            IEvalContext sourceContext
        );
        Point3D StartLocation { get; }
        Point3D EndLocation { get; }
        IPlane Plane { get; }
        BoxUV Extents { get; }
        Point3D[] TopContour { get; }
        Point3D[] Contour { get; }
        CompositeSegmentType Type { get; }
        int Index { get; }
        int SegmentIndex { get; }
        bool CanAssoc { get; }
        ITrimmedCurve Curve { get; }
        /// <summary>
        /// Nullable, so callers must check HasValue before using the start and end points.
        /// </summary>
        Pair<Point3D, Point3D>? SegmentPoints { get; }
        ICrossSectionArrowAlignedSectionEndHandle GetEndHandle(
            bool pivot
        );
        ICrossSectionArrowAlignedSectionEndHandle GetEndHandle(int index);
        /// <summary>
        /// Nullable, so callers must check HasValue before using the index.
        /// </summary>
        int? PerfectPivotIndex { get; }
        int Count { get; }
    }
}
