/*
 * Attaches an expander evaluation to a drawing view, with a settable minimum size, a read-only
 * actual size, a bounding box under a given transform, and handles looked up by an integer pair.
 */
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio.Drawing
{
    public interface IDrawingViewExpander : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IDrawingViewExpander>
    {
        IDrawingView Parent { get; set; }
        IDrawingViewExpanderDef Definition { get; }
        Vector MinimumSize { get; set; }
        Vector ActualSize { get; }
        Box GetBoundingBox(Matrix trans);
        IDrawingViewExpanderHandle GetHandle(Pair<int, int> index);
    }
}
