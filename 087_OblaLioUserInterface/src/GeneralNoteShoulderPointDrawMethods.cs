/*
 * Draws and picks the shoulder handle of a general note. Draw passes the handle box straight to
 * the scene's shoulder-point drawing. Picking offsets the handle location by an amount derived
 * from the cursor's hit radius and tests that offset location against the cursor ray.
 */
using OblaLio.Annotations;

namespace OblaLio.UserInterface
{
    [Extension(typeof(IGeneralNoteShoulderHandleBox))]
    internal class GeneralNoteShoulderPointDrawMethods : IDrawMethods
    {
        public void Draw(DrawMethodsParams data)
        {
            IEvaluation eval = data.Master;
            var view = data.Scene;
            var style = data.SelectionStyle;
            var handleBox = (IGeneralNoteShoulderHandleBox)eval;
            view.DrawShoulderPoint(handleBox, style);
        }

        public SelectionHit GetSelectionHit(IEvaluation subject, ICursorRay cursorRay)
        {
            var shoulderPoint = (IGeneralNoteShoulderHandleBox)subject;
            if (shoulderPoint == null)
                return null;
            // Because the offset depends on the hit radius, the pick target moves with the cursor
            // tolerance; one offset gives the tested location, the stored location and the ray
            // parameter.
            var offset =
                GeneralNoteShoulderHandleBox.GetShoulderPointOffset(shoulderPoint, cursorRay.HitRadius);
            if (CursorRay.IsSelectPoint(cursorRay, shoulderPoint.GetLocation(offset)))
            {
                var param = cursorRay.Ray.ProjectPoint(shoulderPoint.GetLocation(offset)).Param;
                return new SelectionHit(shoulderPoint, shoulderPoint.GetLocation(offset), param);
            }

            return null;
        }

        public bool QuickRejectChildren(IEvaluation subject, ICursorRay cursorRay) => false;

        public bool RenderingIsClipped => false;
    }
}
