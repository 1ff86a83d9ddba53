/*
 * Describes one handle of a drawing view expander, indexed implicitly by an integer pair, with a
 * HandlePosition of the same pair type and a method returning its line points.
 */
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Drawing
{
    public interface IDrawingViewExpanderHandle : IHasMoniker<IDrawingViewExpanderHandle>, IHasImplicitEvalIndex<Pair<int, int>>, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, ISelectionHitComparable
    {
        IDrawingViewExpander Parent { get; }
        Pair<int, int> HandlePosition { get; }
        Point3D[] GetHandleLines();
    }
}
