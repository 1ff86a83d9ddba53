/*
 * Drives an interactive drag-to-zoom on the active graphics view. MouseDown records the starting
 * screen point, its model point and the current projection. In fly-through mode it also picks a
 * nearby model point and a direction along the line of sight. MouseMove turns the vertical pixel
 * offset from that start into an exponential scale and applies it as a plain zoom, as a near-plane
 * scale (fly-through with Alt) or as a camera translation (fly-through without Alt). MouseUp
 * commits the final projection as a command, and KeyDown and KeyUp switch Alt mode during a drag
 * by re-basing the start state.
 */
using System;
using System.Windows.Forms;
using OblaLio.Geometry;
using OblaLio.Commands;
using OblaLio;

namespace OblaLio.UserInterface
{
    public class ViewZoomHandler : ViewHandler
    {
        public ViewZoomHandler(IInteractionWindow window) : base(window)
        {

        }

        /// <summary>
        /// Must run before MouseMove, because it sets every field that MouseMove reads. The window
        /// is told about the press first, and only then is the scene redrawn and the cursor taken
        /// from the Cursor property.
        /// </summary>
        public override void MouseDown(ICursorRay cursorRay, EventArgs args)
        {
            GraphicsScene view = ActiveView;
            downScreenPoint = GraphicsScene.ScreenPlanePoint(cursorRay.CursorPoint);
            downModelPoint = view.GetModelPoint(downScreenPoint);
            oldProjection = view.Projection;

            Window.ZoomViewMouseDown(downScreenPoint, downModelPoint);

            view.UpdateScene(UpdateSceneType.OpaquesOverTransient, false, false);
            view.Cursor = Cursor;

            // drag holds the zoom offset applied by the last move. Starting it at 0 means moving
            // back to the row of the press does nothing.
            drag = 0;

            // Alt mode exists only in fly-through; outside it alt stays false for the whole drag.
            alt = view.FlyThrough && ModifierKeyHelper.IsPressed(Keys.Alt);

            if (view.FlyThrough)
            {
                // The window's current hit is preferred, and a search near the cursor ray is the
                // fallback. If both fail, closestPoint stays undefined and MouseMove moves from
                // the view centre instead.
                SelectionHit hit = ((IHostWindow)Window).CurrentHit;
                closestPoint = Point3D.UnDefined;
                if (!hit.IsEmpty)
                {
                    closestPoint = hit.RefinedPoint;
                }
                else
                {
                    Point3D locateClosePoint;
                    if (view.TryFindClosePoint(cursorRay, false, out locateClosePoint))
                    {
                        closestPoint = locateClosePoint;
                    }
                }
                if (closestPoint.IsSet)
                {
                    // Projecting the point, zeroing its screen depth and unprojecting it gives the
                    // model point at the same screen position at depth 0. dir points from
                    // closestPoint toward it, along the line of sight through that point.
                    Point3D otherPoint = closestPoint;
                    view.Project(ref otherPoint);
                    otherPoint.Z = 0.0;
                    view.Unproject(ref otherPoint);
                    dir = (otherPoint - closestPoint).Direction;

                    // The picked point also becomes the spin centre, but only when the window
                    // shows one.
                    if (view.HostWindow.ShowSpinCenter)
                    {
                        view.SetSpinCenter(closestPoint, false);
                        view.ShowSpinCenter(true, true);
                    }
                }
            }
        }

        public override void MouseMove(ICursorRay cursorRay)
        {
            GraphicsScene view = ActiveView;
            Point3D screenPoint = GraphicsScene.ScreenPlanePoint(cursorRay.CursorPoint);
            Point3D modelPoint = view.GetModelPoint(screenPoint);

            double zoom;
            // zoom is the signed vertical pixel offset from the press, and the setting only flips
            // its sign. For example, a move 40 pixels down gives +40 under MouseDown and -40
            // otherwise.
            if (UserSettings.Default.ZoomInDirection == ZoomInDirection.MouseDown)
            {
                zoom = screenPoint.Y - downScreenPoint.Y;
            }
            else
            {
                zoom = downScreenPoint.Y - screenPoint.Y;
            }
            // The code acts only when the offset changed. delta is the pixel step since the
            // previous move, while zoom stays measured from the press.
            if (drag != zoom)
            {
                double delta = zoom - drag;
                drag = zoom;
                double scale;
                // scale = exp(zoom / (160 / ZoomSpeed)). With ZoomSpeed 1, an offset of 160 gives
                // about 2.718, -160 gives about 0.368 and 0 gives 1. In fly-through without Alt
                // the absolute offset is used, so scale is at least 1; it only enlarges the step,
                // whose sign comes from delta.
                double width = 160.0 / UserSettings.Default.ZoomSpeed;
                if (view.FlyThrough && !alt)
                    scale = Math.Exp(Math.Abs(zoom) / width);
                else
                    scale = Math.Exp(zoom / width);
                // The window can refuse the move by returning false, which leaves the view
                // unchanged.
                if (Window.ZoomViewMouseMove(screenPoint, modelPoint, scale))
                {
                    if (view.FlyThrough)
                    {
                        Matrix projection;
                        if (alt)
                        {
                            bool overflow = false;
                            double minNear = 0.00001;
                            double maxNear = 100000;
                            // A33 divided by scale is kept in [0.00001, 100000]. When it is
                            // clamped, scale is recomputed so that A33/scale lands exactly on the
                            // bound. Example: A33 = 1 and scale = 1000000 give 0.000001, which is
                            // clamped to 0.00001, so scale becomes 100000.
                            double near = oldProjection.A33 / scale;
                            if (near <= minNear)
                            {
                                near = minNear;
                                overflow = true;
                            }

                            if (near >= maxNear)
                            {
                                near = maxNear;
                                overflow = true;
                            }

                            if (overflow)
                            {
                                scale = oldProjection.A33 / near;
                            }

                            // The scale is applied to the projection saved at the press or at the
                            // last Alt switch. It is therefore absolute, not compounded over
                            // moves.
                            projection = Matrix.CreateScale(scale) * oldProjection;
                        }
                        else
                        {
                            Vector translate;
                            double factor;
                            Point3D point;
                            Point3D dest;

                            Matrix inverseRotation = view.WorldProjection.Inverse;

                            // With a picked point, the step is delta * scale pixels, converted to
                            // model units by the pixel size at that point and taken along dir.
                            if (closestPoint.IsSet)
                            {
                                point = closestPoint;
                                factor = view.GetPixelSize(point);

                                delta *= scale;
                                dest = point + dir * factor * delta;
                            }
                            else
                            {
                                // Without a picked point, the view centre at screen depth 1 is
                                // unprojected, and the step follows the Z direction of the
                                // inverted world projection. The pixel size there is divided by
                                // Zoom / nearPlane.
                                point = new Point3D(view.Width / 2.0, view.Height / 2.0, 1);
                                view.Unproject(ref point);
                                factor = view.GetPixelSize(point) / (view.Zoom / view.nearPlane);

                                dest = inverseRotation * view.CameraPosition;

                                translate = point - dest;
                                // Once the distance from the camera to that point exceeds three
                                // WorldScale units, the step grows by the log base 3 of the ratio.
                                // A ratio of 9 doubles the factor and a ratio of 27 triples it.
                                double ratio = translate.Magnitude / view.WorldScale;
                                if (ratio > 3)
                                {
                                    factor *= Math.Log(ratio, 3);
                                }

                                dest = point + inverseRotation.DirZ * factor * delta;
                            }

                            // Only the offset dest - point is used. It becomes a translation
                            // matrix (stored in the inverseRotation variable) that is multiplied
                            // onto the current projection, so these steps add up from move to
                            // move.
                            translate = dest - point;
                            inverseRotation = Matrix.CreateTranslation(translate);
                            projection = view.Projection * inverseRotation;
                        }

                        view.Projection = projection;
                        // Fly-through moves end here and skip the plain zoom below.
                        return;
                    }

                    // Outside fly-through, the zoom is rebuilt on each move from the press points
                    // and the saved projection.
                    GraphicsScene.ZoomView(scale, view, downScreenPoint, downModelPoint, oldProjection);
                }
            }
        }

        public override void MouseUp(ICursorRay cursorRay)
        {
            GraphicsScene view = ActiveView;
            // The projection is committed through SetViewProjectionCommand only when the window's
            // mouse-up handling returns true.
            if (Window.ZoomViewMouseUp())
            {
                SetViewProjectionCommand.Execute(view, view.Projection, false);
            }
            view.Cursor = Cursor;

            // A spin centre that was only displayed is hidden again; one the view has actually set
            // stays visible.
            if (((IHostWindow)Window).ShowSpinCenter && !view.IsSpinCenterSet)
            {
                view.ShowSpinCenter(false, false);
            }
        }

        public override void KeyDown(object sender, KeyEventArgs e)
        {
            GraphicsScene view = ActiveView;
            if (view.FlyThrough)
            {
                // Pressing Alt during a drag re-bases the start point and projection at the
                // cursor, so the near-plane scale starts from the view as it is now.
                if (e.Alt && !alt)
                {
                    alt = true;
                    downScreenPoint = GraphicsScene.ScreenPlanePoint(view.CursorRay.CursorPoint);
                    downModelPoint = view.GetModelPoint(downScreenPoint);
                    oldProjection = view.Projection;
                }
            }
        }

        public override void KeyUp(object sender, KeyEventArgs e)
        {
            GraphicsScene view = ActiveView;
            if (view.FlyThrough)
            {
                // Keys.Menu is the Alt key. Releasing it re-bases the start state and resets drag,
                // so the translation steps start again from a zero offset.
                if (e.KeyCode == Keys.Menu && alt)
                {
                    alt = false;
                    downScreenPoint = GraphicsScene.ScreenPlanePoint(view.CursorRay.CursorPoint);
                    downModelPoint = view.GetModelPoint(downScreenPoint);
                    oldProjection = view.Projection;
                    drag = 0;
                }
            }
        }

        /// <summary>
        /// After the base cancel, this does the same spin-centre cleanup as MouseUp, so a cancelled
        /// drag leaves no displayed-only spin centre behind.
        /// </summary>
        public override void Cancel()
        {
            base.Cancel();

            GraphicsScene view = ActiveView;
            if (((IHostWindow)Window).ShowSpinCenter && !view.IsSpinCenterSet)
            {
                view.ShowSpinCenter(false, false);
            }
        }

        public override void OnRender(IGraphics graphics)
        {
            if (UserSettings.Default.ShowCursorHints)
            {
                GraphicsScene view = graphics as GraphicsScene;
                // The zoom direction hint is drawn only while a mouse button is held and cursor
                // hints are enabled.
                if (view.IsAnyMouseButtonDown)
                {
                    bool zoomOut = UserSettings.Default.ZoomInDirection == ZoomInDirection.MouseUp;
                    view.ShowZoomInOutDirection(zoomOut);
                }
            }
        }

        public override Cursor Cursor
        {
            get
            {
                // During a drag the cursor follows the drag direction setting; otherwise it
                // follows the wheel direction setting. Any value other than MouseUp selects the
                // zoom-down cursor.
                if (ActiveView.IsAnyMouseButtonDown)
                {
                    if (UserSettings.Default.ZoomInDirection != ZoomInDirection.MouseUp)
                        return PublicViewCursors.ZoomDownCursor.Cursor;
                    else
                        return PublicViewCursors.ZoomUpCursor.Cursor;
                }

                if (UserSettings.Default.ZoomInWheelDirection != ZoomInDirection.MouseUp)
                    return PublicViewCursors.ZoomDownCursor.Cursor;
                else
                    return PublicViewCursors.ZoomUpCursor.Cursor;
            }
        }

        public override bool IsTransient
        {
            get
            {
                return isTransient;
            }
            set
            {
                isTransient = value;
            }
        }

        /// <summary>
        /// downScreenPoint, downModelPoint and oldProjection are the reference state that each move
        /// zooms from; MouseDown, KeyDown and KeyUp reset them.
        /// </summary>
        Point3D downScreenPoint;
        Matrix oldProjection;
        Point3D downModelPoint;
        /// <summary>
        /// closestPoint is undefined when no model point was found at the press; dir is assigned
        /// only when closestPoint is defined.
        /// </summary>
        Point3D closestPoint;
        Direction dir;
        double drag;
        bool alt;
        bool isTransient;
    }
}
