/*
 * Pans the active scene with the mouse. MouseDown records a start point and a depth reference.
 * Each MouseMove turns the cursor's displacement into a translation and multiplies it into the
 * scene projection. MouseUp commits the final projection through SetViewProjectionCommand. A
 * legacy switch selects an older scheme that measures each move from the press-time projection
 * rather than from the previous move. MouseDown must run before MouseMove, and MouseMove re-runs
 * it when the stored box reports empty.
 */
using System;
using System.Windows.Forms;
using OblaLio.Geometry;
using OblaLio.Commands;

namespace OblaLio.UserInterface
{
    public class ViewPanHandler : ViewHandler
    {
        private Point3D downPoint;
        private ICursorRay downCursorRay;
        private Matrix oldProjection;
        private Box sceneBox;
        private bool useClosestPoint;
        private Point3D closestPoint;
        private Matrix translate;

        public ViewPanHandler(IInteractionWindow window)
            : base(window)
        {
        }

        public override void MouseDown(ICursorRay cursorRay, EventArgs args)
        {
            var scene = ActiveView;
            // Legacy mode stores the ray origin and the projection at press time, and each move
            // restores that projection before measuring the drag.
            if (LegacyBehavior.IsLegacy(LegacyId.ViewPanChange_119))
            {
                downPoint = cursorRay.Ray.Origin;
                oldProjection = scene.Projection;
            }
            else
            {
                // Perspective and fly-through views need a pan depth, so a point near the cursor
                // is looked up as the depth reference. Orthographic views use the scene box center
                // instead.
                if (scene.FlyThrough || scene.IsPerspectiveView)
                {
                    useClosestPoint = scene.TryFindClosePoint(cursorRay, true, out closestPoint);
                }
                else
                {
                    useClosestPoint = false;
                }
                downCursorRay = cursorRay;
                downPoint = cursorRay.Point;
            }
            scene.StartUpdateMaskOffset(Matrix.Identity);
            sceneBox = scene.SceneBox;
            if (sceneBox.IsEmpty)
            {
                //We shouldn't really get here but we do anyway. Ideally we should figure out how to fix
                //this but for now we are patching this up.
                sceneBox = new Box(Point3D.Origin);
            }
            scene.UpdateScene(UpdateSceneType.Both);
        }

        public override void MouseMove(ICursorRay cursorRay)
        {
            Matrix newProjection = Matrix.Identity;
            var scene = ActiveView;
            // When the stored box reports empty, the press setup is re-run from the current ray,
            // so the later steps have a start point and a box.
            if (sceneBox.IsEmpty)
            {
                MouseDown(cursorRay, EventArgs.Empty);
            }
            bool moved = false;
            if (LegacyBehavior.IsLegacy(LegacyId.ViewPanChange_119))
            {
                scene.Projection = oldProjection;
                cursorRay = new CursorRay(scene, cursorRay.X, cursorRay.Y, true);

                // The press point is projected onto the ray rebuilt against the press-time
                // projection, and its offset from the press point is the whole translation since
                // the press.
                translate = Matrix.CreateTranslation(cursorRay.Ray.ProjectPoint(downPoint).Point - downPoint);
                newProjection = oldProjection * translate;
                scene.UpdateMaskOffset(translate);
                moved = true;
            }
            else
            {
                Point3D panPoint;
                if (scene.FlyThrough || scene.IsPerspectiveView)
                {
                    double sceneDepth = 0;
                    if (useClosestPoint)
                    {
                        Point3D pt = closestPoint;
                        scene.Project(ref pt);
                        sceneDepth = pt.Z;
                    }
                    else if (!sceneBox.IsEmpty)
                    {
                        // Without a close point, the depth is the largest projected Z among the
                        // box corners that lie below 1.0, starting from 0. For example, corner
                        // depths 0.3, 0.8 and 1.2 give 0.8.
                        foreach (Point3D pt in sceneBox.Corners)
                        {
                            Point3D p = pt;
                            scene.Project(ref p);

                            if ((p.Z < 1.0) && (sceneDepth < p.Z))
                                sceneDepth = p.Z;
                        }
                    }

                    // The screen center at the chosen depth is unprojected, which gives the world
                    // point that the pan plane passes through.
                    panPoint = new Point3D(scene.Width / 2.0, scene.Height / 2.0, sceneDepth);
                    scene.Unproject(ref panPoint);
                }
                else panPoint = sceneBox.Center;

                newProjection = scene.ProjectionInverse;
                // The previous and current cursor rays both meet this plane, which faces along the
                // view Z axis. Their difference is the translation, so the scene follows the
                // cursor at that depth.
                Plane plane = new Plane(panPoint, newProjection.DirZ);
                downCursorRay = new CursorRay(scene, downPoint.X, downPoint.Y, true);

                plane.TryGetPointInPlane(downCursorRay.Ray, out panPoint);
                Point3D newPoint;
                plane.TryGetPointInPlane(cursorRay.Ray, out newPoint);
                Vector toCenter = newPoint - panPoint;

                // A zero offset leaves the projection and the stored point unchanged.
                if (toCenter.MagnitudeSquared > 0.0)
                {
                    translate = Matrix.CreateTranslation(toCenter);
                    newProjection = scene.Projection * translate;
                    scene.UpdateMaskOffset(translate);

                    if (!scene.FlyThrough)
                    {
                        var boundingSceneBox = newProjection * sceneBox;
                        // Outside fly-through, the projection is shifted by the negated Z of the
                        // transformed box center.
                        newProjection = Matrix.CreateTranslation(Point3D.Origin - new Point3D(0.0, 0.0, boundingSceneBox.Center.Z)) * newProjection;
                    }
                    // Storing the current point makes the next move measure only the new
                    // displacement.
                    downPoint = cursorRay.Point;

                    moved = true;
                }
            }

            if (moved)
            {
                Session.Current.AviController.SkipNextFrame = true;
                scene.Projection = newProjection;
            }
        }

        public override void MouseUp(ICursorRay cursorRay)
        {
            var scene = ActiveView;
            // The projection reached by the last move is committed as a command once the button is
            // released.
            SetViewProjectionCommand.Execute(scene, scene.Projection, false);
        }

        public override void OnRender(IGraphics graphics)
        {
        }

        public override Cursor Cursor
        {
            get { return PublicViewCursors.PanCursor.Cursor; }
        }



        private bool isTransient;
        /// <summary>
        /// Unlike the base class, this handler keeps the value it is given.
        /// </summary>
        public override bool IsTransient
        {
            get { return isTransient; }
            set { isTransient = value; }
        }
    }
}
