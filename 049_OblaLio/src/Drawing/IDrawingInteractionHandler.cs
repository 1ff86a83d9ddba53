/*
 * Handles interaction and dragging, and answers for each drawing view whether its section geometry
 * and its model geometry can be selected.
 */
using OblaLio.UserInterface;

namespace OblaLio.Drawing
{
    public interface IDrawingInteractionHandler : IInteractionHandler, IDrag
    {
        bool IsDrawingViewSectionGeometrySelectable(IDrawingView view);
        bool IsDrawingViewModelGeometrySelectable(IDrawingView view);
    }
}
