/*
 * Renders the coordinate-system gizmo into a small square viewport around the point returned by
 * GetCoordSysDlgCenter. The gizmo can include a dashed rim, translucent discs with outline
 * circles, a box at its origin, a sphere, cone and cylinder per axis, and three textured X, Y and
 * Z label quads. DrawCoordSysCtrl swaps the scene's camera fields, transforms, pixel size and
 * canvas size for a fixed gizmo camera, so DrawBox, DrawSphere, DrawCone, DrawCylinder, CursorRay
 * and GetPixelSizeAtOrigin all work in gizmo space; it puts them back, with device blend, depth,
 * program, view size and viewport, at the end. Sizes are given in pixels and turned into world
 * units by multiplying with PixelSize. hitTestXYZGizmo chooses which part gets the highlight color
 * and hot size.
 */
using System;
using System.Drawing;
using static DxWrapper.CustomVertex;
using System.Windows.Forms;
using DxWrapper;
using Matrix = OblaLio.Geometry.Matrix;
using Plane = OblaLio.Geometry.Plane;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Encapsulates a scene of geometry to render in the graphics window.
    /// </summary>

    public abstract partial class GraphicsScene : ISpinnable, IHasVisualOverrideProvider, IGraphics, IHasCursorRay, ICustomSelection, WpfInterop, INotifyDisposed, IDisposable
    {
        /// <summary>
        /// Changes and then resets device state on Gx.Device, so it belongs inside a frame that is
        /// being rendered. Each value it overwrites, whether a scene field or a device setting, is
        /// saved first and written back before it returns.
        /// </summary>
        public void DrawCoordSysCtrl()
        {
            Device device = Gx.Device;

            // SetBlendState and SetDepthState return the state they replace; blendState and
            // depthState hold those values until the final restore.
            int blendState = device.SetBlendState(Device.BlendStateDoBlendDoWrite);
            int depthState = device.SetDepthState(Device.DepthState0);

            Point center = GetCoordSysDlgCenter();

            
            // The rim appears only while the cursor is over some part of the gizmo. Its polygon is
            // computed on first need from center, coordSysDlgRimRadius and the argument 40, then
            // reused from coordSysDlgRimPoly on later calls.
            if (hitTestXYZGizmo != CoordSysDlgHitTest.None)
            {
                if (coordSysDlgRimPoly == null)
                    coordSysDlgRimPoly = GetCoordSysDlgRimPoly(center.X, center.Y, coordSysDlgRimRadius, 40);

                // The same rim is drawn twice with complementary bit patterns, 0x33333333 and its
                // inverse, so the two colors fill alternating dashes. A Rotate hit makes both
                // passes more opaque, with alpha 180 instead of 120.
                customLine.Begin(1.75f, 1.25f, 0x33333333, (float)(1.2 * DpiScale), true);
                int alpha = hitTestXYZGizmo == CoordSysDlgHitTest.Rotate ? 180 : 120;
                customLine.Draw(coordSysDlgRimPoly, System.Drawing.Color.FromArgb(alpha, 255, 200, 0));
                customLine.SetPattern(~0x33333333, (float)(1.2 * DpiScale));
                customLine.Draw(coordSysDlgRimPoly, System.Drawing.Color.FromArgb(alpha, 173, 69, 0));
                customLine.End();
            }

            // Each camera, transform and size field that the gizmo camera overwrites is copied
            // here and written back near the end. A field added to the overwrite block must also
            // be added to both the save and restore lists, or the main scene keeps gizmo values
            // after this call.
            Point3D oldCameraPosition = cameraPosition;
            Point3D oldCameraTarget = cameraTarget;
            Direction oldCameraDirection = cameraDirection;
            float oldNearPlane = nearPlane;
            float oldFarPlane = farPlane;
            Transform4 oldTransWorld = transWorld;
            Transform4 oldTransWorldInv = transWorldInv;
            Matrix oldProjection = projection;
            Matrix oldWorldProjection = worldProjection;
            Transform4 oldTransCam = transCam;
            Transform4 oldTransView = transView;
            Transform4 oldTransProj = transProj;
            Transform4 oldTransViewProj = transViewProj;
            Transform4 oldTransViewProjInv = transViewProjInv;
            Transform4 oldTransViewProjScreen = transViewProjScreen;
            double oldPixelSize = pixelSize;
            double oldZoom = zoom;
            double oldWorldScale = worldScale;
            double oldNormalizedWidth = normalizedWidth;
            double oldNormalizedHeight = normalizedHeight;
            double oldCanvasWidth = canvasWidth;
            double oldCanvasHeight = canvasHeight;
            // The canvas becomes the gizmo square, 2 * coordSysDlgRadius pixels on each side, so
            // pixel-based helpers measure against the gizmo rather than the full window.
            normalizedWidth = 1.0;
            normalizedHeight = 1.0;
            canvasWidth = coordSysDlgRadius * 2;
            canvasHeight = coordSysDlgRadius * 2;

            // The device viewport is moved onto the square around center. At the end it is set to
            // the viewPort field, not to a value read back from the device.
            Viewport coordSysViewport = new Viewport(center.X - coordSysDlgRadius, center.Y - coordSysDlgRadius, coordSysDlgRadius * 2, coordSysDlgRadius * 2, 0, 1.0f);
            Gx.Device.Viewport = coordSysViewport;

            // Fixed gizmo camera: it sits at (0, 0, 2) looking at the origin, with near plane 0.9,
            // far plane 4 and a 1:1 perspective. Zoom and world scale are forced to 1, and only
            // projection.RotationElement is kept from the scene projection. projection and
            // worldProjection are both replaced here, which is why their old values were saved.
            zoom = 1.0;
            worldScale = 1.0;
            worldProjection = projection = projection.RotationElement;
            cameraPosition = new Point3D(0, 0, 2);
            cameraTarget = Point3D.Origin;
            cameraDirection = new Direction(cameraPosition, cameraTarget);
            nearPlane = 0.9f;
            farPlane = 4;
            transWorld = Transform4.Identity;
            transWorldInv = Transform4.Identity;
            Transform4 transWorldProjection = new Transform4(worldProjection);
            transCam = Transform4.LookAtRH(cameraPosition, Point3D.Origin, cameraUp);
            transView = transWorldProjection * transCam;
            transProj = Transform4.PerspectiveRH(1, 1, nearPlane, farPlane);
            // The view-projection is assigned through the TransformViewProj property, unlike the
            // restore, which writes the field directly. The pixel size and render matrices are
            // then derived from the gizmo camera, and every size computed below uses PixelSize
            // after this point.
            TransformViewProj = transView * transProj;
            pixelSize = GetPixelSizeAtOrigin();
            SetupRenderMatrices();

            Vector2 viewSize = new Vector2(coordSysDlgRadius * 2, coordSysDlgRadius * 2);
            device.SetViewSize(viewSize);

            // angDisc is the angle over which disc and circle opacity fades in minimal mode. It is
            // reassigned to PI / 3 for the axis fading further down.
            double angDisc = Math.PI / 2;

            // scale is the box edge length in world units: coordSysDlgCubeSize pixels times the
            // world size of one pixel at the origin.
            double scale = PixelSize * coordSysDlgCubeSize;

            // originAt is the point where the ray through the middle of the gizmo canvas, pixel
            // (coordSysDlgRadius, coordSysDlgRadius), meets the plane through the origin
            // perpendicular to viewDir. The box, axes, discs and labels are all placed relative to
            // it.
            Direction viewDir = projection.Inverse.DirZ;
            Point hitAt = new Point(coordSysDlgRadius, coordSysDlgRadius);
            CursorRay ray = new CursorRay(this, hitAt.X, hitAt.Y, false);
            Point3D originAt;
            new Plane(Point3D.Origin, viewDir).TryGetPointInPlane(ray.Ray, out originAt);

            bool minimal = MinimalHelper.Instance.IsMinimalSr;

            // While the view projection is locked, alphas drop: the box uses 100 instead of 200,
            // and the axes and labels use 100 instead of 255.
            bool aimed = hostWindow.IsViewProjectionLocked;
            Color boxColor = aimed ? Color.FromArgb(100, 200, 220, 255) : Color.FromArgb(200, 200, 220, 255);
            Color shadowColor = Color.FromArgb(60, 0, 0, 80);
            Color xBase, yBase, zBase;
            ColorValue baseColorX, baseColorY, baseColorZ;
            // Backgrounds with brightness below 0.47 get the brighter custom axis colors, and
            // others get plain red, green and blue. The ColorValue copies are used later for the
            // labels.
            if (backgroundFillColorBrightness < 0.47f)
            {
                // Dark background colors
                xBase = Color.FromArgb(220, 0, 0);
                yBase = Color.FromArgb(0, 220, 0);
                zBase = Color.FromArgb(33, 150, 243);
                baseColorX = (ColorValue)xBase;
                baseColorY = (ColorValue)yBase;
                baseColorZ = (ColorValue)zBase;
            }
            else
            {
                // Light background colors
                xBase = Color.Red;
                yBase = Color.Green;
                zBase = Color.Blue;
                baseColorX = (ColorValue)xBase;
                baseColorY = (ColorValue)yBase;
                baseColorZ = (ColorValue)zBase;
            }

            // Discs and circles are drawn only in minimal mode and only when nothing on the gizmo
            // is hit. For each axis, the angle to viewDir is folded into 0..PI/2, and the origin
            // alpha drops toward 0 as the view lines up with that axis. Example for X with
            // angleToView = PI/16: the ratio 0.125 gives axisXAlpha (int)(230 * 0.125) = 28. Since
            // 0.125 is below PI/8, it becomes 0.125 / (PI/2) * 4 ≈ 0.318, so originXAlpha =
            // (int)(230 * 0.318) = 73.
            if (minimal && (hitTestXYZGizmo == CoordSysDlgHitTest.None))
            {
                int originXAlpha = 230;
                int axisXAlpha = 230;
                double angleToView;
                Vector.TryGetAngleBetween(Direction.DirX, viewDir, out angleToView);
                if (angleToView > Math.PI / 2)
                    angleToView = Math.PI - angleToView;  // Mirror about PI/2, because viewing into a disk can be "backwards"

                // An angle of exactly PI/2 leaves both alphas at 230, and an angle of 0 brings
                // both to 0. The second test compares the already normalized ratio against angDisc
                // / 4.
                if (angleToView < Math.PI / 2)
                {
                    if (angleToView < angDisc)
                    {
                        angleToView = angleToView / angDisc;
                        axisXAlpha = (int)(axisXAlpha * angleToView);
                    }
                    if (angleToView < angDisc / 4)
                    {
                        angleToView = angleToView / angDisc * 4;
                        originXAlpha = (int)(originXAlpha * angleToView);
                    }
                }

                // Same folding and fading as for X, measured between DirY and viewDir.
                int originYAlpha = 230;
                int axisYAlpha = 230;
                Vector.TryGetAngleBetween(Direction.DirY, viewDir, out angleToView);
                if (angleToView > Math.PI / 2)
                    angleToView = Math.PI - angleToView;  // Mirror about PI/2, because viewing into a disk can be "backwards"
                if (angleToView < Math.PI / 2)
                {
                    if (angleToView < angDisc)
                    {
                        angleToView = angleToView / angDisc;
                        axisYAlpha = (int)(axisYAlpha * angleToView);
                    }
                    if (angleToView < angDisc / 4)
                    {
                        angleToView = angleToView / angDisc * 4;
                        originYAlpha = (int)(originYAlpha * angleToView);
                    }
                }

                // Same folding and fading as for X, measured between DirZ and viewDir.
                int originZAlpha = 230;
                int axisZAlpha = 230;
                Vector.TryGetAngleBetween(Direction.DirZ, viewDir, out angleToView);
                if (angleToView > Math.PI / 2)
                    angleToView = Math.PI - angleToView;  // Mirror about PI/2, because viewing into a disk can be "backwards"
                if (angleToView < Math.PI / 2)
                {
                    if (angleToView < angDisc)
                    {
                        angleToView = angleToView / angDisc;
                        axisZAlpha = (int)(axisZAlpha * angleToView);
                    }
                    if (angleToView < angDisc / 4)
                    {
                        angleToView = angleToView / angDisc * 4;
                        originZAlpha = (int)(originZAlpha * angleToView);
                    }
                }
                // Disc and circle geometry is built only when coordSysDlgDiscs is missing or
                // disposed, so originAt and PixelSize from that call are baked into the stored
                // positions. The three circles use the direction pairs DirY/DirZ, DirX/DirZ and
                // DirX/DirY, each with radius coordSysDlgDiscRadius pixels.
                if (coordSysDlgDiscs == null || coordSysDlgDiscs.IsDisposed)
                {
                    Interval interval = new Interval(0, 2 * Math.PI);
                    PolylineAccuracy accuracy = new PolylineAccuracy(0.04487989505128276, 1.0, 1);
                    double d = PixelSize * coordSysDlgDiscRadius;
                    Circle circleX = new Circle(originAt, Direction.DirY, Direction.DirZ, d);
                    Point3D[] pointsX = circleX.GetPolyline(interval, accuracy);
                    Circle circleY = new Circle(originAt, Direction.DirX, Direction.DirZ, d);
                    Point3D[] pointsY = circleY.GetPolyline(interval, accuracy);
                    Circle circleZ = new Circle(originAt, Direction.DirX, Direction.DirY, d);
                    Point3D[] pointsZ = circleZ.GetPolyline(interval, accuracy);

                    int count = 0;
                    // D3DHelper.GraphicsBuffer is scratch space. Vertices are written into it by
                    // index and copied into a new vertex buffer, and it is filled again for the
                    // circle vertices afterwards.
                    GraphicsBuffer buffer = D3DHelper.GraphicsBuffer;

                    // Each disc is a triangle list fanned around discCenter: every consecutive
                    // pair of polyline points plus the center forms one triangle. So n points give
                    // n - 1 triangles and 3(n - 1) vertices; for example, 5 points give 4
                    // triangles in vertices 0..11, xDiskCount 4 and yDiskStart 12. Start values
                    // count vertices, and counts are triangles.
                    xDiskStart = 0;
                    PositionOnly discCenter = new PositionOnly(originAt.X, originAt.Y, originAt.Z);
                    Point3D pt = pointsX[0];
                    PositionOnly rp = new PositionOnly(pt.X, pt.Y, pt.Z);
                    for (int ii = 1; ii < pointsX.Length; ii++)
                    {
                        buffer.SetData(count++, rp);
                        pt = pointsX[ii];
                        rp = new PositionOnly(pt.X, pt.Y, pt.Z);
                        buffer.SetData(count++, rp);
                        buffer.SetData(count++, discCenter);
                    }
                    xDiskCount = count / 3;

                    yDiskStart = count;
                    pt = pointsY[0];
                    rp = new PositionOnly(pt.X, pt.Y, pt.Z);
                    for (int ii = 1; ii < pointsY.Length; ii++)
                    {
                        buffer.SetData(count++, rp);
                        pt = pointsY[ii];
                        rp = new PositionOnly(pt.X, pt.Y, pt.Z);
                        buffer.SetData(count++, rp);
                        buffer.SetData(count++, discCenter);
                    }
                    yDiskCount = (count - yDiskStart) / 3;

                    zDiskStart = count;
                    pt = pointsZ[0];
                    rp = new PositionOnly(pt.X, pt.Y, pt.Z);
                    for (int ii = 1; ii < pointsZ.Length; ii++)
                    {
                        buffer.SetData(count++, rp);
                        pt = pointsZ[ii];
                        rp = new PositionOnly(pt.X, pt.Y, pt.Z);
                        buffer.SetData(count++, rp);
                        buffer.SetData(count++, discCenter);
                    }
                    zDiskCount = (count - zDiskStart) / 3;

                    // The disc vertex buffer is sized for exactly the count vertices written
                    // above, each PositionOnly.StrideSize bytes, and receives a straight copy of
                    // the scratch buffer.
                    coordSysDlgDiscs = device.CreateVertexBuffer(count * PositionOnly.StrideSize, Usage.WriteOnly);
                    GraphicsBuffer dataStream = coordSysDlgDiscs.Lock(count * PositionOnly.StrideSize, LockFlags.None);
                    dataStream.Write(buffer, count * PositionOnly.StrideSize);
                    coordSysDlgDiscs.Unlock();

                    // Outline circles go into a second buffer as line-segment pairs. Because the
                    // loop body advances ii once more, points are taken in disjoint pairs (0,1),
                    // (2,3) and so on, two vertices per pair; for example, 5 points give pairs
                    // (0,1) and (2,3) and an entryCount of 4. startIndex and entryCount are
                    // counted in vertices, and startIndex is cast to ushort.
                    count = 0;
                    int xCircleIndexCount = 0;
                    int runningCircleIndex = 0;

                    xCircleRun.startIndex = 0;
                    for (int ii = 0; ii < pointsX.Length - 1; ii++)
                    {
                        pt = pointsX[ii++];
                        PositionOnly p0 = new PositionOnly(pt.X, pt.Y, pt.Z);
                        pt = pointsX[ii];
                        PositionOnly p1 = new PositionOnly(pt.X, pt.Y, pt.Z);
                        for (int jj = 0; jj < 1; jj++)
                        {
                            buffer.SetData(count++, p0);
                            buffer.SetData(count++, p1);
                        }
                        xCircleIndexCount += 2;
                        runningCircleIndex += 2;
                    }
                    xCircleRun.entryCount = xCircleIndexCount;

                    xCircleIndexCount = 0;
                    // The Y run starts where the X run ended, as tracked by runningCircleIndex.
                    // xCircleIndexCount is reset and reused as the counter for each run.
                    yCircleRun.startIndex = (ushort)runningCircleIndex;
                    for (int ii = 0; ii < pointsY.Length - 1; ii++)
                    {
                        pt = pointsY[ii++];
                        PositionOnly p0 = new PositionOnly(pt.X, pt.Y, pt.Z);
                        pt = pointsY[ii];
                        PositionOnly p1 = new PositionOnly(pt.X, pt.Y, pt.Z);
                        for (int jj = 0; jj < 1; jj++)
                        {
                            buffer.SetData(count++, p0);
                            buffer.SetData(count++, p1);
                        }
                        xCircleIndexCount += 2;
                        runningCircleIndex += 2;
                    }
                    yCircleRun.entryCount = xCircleIndexCount;

                    xCircleIndexCount = 0;
                    zCircleRun.startIndex = (ushort)runningCircleIndex;
                    for (int ii = 0; ii < pointsZ.Length - 1; ii++)
                    {
                        pt = pointsZ[ii++];
                        PositionOnly p0 = new PositionOnly(pt.X, pt.Y, pt.Z);
                        pt = pointsZ[ii];
                        PositionOnly p1 = new PositionOnly(pt.X, pt.Y, pt.Z);
                        for (int jj = 0; jj < 1; jj++)
                        {
                            buffer.SetData(count++, p0);
                            buffer.SetData(count++, p1);
                        }
                        xCircleIndexCount += 2;
                    }
                    zCircleRun.entryCount = xCircleIndexCount;

                    var vb = device.CreateVertexBuffer(count * PositionOnly.StrideSize, Usage.WriteOnly);
                    dataStream = vb.Lock(count * PositionOnly.StrideSize, LockFlags.None);
                    dataStream.Write(buffer, count * PositionOnly.StrideSize);
                    vb.Unlock();

                    // DrawCurves receives this array together with each run's startIndex and
                    // entryCount, so all three runs are read from this single buffer.
                    coordSysDlgCircles = new VertexBuffer[] { vb };
                }

                // Discs are filled with ShaderEdge, and SetLineColor supplies the fill color. The
                // alpha (255 - originAlpha) / 10 + 5 stays faint, ranging from 7 at originAlpha
                // 230 to 30 at originAlpha 0, so the disc whose axis points along the view is the
                // most visible. With originXAlpha 73, the X disc gets 182 / 10 + 5 = 23.
                device.SetProgram(Device.ShaderEdge);
                device.SetVertexBuffer(0, coordSysDlgDiscs, 0, PositionOnly.StrideSize);
                device.BeginProgram();
                device.SetLineColor(ColorValue.FromColor((255 - originXAlpha) / 10 + 5, Color.Cyan));
                device.DrawPrimitives(PrimitiveType.TriangleList, xDiskStart, xDiskCount * 3);
                device.SetLineColor(ColorValue.FromColor((255 - originYAlpha) / 10 + 5, Color.Cyan));
                device.DrawPrimitives(PrimitiveType.TriangleList, yDiskStart, yDiskCount * 3);
                device.SetLineColor(ColorValue.FromColor((255 - originZAlpha) / 10 + 5, Color.Cyan));
                device.DrawPrimitives(PrimitiveType.TriangleList, zDiskStart, zDiskCount * 3);
                device.EndProgram();

                // Circle outlines use ShaderLine2 with alpha 255 - originAlpha, ranging from 25 up
                // to 255. They follow the same rule as the discs but much more strongly.
                device.SetProgram(Device.ShaderLine2);
                device.BeginDrawCurves(false, true);
                device.SetLineColorLSA(new Vector4(1, 1, 0, 1));
                device.SetLineWidth(0);
                device.BeginProgram();
                device.SetLineColor(ColorValue.FromColor(255 - originXAlpha, Color.Cyan));
                device.DrawCurves(xCircleRun, coordSysDlgCircles, PositionOnly.StrideSize);
                device.SetLineColor(ColorValue.FromColor(255 - originYAlpha, Color.Cyan));
                device.DrawCurves(yCircleRun, coordSysDlgCircles, PositionOnly.StrideSize);
                device.SetLineColor(ColorValue.FromColor(255 - originZAlpha, Color.Cyan));
                device.DrawCurves(zCircleRun, coordSysDlgCircles, PositionOnly.StrideSize);
                device.EndProgram();
            }

            // The previous depth buffer and program are kept in previousDepthBuffer and effectHandle and restored
            // after the labels.
            DepthBuffer previousDepthBuffer = SetDepthBuffer(DepthBuffer.ZDefaultZDefault);
            EffectHandle effectHandle = device.SetProgram(Device.ShaderCosmeticPhong);
            // The box is centered on originAt with edge length scale on all three sides, so the
            // end spheres placed at scale / 2 along each axis sit on its faces.
            DrawBox(Matrix.Identity, originAt, scale, scale, scale, boxColor, shadowColor, DepthBuffer.ZDefaultZDefault, true, true, true);

            // Axis fading uses angDisc = PI / 3 with no folding, so angles above PI/2 keep full
            // alpha. Below PI/3, the ratio r = angle / (PI/3) scales the axis alpha by r cubed,
            // and when r is below PI/12 the origin alpha is scaled by r / (PI/3) * 4. At angle
            // 0.1, r ≈ 0.0955, so axisXAlpha = (int)(255 * 0.00087) = 0 and originXAlpha =
            // (int)(255 * 0.365) = 93. At angle PI/6, r = 0.5 gives axisXAlpha 31 and leaves
            // originXAlpha at 255.
            angDisc = Math.PI / 3;
            int originXAlpha_1 = aimed ? 100 : 255;
            int axisXAlpha_1 = aimed ? 100 : 255;
            double angleToView_1;
            Vector.TryGetAngleBetween(Direction.DirX, viewDir, out angleToView_1);
            if (angleToView_1 < Math.PI / 2)
            {
                if (angleToView_1 < angDisc)
                {
                    angleToView_1 = angleToView_1 / angDisc;
                    axisXAlpha_1 = (int)(axisXAlpha_1 * angleToView_1 * angleToView_1 * angleToView_1);
                }
                if (angleToView_1 < angDisc / 4)
                {
                    angleToView_1 = angleToView_1 / angDisc * 4;
                    originXAlpha_1 = (int)(originXAlpha_1 * angleToView_1);
                }
            }
            // Same fading as for X, measured between DirY and viewDir.
            int originYAlpha_1 = aimed ? 100 : 255;
            int axisYAlpha_1 = aimed ? 100 : 255;
            Vector.TryGetAngleBetween(Direction.DirY, viewDir, out angleToView_1);
            if (angleToView_1 < Math.PI / 2)
            {
                if (angleToView_1 < angDisc)
                {
                    angleToView_1 = angleToView_1 / angDisc;
                    axisYAlpha_1 = (int)(axisYAlpha_1 * angleToView_1 * angleToView_1 * angleToView_1);
                }
                if (angleToView_1 < angDisc / 4)
                {
                    angleToView_1 = angleToView_1 / angDisc * 4;
                    originYAlpha_1 = (int)(originYAlpha_1 * angleToView_1);
                }
            }
            // Same fading as for X, measured between DirZ and viewDir.
            int originZAlpha_1 = aimed ? 100 : 255;
            int axisZAlpha_1 = aimed ? 100 : 255;
            Vector.TryGetAngleBetween(Direction.DirZ, viewDir, out angleToView_1);
            if (angleToView_1 < Math.PI / 2)
            {
                if (angleToView_1 < angDisc)
                {
                    angleToView_1 = angleToView_1 / angDisc;
                    axisZAlpha_1 = (int)(axisZAlpha_1 * angleToView_1 * angleToView_1 * angleToView_1);
                }
                if (angleToView_1 < angDisc / 4)
                {
                    angleToView_1 = angleToView_1 / angDisc * 4;
                    originZAlpha_1 = (int)(originZAlpha_1 * angleToView_1);
                }
            }



            // X-Axis
            if (originXAlpha_1 > 5)
            {
                // An axis is skipped entirely when its origin alpha is 5 or less, which happens
                // only when viewDir is nearly parallel to that positive axis. The negative end's
                // sphere at -scale / 2 and the cone and cylinder take the axis alpha; only the
                // positive sphere at +scale / 2 takes the origin alpha.
                Point3D point3D4 = originAt - Direction.DirX * (scale / 2);
                // A hit on an end replaces its color with the highlight color (255, 127, 39) and
                // its diameter with coordSysDlgAxisDiamHot.
                if (hitTestXYZGizmo == CoordSysDlgHitTest.NegativeAxisX)
                {
                    DrawSphere(point3D4, PixelSize * coordSysDlgAxisDiamHot, Color.FromArgb(axisXAlpha_1, 255, 127, 39), DepthBuffer.ZDefaultZDefault, true, true, true);
                }
                else
                {
                    DrawSphere(point3D4, PixelSize * coordSysDlgAxisDiam, Color.FromArgb(axisXAlpha_1, xBase), DepthBuffer.ZDefaultZDefault, true, true, true);
                }
                Point3D origin = originAt + (Direction.DirX * (scale / 2));
                if (hitTestXYZGizmo == CoordSysDlgHitTest.PositiveAxisX)
                {
                    DrawSphere(origin, PixelSize * coordSysDlgAxisDiamHot, Color.FromArgb(originXAlpha_1, 255, 127, 39), DepthBuffer.ZDefaultZDefault, true, true, true);

                    // The hot cone runs between coordSysDlgAxisSize and coordSysDlgAxisSize -
                    // coordSysDlgConeOffset pixels from originAt, with coordSysDlgConeHotDiam as
                    // its diameter. The hot cylinder then runs from the cone's inner point back to
                    // coordSysDlgAxisSize - coordSysDlgCylOffset.
                    var isSelectedDirection = Direction.DirX;
                    Point3D end = originAt + (isSelectedDirection * (PixelSize * (coordSysDlgAxisSize - coordSysDlgConeOffset)));
                    origin = originAt + (isSelectedDirection * (PixelSize * coordSysDlgAxisSize));
                    DrawCone(origin, end, 0, PixelSize * coordSysDlgConeHotDiam, Color.FromArgb(axisXAlpha_1, 255, 127, 39), DepthBuffer.ZDefaultZDefault, true, true, true);

                    isSelectedDirection = Direction.DirX;
                    end = originAt + (isSelectedDirection * (PixelSize * (coordSysDlgAxisSize - coordSysDlgCylOffset)));
                    origin = originAt + (isSelectedDirection * (PixelSize * (coordSysDlgAxisSize - coordSysDlgConeOffset)));
                    DrawCylinder(origin, end, PixelSize * coordSysDlgCylHotDiam, Color.FromArgb(axisXAlpha_1, 255, 127, 39), DepthBuffer.ZDefaultZDefault, true, true, true);
                }
                else
                {
                    DrawSphere(origin, PixelSize * coordSysDlgAxisDiam, Color.FromArgb(originXAlpha_1, xBase), DepthBuffer.ZDefaultZDefault, true, true, true);

                    // Unhit case: the cone uses coordSysDlgConeDiam. The cylinder spans
                    // coordSysDlgAxisSize - coordSysDlgCylOffset2 to coordSysDlgAxisSize -
                    // coordSysDlgCylOffset, so it does not start at the cone as it does in the hot
                    // case.
                    var isSelectedDirection = Direction.DirX;
                    Point3D end = originAt + (isSelectedDirection * (PixelSize * (coordSysDlgAxisSize - coordSysDlgConeOffset)));
                    origin = originAt + (isSelectedDirection * (PixelSize * coordSysDlgAxisSize));
                    DrawCone(origin, end, 0, PixelSize * coordSysDlgConeDiam, Color.FromArgb(axisXAlpha_1, xBase), DepthBuffer.ZDefaultZDefault, true, true, true);

                    isSelectedDirection = Direction.DirX;
                    end = originAt + (isSelectedDirection * (PixelSize * (coordSysDlgAxisSize - coordSysDlgCylOffset)));
                    origin = originAt + (isSelectedDirection * (PixelSize * (coordSysDlgAxisSize - coordSysDlgCylOffset2)));
                    DrawCylinder(origin, end, PixelSize * coordSysDlgCylDiam, Color.FromArgb(axisXAlpha_1, xBase), DepthBuffer.ZDefaultZDefault, true, true, true);
                }
            }

            //// Y-Axis
            if (originYAlpha_1 > 5)
            {
                // Y repeats the X logic with DirY, the NegativeAxisY and PositiveAxisY hit states,
                // and yBase.
                Point3D point3D4 = originAt - (Direction.DirY * (scale / 2));
                if (hitTestXYZGizmo == CoordSysDlgHitTest.NegativeAxisY)
                {
                    DrawSphere(point3D4, PixelSize * coordSysDlgAxisDiamHot, Color.FromArgb(axisYAlpha_1, 255, 127, 39), DepthBuffer.ZDefaultZDefault, true, true, true);
                }
                else
                {
                    DrawSphere(point3D4, PixelSize * coordSysDlgAxisDiam, Color.FromArgb(axisYAlpha_1, yBase), DepthBuffer.ZDefaultZDefault, true, true, true);
                }
                Point3D origin = originAt + (Direction.DirY * (scale / 2));
                if (hitTestXYZGizmo == CoordSysDlgHitTest.PositiveAxisY)
                {
                    DrawSphere(origin, PixelSize * coordSysDlgAxisDiamHot, Color.FromArgb(originYAlpha_1, 255, 127, 39), DepthBuffer.ZDefaultZDefault, true, true, true);

                    var isSelectedDirection = Direction.DirY;
                    Point3D end = originAt + (isSelectedDirection * (PixelSize * (coordSysDlgAxisSize - coordSysDlgConeOffset)));
                    origin = originAt + (isSelectedDirection * (PixelSize * coordSysDlgAxisSize));
                    DrawCone(origin, end, 0, PixelSize * coordSysDlgConeHotDiam, Color.FromArgb(axisYAlpha_1, 255, 127, 39), DepthBuffer.ZDefaultZDefault, true, true, true);

                    isSelectedDirection = Direction.DirY;
                    end = originAt + (isSelectedDirection * (PixelSize * (coordSysDlgAxisSize - coordSysDlgCylOffset)));
                    origin = originAt + (isSelectedDirection * (PixelSize * (coordSysDlgAxisSize - coordSysDlgConeOffset)));
                    DrawCylinder(origin, end, PixelSize * coordSysDlgCylHotDiam, Color.FromArgb(axisYAlpha_1, 255, 127, 39), DepthBuffer.ZDefaultZDefault, true, true, true);
                }
                else
                {
                    DrawSphere(origin, PixelSize * coordSysDlgAxisDiam, Color.FromArgb(originYAlpha_1, yBase), DepthBuffer.ZDefaultZDefault, true, true, true);

                    var isSelectedDirection = Direction.DirY;
                    Point3D end = originAt + (isSelectedDirection * (PixelSize * (coordSysDlgAxisSize - coordSysDlgConeOffset)));
                    origin = originAt + (isSelectedDirection * (PixelSize * coordSysDlgAxisSize));
                    DrawCone(origin, end, 0, PixelSize * coordSysDlgConeDiam, Color.FromArgb(axisYAlpha_1, yBase), DepthBuffer.ZDefaultZDefault, true, true, true);

                    isSelectedDirection = Direction.DirY;
                    end = originAt + (isSelectedDirection * (PixelSize * (coordSysDlgAxisSize - coordSysDlgCylOffset)));
                    origin = originAt + (isSelectedDirection * (PixelSize * (coordSysDlgAxisSize - coordSysDlgCylOffset2)));
                    DrawCylinder(origin, end, PixelSize * coordSysDlgCylDiam, Color.FromArgb(axisYAlpha_1, yBase), DepthBuffer.ZDefaultZDefault, true, true, true);
                }
            }

            //// Z-Axis
            if (originZAlpha_1 > 5)
            {
                // Z repeats the X logic with DirZ, the NegativeAxisZ and PositiveAxisZ hit states,
                // and zBase.
                Point3D point3D4 = originAt - (Direction.DirZ * (scale / 2));
                if (hitTestXYZGizmo == CoordSysDlgHitTest.NegativeAxisZ)
                {
                    DrawSphere(point3D4, PixelSize * coordSysDlgAxisDiamHot, Color.FromArgb(axisZAlpha_1, 255, 127, 39), DepthBuffer.ZDefaultZDefault, true, true, true);
                }
                else
                {
                    DrawSphere(point3D4, PixelSize * coordSysDlgAxisDiam, Color.FromArgb(axisZAlpha_1, zBase), DepthBuffer.ZDefaultZDefault, true, true, true);
                }
                Point3D origin = originAt + (Direction.DirZ * (scale / 2));
                if (hitTestXYZGizmo == CoordSysDlgHitTest.PositiveAxisZ)
                {
                    DrawSphere(origin, PixelSize * coordSysDlgAxisDiamHot, Color.FromArgb(originZAlpha_1, 255, 127, 39), DepthBuffer.ZDefaultZDefault, true, true, true);

                    var isSelectedDirection = Direction.DirZ;
                    Point3D end = originAt + (isSelectedDirection * (PixelSize * (coordSysDlgAxisSize - coordSysDlgConeOffset)));
                    origin = originAt + (isSelectedDirection * (PixelSize * coordSysDlgAxisSize));
                    DrawCone(origin, end, 0, PixelSize * coordSysDlgConeHotDiam, Color.FromArgb(axisZAlpha_1, 255, 127, 39), DepthBuffer.ZDefaultZDefault, true, true, true);

                    isSelectedDirection = Direction.DirZ;
                    end = originAt + (isSelectedDirection * (PixelSize * (coordSysDlgAxisSize - coordSysDlgCylOffset)));
                    origin = originAt + (isSelectedDirection * (PixelSize * (coordSysDlgAxisSize - coordSysDlgConeOffset)));
                    DrawCylinder(origin, end, PixelSize * coordSysDlgCylHotDiam, Color.FromArgb(axisZAlpha_1, 255, 127, 39), DepthBuffer.ZDefaultZDefault, true, true, true);
                }
                else
                {
                    DrawSphere(origin, PixelSize * coordSysDlgAxisDiam, Color.FromArgb(originZAlpha_1, zBase), DepthBuffer.ZDefaultZDefault, true, true, true);

                    var isSelectedDirection = Direction.DirZ;
                    Point3D end = originAt + (isSelectedDirection * (PixelSize * (coordSysDlgAxisSize - coordSysDlgConeOffset)));
                    origin = originAt + (isSelectedDirection * (PixelSize * coordSysDlgAxisSize));
                    DrawCone(origin, end, 0, PixelSize * coordSysDlgConeDiam, Color.FromArgb(axisZAlpha_1, zBase), DepthBuffer.ZDefaultZDefault, true, true, true);

                    isSelectedDirection = Direction.DirZ;
                    end = originAt + (isSelectedDirection * (PixelSize * (coordSysDlgAxisSize - coordSysDlgCylOffset)));
                    origin = originAt + (isSelectedDirection * (PixelSize * (coordSysDlgAxisSize - coordSysDlgCylOffset2)));
                    DrawCylinder(origin, end, PixelSize * coordSysDlgCylDiam, Color.FromArgb(axisZAlpha_1, zBase), DepthBuffer.ZDefaultZDefault, true, true, true);
                }
            }

            // Draw Labels
            double labelRadius = coordSysDlgLabelOffset * PixelSize;

            // DepthState2 applies only to the label quads; depthState from the start of the method
            // is restored afterwards.
            device.SetDepthState(Device.DepthState2);

            GraphicsBufferPositionColoredIndexed quadVerts = device.DynamicPositionColoredIndexed;
            int labelAlpha = aimed ? 100 : 255;

            int offset = 0;
            // Twelve vertices are locked in DynamicSmall, four per label. A label's four vertices
            // share one center position and color and differ only in the last argument, the corner
            // index, written in the order 0, 1, 3, 2 for its triangle strip.
            device.DynamicSmall.Lock(3 * 4, quadVerts);

            // Each label center sits coordSysDlgLabelOffset pixels from originAt along its
            // positive axis, converted to world units through PixelSize.
            Point3D centerAt = originAt + (labelRadius * Direction.DirX);
            int col;
            Vector2 quadSizeX, quadSizeY, quadSizeZ;
            // A hit on the positive axis switches the label to the highlight color at
            // coordSysDlgLabelHotSize. Otherwise the label uses the axis base color with
            // labelAlpha at coordSysDlgLabelSize.
            if (hitTestXYZGizmo == CoordSysDlgHitTest.PositiveAxisX)
            {
                col = ColorValue.FromArgb(labelAlpha, 255, 127, 39).Value;
                quadSizeX = new Vector2(coordSysDlgLabelHotSize, coordSysDlgLabelHotSize);
            }
            else
            {
                col = ColorValue.FromColorValue(labelAlpha, baseColorX).Value;
                quadSizeX = new Vector2(coordSysDlgLabelSize, coordSysDlgLabelSize);
            }
            quadVerts[offset++] = new PositionColoredIndexed(centerAt.X, centerAt.Y, centerAt.Z, col, 0);
            quadVerts[offset++] = new PositionColoredIndexed(centerAt.X, centerAt.Y, centerAt.Z, col, 1);
            quadVerts[offset++] = new PositionColoredIndexed(centerAt.X, centerAt.Y, centerAt.Z, col, 3);
            quadVerts[offset++] = new PositionColoredIndexed(centerAt.X, centerAt.Y, centerAt.Z, col, 2);

            centerAt = originAt + (labelRadius * Direction.DirY);
            if (hitTestXYZGizmo == CoordSysDlgHitTest.PositiveAxisY)
            {
                col = ColorValue.FromArgb(labelAlpha, 255, 127, 39).Value;
                quadSizeY = new Vector2(coordSysDlgLabelHotSize, coordSysDlgLabelHotSize);
            }
            else
            {
                col = ColorValue.FromColorValue(labelAlpha, baseColorY).Value;
                quadSizeY = new Vector2(coordSysDlgLabelSize, coordSysDlgLabelSize);
            }
            quadVerts[offset++] = new PositionColoredIndexed(centerAt.X, centerAt.Y, centerAt.Z, col, 0);
            quadVerts[offset++] = new PositionColoredIndexed(centerAt.X, centerAt.Y, centerAt.Z, col, 1);
            quadVerts[offset++] = new PositionColoredIndexed(centerAt.X, centerAt.Y, centerAt.Z, col, 3);
            quadVerts[offset++] = new PositionColoredIndexed(centerAt.X, centerAt.Y, centerAt.Z, col, 2);

            centerAt = originAt + (labelRadius * Direction.DirZ);
            if (hitTestXYZGizmo == CoordSysDlgHitTest.PositiveAxisZ)
            {
                col = ColorValue.FromArgb(labelAlpha, 255, 127, 39).Value;
                quadSizeZ = new Vector2(coordSysDlgLabelHotSize, coordSysDlgLabelHotSize);
            }
            else
            {
                col = ColorValue.FromColorValue(labelAlpha, baseColorZ).Value;
                quadSizeZ = new Vector2(coordSysDlgLabelSize, coordSysDlgLabelSize);
            }
            quadVerts[offset++] = new PositionColoredIndexed(centerAt.X, centerAt.Y, centerAt.Z, col, 0);
            quadVerts[offset++] = new PositionColoredIndexed(centerAt.X, centerAt.Y, centerAt.Z, col, 1);
            quadVerts[offset++] = new PositionColoredIndexed(centerAt.X, centerAt.Y, centerAt.Z, col, 3);
            quadVerts[offset++] = new PositionColoredIndexed(centerAt.X, centerAt.Y, centerAt.Z, col, 2);
            device.DynamicSmall.Unlock();

            // ShaderQuadColored draws each label as a 4-vertex strip starting at vertex 0, 4 and
            // 8, with its own quad size and texture set before each draw. The texture that was on
            // stage 0 is kept in oldTexture and put back after EndProgram.
            device.SetProgram(Device.ShaderQuadColored);
            device.SetVertexBuffer(0, device.DynamicSmall, 0, PositionColoredIndexed.StrideSize);
            device.BeginProgram();
            
            device.SetQuadSize(quadSizeX);

            var oldTexture = device.SetTexture(0, GraphicsSceneContext.LabelX);
            device.DrawPrimitives(PrimitiveType.TriangleStrip, 0, 4);

            device.SetQuadSize(quadSizeY);
            device.SetTexture(0, GraphicsSceneContext.LabelY);
            device.DrawPrimitives(PrimitiveType.TriangleStrip, 4, 4);

            device.SetQuadSize(quadSizeZ);
            device.SetTexture(0, GraphicsSceneContext.LabelZ);
            device.DrawPrimitives(PrimitiveType.TriangleStrip, 8, 4);

            device.EndProgram();

            device.SetTexture(0, oldTexture);

            // Device state is undone in reverse order: the program saved in effectHandle, the view
            // size back to viewRect, the depth buffer, the depth state and the blend state.
            device.SetProgram(effectHandle);

            Vector2 vsize = new Vector2(viewRect.Width, viewRect.Height);
            device.SetViewSize(vsize);
            SetDepthBuffer(previousDepthBuffer);
            device.SetDepthState(depthState);
            device.SetBlendState(blendState);

            // Scene fields come back from the copies, with transViewProj written directly to the
            // field. SetupRenderMatrices then rebuilds the render matrices from them, so the main
            // scene draws with its own camera again.
            cameraPosition  = oldCameraPosition;
            cameraTarget    = oldCameraTarget;
            cameraDirection = oldCameraDirection;
            nearPlane = oldNearPlane;
            farPlane = oldFarPlane;
            projection = oldProjection;
            transWorld = oldTransWorld;
            transWorldInv = oldTransWorldInv;
            worldProjection = oldWorldProjection;
            transCam = oldTransCam;
            transView = oldTransView;
            transProj = oldTransProj;
            transViewProj = oldTransViewProj;
            transViewProjScreen = oldTransViewProjScreen;
            transViewProjInv = oldTransViewProjInv;
            pixelSize = oldPixelSize;
            zoom = oldZoom;
            worldScale = oldWorldScale;
            normalizedWidth = oldNormalizedWidth;
            normalizedHeight = oldNormalizedHeight;
            canvasWidth = oldCanvasWidth;
            canvasHeight = oldCanvasHeight;
            SetupRenderMatrices();

            // The viewport returns to the scene's viewPort field, undoing the move onto the gizmo
            // square.
            Gx.Device.Viewport = viewPort;
        }
    }
}
