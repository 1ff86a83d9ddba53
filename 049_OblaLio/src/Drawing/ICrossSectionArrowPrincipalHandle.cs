/*
 * Defines the principal handle of a cross-section arrow. It is a selectable, highlightable
 * evaluation that exposes its owning arrow, start and end points, plane, UV extents and two
 * contour point arrays.
 */
using OblaLio.Annotations;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Drawing
{
    public interface ICrossSectionArrowPrincipalHandle : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, ISelectable, ISelectionHitComparable, IHighlightable
    {

        ICrossSectionArrow Parent { get; set; }
        Point3D StartLocation { get; }
        Point3D EndLocation { get; }
        IPlane Plane { get; }
        BoxUV Extents { get; }
        Point3D[] TopContour { get; }
        Point3D[] Contour { get; }
    }
}
