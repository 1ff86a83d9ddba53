/*
 * Renders and picks the point where a leader ends on its parent. Draw first redraws the parent
 * leader through its registered draw-methods extension, then places a sprite at the point's
 * location, choosing the highlight bitmap under a custom highlight. Picking succeeds only when the
 * cursor ray selects that location.
 */
using OblaLio.Annotations;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    [Extension(typeof(IParentTerminalLeaderPoint))]
    public class ParentTerminalLeaderPointDrawMethods : IDrawMethods
    {
        public void Draw(DrawMethodsParams data)
        {
            IEvaluation eval = data.Master;
            var view = data.Scene;
            var style = data.SelectionStyle;
            var point = eval as IParentTerminalLeaderPoint;
            var parentLeader = point.GetParent<ILeader>();
            var parentLeaderDm = DrawMethods.Manager.GetExtension(parentLeader);
            // The parent leader becomes the master of a fresh parameter set with the same scene
            // and style, so it is drawn in the point's selection state.
            parentLeaderDm.Draw(new DrawMethodsParams(parentLeader, view, style));
            SnapAnnotation.RenderSprite(view, style.IsCustomHighlight ? "OblaLio.Resources.SketchPointHighlight.bmp" : "OblaLio.Resources.SketchPoint.bmp", point.Location);
        }

        public SelectionHit GetSelectionHit(IEvaluation subject, ICursorRay cursorRay)
        {
            var parentTerminalLeaderPoint = subject as IParentTerminalLeaderPoint;
            // The hit records the subject, its location and that location's parameter along the
            // cursor ray; a miss returns null.
            if (CursorRay.IsSelectPoint(cursorRay, parentTerminalLeaderPoint.Location))
            {
                var param = cursorRay.Ray.ProjectPoint(parentTerminalLeaderPoint.Location).Param;
                return new SelectionHit(subject, parentTerminalLeaderPoint.Location, param);
            }

            return null;
        }

        public bool QuickRejectChildren(IEvaluation subject, ICursorRay cursorRay) => false;

        public bool RenderingIsClipped => false;
    }
}
