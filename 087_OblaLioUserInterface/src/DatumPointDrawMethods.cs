/*
 * Draws a datum point through the display the scene demands for it, doing nothing when the master
 * is not a datum point or no display comes back. Selection always returns null, so the point is
 * never picked here, and children are never quick-rejected.
 */
using OblaLio.Annotations;

namespace OblaLio.UserInterface
{
    [Extension(typeof(IDatumPoint))]
    public class DatumPointDrawMethods : IDrawMethods
    {
        public void Draw(DrawMethodsParams data)
        {
            IEvaluation eval = data.Master;
            var view = data.Scene;
            var style = data.SelectionStyle;
            var point = eval as IDatumPoint;
            if (point == null)
                return;
            var thisAsDatumDisplay = view.DemandDatumDisplay(point);
            if (thisAsDatumDisplay == null)
                return;
            thisAsDatumDisplay.Draw(view, null, style);
        }

        public SelectionHit GetSelectionHit(IEvaluation subject, ICursorRay cursorRay)
        {
            return null;
        }

        public bool QuickRejectChildren(IEvaluation subject, ICursorRay cursorRay) => false;

        public bool RenderingIsClipped => false;
    }
}
