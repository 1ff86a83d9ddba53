/*
 * Renders and picks a jog point on a leader. Draw redraws the whole parent leader through the
 * draw-methods extension that the manager returns for it. It then stamps a point sprite at the jog
 * location, using the highlight bitmap when the selection style is a custom highlight. Picking
 * tests only that single location against the cursor ray.
 */
using OblaLio.Annotations;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    [Extension(typeof(IAbstractJogLeaderPoint))]
    public class AbstractJogLeaderPointDrawMethods : IDrawMethods
    {
        public void Draw(DrawMethodsParams data)
        {
            IEvaluation eval = data.Master;
            var view = data.Scene;
            var style = data.SelectionStyle;
            var point = eval as IAbstractJogLeaderPoint;
            var parentLeader = point.GetParent<ILeader>();
            var parentLeaderDm = DrawMethods.Manager.GetExtension(parentLeader);
            // A new parameter set carries the parent leader as master with the same scene and
            // style, so the leader appears in the point's selection state.
            parentLeaderDm.Draw(new DrawMethodsParams(parentLeader, view, style));
            SnapAnnotation.RenderSprite(view, style.IsCustomHighlight ? "OblaLio.Resources.SketchPointHighlight.bmp" : "OblaLio.Resources.SketchPoint.bmp", point.Location);
        }

        public SelectionHit GetSelectionHit(IEvaluation subject, ICursorRay cursorRay)
        {
            var abstractJogLeaderPoint = subject as IAbstractJogLeaderPoint;
            if (CursorRay.IsSelectPoint(cursorRay, abstractJogLeaderPoint.Location))
            {
                // The hit records the location and the parameter of its projection onto the cursor
                // ray.
                var param = cursorRay.Ray.ProjectPoint(abstractJogLeaderPoint.Location).Param;
                return new SelectionHit(subject, abstractJogLeaderPoint.Location, param);
            }

            return null;
        }

        public bool QuickRejectChildren(IEvaluation subject, ICursorRay cursorRay) => false;

        public bool RenderingIsClipped => false;
    }
}
