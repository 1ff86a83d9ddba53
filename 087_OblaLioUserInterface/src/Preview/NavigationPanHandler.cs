/*
 * Pans the view by dragging. On button down it records the cursor and the scene box. On each move
 * it shifts the projection so that the model point under the previous cursor follows the current
 * cursor. Both cursor rays are cut with a plane through the box centre that faces the viewer, and
 * the difference between the two hit points becomes a translation combined with the projection.
 * The previous cursor is then replaced, so each move applies only the step since the last one.
 */
using System.Drawing;

using OblaLio.Geometry;

namespace Preview
{
    public class NavigationPanHandler : NavigationHandler
    {
        Box sceneBox;
        Point prevCursorPoint;

        public NavigationPanHandler(Scene scene) : base(scene)
        {
        }

        public override void MouseDown(CursorRay cursorRay)
        {
            prevCursorPoint = cursorRay.CursorPoint;
            this.sceneBox = scene.SceneBox;
        }

        public override void MouseMove(CursorRay cursorRay)
        {
            Matrix projInv = scene.Projection.Inverse;
            Plane plane = new Plane(sceneBox.Center, projInv.DirZ);
            Point3D p1;
            Point3D p2;
            // The previous point's ray is rebuilt under the current projection, because the last
            // move has already changed that projection.
            CursorRay cursorRayTmp = new CursorRay(scene, prevCursorPoint);
            plane.TryGetPointInPlane((Line)cursorRayTmp.Ray, out p1);
            plane.TryGetPointInPlane((Line)cursorRay.Ray, out p2);
            Matrix translation = Matrix.CreateTranslation(p2 - p1);
            projInv = scene.Projection * translation;
            Box testBox = projInv * sceneBox;

            // Shifts the result along z so the transformed box centre sits at depth 0; for
            // example, a centre at z 5 gives a shift of (0, 0, -5).
            Matrix intTranslation = Matrix.CreateTranslation(Point3D.Origin - new Point3D(0, 0, testBox.Center.Z));
            translation = intTranslation * translation;
            projInv = intTranslation * projInv;
            prevCursorPoint = cursorRay.CursorPoint;
            scene.SetProjectionInternal(projInv, false, true, true);
        }

        public override void MouseUp(CursorRay cursorRay)
        {
        }

        public override void OnRender(Graphics graphics)
        {
        }
    }
}
