/*
 * Draws a move gizmo and hit-tests it at a fixed screen size, and draws three optional debug
 * overlays for the current selection. DrawMoveGizmo and HitTestMoveGizmo share one sequence. Each
 * saves the scene's camera and transform fields, then sets up an orthographic frame with unit zoom
 * and world scale. It builds the gizmo's orientation and scale from center, dir and perp, does its
 * drawing or ray testing, and restores every saved field before SetupRenderMatrices runs again.
 * Both rely on the shared vertex arrays axisLines, circleLines, upToLines, rulerLines,
 * rulerLines2, mirrorLines and mirrorLines2, and the draw path also uses the ring mesh built by
 * LoadMoveGizmoRing. The debug methods each check an Options flag first and then draw selected
 * bounding boxes, face normals or offset face pairs.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Sketch;
using Microsoft.Win32;
using DxWrapper;
using Matrix = OblaLio.Geometry.Matrix;
using Box = OblaLio.Geometry.Box;

namespace OblaLio.UserInterface

{
    /// <summary>Abstract base class for graphic scenes.</summary>
    public abstract partial class GraphicsScene : ISpinnable, IHasVisualOverrideProvider, IGraphics, IHasCursorRay, ICustomSelection, WpfInterop, INotifyDisposed, IDisposable
    {
        /// <summary>
        /// Renders the gizmo in two passes. The first pass uses the depth state chosen at the first
        /// SetDepthState call and fainter, thicker strokes. The second pass uses DepthState2,
        /// unless forceDisableDepth is set, with stronger colours and thin black outlines. The
        /// colour goes to DarkOrange when isSpecialResults is set and to Cyan otherwise. When
        /// selected, the ring mesh (Disk mode) or the mirror and ruler bars (other modes) are
        /// added, and the bar matching hitTest is drawn in the stronger orange tone.
        /// </summary>
        public void DrawMoveGizmo(MinimalMoveGizmoMode mode, bool highlighted, bool selected, HandleHitTest hitTest, Point3D center, Direction dir, Direction perp, double scale = 1.0, bool isSpecialResults = false, bool forceDisableDepth = false)
        {
            // Center goes through Project under the scene's own transforms here and through
            // Unproject under the temporary ones below, which carries its position from one frame
            // into the other.
            Project(ref center);
            // Every field saved from here on is written back at the end of the method in the same
            // form, so the caller's camera and projection are left as they were.
            Point3D tmpCameraPosition = cameraPosition;
            Point3D tmpCameraTarget = cameraTarget;
            Direction tmpCammeraDirection = cameraDirection;
            float tmpNearPlane = nearPlane;
            float tmpFarPlane = farPlane;
            Transform4 tmpTransWorld = this.transWorld;
            Transform4 tmpTransWorldInv = this.transWorldInv;
            Matrix tmpProjection = this.projection;
            Matrix tmpWorldProjection = this.worldProjection;
            Transform4 tmpTransCam = this.transCam;
            Transform4 tmpTransView = this.transView;
            Transform4 tmpTransProj = this.transProj;
            Transform4 tmpTransViewProj = this.transViewProj;
            Transform4 tmpTransViewProjInv = this.transViewProjInv;
            Transform4 tmpTransViewProjScreen = this.transViewProjScreen;
            double tmpPixelSize = this.pixelSize;
            double tmpZoom = zoom;
            double tmpWorldScale = worldScale;
            // Unit zoom and world scale, together with the rotation-only projection below, keep
            // the gizmo's size independent of how far the scene is zoomed.
            zoom = worldScale = 1.0;
            worldProjection = projection = projection.RotationElement;
            transWorld = Transform4.Identity;
            transWorldInv = Transform4.Identity;
            Transform4 trans = new Transform4(worldProjection);
            // The temporary camera looks from the current camera position toward the origin, with
            // an orthographic projection over the normalized viewport size.
            transCam = Transform4.LookAtRH(cameraPosition, Point3D.Origin, cameraUp);
            transView = trans * transCam;
            transProj = Transform4.OrthoRH(normalizedWidth, normalizedHeight, nearPlane, farPlane);
            TransformViewProj = transView * transProj;
            // Measured in the temporary frame, so the scale factor below turns gizmo units into a
            // fixed number of screen pixels.
            pixelSize = GetPixelSizeAtOrigin();

            SetupRenderMatrices();
            // The scene matrices must be rebuilt before Unproject so that center is mapped through
            // the temporary frame.
            Unproject(ref center);

            // The gizmo model's X axis is turned onto dir, then spun about its own X axis until
            // its Y axis points along perp.
            Matrix move = Matrix.CreateTranslation(center - Point3D.Origin);
            Matrix matrix0 = Matrix.Identity;
            // The cross product with X is zero only when dir is parallel or anti-parallel to X,
            // and then no unique rotation axis exists.
            Direction norm = Direction.Cross(dir, Direction.DirX);
            double angle;
            double dot = Vector.Dot(dir, Direction.DirX);
            if (norm.IsZero)
            {
                // For a dir opposite to X the case is settled with a half turn about X. For a dir
                // along X no turn is needed.
                if (dot < 0.0)
                    matrix0 = Matrix.CreateRotationAboutPoint(center, Direction.DirX, Math.PI);
                else
                    matrix0 = Matrix.Identity;
            }
            else
            {
                // 2π − acos(dot) is the same turn as −acos(dot) about dir × X. For example, with
                // dir = Y the axis is −Z and the angle is 3π/2.
                angle = 2.0 * Math.PI - AngleHelper.Acos(dot);
                matrix0 = Matrix.CreateRotationAboutPoint(center, norm, angle);
            }
            // These are the model's Y and Z axes after the first rotation. The angle of perp from
            // the rotated Y gets its sign from perp's component along the rotated Z. For example,
            // a perp equal to the rotated Z gives dot = 0 and dot2 = 1, so the angle is +π/2.
            Direction axisX = matrix0 * Direction.DirY;
            Direction axisY = matrix0 * Direction.DirZ;
            dot = Vector.Dot(perp, axisX);
            double dot2 = Vector.Dot(perp, axisY);
            angle = AngleHelper.Acos(dot);
            if (dot2 < 0.0)
                angle = -angle;
            if (angle != 0.0)
                matrix0 *= Matrix.CreateRotationAboutPoint(center, Direction.DirX, angle);
            // One gizmo unit spans 15000 × scale screen pixels, because pixelSize is the world
            // length of one pixel in the temporary frame.
            Matrix scaling = matrix0 * move * Matrix.CreateScale(pixelSize * 1000.0 * 15.0 * scale);

            // The inverse of the same matrix is passed with the world transform. PopTransform near
            // the end undoes this push.
            PushTransform();
            var dev = Gx.Device;
            Transform4 worldTransform = new Transform4(scaling);
            Matrix4 worldMatrix = worldTransform.Matrix4();
            worldTransform = new Transform4(scaling.Inverse);
            dev.SetWorldTransform(worldMatrix, worldTransform.Matrix4());
            Vector3[] lines = null;
            // Only the Axis and Disk modes choose a base shape here, either the axis strokes or
            // the circle strokes.
            if (mode == MinimalMoveGizmoMode.Axis)
                lines = axisLines;
            else if (mode == MinimalMoveGizmoMode.Disk)
                lines = circleLines;

            // The active tool is cast to IHandleSite without a check. The flag only affects the
            // second pass, where it keeps an idle gizmo faint while the tool has a focused or
            // selected handle.
            bool drawConnectorArrow = ((IHandleSite)hostWindow.ActiveTool).FocusedHandle != null
                || ((IHandleSite)hostWindow.ActiveTool).SelectedHandle != null;

            int transparency, outlineTransparency;
            float diskWidth, outlineWidth;

            // Alpha 250 for an active gizmo against 50 for an idle one. Widths are negative values
            // passed straight to DrawThickLines, and a larger magnitude is thicker, so −6 is
            // thicker than −4.5.
            if (highlighted || selected)
            {
                transparency = 250;
                outlineTransparency = 250;
            }
            else
            {
                transparency = 50;
                outlineTransparency = 50;
            }

            if (highlighted || selected)
            {
                diskWidth = -6.0f;
                outlineWidth = -2.0f;
            }
            else
            {
                diskWidth = -4.5f;
                outlineWidth = -2.0f;
            }

            // Keeps the previous depth state, which is restored just before PopTransform.
            int stateIndex = Gx.Device.SetDepthState(Device.DepthState0);

            if (selected == true)
            {
                // The ring fill is a triangle list copied vertex by vertex from ring.shading into
                // the dynamic position-normal buffer. Flat shading is used, and the previous
                // program is reinstated afterwards.
                if (mode == MinimalMoveGizmoMode.Disk)
                {

                    var program1 = Gx.Device.SetProgram(Device.ShaderBodyFlat);
                    ColorValue diskColor = (isSpecialResults) ? ColorValue.FromArgb(highlighted ? 90 : 60, 255, 160, 40) : ColorValue.FromArgb(highlighted ? 90 : 60, 255, 191, 135);

                    var material = new Material { Diffuse = diskColor, Ambient = diskColor };
                    Gx.Device.SetMaterial(material);

                    Gx.Device.BeginProgram();
                    int count = ring.shading.Length;
                    GraphicsBufferPositionNormal ptr = Gx.Device.DynamicPositionNormal;
                    Gx.Device.Dynamic.Lock(count, ptr);
                    for (int i = 0; i < count; ++i)
                        ptr[i] = ring.shading[i];
                    Gx.Device.Dynamic.Unlock();
                    Gx.Device.SetVertexBuffer(0, Gx.Device.Dynamic, 0, CustomVertex.PositionNormal.StrideSize);
                    Gx.Device.DrawPrimitives(PrimitiveType.TriangleList, 0, count);
                    Gx.Device.EndProgram();

                    Gx.Device.SetProgram(program1);
                }
                else // line
                {
                    // MoveToOtherAxis brightens the mirror bars and Offset brightens the ruler
                    // bars. The other bars keep the paler tone.
                    Gx.Device.BeginThickLine(true, false, false);

                    Color col2;
                    if (hitTest == HandleHitTest.MoveToOtherAxis)
                        col2 = (isSpecialResults) ? Color.FromArgb(outlineTransparency, 255, 160, 40) : Color.FromArgb(outlineTransparency, 255, 191, 135);
                    else
                        col2 = (isSpecialResults) ? Color.FromArgb(outlineTransparency, 255, 180, 175) : Color.FromArgb(outlineTransparency, 255, 225, 198);

                    Gx.Device.DrawThickLines(mirrorLines, diskWidth, col2, 0, 1);
                    Gx.Device.DrawThickLines(mirrorLines2, diskWidth, col2, 0, 1);

                    if (hitTest == HandleHitTest.Offset)
                        col2 = (isSpecialResults) ? Color.FromArgb(outlineTransparency, 255, 160, 40) : Color.FromArgb(outlineTransparency, 255, 191, 135);
                    else
                        col2 = (isSpecialResults) ? Color.FromArgb(outlineTransparency, 255, 180, 175) : Color.FromArgb(outlineTransparency, 255, 225, 198);

                    Gx.Device.DrawThickLines(rulerLines, diskWidth, col2, 0, 1);
                    Gx.Device.DrawThickLines(rulerLines2, diskWidth, col2, 0, 1);

                    Gx.Device.EndThickLine();
                }
            }

            Color col = (isSpecialResults) ? Color.FromArgb(transparency, Color.DarkOrange) : Color.FromArgb(transparency, Color.Cyan);
            Color col3 = Color.FromArgb(outlineTransparency, Color.Black);

            Gx.Device.BeginThickLine(true, false, false);
            // Thicken only the linear component when it is the hit part of the handle
            float arrowWidth = diskWidth;
            // Thickens the main strokes only when the gizmo is both selected and highlighted and
            // the hit part is Translate. For example, −6 becomes −9.
            if (selected && highlighted && hitTest == HandleHitTest.Translate)
                arrowWidth *= 1.5f;
            Gx.Device.DrawThickLines(lines, arrowWidth, col, 0, 1);

            // The up-to strokes exist only in Line mode with the gizmo selected. They thicken when
            // the hit part is Orient.
            if (mode == MinimalMoveGizmoMode.Line && selected)
            {
                arrowWidth = hitTest == HandleHitTest.Orient ? diskWidth * 1.5f : diskWidth;
                Gx.Device.DrawThickLines(upToLines, arrowWidth, col, 0, 1);
            }

            Gx.Device.EndThickLine();

            // An active gizmo, or any gizmo while the tool has no focused or selected handle, gets
            // alpha 240 and outline alpha 150. An idle gizmo whose tool does have a handle keeps
            // 50 and 50 from the first pass.
            if ((highlighted || selected) || !drawConnectorArrow)
            {
                transparency = 240;
                outlineTransparency = 150;
            }

            // The second pass draws thinner strokes: −5 or −3, with a −1 outline.
            if (highlighted || selected)
            {
                diskWidth = -5.0f;
                outlineWidth = -1.0f;
            }
            else
            {
                diskWidth = -3f;
                outlineWidth = -1.0f;
            }

            col = (isSpecialResults) ? Color.FromArgb(transparency, Color.DarkOrange) : Color.FromArgb(transparency, Color.Cyan);
            col3 = Color.FromArgb(outlineTransparency, Color.Black);
            // With forceDisableDepth the second pass keeps the first pass's depth state.
            Gx.Device.SetDepthState(forceDisableDepth ? Device.DepthState0 : Device.DepthState2);

            // Same ring fill as the first pass but denser, with alpha 80 or 120 instead of 60 or
            // 90. In other modes only black outlines of the bars are drawn here, because their
            // coloured strokes came from the first pass.
            if (selected == true)
            {
                if (mode == MinimalMoveGizmoMode.Disk)
                {

                    var program1 = Gx.Device.SetProgram(Device.ShaderBodyFlat);
                    ColorValue col2 = (isSpecialResults) ? ColorValue.FromArgb(highlighted ? 120 : 80, 255, 160, 40) : ColorValue.FromArgb(highlighted ? 120 : 80, 255, 191, 135);

                    var material = new Material { Diffuse = col2, Ambient = col2 };
                    Gx.Device.SetMaterial(material);

                    Gx.Device.BeginProgram();
                    int count = ring.shading.Length;
                    GraphicsBufferPositionNormal ptr = Gx.Device.DynamicPositionNormal;
                    Gx.Device.Dynamic.Lock(count, ptr);
                    for (int i = 0; i < count; ++i)
                        ptr[i] = ring.shading[i];
                    Gx.Device.Dynamic.Unlock();
                    Gx.Device.SetVertexBuffer(0, Gx.Device.Dynamic, 0, CustomVertex.PositionNormal.StrideSize);
                    Gx.Device.DrawPrimitives(PrimitiveType.TriangleList, 0, count);
                    Gx.Device.EndProgram();

                    Gx.Device.SetProgram(program1);
                }
                else
                {
                    Gx.Device.BeginThickLine(true, false, false);
                    Gx.Device.DrawThickLines(mirrorLines, outlineWidth, col3, 0, 1);
                    Gx.Device.DrawThickLines(mirrorLines2, outlineWidth, col3, 0, 1);
                    Gx.Device.DrawThickLines(rulerLines, outlineWidth, col3, 0, 1);
                    Gx.Device.DrawThickLines(rulerLines2, outlineWidth, col3, 0, 1);
                    Gx.Device.DrawThickLines(upToLines, outlineWidth, col3, 0, 1);
                    Gx.Device.EndThickLine();
                }
            }

            Gx.Device.BeginThickLine(true, false, false);

            Gx.Device.DrawThickLines(lines, diskWidth, col, 0, 1);

            if (mode == MinimalMoveGizmoMode.Line && selected)
            {
                Gx.Device.DrawThickLines(upToLines, diskWidth, col, 0, 1);
            }

            // Flushing between the coloured strokes and the black outlines submits them as
            // separate batches within one thick-line session.
            Gx.Device.FlushThickLine();

            Gx.Device.DrawThickLines(lines, outlineWidth, col3, 0, 1);
            if (mode == MinimalMoveGizmoMode.Line && selected)
            {
                Gx.Device.DrawThickLines(upToLines, outlineWidth, col3, 0, 1);
            }

            Gx.Device.EndThickLine();

            // The depth state returns to the value saved before the first pass, which does not
            // depend on forceDisableDepth.
            Gx.Device.SetDepthState(stateIndex);
            PopTransform();

            cameraPosition = tmpCameraPosition;
            cameraTarget = tmpCameraTarget;
            cameraDirection = tmpCammeraDirection;
            nearPlane = tmpNearPlane;
            farPlane = tmpFarPlane;
            projection = tmpProjection;
            transWorld = tmpTransWorld;
            transWorldInv = tmpTransWorldInv;
            worldProjection = tmpWorldProjection;
            transCam = tmpTransCam;
            transView = tmpTransView;
            transProj = tmpTransProj;
            transViewProj = tmpTransViewProj;
            transViewProjScreen = tmpTransViewProjScreen;
            transViewProjInv = tmpTransViewProjInv;
            pixelSize = tmpPixelSize;
            zoom = tmpZoom;
            worldScale = tmpWorldScale;
            // Rebuilds the render matrices from the restored fields so later drawing uses the
            // scene's real camera again.
            SetupRenderMatrices();
        }

        /// <summary>
        /// Returns which gizmo part lies under cursorPoint. It builds the same temporary frame and
        /// gizmo matrix as DrawMoveGizmo, so the test matches what was drawn with the same
        /// arguments. The axis strokes are tested in every mode. The up-to, ruler and mirror bars
        /// are tested only when selected and nothing else was hit. On a hit, hitPoint is converted
        /// back into the scene's own frame. On a miss, hitPoint holds whatever the last
        /// SelectSegment call wrote, or the origin if no segment was tested.
        /// </summary>
        public HandleHitTest HitTestMoveGizmo(Point cursorPoint, MinimalMoveGizmoMode mode, bool selected, Point3D center, Direction dir, Direction perp, out Point3D hitPoint, double scale = 1.0)
        {
            Project(ref center);
            Point3D tmpCameraPosition = cameraPosition;
            Point3D tmpCameraTarget = cameraTarget;
            Direction tmpCammeraDirection = cameraDirection;
            float tmpNearPlane = nearPlane;
            float tmpFarPlane = farPlane;
            Transform4 tmpTransWorld = this.transWorld;
            Transform4 tmpTransWorldInv = this.transWorldInv;
            Matrix tmpProjection = this.projection;
            Matrix tmpWorldProjection = this.worldProjection;
            Transform4 tmpTransCam = this.transCam;
            Transform4 tmpTransView = this.transView;
            Transform4 tmpTransProj = this.transProj;
            Transform4 tmpTransViewProj = this.transViewProj;
            Transform4 tmpTransViewProjInv = this.transViewProjInv;
            Transform4 tmpTransViewProjScreen = this.transViewProjScreen;
            double tmpPixelSize = this.pixelSize;
            double tmpZoom = zoom;
            double tmpWorldScale = worldScale;
            zoom = worldScale = 1.0;
            worldProjection = projection = projection.RotationElement;
            transWorld = Transform4.Identity;
            transWorldInv = Transform4.Identity;
            Transform4 trans = new Transform4(worldProjection);
            transCam = Transform4.LookAtRH(cameraPosition, Point3D.Origin, cameraUp);
            transView = trans * transCam;
            transProj = Transform4.OrthoRH(normalizedWidth, normalizedHeight, nearPlane, farPlane);
            TransformViewProj = transView * transProj;
            pixelSize = GetPixelSizeAtOrigin();
            SetupRenderMatrices();
            Unproject(ref center);
            Matrix matrix0;
            Matrix move = Matrix.CreateTranslation(center - Point3D.Origin);
            Direction norm = Direction.Cross(dir, Direction.DirX);
            double angle;
            double dot = Vector.Dot(dir, Direction.DirX);
            if (norm.IsZero)
            {
                if (dot < 0.0)
                    matrix0 = Matrix.CreateRotationAboutPoint(center, Direction.DirX, Math.PI);
                else
                    matrix0 = Matrix.Identity;
            }
            else
            {
                angle = 2.0 * Math.PI - AngleHelper.Acos(dot);
                matrix0 = Matrix.CreateRotationAboutPoint(center, norm, angle);
            }
            Direction axisX = matrix0 * Direction.DirY;
            Direction axisY = matrix0 * Direction.DirZ;
            dot = Vector.Dot(perp, axisX);
            double dot2 = Vector.Dot(perp, axisY);
            angle = AngleHelper.Acos(dot);
            if (dot2 < 0.0)
                angle = -angle;
            if (angle != 0.0)
                matrix0 *= Matrix.CreateRotationAboutPoint(center, Direction.DirX, angle);
            Matrix scaling = matrix0 * move * Matrix.CreateScale(pixelSize * 1000.0 * 15.0 * scale);

            // The cursor ray goes into gizmo model space through the inverse gizmo matrix, so the
            // vertex arrays can be tested without transforming them.
            var cursorRay = ((ICursorRay)new CursorRay(this, cursorPoint.X, cursorPoint.Y, false)).CreateTransformedCopy(scaling.Inverse);
            HandleHitTest hit = HandleHitTest.None;
            hitPoint = Point3D.Origin;
            // The tolerance is (10 × pixelSize)², compared in gizmo model coordinates after the
            // inverse transform.
            double distSquared = pixelSize * 10.0;
            distSquared *= distSquared;
            // Vertices are read in pairs, with the extra increment inside the loop, so each
            // segment is [i, i+1]. A trailing odd vertex is never tested.
            for (int i = 0; i < axisLines.Length - 1; i++)
            {
                Point3D p1 = new Point3D(axisLines[i].X, axisLines[i].Y, axisLines[i].Z);
                i++;
                Point3D p2 = new Point3D(axisLines[i].X, axisLines[i].Y, axisLines[i].Z);
                if (CurveHelper.SelectSegment(cursorRay.Ray.Origin, cursorRay.Ray.Direction, distSquared, p1, p2, out hitPoint))
                {
                    hit = HandleHitTest.Translate;
                    break;
                }
            }

            // Axis strokes take priority, so a cursor over both an axis stroke and a bar reports
            // Translate.
            if (hit == HandleHitTest.None & selected)
            {
                // The two arrays run in parallel and in priority order: upToLines maps to Orient,
                // both ruler arrays map to Offset, and both mirror arrays map to MoveToOtherAxis.
                // The first hit wins.
                Vector3[][] linesList = { upToLines, rulerLines, rulerLines2, mirrorLines, mirrorLines2 };
                HandleHitTest[] hitTestsList = { HandleHitTest.Orient, HandleHitTest.Offset, HandleHitTest.Offset, HandleHitTest.MoveToOtherAxis, HandleHitTest.MoveToOtherAxis };
                for (int lineGroupIndex=0; lineGroupIndex < linesList.Length; lineGroupIndex++)
                {
                    Vector3[] currentLines = linesList[lineGroupIndex];
                    for (int lineIndex = 0; lineIndex < currentLines.Length-1; lineIndex++)
                    {
                        Point3D p1 = new Point3D(currentLines[lineIndex].X, currentLines[lineIndex].Y, currentLines[lineIndex].Z);
                        lineIndex++;
                        Point3D p2 = new Point3D(currentLines[lineIndex].X, currentLines[lineIndex].Y, currentLines[lineIndex].Z);
                        if (CurveHelper.SelectSegment(cursorRay.Ray.Origin, cursorRay.Ray.Direction, distSquared, p1, p2, out hitPoint))
                        {
                            hit = hitTestsList[lineGroupIndex];
                            break;
                        }
                    }

                    if (hit != HandleHitTest.None)
                    {
                        break;
                    }
                }
            }

            // The hit point goes through Project while the temporary frame is still active, and
            // through Unproject only after the scene fields are restored, carrying it into the
            // scene's real frame.
            if (hit != HandleHitTest.None)
                Project(ref hitPoint);

            cameraPosition = tmpCameraPosition;
            cameraTarget = tmpCameraTarget;
            cameraDirection = tmpCammeraDirection;
            nearPlane = tmpNearPlane;
            farPlane = tmpFarPlane;
            projection = tmpProjection;
            transWorld = tmpTransWorld;
            transWorldInv = tmpTransWorldInv;
            worldProjection = tmpWorldProjection;
            transCam = tmpTransCam;
            transView = tmpTransView;
            transProj = tmpTransProj;
            transViewProj = tmpTransViewProj;
            transViewProjScreen = tmpTransViewProjScreen;
            transViewProjInv = tmpTransViewProjInv;
            pixelSize = tmpPixelSize;
            zoom = tmpZoom;
            worldScale = tmpWorldScale;
            SetupRenderMatrices();

            if (hit != HandleHitTest.None)
                Unproject(ref hitPoint);

            return hit;
        }

        /// <summary>
        /// Reads the ring mesh from the embedded "ring" resource. The data is an Int32 vertex count
        /// followed by that many records of six singles, a position then a normal.
        /// </summary>
        private static MoveGizmoRing LoadMoveGizmoRing()
        {
            MoveGizmoRing result = new MoveGizmoRing();
            BinDataReader reader = new BinDataReader(global::OblaLio.Properties.Resources.ring);
            int length = reader.ReadInt32();
            result.shading = new CustomVertex.PositionNormal[length];
            for (int i = 0; i < length; ++i)
            {
                float x = reader.ReadSingle(), y = reader.ReadSingle(), z = reader.ReadSingle();
                float nx = reader.ReadSingle(), ny = reader.ReadSingle(), nz = reader.ReadSingle();
                result.shading[i] = new CustomVertex.PositionNormal(x, y, z, nx, ny, nz);
            }
            return result;
        }

        /// <summary>
        /// Rounds half away from zero, since the int cast truncates toward zero. For example, 2.5
        /// gives 3, −2.5 gives −3, and −2.4 gives (int)(−2.9) = −2.
        /// </summary>
        private static int Round(float value)
        {
            if (value < 0.0f)
                return (int)(value - 0.5f);
            return (int)(value + 0.5f);
        }

        /// <summary>
        /// When DebugShowBoundingBox is on, unites the boxes of all selected items into one box and
        /// draws its edges twice, faint with DepthState0 and stronger with DepthState2. It also
        /// marks the centres of tiny faces with small quads.
        /// </summary>
        private void DebugDrawBoundingBox(IDictionary<Type, SelectedByEvalType> items)
        {
            if (Options.Default.DebugShowBoundingBox)
            {
                List<Point3D> midPoints = new List<Point3D>();
                Box boundingBox = Box.Empty;
                foreach (SelectedByEvalType selectedByEvalType in items.Values)
                {
                    foreach (KeyValuePair<IEvaluation, SelectionType> keyValuePair in selectedByEvalType)
                    {
                        if ((keyValuePair.Value & SelectionType.Selected) != SelectionType.None)
                        {
                            // A sketch curve with a beam display contributes the beam's body box
                            // and skips the IBounded path through continue.
                            if (keyValuePair.Key is ISketchCurve sketchCurve)
                            {
                                IBeam beamForSegment = BeamReferenceHelper.GetBeamForSegment(sketchCurve);
                                if (beamForSegment != null)
                                {
                                    BeamDisplay beamDisplay;
                                    if (GraphicsSceneContext.TryGetBeamDisplay(beamForSegment, out beamDisplay))
                                    {
                                        boundingBox = Box.Unite(boundingBox, beamDisplay.BodyBox);
                                        continue;
                                    }
                                }
                            }
                            IBounded bounded = keyValuePair.Key as IBounded;
                            if (bounded != null)
                            {
                                boundingBox = Box.Unite(boundingBox, bounded.GetBoundingBox(Matrix.Identity));
                                // Faces of a selected body whose mesh box is under three pixels
                                // across are collected. Their centres are marked so they stay
                                // visible.
                                INominalBody nominalBody = bounded as INominalBody;
                                IBodyDisplay bodyDisplay;
                                if (nominalBody != null && GraphicsSceneContext.TryGetPrimaryBodyDisplay(nominalBody, out bodyDisplay))
                                {
                                    foreach (FaceInfo faceInfo in bodyDisplay.PerFaceInfo.Values)
                                    {
                                        if (((FaceInfoInternal)faceInfo).FacetsVerticesCount > 0)
                                        {
                                            Box meshBox = ((FaceInfoInternal)faceInfo).MeshBox;
                                            if (meshBox.Diameter < this.PixelSize * 3.0)
                                                midPoints.Add(meshBox.Center);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Nothing selected, or nothing bounded, leaves the box empty and nothing is drawn.
                if (boundingBox.IsEmpty)
                    return;
                Color macroColor = Color.FromArgb(100, Color.Blue);
                Color baloonColor = Color.FromArgb(60, Color.Blue);
                Vector3[] directX = ConvertPosition.ArrayToDirectX(boundingBox.EdgePolyline);
                // The previous depth and blend states are kept and restored at the end.
                int depthStencil = Gx.Device.SetDepthState(Device.DepthState0);
                int blendState = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
                using (CustomLine.Pen pen = new CustomLine.Pen(customLine, 1f, -1, 1f, false))
                    customLine.Draw(directX, baloonColor);
                if (midPoints.Count > 0)
                {
                    // Each point needs six vertices, two triangles sharing corners 0 and 2. The
                    // batch size is the dynamic buffer size rounded down to a multiple of 6. For
                    // example, DynamicSize 1000 with 200 points gives size 996 and remaining 1200.
                    // The first batch draws 996 vertices, and the second locks and draws the other
                    // 204.
                    int remaining = midPoints.Count * 6;
                    int size = Gx.Device.DynamicSize / 6 * 6;
                    int length = remaining;
                    if (length > size)
                        length = size;
                    var program = Gx.Device.SetProgram(Device.ShaderQuadColored);
                    Gx.Device.SetQuadSize(new Vector2(3.0f, 3.0f));
                    var texture = Gx.Device.SetTexture(0, GraphicsSceneContext.Sphere16);
                    Gx.Device.BeginProgram();
                    GraphicsBufferPositionColoredIndexed ptr = Gx.Device.DynamicPositionColoredIndexed;
                    Gx.Device.Dynamic.Lock(length, ptr);
                    int argb = Color.Blue.ToArgb();
                    int index = 0;
                    for (int i = 0; i < midPoints.Count; ++i)
                    {
                        // The third vertex field is the quad corner index (0 to 3), so all six
                        // vertices share the point's position.
                        ptr[index++] = new CustomVertex.PositionColoredIndexed(midPoints[i], argb, 0.0f);
                        ptr[index++] = new CustomVertex.PositionColoredIndexed(midPoints[i], argb, 1f);
                        ptr[index++] = new CustomVertex.PositionColoredIndexed(midPoints[i], argb, 2f);
                        ptr[index++] = new CustomVertex.PositionColoredIndexed(midPoints[i], argb, 2f);
                        ptr[index++] = new CustomVertex.PositionColoredIndexed(midPoints[i], argb, 3f);
                        ptr[index++] = new CustomVertex.PositionColoredIndexed(midPoints[i], argb, 0.0f);
                        // A full batch is drawn and the buffer is re-locked only if vertices
                        // remain. The last batch always ends exactly at length, so no vertices are
                        // left undrawn after the loop.
                        if (index >= length)
                        {
                            Gx.Device.Dynamic.Unlock();
                            Gx.Device.SetVertexBuffer(0, Gx.Device.Dynamic, 0, CustomVertex.PositionColoredIndexed.StrideSize);
                            Gx.Device.DrawPrimitives(PrimitiveType.TriangleList, 0, index);
                            remaining -= index;
                            if (remaining > 0)
                            {
                                length = remaining;
                                if (length > size)
                                    length = size;
                                Gx.Device.Dynamic.Lock(length, ptr);
                                index = 0;
                            }
                        }
                    }
                    Gx.Device.EndProgram();
                    Gx.Device.SetTexture(0, texture);
                    Gx.Device.SetProgram(program);
                }
                // The second box outline uses DepthState2 and the stronger macroColor.
                Gx.Device.SetDepthState(Device.DepthState2);
                using (CustomLine.Pen pen = new CustomLine.Pen(customLine, 1f, -1, 1f, false))
                    customLine.Draw(directX, macroColor);
                Gx.Device.SetDepthState(depthStencil);
                Gx.Device.SetBlendState(blendState);
            }
        }

        /// <summary>
        /// When DebugShowFaceNormals is on, draws a normal arrow for each selected face and for
        /// every face of each selected body. The faces are gathered without de-duplication, so a
        /// face listed both directly and through its body is drawn twice.
        /// </summary>
        private void DebugDrawNormals(IDictionary<Type, SelectedByEvalType> items)
        {
            if (Options.Default.DebugShowFaceNormals)
            {
                List<INominalFace> facesToAdd = new List<INominalFace>();
                foreach (SelectedByEvalType selectedByEvalType in items.Values)
                {
                    foreach (KeyValuePair<IEvaluation, SelectionType> keyValuePair in selectedByEvalType)
                    {
                        if ((keyValuePair.Value & SelectionType.Selected) != SelectionType.None)
                        {
                            if (keyValuePair.Key is INominalFace nominalFace)
                                facesToAdd.Add(nominalFace);
                            else if (keyValuePair.Key is INominalBody nominalBody)
                                facesToAdd.AddRange(nominalBody.Faces);
                        }
                    }
                }
                if (facesToAdd.Count == 0)
                    return;
                // The pixel size at the origin converts pixel lengths to world lengths: a 20-pixel
                // shaft of 2-pixel radius, then a 20-pixel cone of 5-pixel base radius ending in a
                // point.
                double pixelSize = GetPixelSize(Point3D.Origin);
                double normalLength = 20.0 * pixelSize;
                double lineRadius = 2.0 * pixelSize;
                double arrowRadius = 5.0 * pixelSize;
                Color arrowColor = Color.FromArgb(100, Color.LightBlue);
                foreach (INominalFace nominalFace in facesToAdd)
                {
                    // Faces for which NormalLine returns null get no arrow.
                    OblaLio.Geometry.ILine curve = FaceGeometry.NormalLine(nominalFace.ModelerFace);
                    if (curve != null)
                    {
                        Point3D origin = curve.Origin;
                        Point3D arrowStart = curve.Origin + normalLength * curve.Direction;
                        Point3D arrowEnd = arrowStart + normalLength * curve.Direction;
                        DrawCylinder(origin, arrowStart, lineRadius, arrowColor, DepthBuffer.OverlayOcclusion, true, true, false);
                        DrawCone(arrowStart, arrowEnd, arrowRadius, 0.0, arrowColor, DepthBuffer.OverlayOcclusion, true, true, false);
                    }
                }
            }
        }

        /// <summary>
        /// Calls to this method are dropped by the compiler unless DEBUG is defined.
        /// </summary>
        [Conditional("DEBUG")]
        private void DebugDrawOffsetFacePairs()
        {
            if (!Options.Default.DebugShowOffsetFacePairs)
                return;
            // Runs only when the root context's preselection is a nominal face. The other face of
            // each offset relationship found for it is drawn prehighlighted.
            if (!(((IHasSelection)((IHasRootContext)this.HostWindow).RootContext).Preselection is INominalFace nominalFace))
                return;
            foreach (IOffsetRelationship relationship in OffsetRelationshipHelper.FindRelationships(nominalFace, (IPart)null))
                DrawFace(relationship.GetOtherFace(nominalFace), SelectionStyle.Prehighlight, false, true);
        }

    }
}
