/*
 * Draws on-screen cursor hints: pairs of semi-transparent arrows beside the mouse cursor, each
 * with a dark offset shadow, plus a bolt built from cylinders. Each arrow-hint method builds its
 * arrow vertex and index buffers on first use (or after disposal) and keeps them in fields for
 * reuse. It then saves the world and view-projection transforms, the blend and depth states and
 * the shader program, and switches to an orthographic projection of the client area. It draws two
 * coloured arrows and two shadow copies, then restores what it saved and sets the depth buffer to
 * Foreground. RenderPullDirection and ShowRotateAlongDirection orient their arrows from the
 * projected screen heading of a 3D direction; ShowZoomInOutDirection uses fixed screen axes.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using OblaLio.Geometry;
using OblaLio.Collections;
using System.Threading;
using DxWrapper;
using Matrix = OblaLio.Geometry.Matrix;
using OblaLio.Drawing;

namespace OblaLio.UserInterface
{
    public abstract partial class GraphicsScene : ISpinnable, IHasVisualOverrideProvider, IGraphics, IHasCursorRay, ICustomSelection, WpfInterop, INotifyDisposed, IDisposable
    {
        /// <summary>
        /// Draws two opposing arrows next to the mouse cursor, aligned with the on-screen heading
        /// of dir at location. The location only sets that heading, not where the arrows appear.
        /// flags decides whether the two arrows share one shape or differ.
        /// </summary>
        void RenderPullDirection(Point3D location, Direction dir, double scale, CursorHintFlags flags, System.Drawing.Color color)
        {
            var cursorPos = PointToClient(Cursor.Position);
            var screenP = location;
            // Stepping a single PixelSize along dir and projecting both ends gives the local
            // screen heading; zeroing Z afterwards keeps only its 2D part.
            var screenP2 = screenP + (dir * PixelSize);
            Project(ref screenP);
            Project(ref screenP2);
            screenP.Z = 0;
            screenP2.Z = 0;
            Direction screenDir = new Direction(screenP, screenP2);
            // When dir points straight into the screen, both points project to the same spot. The
            // method then returns before any device state is changed, so nothing needs restoring.
            if (screenDir.IsZero)
                return;

            // The setting is a percentage mapped to 0–255 with integer maths, e.g. 60 gives
            // 60*255/100 = 153, and the shadow gets 153/6 = 25.
            int alpha = UserSettings.Default.CursorHintsTransparency * 255 / 100;
            int shadowAlpha = alpha / 6;
            // Passed as the last draw argument; each 15-entry index block below describes five
            // triangles.
            int numIndices = 5;

            // arrowIb is rebuilt together with arrowVb and has no check of its own.
            if (arrowVb == null || arrowVb.IsDisposed)
            {
                // Each shape is an arrow along local +X: vertex 1 is the tip at x=55, 0 and 2 are
                // head corners, 3 and 6 join shaft to head, 4 and 5 are the tail at x=0. Here the
                // shaft narrows from ±15 at the head to ±12 at the tail.
                var vertices1 = new CustomVertex.PositionOnly[] {
                    new CustomVertex.PositionOnly(35, -30, 0),
                    new CustomVertex.PositionOnly(55, 0, 0),
                    new CustomVertex.PositionOnly(35, 30, 0),
                    new CustomVertex.PositionOnly(35, 15, 0),
                    new CustomVertex.PositionOnly(0, 12, 0),
                    new CustomVertex.PositionOnly(0, -12, 0),
                    new CustomVertex.PositionOnly(35, -15, 0)
                };
                // A smaller head (±24), and a shaft of ±10 at the head widening to ±12 at the
                // tail.
                var vertices2 = new CustomVertex.PositionOnly[] {
                    new CustomVertex.PositionOnly(35, -24, 0),
                    new CustomVertex.PositionOnly(55, 0, 0),
                    new CustomVertex.PositionOnly(35, 24, 0),
                    new CustomVertex.PositionOnly(35, 10, 0),
                    new CustomVertex.PositionOnly(0, 12, 0),
                    new CustomVertex.PositionOnly(0, -12, 0),
                    new CustomVertex.PositionOnly(35, -10, 0)
                };
                // Full head with a straight ±15 shaft.
                var vertices3 = new CustomVertex.PositionOnly[] {
                    new CustomVertex.PositionOnly(35, -30, 0),
                    new CustomVertex.PositionOnly(55, 0, 0),
                    new CustomVertex.PositionOnly(35, 30, 0),
                    new CustomVertex.PositionOnly(35, 15, 0),
                    new CustomVertex.PositionOnly(0, 15, 0),
                    new CustomVertex.PositionOnly(0, -15, 0),
                    new CustomVertex.PositionOnly(35, -15, 0)
                };
                // Five triangles filling the outline; the same list serves every shape once it is
                // offset by that shape's first vertex.
                var indices = new short[] {
                    0, 1, 6,
                    6, 1, 3,
                    6, 3, 5,
                    5, 3, 4,
                    1, 2, 3
                };

                arrowVb = Gx.Device.CreateVertexBuffer(vertices3.Length * CustomVertex.PositionOnly.StrideSize * 3, Usage.WriteOnly);
                // Sequential writes place shape k at vertices 7k to 7k+6, 21 vertices in all.
                var vbStream = arrowVb.Lock<CustomVertex.PositionOnly>(vertices3.Length * 3, LockFlags.None);
                vbStream.Write(vertices1);
                vbStream.Write(vertices2);
                vbStream.Write(vertices3);
                arrowVb.Unlock();
                var indexStart = (short)vertices3.Length;

                // 15 indices × 2 bytes per short × 3 copies = 90 bytes.
                arrowIb = Gx.Device.CreateIndexBuffer(indices.Length * 2 * 3, Usage.WriteOnly);
                var ibStream = arrowIb.Lock<short>(indices.Length * 3, LockFlags.None);
                ibStream.Write(indices);
                // The array is changed in place, so the second loop adds another 7. The three
                // copies reference vertices 0–6, 7–13 and 14–20, and they start at index positions
                // 0, 15 and 30.
                for (int i = 0; i < indices.Length; i++)
                    indices[i] += indexStart;
                ibStream.Write(indices);
                for (int i = 0; i < indices.Length; i++)
                    indices[i] += indexStart;
                ibStream.Write(indices);
                arrowIb.Unlock();
            }
            // Values are start positions of index blocks. With AwayFromCursor, the forward arrow
            // uses shape 1 (0) and the backward arrow shape 2 (15). Otherwise both use shape 3
            // (30), so they match.
            var direction = (flags & CursorHintFlags.AwayFromCursor) > 0 ? 0 : 30;
            var shadowDirection = (flags & CursorHintFlags.AwayFromCursor) > 0 ? 15 : 30;
            // Second axis for the rotations below, fixing how each arrow lies in the screen plane.
            Direction basisU = screenDir.ArbitraryPerpendicular;
            // Orthographic projection sized to the client area in pixels, with the height passed
            // negated.
            Transform4 transProj = Transform4.OrthoRH(Width, -Height, -10, 100);
            scale *= 0.8;
            var distance = 15;
            // Cursor offset from the client centre, divided by scale to offset the
            // scale-about-anchor step. E.g. an 800×600 client, cursor (300,200), caller scale 1 →
            // 0.8 gives (125,125,0). Width/2 and Height/2 are integer divisions.
            var cursorPoint = new Point3D((Width / 2 - cursorPos.X) / scale, (Height / 2 - cursorPos.Y) / scale, 0);
            // From here screenP is the cursor anchor; the projected location is no longer used.
            screenP = cursorPoint;

            // Saved so the scene's own transforms can be put back after the overlay is drawn.
            Matrix4 savedTransWorld = transWorld.Matrix4();
            Matrix4 savedTransViewProj = transViewProj.Matrix4();
            // SetProgram returns the previous program, restored near the end.
            var saveProgram = Gx.Device.SetProgram(DxWrapper.Device.ShaderBodyFlat);
            Gx.Device.BeginProgram();
            // The camera look-at is composed in front of the orthographic projection.
            transProj = Transform4.LookAtRH(cameraPosition, Point3D.Origin, cameraUp) * transProj;
            Gx.Device.SetViewProjTransform(transProj.Matrix4());

            // The overlay's depth mode; at the end the depth buffer is set to Foreground, not back
            // to any earlier mode.
            SetDepthBuffer(DepthBuffer.ModelEdgeOverlap);

            // The previous blend and depth states come back as ints and are restored after
            // drawing.
            int saveBlendState = Gx.Device.SetBlendState(DxWrapper.Device.BlendStateDoBlendDoWrite);
            int saveDepthState = Gx.Device.SetDepthState(DxWrapper.Device.DepthState3);

            ColorValue beamColor = ColorValue.FromColor(alpha, color);
            Material beamMaterial = new Material { Diffuse = beamColor, Ambient = beamColor };
            Gx.Device.SetMaterial(beamMaterial);
            // The translation subtracts this offset, so the anchor's X and Y and the constant Z
            // place the arrows.
            var beamOffset = new Point3D(screenP.X, screenP.Y, 50);
            // Translation moves the arrow distance (15) units along screenDir from the anchor, the
            // scale is applied about the anchor, and the rotation is built from screenDir and
            // basisU.
            Matrix beamMatrix = Matrix.CreateTranslation(Point3D.Origin - beamOffset + screenDir * distance);
            beamMatrix *= Matrix.CreateScaleAboutPoint(scale, screenP);
            beamMatrix *= Matrix.CreateRotation(screenDir, basisU);
            Gx.Device.SetWorldTransform(ConvertMatrix.ToDirectX(beamMatrix));

            // Vertex count from the buffer's byte size: 21 here.
            int count = arrowVb.Size / CustomVertex.PositionOnly.StrideSize;

            Gx.Device.SetVertexBuffer(0, arrowVb, 0, CustomVertex.PositionOnly.StrideSize);
            Gx.Device.SetIndexBuffer(arrowIb);
            Gx.Device.DrawIndexedTriangleList(count, direction, numIndices);

            // Mirror of the first arrow: offset and heading both use -screenDir. It draws the
            // block chosen in shadowDirection, yet uses the coloured material.
            beamMatrix = Matrix.CreateTranslation(Point3D.Origin - beamOffset - screenDir * distance);
            beamMatrix *= Matrix.CreateScaleAboutPoint(scale, screenP);
            beamMatrix *= Matrix.CreateRotation(-screenDir, basisU);
            Gx.Device.SetWorldTransform(ConvertMatrix.ToDirectX(beamMatrix));
            Gx.Device.DrawIndexedTriangleList(count, shadowDirection, numIndices);

            // Shadow pass: black at one sixth of the arrow alpha, drawing both arrows again with
            // the same shape blocks.
            ColorValue shadowColor = ColorValue.FromColor(shadowAlpha, Color.Black);
            Material shadowMaterial = new Material { Diffuse = shadowColor, Ambient = shadowColor };
            Gx.Device.SetMaterial(shadowMaterial);
            // Differs from the coloured arrows' offset by 4 in X and Y and by 1 in Z, so each
            // shadow sits slightly apart from its arrow.
            var shadowOffset = new Point3D(screenP.X - 4, screenP.Y - 4, 51);
            var shadowMatrix = Matrix.CreateTranslation(Point3D.Origin - shadowOffset + screenDir * distance);
            shadowMatrix *= Matrix.CreateScaleAboutPoint(scale, screenP);
            shadowMatrix *= Matrix.CreateRotation(screenDir, basisU);
            Gx.Device.SetWorldTransform(ConvertMatrix.ToDirectX(shadowMatrix));

            Gx.Device.DrawIndexedTriangleList(count, direction, numIndices);

            shadowMatrix = Matrix.CreateTranslation(Point3D.Origin - shadowOffset - screenDir * distance);
            shadowMatrix *= Matrix.CreateScaleAboutPoint(scale, screenP);
            shadowMatrix *= Matrix.CreateRotation(-screenDir, basisU);
            Gx.Device.SetWorldTransform(ConvertMatrix.ToDirectX(shadowMatrix));
            Gx.Device.DrawIndexedTriangleList(count, shadowDirection, numIndices);

            // Ends the program begun above before the saved states are restored.
            Gx.Device.EndProgram();

            Gx.Device.SetBlendState(saveBlendState);
            Gx.Device.SetDepthState(saveDepthState);
            Gx.Device.SetProgram(saveProgram);
            Gx.Device.SetWorldTransform(savedTransWorld);
            Gx.Device.SetViewProjTransform(savedTransViewProj);

            SetDepthBuffer(DepthBuffer.Foreground);
        }

        /// <summary>
        /// Draws a bolt as cylinders along the head-to-tail axis, all with the caller's colour and
        /// depth and alpha options.
        /// </summary>
        public void DrawBolt3D(Point3D head, Point3D tail, double diameter, double headDiameter, double headHeight, bool isBlind, Color color,
                               DepthBuffer useDepthBuffer, bool enableZBuffer, bool enableZBufferWrite, bool enableAlpha)
        {
            // If either end point is unset, nothing is drawn.
            if (!head.IsSet || !tail.IsSet)
                return;

            double headRadius = headDiameter / 2.0;
            Direction boreDirection = (tail - head).Direction;

            // Head cap outside the span, running from headHeight behind head up to head, with half
            // of headDiameter as radius.
            DrawCylinder(head + -boreDirection * headHeight, head, headRadius, color, useDepthBuffer, enableZBuffer, enableZBufferWrite, enableAlpha);
            // The shaft is narrowed by ten pixel widths, e.g. diameter 8 with PixelSize 0.2 gives
            // 6, so radius 3.
            double drawDiameter = diameter - (10 * PixelSize);
            DrawCylinder(head, tail, drawDiameter / 2.0, color, useDepthBuffer, enableZBuffer, enableZBufferWrite, enableAlpha);
            // A non-blind bolt gets a matching cap beyond the tail; a blind one ends at the tail.
            if (!isBlind)
                DrawCylinder(tail, tail + boreDirection * headHeight, headRadius, color, useDepthBuffer, enableZBuffer, enableZBufferWrite, enableAlpha);
        }

        /// <summary>
        /// Draws two light-blue arrows at the cursor, pointing across the on-screen heading of dir,
        /// one each way. Scale is fixed at 0.8 and offset at 20; a single shape is used.
        /// </summary>
        public void ShowRotateAlongDirection(Point3D start, Direction dir)
        {
            Point3D screenP = start;
            Point3D screenP2 = start + dir * PixelSize;
            Project(ref screenP);
            Project(ref screenP2);
            screenP.Z = 0;
            screenP2.Z = 0;
            Direction screenDir = new Direction(screenP, screenP2);
            // Same early return as in RenderPullDirection when dir projects to a point.
            if (screenDir.IsZero)
                return;

            int alpha = UserSettings.Default.CursorHintsTransparency * 255 / 100;
            int shadowAlpha = alpha / 6;
            int numIndices = 5;
            // Here basisU is the arrow heading and screenDir the second rotation axis, the reverse
            // of RenderPullDirection, so the arrows run at right angles to the projected
            // direction.
            Direction basisU = screenDir.ArbitraryPerpendicular;

            if (rotateAlongDirectionArrowVb == null || rotateAlongDirectionArrowVb.IsDisposed)
            {
                // One shorter arrow, tip at x=37 and a straight ±15 shaft; 7 vertices.
                var vertices = new CustomVertex.PositionOnly[] {
                    new CustomVertex.PositionOnly(17, -30, 0),
                    new CustomVertex.PositionOnly(37, 0, 0),
                    new CustomVertex.PositionOnly(17, 30, 0),
                    new CustomVertex.PositionOnly(17, 15, 0),
                    new CustomVertex.PositionOnly(0, 15, 0),
                    new CustomVertex.PositionOnly(0, -15, 0),
                    new CustomVertex.PositionOnly(17, -15, 0)
                };

                var indices = new short[] {
                    0, 1, 6,
                    6, 1, 3,
                    6, 3, 5,
                    5, 3, 4,
                    1, 2, 3
                };

                // Buffers hold just this shape: 7 vertices and 15 shorts (30 bytes), so every draw
                // starts at index 0.
                rotateAlongDirectionArrowVb = Gx.Device.CreateVertexBuffer(vertices.Length * CustomVertex.PositionOnly.StrideSize, Usage.WriteOnly);
                rotateAlongDirectionArrowVb.Lock<CustomVertex.PositionOnly>(vertices.Length, LockFlags.None).Write(vertices);
                rotateAlongDirectionArrowVb.Unlock();

                rotateAlongDirectionArrowIb = Gx.Device.CreateIndexBuffer(indices.Length * 2, Usage.WriteOnly);
                rotateAlongDirectionArrowIb.Lock<short>(indices.Length, LockFlags.None).Write(indices);
                rotateAlongDirectionArrowIb.Unlock();
            }

            var cursorPos = PointToClient(Cursor.Position);
            Transform4 transProj = Transform4.OrthoRH(Width, -Height, -10, 100);
            double scale = 0.8;
            double distance = 20;
            // As in RenderPullDirection, but divided by the fixed 0.8, e.g. an 800×600 client with
            // the cursor at (300,200) gives (125,125,0).
            var cursorPoint = new Point3D((Width / 2 - cursorPos.X) / scale, (Height / 2 - cursorPos.Y) / scale, 0);
            screenP = cursorPoint;

            Matrix matrix = Matrix.Identity;
            // First arrow: 20 units along +basisU from the anchor.
            matrix *= Matrix.CreateTranslation(Point3D.Origin - screenP + basisU * distance);
            matrix *= Matrix.CreateScaleAboutPoint(scale, screenP);
            matrix *= Matrix.CreateRotation(basisU, screenDir);

            Matrix4 savedTransWorld = transWorld.Matrix4();
            Matrix4 savedTransViewProj = transViewProj.Matrix4();
            transProj = Transform4.LookAtRH(cameraPosition, Point3D.Origin, cameraUp) * transProj;
            // The first arrow's world transform is applied before the program switch; later arrows
            // set theirs before each draw.
            Gx.Device.SetWorldTransform(ConvertMatrix.ToDirectX(matrix));
            Gx.Device.SetViewProjTransform(transProj.Matrix4());

            SetDepthBuffer(DepthBuffer.ModelEdgeOverlap);

            int saveBlendState = Gx.Device.SetBlendState(DxWrapper.Device.BlendStateDoBlendDoWrite);
            int saveDepthState = Gx.Device.SetDepthState(DxWrapper.Device.DepthState3);

            ColorValue arrowColor = ColorValue.FromColor(alpha, Color.LightBlue);
            Material arrowMaterial = new Material { Diffuse = arrowColor, Ambient = arrowColor };
            Gx.Device.SetMaterial(arrowMaterial);

            EffectHandle saveProgram = Gx.Device.SetProgram(DxWrapper.Device.ShaderBodyFlat);
            Gx.Device.BeginProgram();
            // Vertex count from byte size: 7.
            int count = rotateAlongDirectionArrowVb.Size / CustomVertex.PositionOnly.StrideSize;
            Gx.Device.SetVertexBuffer(0, rotateAlongDirectionArrowVb, 0, CustomVertex.PositionOnly.StrideSize);
            Gx.Device.SetIndexBuffer(rotateAlongDirectionArrowIb);
            Gx.Device.DrawIndexedTriangleList(count, 0, numIndices);

            // Second arrow mirrored onto -basisU.
            matrix = Matrix.CreateTranslation(Point3D.Origin - screenP - basisU * distance);
            matrix *= Matrix.CreateScaleAboutPoint(scale, screenP);
            matrix *= Matrix.CreateRotation(-basisU, screenDir);
            Gx.Device.SetWorldTransform(ConvertMatrix.ToDirectX(matrix));
            Gx.Device.DrawIndexedTriangleList(count, 0, numIndices);

            ColorValue shadowColor = ColorValue.FromColor(shadowAlpha, Color.Black);
            Material shadowMaterial = new Material { Diffuse = shadowColor, Ambient = shadowColor };
            Gx.Device.SetMaterial(shadowMaterial);

            // Shadows are offset 4 in X and Y from the anchor and given Z values 1 and .1, while
            // the coloured arrows use the anchor's Z of 0.
            matrix = Matrix.CreateTranslation(Point3D.Origin - new Point3D(screenP.X - 4, screenP.Y - 4, 1) + basisU * distance);
            matrix *= Matrix.CreateScaleAboutPoint(scale, screenP);
            matrix *= Matrix.CreateRotation(basisU, screenDir);
            Gx.Device.SetWorldTransform(ConvertMatrix.ToDirectX(matrix));
            Gx.Device.DrawIndexedTriangleList(count, 0, numIndices);

            matrix = Matrix.CreateTranslation(Point3D.Origin - new Point3D(screenP.X - 4, screenP.Y - 4, .1) - basisU * distance);
            matrix *= Matrix.CreateScaleAboutPoint(scale, screenP);
            matrix *= Matrix.CreateRotation(-basisU, screenDir);
            Gx.Device.SetWorldTransform(ConvertMatrix.ToDirectX(matrix));
            Gx.Device.DrawIndexedTriangleList(count, 0, numIndices);

            Gx.Device.EndProgram();

            Gx.Device.SetBlendState(saveBlendState);
            Gx.Device.SetDepthState(saveDepthState);
            Gx.Device.SetProgram(saveProgram);
            Gx.Device.SetWorldTransform(savedTransWorld);
            Gx.Device.SetViewProjTransform(savedTransViewProj);

            SetDepthBuffer(DepthBuffer.Foreground);
        }

        /// <summary>
        /// Draws two arrows at the cursor along the fixed screen Y axis, one each way. upWards
        /// picks which arrow gets the larger shape.
        /// </summary>
        public void ShowZoomInOutDirection(bool upWards)
        {
            Direction dirY = Direction.DirY;
            // -X is the second rotation axis for every arrow here.
            Direction dirX = -Direction.DirX;

            int alpha = UserSettings.Default.CursorHintsTransparency * 255 / 100;
            int shadowAlpha = alpha / 6;
            int numIndices = 5;

            // Two shapes, 14 vertices, with index blocks starting at positions 0 and 15.
            if (zoomArrowVb == null || zoomArrowVb.IsDisposed)
            {
                // Shape 1: head ±30, tip at x=40, and a shaft of ±16 at the head narrowing to ±12
                // at the tail.
                var vertices1 = new CustomVertex.PositionOnly[] {
                    new CustomVertex.PositionOnly(20, -30, 0),
                    new CustomVertex.PositionOnly(40, 0, 0),
                    new CustomVertex.PositionOnly(20, 30, 0),
                    new CustomVertex.PositionOnly(20, 16, 0),
                    new CustomVertex.PositionOnly(0, 12, 0),
                    new CustomVertex.PositionOnly(0, -12, 0),
                    new CustomVertex.PositionOnly(20, -16, 0)
                };
                // Shape 2: head ±22, tip at x=35, and a shaft of ±6 at the head widening to ±10 at
                // the tail.
                var vertices2 = new CustomVertex.PositionOnly[] {
                    new CustomVertex.PositionOnly(20, -22, 0),
                    new CustomVertex.PositionOnly(35, 0, 0),
                    new CustomVertex.PositionOnly(20, 22, 0),
                    new CustomVertex.PositionOnly(20, 6, 0),
                    new CustomVertex.PositionOnly(0, 10, 0),
                    new CustomVertex.PositionOnly(0, -10, 0),
                    new CustomVertex.PositionOnly(20, -6, 0)
                };
                var indices = new short[] {
                    0, 1, 6,
                    6, 1, 3,
                    6, 3, 5,
                    5, 3, 4,
                    1, 2, 3
                };

                zoomArrowVb = Gx.Device.CreateVertexBuffer(vertices1.Length * CustomVertex.PositionOnly.StrideSize * 2, Usage.WriteOnly);
                var vbStream = zoomArrowVb.Lock<CustomVertex.PositionOnly>(vertices1.Length * 2, LockFlags.None);
                vbStream.Write(vertices1);
                vbStream.Write(vertices2);
                zoomArrowVb.Unlock();
                var indexStart = (short)vertices1.Length;

                // 15 indices × 2 bytes × 2 copies = 60 bytes.
                zoomArrowIb = Gx.Device.CreateIndexBuffer(indices.Length * 2 * 2, Usage.WriteOnly);
                var ibStream = zoomArrowIb.Lock<short>(indices.Length * 2, LockFlags.None);
                ibStream.Write(indices);
                // One offset pass is enough: the second copy references vertices 7–13.
                for (int i = 0; i < indices.Length; i++)
                    indices[i] += indexStart;
                ibStream.Write(indices);
                zoomArrowIb.Unlock();
            }

            var cursorPos = PointToClient(Cursor.Position);
            Transform4 transProj = Transform4.OrthoRH(Width, -Height, -10, 100);
            double scale = 0.8;
            double distance = 20;
            var cursorPoint = new Point3D((Width / 2 - cursorPos.X) / scale, (Height / 2 - cursorPos.Y) / scale, 0);
            var screenP = cursorPoint;

            Matrix4 savedTransWorld = transWorld.Matrix4();
            Matrix4 savedTransViewProj = transViewProj.Matrix4();
            var saveProgram = Gx.Device.SetProgram(DxWrapper.Device.ShaderBodyFlat);
            Gx.Device.BeginProgram();
            transProj = Transform4.LookAtRH(cameraPosition, Point3D.Origin, cameraUp) * transProj;
            Gx.Device.SetViewProjTransform(transProj.Matrix4());

            SetDepthBuffer(DepthBuffer.ModelEdgeOverlap);

            int saveBlendState = Gx.Device.SetBlendState(DxWrapper.Device.BlendStateDoBlendDoWrite);
            int saveDepthState = Gx.Device.SetDepthState(DxWrapper.Device.DepthState3);

            ColorValue arrowColor = ColorValue.FromColor(alpha, Color.LightBlue);
            Material arrowMaterial = new Material { Diffuse = arrowColor, Ambient = arrowColor };
            Gx.Device.SetMaterial(arrowMaterial);

            // +Y arrow, 20 units from the anchor.
            Matrix matrix = Matrix.CreateTranslation(Point3D.Origin - screenP + dirY * distance);
            matrix *= Matrix.CreateScaleAboutPoint(scale, screenP);
            matrix *= Matrix.CreateRotation(dirY, dirX);
            Gx.Device.SetWorldTransform(ConvertMatrix.ToDirectX(matrix));
            // upWards: the +Y arrow draws shape 2 (start 15) and the -Y arrow shape 1 (start 0);
            // otherwise the shapes swap.
            var direction = upWards ? 15 : 0;
            var shadowDirection = upWards ? 0 : 15;
            // Vertex count from byte size: 14.
            int count = zoomArrowVb.Size / CustomVertex.PositionOnly.StrideSize;
            Gx.Device.SetVertexBuffer(0, zoomArrowVb, 0, CustomVertex.PositionOnly.StrideSize);
            Gx.Device.SetIndexBuffer(zoomArrowIb);
            Gx.Device.DrawIndexedTriangleList(count, direction, numIndices);

            // -Y arrow, mirrored from the first.
            matrix = Matrix.CreateTranslation(Point3D.Origin - screenP - dirY * distance);
            matrix *= Matrix.CreateScaleAboutPoint(scale, screenP);
            matrix *= Matrix.CreateRotation(-dirY, dirX);
            Gx.Device.SetWorldTransform(ConvertMatrix.ToDirectX(matrix));
            Gx.Device.DrawIndexedTriangleList(count, shadowDirection, numIndices);

            ColorValue shadowColor = ColorValue.FromColor(shadowAlpha, Color.Black);
            Material shadowMaterial = new Material { Diffuse = shadowColor, Ambient = shadowColor };
            Gx.Device.SetMaterial(shadowMaterial);

            // Shadows reuse each arrow's shape block, offset 4 in X and Y and given Z values 1 and
            // .1.
            matrix = Matrix.CreateTranslation(Point3D.Origin - new Point3D(screenP.X - 4, screenP.Y - 4, 1) + dirY * distance);
            matrix *= Matrix.CreateScaleAboutPoint(scale, screenP);
            matrix *= Matrix.CreateRotation(dirY, dirX);
            Gx.Device.SetWorldTransform(ConvertMatrix.ToDirectX(matrix));
            Gx.Device.DrawIndexedTriangleList(count, direction, numIndices);

            matrix = Matrix.CreateTranslation(Point3D.Origin - new Point3D(screenP.X - 4, screenP.Y - 4, .1) - dirY * distance);
            matrix *= Matrix.CreateScaleAboutPoint(scale, screenP);
            matrix *= Matrix.CreateRotation(-dirY, dirX);
            Gx.Device.SetWorldTransform(ConvertMatrix.ToDirectX(matrix));
            Gx.Device.DrawIndexedTriangleList(count, shadowDirection, numIndices);

            Gx.Device.EndProgram();

            Gx.Device.SetBlendState(saveBlendState);
            Gx.Device.SetDepthState(saveDepthState);
            Gx.Device.SetProgram(saveProgram);
            Gx.Device.SetWorldTransform(savedTransWorld);
            Gx.Device.SetViewProjTransform(savedTransViewProj);

            SetDepthBuffer(DepthBuffer.Foreground);
        }

    }
}
