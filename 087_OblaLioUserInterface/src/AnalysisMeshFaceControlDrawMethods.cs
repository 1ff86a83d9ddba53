/*
 * Draws the faces of a mesh face control at half opacity and hit-tests them against the cursor
 * ray. Draw skips faces that are no longer alive. GetSelectionHit walks every face of the control
 * and returns the first hit in enumeration order, which need not be the nearest face along the
 * ray.
 */
using System.Linq;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    [Extension(typeof(IAnalysisMeshFaceControl))]
    public class AnalysisMeshFaceControlDrawMethods : IDrawMethods
    {
        public void Draw(DrawMethodsParams data)
        {
            var subject = data.Master as IAnalysisMeshFaceControl;
            if (!NominalHelper.IsAlive(subject)) return;

            var meshFaceControlFaces = subject.Faces.Where(nomFace => NominalHelper.IsAlive(nomFace));
            if (!meshFaceControlFaces.Any()) return;

            // A new style keeps the incoming selection type but scales alpha to 0.5, so the faces
            // are drawn half as opaque as the normal selection look.
            var style = new SelectionStyle(data.SelectionStyle.Type);
            style.AlphaScale = 0.5f;

            foreach (var face in meshFaceControlFaces)
            {
                data.Scene.DrawDesignFace(face, style);
            }
        }

        public SelectionHit GetSelectionHit(IEvaluation subject, ICursorRay cursorRay)
        {
            var meshFaceControl = (IAnalysisMeshFaceControl)subject;
            foreach (var face in meshFaceControl.Faces)
            {
                // HitTest supplies the hit point. The point's parameter along the ray is returned
                // with the hit, and null is returned when no face is hit.
                if (NominalHelper.HitTest(face, cursorRay.Ray, cursorRay.HitRadius, out var point))
                {
                    var u = cursorRay.Ray.ProjectPoint(point).Param;
                    return new SelectionHit(meshFaceControl, point, u);
                }
            }

            return null;
        }

        public bool QuickRejectChildren(IEvaluation subject, ICursorRay cursorRay)
        {
            return false;
        }

        public bool RenderingIsClipped
        {
            get { return false; }
        }
    }
}
