/*
 * Defines a side offset handle of a cross-section arrow, with start and end points, a plane and a
 * left/right flag; the arrow direction comes through a Try method.
 */
using OblaLio.Annotations;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Drawing
{
    public interface ICrossSectionArrowSideOffsetHandle : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, ISelectable, ISelectionHitComparable, IHighlightable
    {
        ICrossSectionArrow Parent { get; set; }
        Point3D StartLocation { get; }
        Point3D EndLocation { get; }
        IPlane Plane { get; }
        bool IsLeft { get; }
        bool TryGetArrowDirection(out Direction arrowDir);
    }
}
