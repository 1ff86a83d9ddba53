/*
 * Declares two handle interfaces for a cross section arrow, one for a segment and one for the
 * principal handle. Each is a selectable, highlightable evaluation with an integer implicit index,
 * a settable parent arrow and a location. Each has two try-methods that give the arrow outline
 * points and the arrow direction and report success through their bool result.
 */
using OblaLio.Geometry;
using OblaLio.UserInterface;
using OblaLio.Numeric;

namespace OblaLio.Drawing
{
    public interface ICrossSectionArrowSegmentHandle : IValidEvaluation, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, ISelectable, IHasImplicitEvalIndex<int>, IHasImplicitEvalIndex, ISelectionHitComparable, IHighlightable
    {
        ICrossSectionArrow Parent
        {
            get;set;
        }

        Point3D Location
        {
            get;
        }

        bool TryGetGeometry( double pixelSize, out Point3D[] arrow );
        bool TryGetArrowDirection( out Direction arrowDir );
    }

    public interface ICrossSectionArrowPrincipalHandle : IValidEvaluation, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, ISelectable, IHasImplicitEvalIndex<int>, IHasImplicitEvalIndex, ISelectionHitComparable, IHighlightable
    {
        ICrossSectionArrow Parent
        {
            get; set;
        }

        Point3D Location
        {
            get;
        }

        bool TryGetGeometry(double pixelSizeDocument, out Point3D[] arrow);
        bool TryGetArrowDirection(out Direction arrowDir);
        
    }
}
