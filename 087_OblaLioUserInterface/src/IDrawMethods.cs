/*
 * Drawing and hit-test hooks per evaluation: Draw takes one parameter bundle, the hit and reject
 * calls take a cursor ray, and RenderingIsClipped reports clipping.
 */
using OblaLio.Modeler;
using OblaLio.UserInterface.DxUI;

namespace OblaLio.UserInterface
{
    public interface IDrawMethods
    {
        void Draw(DrawMethodsParams data);
        SelectionHit GetSelectionHit(IEvaluation subject, ICursorRay cursorRay);
        bool QuickRejectChildren(IEvaluation subject, ICursorRay cursorRay);
        bool RenderingIsClipped { get; }
    }
}
