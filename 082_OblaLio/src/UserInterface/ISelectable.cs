/*
 * Hit-testing contract: given a renderer and cursor ray, an object yields its first hit, updates
 * an existing hit, or lists its hits.
 */
using OblaLio;

namespace OblaLio.UserInterface
{
    public interface ISelectable
    {
        SelectionHit GetFirstHit(IGraphics renderer, ICursorRay cursorRay);
        SelectionHit UpdateHit(IGraphics renderer, SelectionHit hit, ICursorRay cursorRay);
        SelectionHitList GetHitList(IGraphics renderer, ICursorRay cursorRay);
        SelectionHitList GetHitListOrNull(IGraphics renderer, ICursorRay cursorRay);
    }
}
