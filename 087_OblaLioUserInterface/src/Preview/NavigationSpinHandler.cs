/*
 * Rotates the view with an arcball while dragging. Button down picks a rotation centre: a point
 * the scene finds under the cursor, or else the centre of the scene box captured at construction.
 * It then stores the projection and starts the arcball. Each move rotates the stored projection,
 * not the current one, by the arcball's angle about a model-space axis through that centre. The
 * result therefore always reflects the whole drag since button down. Button up clears the stored
 * projection, which ends the drag.
 */
using System.Drawing;

using OblaLio.Geometry;

namespace Preview
{
    public class NavigationSpinHandler : NavigationHandler
    {
        private Box sceneBox;
        private ArcBall arcBall = new ArcBall();
        private Point downScreenPoint;
        private Matrix oldProjection;
        private Point3D rotationCenter;

        public NavigationSpinHandler(Scene scene) : base(scene)
        {
            this.sceneBox = scene.SceneBox;
        }

        public override void MouseDown(CursorRay cursorRay)
        {
            // With an empty scene box, nothing is stored and the arcball is not started.
            if (this.sceneBox.IsEmpty == false)
            {
                Point3D point;
                if (scene.TryFindSpinPoint(cursorRay, out rotationCenter))
                {
                    point = rotationCenter;
                }
                else
                {
                    point = rotationCenter = this.sceneBox.Center;
                }
                this.oldProjection = scene.Projection;
                scene.Project(ref point);
                this.downScreenPoint = new Point((int) point.X, (int) point.Y);
                this.arcBall.OnBegin(scene.Width, scene.Height, cursorRay.CursorPoint.X, cursorRay.CursorPoint.Y);
            }
        }

        public override void MouseMove(CursorRay cursorRay)
        {
            if (this.oldProjection != null)
            {
                this.arcBall.OnMove(cursorRay.CursorPoint.X, cursorRay.CursorPoint.Y);
                if (!this.arcBall.RotationAxis.IsZero)
                {
                    // The arcball axis is in view space; the inverse of the projection stored at
                    // button down maps it into model space.
                    Vector vector = this.oldProjection.Inverse*this.arcBall.RotationAxis.UnitVector;
                    double angle = this.arcBall.RotationAngle;
                    Matrix matrix = Matrix.CreateRotationAboutAxis(new Line(rotationCenter, vector.Direction), angle);
                    Matrix projection = this.oldProjection*matrix;
                    if (!projection.IsWellFormed)
                    {
                        projection = projection.WellFormed;
                    }

                    // As in panning, the result is shifted along z so the centre of the scene's
                    // sceneBox lands at depth 0.
                    Box box = projection*scene.sceneBox;
                    Matrix matrix2 = Matrix.CreateTranslation(Point3D.Origin - new Point3D(0, 0, box.Center.Z));
                    scene.SetProjectionInternal(matrix2*projection, false, true, true);
                }
            }
        }

        public override void MouseUp(CursorRay cursorRay)
        {
            this.oldProjection = null;
        }

        public override void OnRender(Graphics graphics)
        {
        }
    }
}
