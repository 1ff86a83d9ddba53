/*
 * Provides the view-orientation control drawn over a graphics scene. One button covers the
 * coordinate-system indicator, hit-tests the pointer against its regions, and either spins the
 * view as the pointer drags around the indicator center or snaps the view to an axis-aligned or
 * named projection on a click. The dialog keeps the drag state in internal fields that the button
 * reads and writes. OnLeftButtonDown captures the starting projection, spin center and scene box.
 * OnMouseMove turns a movement of more than three pixels into a rotation about the line of sight
 * through the spin center. OnLeftButtonUp either commits that spin as a command or computes a
 * snapped projection and posts it. Invalidate redraws the scene only when the hit region under the
 * pointer has changed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.UICommands;
using OblaLio.UserInterface;

namespace OblaLio.UserInterface.DxUI
{
    internal class CoordSysDialog : ToolWatchDialog
    {
        /// <summary>
        /// The scene is whatever Parent currently is, so it follows the re-parenting done in
        /// ActiveViewChanged.
        /// </summary>
        private GraphicsScene Scene
        {
            get { return Parent; }
        }

        public CoordSysDialog(GraphicsScene view, string name)
            : base(view)
        {
            Name = name;
            // The button casts its Parent back to CoordSysDialog, so it must only be added to a
            // dialog of this type.
            XYZButton.AddButton(this);
        }

        protected override void ActiveViewChanged(object sender, ValueChangedEventArgs<GraphicsScene> e)
        {
            // A view change in a different host window is ignored, so the dialog stays attached to
            // the views of its own window.
            if (e.NewValue != null && e.NewValue.HostWindow != Scene.HostWindow)
                return;
            // The dialog is detached first. When the new view is null it stays detached and the
            // base handler is not called.
            DialogResourceManager.Instance.RemoveDialog(this);
            if (e.NewValue != null)
            {
                Parent = e.NewValue;
                DialogResourceManager.Instance.AddDialog(e.NewValue, this);
                base.ActiveViewChanged(sender, e);
            }
        }

        public override void Invalidate()
        {
            // hitTest is written as a side effect of the button's hit tests. Redrawing only when
            // the region changes updates the hover state without forcing an immediate redraw on
            // every mouse move.
            if (lastTest != hitTest)
            {
                lastTest = hitTest;
                Scene.UpdateScene(UpdateSceneType.ImmediateRedraw, false, false);
            }
        }

        protected override void OnMouseLeave()
        {
            base.OnMouseLeave();
            // After leaving, lastTest is None, so the next Invalidate with any real region redraws
            // even if that region was the last one shown.
            lastTest = CoordSysDlgHitTest.None;
        }

        /// <summary>
        /// Draws nothing itself; the only drawing this class triggers is the scene redraw in
        /// Invalidate.
        /// </summary>
        public override void Render(double elapsedTime)
        {
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        public class XYZButton : Button
        {
            #region Static members
            public static XYZButton AddButton(Dialog dialog)
            {
                XYZButton button = new XYZButton(dialog);
                dialog.AddControl(button);
                return button;
            }
            #endregion

            public XYZButton(Dialog parent)
                : base(parent)
            {
                controlType = ControlType.None;
            }

            protected override void Dispose(bool disposing)
            {
                try
                {

                }
                finally
                {
                    base.Dispose(disposing);
                }
            }

            public int Width
            {
                get { return Size.Width; }
            }

            public int Height
            {
                get { return Size.Height; }
            }

            private CoordSysDialog Dialog
            {
                get { return (CoordSysDialog)Parent; }
            }

            private GraphicsScene Scene
            {
                get { return Dialog.Scene; }
            }

            /// <summary>
            /// Visibility is recomputed on every read: true only for a scene implementing
            /// IDesignScene while the ShowViewOrientation user setting is on. Assignments through
            /// the setter are discarded.
            /// </summary>
            public override bool Visible
            {
                get
                {
                    return Scene is IDesignScene && OblaLio.UserSettings.Default.ShowViewOrientation;
                }
                set
                {
                }
            }

            public override void Render(DxWrapper.Device device, double elapsedTime)
            {
            }

            /// <summary>
            /// During a spin drag only the pressed button claims the point, so it keeps receiving
            /// the drag after the pointer leaves the indicator. While any mouse button is down
            /// without a spin, no point is claimed. Otherwise the hit test stores the region in
            /// dialog.hitTest, and only regions above None count as inside.
            /// </summary>
            public override bool ContainsPoint(Point pt)
            {
                var dialog = Dialog;
                if (dialog.spinDrag)
                    return (dialog.buttonDown == this);
                if (Scene.IsAnyMouseButtonDown)
                    return false;
                return Scene.HitTestCoordSysDlg(pt, out dialog.hitTest) && dialog.hitTest > CoordSysDlgHitTest.None;
            }

            public override bool OnLeftButtonDown(Point pt)
            {
                var dialog = Dialog;
                GraphicsScene scene = Scene;
                // Only regions above Inside start a press; None and Inside are ignored and return
                // false so the click falls through.
                if (scene.HitTestCoordSysDlg(pt, out dialog.hitTest) && (int)dialog.hitTest > (int)CoordSysDlgHitTest.Inside)
                {
                    IInteractionWindow win = scene.HostWindow as IInteractionWindow;

                    // Both projections start as the current one. Every spin step is applied to
                    // oldProj rather than to the latest projection, so the angle is absolute from
                    // the press and rounding errors do not build up.
                    dialog.oldProj = dialog.newProj = scene.Projection;
                    // Spin center priority: an explicitly set spin center. Otherwise the selection
                    // bounding box center, then the clip view origin when the box is empty or
                    // nothing is selected, with the scene center as the starting value.
                    if (scene.IsSpinCenterSet)
                    {
                        dialog.spinCenter = scene.SpinCenter;
                    }
                    else
                    {
                        dialog.spinCenter = scene.SceneCenter;
                        if (win.RootContext.Selection.Count > 0)
                        {
                            Box box = scene.GetSelectionBoundingBox(win.RootContext, Matrix.Identity);
                            if (!box.IsEmpty)
                                dialog.spinCenter = box.Center;
                            else if (win.IsClipViewSet)
                                dialog.spinCenter = win.ClipViewFrame.Origin;
                        }
                        else if (win.IsClipViewSet)
                        {
                            dialog.spinCenter = win.ClipViewFrame.Origin;
                        }

                        // The candidate center is projected to screen coordinates. If it falls
                        // outside the view rectangle it is replaced by a point under the middle of
                        // the view.
                        Point3D temp = dialog.spinCenter;
                        scene.Project(ref temp);
                        Rectangle viewRect = scene.ViewRect;
                        if (temp.X < viewRect.Left ||
                            temp.X > viewRect.Right ||
                            temp.Y < viewRect.Top ||
                            temp.Y > viewRect.Bottom)
                        {
                            CursorRay ray = new CursorRay(scene, scene.Width / 2, scene.Height / 2, false);
                            // First choice is the closest point found along a ray through the view
                            // center. If none is found, the screen center at depth 0.5 is
                            // unprojected; for an 800 by 600 scene that is (400, 300, 0.5).
                            if (!scene.TryFindClosePoint(ray, true, out dialog.spinCenter))
                            {
                                dialog.spinCenter = new Point3D(scene.Width / 2, scene.Height / 2, .5);
                                scene.Unproject(ref dialog.spinCenter);
                            }
                        }
                    }
                    // The spin axis passes through the spin center along the current view
                    // direction, the Z axis of the inverse projection. A drag therefore turns the
                    // view within the screen plane.
                    dialog.spinLine = new Line(dialog.spinCenter, dialog.oldProj.Inverse.DirZ);

                    // Captured once per press for the depth recentering in OnMouseMove. An empty
                    // scene box is replaced by a box built from the origin point, so that step
                    // always has a box.
                    dialog.sceneBox = scene.SceneBox;
                    if (dialog.sceneBox.IsEmpty)
                        dialog.sceneBox = new Box(Point3D.Origin);

                    // spinP0 is the press point until a drag starts. A non-null buttonDown is what
                    // makes OnMouseMove act at all.
                    dialog.spinP0 = pt;
                    dialog.buttonDown = this;

                    return base.OnLeftButtonDown(pt);
                }
                return false;
            }

            public override void OnMouseMove(Point pt)
            {
                base.OnMouseMove(pt);

                var dialog = Dialog;
                if (dialog.buttonDown != null)
                {
                    GraphicsScene scene = Scene;
                    Point p = pt;
                    if (!dialog.spinDrag)
                    {
                        // The drag threshold is more than 3 pixels on either axis: a move of (3,
                        // -2) is still a click, while (4, 0) starts a spin. spinP0 is then reset
                        // to the current point, so the spin angle starts at zero there.
                        int dpx = p.X - dialog.spinP0.X;
                        int dpy = p.Y - dialog.spinP0.Y;
                        if (dpx < -3 || dpx > 3 || dpy < -3 || dpy > 3)
                        {
                            dialog.spinDrag = true;
                            dialog.spinP0 = pt;
                            dialog.spinAngle = 0;
                            // The spin center is shown only for this drag, and only when the
                            // window shows spin centers and none is set. OnLeftButtonUp hides it
                            // again under the same condition.
                            if (scene.HostWindow.ShowSpinCenter && !scene.IsSpinCenterSet)
                            {
                                scene.SetSpinCenter(dialog.spinCenter, false);
                                scene.ShowSpinCenter(true, false);
                            }
                        }
                    }
                    if (dialog.spinDrag)
                    {
                        // The angle is measured in screen space between the vectors from the
                        // indicator center to the drag start and to the current pointer, clockwise
                        // as seen looking along -Z.
                        Point center = scene.GetCoordSysDlgCenter();
                        Vector vec0 = new Vector(dialog.spinP0.X - center.X, dialog.spinP0.Y - center.Y, 0);
                        Vector vec1 = new Vector(p.X - center.X, p.Y - center.Y, 0);
                        double angle;
                        if (Vector.TryGetAngleClockwiseViewedInDir(vec0, vec1, -Direction.DirZ, out angle))
                        {
                            // Shift snaps the angle to 5 degree steps. For example, 0.2 rad is
                            // 11.46 degrees; 11.46 / 5 = 2.29, and floor(2.29 + 0.5) = 2, giving
                            // 10 degrees, or 0.1745 rad.
                            if (ModifierKeyHelper.IsPressed(Keys.Shift))
                                angle = Math.Floor(angle / Math.PI * 180 / 5 + .5) * 5 / 180 * Math.PI;

                            // An unchanged angle leaves the projection alone, which avoids
                            // redundant scene updates.
                            if (dialog.spinAngle != angle)
                            {
                                dialog.spinAngle = angle;

                                Matrix matrix = Matrix.CreateRotationAboutAxis(dialog.spinLine, angle);
                                Matrix proj = dialog.oldProj * matrix;
                                // The product of rotation and projection may not be well formed,
                                // so its well-formed version is used instead.
                                if (!proj.IsWellFormed)
                                    proj = proj.WellFormed;
                                // Outside fly-through, the rotated scene box is measured in the
                                // new projection, and a translation by minus its center Z is
                                // composed in front. The scene depth stays put during the spin; an
                                // empty box gives z = 0.
                                if (!scene.FlyThrough)
                                {
                                    Box box = proj * dialog.sceneBox;
                                    double z = box.IsEmpty ? 0 : box.Center.Z;
                                    proj = Matrix.CreateTranslation(Point3D.Origin - new Point3D(0, 0, z)) * proj;
                                }
                                // The scene projection is set directly while dragging, and newProj
                                // keeps the latest value for the single command issued on release.
                                scene.Projection = dialog.newProj = proj;
                            }
                        }
                    }
                }
            }

            public override bool OnLeftButtonUp(Point pt)
            {
                // The base handler runs first. buttonDown is cleared on every path below, which
                // ends the press for ContainsPoint and OnMouseMove.
                bool ret = base.OnLeftButtonUp(pt);
                GraphicsScene scene = Scene;
                IInteractionWindow win = scene.HostWindow as IInteractionWindow;
                var dialog = Dialog;
                // With the view projection locked, the release only resets the drag state: no
                // command is executed and no snapping happens.
                if (win.IsViewProjectionLocked)
                {
                    dialog.buttonDown = null;
                    dialog.spinDrag = false;
                    return ret;
                }

                dialog.buttonDown = null;
                if (dialog.spinDrag)
                {
                    if (scene.HostWindow.ShowSpinCenter && !scene.IsSpinCenterSet)
                        scene.ShowSpinCenter(false, true);
                    // The whole spin becomes one command carrying the final projection; the
                    // intermediate projections set during the drag were direct assignments.
                    SetViewProjectionCommand.Execute(scene, dialog.newProj, false);
                    dialog.spinDrag = false;
                    return ret;
                }

                // A click without a drag re-tests the release point and acts on that region,
                // pivoting about the spin center chosen at press time.
                if (Scene.HitTestCoordSysDlg(pt, out dialog.hitTest))
                {
                    Matrix best = null;
                    Matrix proj = scene.Projection;
                    Point3D center = dialog.spinCenter;
                    {
                        // The rotate region turns the view by 90 degrees: clockwise with Shift,
                        // counterclockwise without.
                        if (dialog.hitTest == CoordSysDlgHitTest.Rotate)
                        {
                            if (ModifierKeyHelper.IsPressed(Keys.Shift))
                                best = scene.GetRotateViewProjection(center, ViewRotateMode.Clockwise90);
                            else
                                best = scene.GetRotateViewProjection(center, ViewRotateMode.CounterClockwise90);
                        }
                        else
                        {
                            // For each axis region: if the view does not already look along that
                            // axis, the view is turned onto the plane with that normal. If it
                            // already does, a named view is chosen, and if its rotation equals the
                            // current one its opposite view is used. Repeated clicks therefore
                            // alternate between the pair.
                            Direction viewDir = proj.Inverse.DirZ;
                            IDocumentSettings ds = DocumentSettings.GetDocumentSettings(win.EvalContext);
                            if (dialog.hitTest == CoordSysDlgHitTest.NegativeAxisX)
                            {
                                if (viewDir != -Direction.DirX)
                                {
                                    Plane plane = new Plane(Point3D.Origin, -Direction.DirX);
                                    best = scene.GetViewOntoPlaneProjection(center, plane);
                                }
                                else
                                {
                                    best = NamedProjectionView.LeftProjectionView.GetProjection(win);
                                    if (best.RotationElement == proj.RotationElement)
                                        best = NamedProjectionView.RightProjectionView.GetProjection(win);
                                    // Outside fly-through, the named view keeps only its rotation
                                    // and is pivoted about the spin center by
                                    // AdjustViewProjection.
                                    if (!scene.FlyThrough)
                                        best = AdjustViewProjection(best, center, proj);
                                }
                            }
                            else if (dialog.hitTest == CoordSysDlgHitTest.NegativeAxisY)
                            {
                                if (viewDir != -Direction.DirY)
                                {
                                    Plane plane = new Plane(Point3D.Origin, -Direction.DirY);
                                    best = scene.GetViewOntoPlaneProjection(center, plane);
                                }
                                else
                                {
                                    // The named pair depends on the document's TopViewDirection.
                                    // The switch has no default, so for any other value best stays
                                    // null and nothing is posted.
                                    switch (ds.TopViewDirection)
                                    {
                                        case TopViewDirection.Clockwise:
                                            best = NamedProjectionView.FrontProjectionView.GetProjection(win);
                                            if (best.RotationElement == proj.RotationElement)
                                                best = NamedProjectionView.BackProjectionView.GetProjection(win);
                                            break;
                                        case TopViewDirection.CounterClockwise:
                                            best = NamedProjectionView.BottomProjectionView.GetProjection(win);
                                            if (best.RotationElement == proj.RotationElement)
                                                best = NamedProjectionView.TopProjectionView.GetProjection(win);
                                            break;
                                        case TopViewDirection.Normal:
                                            best = NamedProjectionView.LeftProjectionView.GetProjection(win);
                                            if (best.RotationElement == proj.RotationElement)
                                                best = NamedProjectionView.RightProjectionView.GetProjection(win);
                                            break;
                                    }
                                    if (!scene.FlyThrough)
                                        best = AdjustViewProjection(best, center, proj);
                                }
                            }
                            else if (dialog.hitTest == CoordSysDlgHitTest.NegativeAxisZ)
                            {
                                if (viewDir != -Direction.DirZ)
                                {
                                    Plane plane = new Plane(Point3D.Origin, -Direction.DirZ);
                                    best = scene.GetViewOntoPlaneProjection(center, plane);
                                }
                                else
                                {
                                    switch (ds.TopViewDirection)
                                    {
                                        case TopViewDirection.Clockwise:
                                            best = NamedProjectionView.BottomProjectionView.GetProjection(win);
                                            if (best.RotationElement == proj.RotationElement)
                                                best = NamedProjectionView.TopProjectionView.GetProjection(win);
                                            break;
                                        case TopViewDirection.CounterClockwise:
                                            best = NamedProjectionView.BackProjectionView.GetProjection(win);
                                            if (best.RotationElement == proj.RotationElement)
                                                best = NamedProjectionView.FrontProjectionView.GetProjection(win);
                                            break;
                                        case TopViewDirection.Normal:
                                            best = NamedProjectionView.LeftProjectionView.GetProjection(win);
                                            if (best.RotationElement == proj.RotationElement)
                                                best = NamedProjectionView.RightProjectionView.GetProjection(win);
                                            break;
                                    }
                                    if (!scene.FlyThrough)
                                        best = AdjustViewProjection(best, center, proj);
                                }
                            }
                            else if (dialog.hitTest == CoordSysDlgHitTest.PositiveAxisX)
                            {
                                if (viewDir != Direction.DirX)
                                {
                                    Plane plane = new Plane(Point3D.Origin, Direction.DirX);
                                    best = scene.GetViewOntoPlaneProjection(center, plane);
                                }
                                else
                                {
                                    best = NamedProjectionView.RightProjectionView.GetProjection(win);
                                    if (best.RotationElement == proj.RotationElement)
                                        best = NamedProjectionView.LeftProjectionView.GetProjection(win);
                                    if (!scene.FlyThrough)
                                        best = AdjustViewProjection(best, center, proj);
                                }
                            }
                            else if (dialog.hitTest == CoordSysDlgHitTest.PositiveAxisY)
                            {
                                if (viewDir != Direction.DirY)
                                {
                                    Plane plane = new Plane(Point3D.Origin, Direction.DirY);
                                    best = scene.GetViewOntoPlaneProjection(center, plane);
                                }
                                else
                                {
                                    // For the positive Y and Z axes, only Clockwise is tested;
                                    // every other TopViewDirection value takes the else branch.
                                    if (ds.TopViewDirection == TopViewDirection.Clockwise)
                                    {
                                        best = NamedProjectionView.BackProjectionView.GetProjection(win);
                                        if (best.RotationElement == proj.RotationElement)
                                            best = NamedProjectionView.FrontProjectionView.GetProjection(win);
                                    }
                                    else
                                    {
                                        best = NamedProjectionView.TopProjectionView.GetProjection(win);
                                        if (best.RotationElement == proj.RotationElement)
                                            best = NamedProjectionView.BottomProjectionView.GetProjection(win);
                                    }
                                    if (!scene.FlyThrough)
                                        best = AdjustViewProjection(best, center, proj);
                                }
                            }
                            else if (dialog.hitTest == CoordSysDlgHitTest.PositiveAxisZ)
                            {
                                if (viewDir != Direction.DirZ)
                                {
                                    Plane plane = new Plane(Point3D.Origin, Direction.DirZ);
                                    best = scene.GetViewOntoPlaneProjection(center, plane);
                                }
                                else
                                {
                                    if (ds.TopViewDirection == TopViewDirection.Clockwise)
                                    {
                                        best = NamedProjectionView.TopProjectionView.GetProjection(win);
                                        if (best.RotationElement == proj.RotationElement)
                                            best = NamedProjectionView.BottomProjectionView.GetProjection(win);
                                    }
                                    else
                                    {
                                        best = NamedProjectionView.FrontProjectionView.GetProjection(win);
                                        if (best.RotationElement == proj.RotationElement)
                                            best = NamedProjectionView.BackProjectionView.GetProjection(win);
                                    }
                                    if (!scene.FlyThrough)
                                        best = AdjustViewProjection(best, center, proj);
                                }
                            }
                        }
                    }

                    // best is null for regions not handled above, such as Inside, in which case
                    // the click changes nothing.
                    if (best != null)
                        PostViewProjectionCommand(scene, best, center);
                }

                return ret;
            }

            /// <summary>
            /// Computes the relative transform from the current projection to the target and keeps
            /// only its rotation. It places that rotation between translations by center minus
            /// origin and origin minus center, so it pivots about center, then applies it to the
            /// current projection. The target's own translation is discarded.
            /// </summary>
            private static Matrix AdjustViewProjection(Matrix proj, Point3D center, Matrix sceneProj)
            {
                proj = sceneProj.Inverse * proj;
                proj = sceneProj * (Matrix.CreateTranslation(center - Point3D.Origin) * proj.RotationElement * Matrix.CreateTranslation(Point3D.Origin - center));
                return proj;
            }

            /// <summary>
            /// The command is queued through BeginInvoke rather than executed here, so it runs
            /// after this mouse-up handling has returned.
            /// </summary>
            private void PostViewProjectionCommand(GraphicsScene scene, Matrix proj, Point3D center)
            {
                scene.BeginInvoke(new Task(delegate()
                {
                    SetViewProjectionCommand.Execute(scene, proj, center, false, true);
                }));
            }
        }

        /// <summary>
        /// The press point, replaced by the drag start point once the 3 pixel threshold is passed.
        /// </summary>
        internal Point spinP0;
        /// <summary>
        /// True from the moment the threshold is passed until release; while true, only buttonDown
        /// claims mouse points.
        /// </summary>
        internal bool spinDrag;
        internal Line spinLine;
        /// <summary>
        /// The projection at the press; every spin step rotates this matrix.
        /// </summary>
        internal Matrix oldProj;
        /// <summary>
        /// The latest spin projection, committed as a command on release.
        /// </summary>
        internal Matrix newProj;
        /// <summary>
        /// The pivot chosen at press time, used both for spinning and for snapping on click.
        /// </summary>
        internal Point3D spinCenter;
        internal Box sceneBox;
        /// <summary>
        /// The region from the most recent hit test, written by the button; lastTest is the region
        /// Invalidate last redrew for.
        /// </summary>
        internal CoordSysDlgHitTest hitTest = CoordSysDlgHitTest.None;
        internal CoordSysDlgHitTest lastTest = CoordSysDlgHitTest.None;
        internal XYZButton buttonDown;
        /// <summary>
        /// The last applied spin angle in radians, reset to 0 when a drag starts.
        /// </summary>
        internal double spinAngle;
    }
}
