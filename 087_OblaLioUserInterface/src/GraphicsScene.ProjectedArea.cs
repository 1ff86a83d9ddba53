/*
 * Renders a set of bodies off-screen through a camera fitted to a bounding box, in one of two
 * ways. The first produces a PNG preview, plus a textured quad that places it on a plane. The
 * second counts the pixels the bodies cover, using a hardware occlusion query, and reports them to
 * a callback that may ask for another pass at a new scale. Both public methods follow the same
 * order: save the scene state, fit the canvas and projection to the box, rebuild graphics
 * resources for off-screen drawing, draw through DrawBodies with the flat body shader, then
 * restore everything in finally. DrawBodies keeps the transform stack balanced for each body.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace OblaLio.UserInterface
{
    public abstract partial class GraphicsScene
    {
        /// <summary>
        /// Returns null when the box is empty, when the device is lost, when PNG encoding yields no
        /// bytes, or when drawing throws. Otherwise it returns PNG data plus six vertices forming
        /// two triangles over the box's projected bounds on the plane.
        /// </summary>
        public CreateImageCommandInfo TryGetProjectedAreaPreview(ICollection<IDesignBody> bodies, ref OblaLio.Geometry.Box box, OblaLio.Geometry.IPlane plane, OblaLio.Geometry.Matrix proj, int sceneSizeLongSide, System.Drawing.Color color)
        {
            CreateImageCommandInfo result = null;
            // This exits before any scene state is touched, so nothing needs restoring here.
            if (box.IsEmpty)
                return result;

            // From here on, every field changed below is put back in the finally block, together
            // with PopCamera and clearing PaintInternal.
            GraphicsSceneContext.PaintInternal = true;
            PushCamera();
            SetCamera(false, false, false);

            // These fields are overwritten by the off-screen setup and by the tile loop, so their
            // values are kept and restored afterwards.
            double savedWorldScale = worldScale;
            double savedCanvasWidth = canvasWidth;
            double savedCanvasHeight = canvasHeight;
            double savedPixelSize = pixelSize;
            DxWrapper.Transform4 savedProj = transProj;
            DxWrapper.Transform4 savedViewProj = transViewProj;
            DxWrapper.Transform4 savedViewProjInv = transViewProjInv;
            DxWrapper.Transform4 savedViewProjScreen = transViewProjScreen;

            // A unit canvas lets the first GetZoomExtentsProjection call measure only the aspect
            // ratio of the box as seen through the rotation.
            worldScale = box.Diameter;
            normalizedHeight = canvasHeight = 1d;
            normalizedWidth = canvasWidth = 1d;
            OblaLio.Geometry.Matrix rotation = proj.RotationElement;
            double imageScale = 1d;

            // Bounds of the box projected onto the plane, in plane parameters
            var planeSurface = (OblaLio.Geometry.IHasSurface)plane;
            // The running min/max start at the opposite extremes, so the first corner sets all
            // four bounds.
            double minU = double.MaxValue;
            double maxU = double.MinValue;
            double minV = double.MaxValue;
            double maxV = double.MinValue;
            // Each box corner is projected onto the plane, and its U and V widen the bounds. The
            // result is the smallest UV rectangle holding the box's shadow on the plane.
            foreach (OblaLio.Geometry.Point3D corner in box.Corners)
            {
                OblaLio.Geometry.ParamUV param = planeSurface.ProjectPoint(corner).Param;
                if (minU > param.U)
                    minU = param.U;
                if (minV > param.V)
                    minV = param.V;
                if (maxU < param.U)
                    maxU = param.U;
                if (maxV < param.V)
                    maxV = param.V;
            }

            // The four plane points are listed counterclockwise in UV. The quad's texture V runs
            // opposite to plane V, so the minV edge maps to texture row 1, the bottom of the
            // image.
            OblaLio.Geometry.Point3D corner00 = planeSurface.Evaluate(new OblaLio.Geometry.ParamUV(minU, minV)).Point;
            OblaLio.Geometry.Point3D corner10 = planeSurface.Evaluate(new OblaLio.Geometry.ParamUV(maxU, minV)).Point;
            OblaLio.Geometry.Point3D corner11 = planeSurface.Evaluate(new OblaLio.Geometry.ParamUV(maxU, maxV)).Point;
            OblaLio.Geometry.Point3D corner01 = planeSurface.Evaluate(new OblaLio.Geometry.ParamUV(minU, maxV)).Point;

            // Two textured triangles covering the projected area
            var quad = new OblaLio.Geometry.Point3DTextured[]
            {
                new OblaLio.Geometry.Point3DTextured(corner00.X, corner00.Y, corner00.Z, 0d, 1d),
                new OblaLio.Geometry.Point3DTextured(corner10.X, corner10.Y, corner10.Z, 1d, 1d),
                new OblaLio.Geometry.Point3DTextured(corner11.X, corner11.Y, corner11.Z, 1d, 0d),
                new OblaLio.Geometry.Point3DTextured(corner11.X, corner11.Y, corner11.Z, 1d, 0d),
                new OblaLio.Geometry.Point3DTextured(corner01.X, corner01.Y, corner01.Z, 0d, 0d),
                new OblaLio.Geometry.Point3DTextured(corner00.X, corner00.Y, corner00.Z, 0d, 1d)
            };

            double extentWidth, extentHeight;
            // Measures the box extents with margin 1, against the unit canvas set above.
            GetZoomExtentsProjection((IList<OblaLio.Geometry.Point3D>)box.Corners, box.Center, rotation, 1d, out extentWidth, out extentHeight);
            // The longer extent is set to sceneSizeLongSide, and the shorter one is scaled to
            // match. For example, extents 3 by 2 with a long side of 500 give a height of
            // Round(333.33 + 0.5), which is 334, and a width of 500.
            if (extentWidth > extentHeight)
            {
                extentHeight = Math.Round(extentHeight / extentWidth * sceneSizeLongSide + 0.5);
                extentWidth = sceneSizeLongSide;
            }
            else
            {
                extentWidth = Math.Round(extentWidth / extentHeight * sceneSizeLongSide + 0.5);
                extentHeight = sceneSizeLongSide;
            }

            canvasWidth = extentWidth;
            canvasHeight = extentHeight;
            int sceneWidth = (int)canvasWidth;
            int sceneHeight = (int)canvasHeight;
            NormalizeViewSize(sceneWidth, sceneHeight);

            // The fit is shrunk by 5 pixels of the long side, leaving a border around the bodies.
            // With a long side of 500, the margin is 495/500, or 0.99.
            double margin = (double)(sceneSizeLongSide - 5) / sceneSizeLongSide;
            proj = GetZoomExtentsProjection((IList<OblaLio.Geometry.Point3D>)box.Corners, box.Center, rotation, margin, out extentWidth, out extentHeight);
            SetProjection(proj);
            SetupCameraInternal(OblaLio.Geometry.Vector.Zero);

            DxWrapper.Format colorFormat = DxWrapper.Gx.Device.ColorFormat;
            // A zero background alpha makes the areas with no bodies transparent in the ARGB
            // preview. The old value is restored in finally.
            int savedBackgroundAlpha = backgroundAlpha;
            backgroundAlpha = 0;
            // Resources are deleted and rebuilt with drawOffScreen set, so they match the new
            // canvas size. The finally block deletes them again after clearing the flag.
            DeleteGxResources();
            drawOffScreen = true;
            UpdateGxResources(viewRect);

            // SetBlendState and SetDepthState return the previous state, and that is what finally
            // sets back.
            int savedBlendState = DxWrapper.Gx.Device.SetBlendState(DxWrapper.Device.BlendStateNoBlendDoWrite);
            int savedDepthState = DxWrapper.Gx.Device.SetDepthState(DxWrapper.Device.DepthState7);
            material.Diffuse = ColorValue.FromColor(color);
            DxWrapper.Gx.Device.SetMaterial(material);
            try
            {
                // Returning here still runs finally, so the camera and fields are restored.
                if (graphicsDevice.IsDeviceLost)
                    return result;
                // imageScale is fixed at 1 here, so the image matches the scene size and only one
                // tile is drawn.
                int imageWidth = (int)Math.Round(sceneWidth * imageScale + 0.5);
                int imageHeight = (int)Math.Round(sceneHeight * imageScale + 0.5);
                var image = new System.Drawing.Bitmap(imageWidth, imageHeight, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                int tileCount = 1;
                int offsetX = 0;
                int offsetY = 0;
                using (image)
                using (System.Drawing.Graphics imageGraphics = System.Drawing.Graphics.FromImage(image))
                using (DxWrapper.Surface readbackSurface = DxWrapper.Gx.Device.CreateOffscreenPlainSurface(sceneWidth, sceneHeight, colorFormat))
                using (DxWrapper.Texture renderTexture = DxWrapper.Gx.Device.CreateTexture(sceneWidth, sceneHeight, 1, DxWrapper.Usage.RenderTarget, colorFormat))
                using (DxWrapper.Surface renderSurface = renderTexture.GetSurfaceLevel(0))
                {
                    // The copy is scaled once, so each tile's projection is built from the same
                    // base and not from the previous tile's.
                    DxWrapper.Transform4 scaledProj = transProj;
                    scaledProj.A00 *= imageScale;
                    scaledProj.A11 *= imageScale;
                    SetupRenderMatrices();
                    for (int column = 0; column < tileCount; column++)
                    {
                        // The shifts step by two per tile around zero. For three tiles, the X
                        // shifts are 2, 0 and -2, and the Y shifts are -2, 0 and 2. With one tile,
                        // both are 0.
                        int shiftX = tileCount - 1 - column * 2;
                        for (int row = 0; row < tileCount; row++)
                        {
                            int shiftY = row * 2 - tileCount + 1;
                            // TransformViewProj is reassigned from the new projection, so the
                            // pixel size read next reflects this tile's view.
                            transProj = scaledProj * new DxWrapper.Transform4((double)shiftX, (double)shiftY, 0d);
                            TransformViewProj = transView * transProj;
                            pixelSize = GetPixelSizeAtOrigin();
                            DxWrapper.Gx.Device.SetPixelSize((float)pixelSize);
                            redrawAll = true;
                            // When a scene cannot begin, this tile is skipped and nothing is read
                            // back for it.
                            if (!BeginScene(true))
                                continue;

                            // Bodies are drawn into deviceSurface at viewPort. Only depth and
                            // stencil are cleared, so the color comes from the resources just
                            // rebuilt with zero background alpha.
                            DxWrapper.Gx.Device.SetRenderTarget(0, deviceSurface);
                            DxWrapper.Gx.Device.Viewport = viewPort;
                            SetDepthBuffer(DepthBuffer.Temporary);
                            DxWrapper.Gx.Device.Clear(DxWrapper.ClearFlags.ZBuffer | DxWrapper.ClearFlags.Stencil, 0, 1f, 1);
                            DxWrapper.EffectHandle previousProgram = DxWrapper.Gx.Device.SetProgram(DxWrapper.Device.ShaderBodyFlat);
                            DxWrapper.Gx.Device.BeginProgram();
                            DrawBodies(bodies);
                            DxWrapper.Gx.Device.EndProgram();
                            DxWrapper.Gx.Device.SetProgram(previousProgram);
                            EndScene();

                            // The color buffer is copied into a render-target texture and then
                            // into a system-memory surface, because only the latter can be locked
                            // for reading on the CPU.
                            DxWrapper.Gx.Device.CopyColorBuffer(deviceSurface, renderSurface, viewRect);
                            DxWrapper.Gx.Device.GetRenderTargetData(renderSurface, readbackSurface);
                            using (DxWrapper.GraphicsBuffer buffer = readbackSurface.Lock(default(System.Drawing.Rectangle?), DxWrapper.LockFlags.ReadOnly))
                            {
                                // The Bitmap wraps the locked surface memory using its pitch. It
                                // is drawn into the result image and disposed before the surface
                                // is unlocked.
                                using (var tile = new System.Drawing.Bitmap(sceneWidth, sceneHeight, buffer.Pitch, System.Drawing.Imaging.PixelFormat.Format32bppPArgb, buffer.DataBuffer))
                                {
                                    // With offsets of 0, each tile lands at its column and row
                                    // times the scene size.
                                    var destination = new System.Drawing.Rectangle(sceneWidth * column - offsetX, sceneHeight * row - offsetY, sceneWidth, sceneHeight);
                                    imageGraphics.DrawImage(tile, destination, 0, 0, sceneWidth, sceneHeight, System.Drawing.GraphicsUnit.Pixel);
                                }
                                readbackSurface.Unlock();
                            }

                            // The PNG is encoded inside the tile loop. With one tile this runs
                            // once, and the result is built from the finished image.
                            byte[] pngData = null;
                            using (var stream = new MemoryStream())
                            {
                                image.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
                                stream.Seek(0L, SeekOrigin.Begin);
                                int length = (int)stream.Length;
                                if (length > 0)
                                {
                                    pngData = new byte[length];
                                    stream.Read(pngData, 0, length);
                                }
                            }
                            // A zero-length stream leaves pngData null, and result then stays
                            // null.
                            if (pngData != null)
                                result = new CreateImageCommandInfo(pngData, quad, 0.4f);
                        }
                    }
                }
            }
            catch
            {
            }
            finally
            {
                // This restores in roughly the reverse order of setup. NormalizeViewSize(Width,
                // Height) returns the view to the control's own size before the camera is popped.
                backgroundAlpha = savedBackgroundAlpha;
                drawOffScreen = false;
                DeleteGxResources();
                DxWrapper.Gx.Device.SetBlendState(savedBlendState);
                DxWrapper.Gx.Device.SetDepthState(savedDepthState);
                pixelSize = savedPixelSize;
                transProj = savedProj;
                transViewProj = savedViewProj;
                transViewProjScreen = savedViewProjScreen;
                transViewProjInv = savedViewProjInv;
                worldScale = savedWorldScale;
                canvasWidth = savedCanvasWidth;
                canvasHeight = savedCanvasHeight;
                NormalizeViewSize(Width, Height);
                PopCamera();
                GraphicsSceneContext.PaintInternal = false;
            }
            return result;
        }

        /// <summary>
        /// The checks return an error code before any state changes. On success, the callback
        /// receives a pixel count for each pass, and the last error seen (or Ok) is returned.
        /// </summary>
        public TryGetPixelCountErrorCode TryGetPixelCount(ICollection<IDesignBody> bodies, ref OblaLio.Geometry.Box box, OblaLio.Geometry.Matrix proj, int sceneSizeLongSide, bool getImage, System.Drawing.Color color, ITryGetPixelCountCallBack callback)
        {
            if (!graphicsDevice.IsOcclusionQuerySupported)
                return TryGetPixelCountErrorCode.NoHardwareSupport;
            if (callback == null)
                return TryGetPixelCountErrorCode.NoCallBack;
            if (box.IsEmpty)
                return TryGetPixelCountErrorCode.EmptyBoundingBox;

            // The same save, fit and restore sequence is used as in the preview method, and
            // finally undoes it.
            GraphicsSceneContext.PaintInternal = true;
            PushCamera();
            SetCamera(false, false, false);

            double savedWorldScale = worldScale;
            double savedCanvasWidth = canvasWidth;
            double savedCanvasHeight = canvasHeight;
            double savedPixelSize = pixelSize;
            DxWrapper.Transform4 savedProj = transProj;
            DxWrapper.Transform4 savedViewProj = transViewProj;
            DxWrapper.Transform4 savedViewProjInv = transViewProjInv;
            DxWrapper.Transform4 savedViewProjScreen = transViewProjScreen;

            worldScale = box.Diameter;
            normalizedHeight = canvasHeight = 1d;
            normalizedWidth = canvasWidth = 1d;
            OblaLio.Geometry.Matrix rotation = proj.RotationElement;
            double imageScale = 1d;
            double scaleFactor = 1d;
            // Long sides over 2000 are rendered as a grid of tiles of at most 2000 pixels. For
            // 5000, imageScale becomes 2.5 and each tile's long side is 2000.
            if (sceneSizeLongSide > 2000)
            {
                imageScale = sceneSizeLongSide / 2000d;
                sceneSizeLongSide = 2000;
            }

            double extentWidth, extentHeight;
            // This first call only measures the aspect ratio against the unit canvas, and the
            // second call below builds the real projection with the border margin.
            GetZoomExtentsProjection((IList<OblaLio.Geometry.Point3D>)box.Corners, box.Center, rotation, 1d, out extentWidth, out extentHeight);
            if (extentWidth > extentHeight)
            {
                extentHeight = Math.Round(extentHeight / extentWidth * sceneSizeLongSide + 0.5);
                extentWidth = sceneSizeLongSide;
            }
            else
            {
                extentWidth = Math.Round(extentWidth / extentHeight * sceneSizeLongSide + 0.5);
                extentHeight = sceneSizeLongSide;
            }

            canvasWidth = extentWidth;
            canvasHeight = extentHeight;
            int sceneWidth = (int)canvasWidth;
            int sceneHeight = (int)canvasHeight;
            NormalizeViewSize(sceneWidth, sceneHeight);

            // With the long side capped at 2000, the margin is 1995/2000, or 0.9975.
            double margin = (double)(sceneSizeLongSide - 5) / sceneSizeLongSide;
            proj = GetZoomExtentsProjection((IList<OblaLio.Geometry.Point3D>)box.Corners, box.Center, rotation, margin, out extentWidth, out extentHeight);
            SetProjection(proj);
            SetupCameraInternal(OblaLio.Geometry.Vector.Zero);

            DxWrapper.Format colorFormat = DxWrapper.Gx.Device.ColorFormat;
            // Format32bppRgb has no alpha, so both the result image and the tiles read from the
            // surface ignore alpha.
            System.Drawing.Imaging.PixelFormat pixelFormat = System.Drawing.Imaging.PixelFormat.Format32bppRgb;
            DeleteGxResources();
            drawOffScreen = true;
            UpdateGxResources(viewRect);

            TryGetPixelCountErrorCode result = TryGetPixelCountErrorCode.Ok;
            // These are read rather than set here, because the blend and depth states are applied
            // inside each tile, after BeginScene.
            int savedBlendState = DxWrapper.Gx.Device.BlendState;
            int savedDepthState = DxWrapper.Gx.Device.DepthState;
            material.Diffuse = ColorValue.FromColor(color);
            DxWrapper.Gx.Device.SetMaterial(material);
            // The depth target depends on device quality: hitTestZBuffer when Quality is above 0,
            // tempDepthBuffer otherwise. Each tile sets it and puts back the previous depth target
            // afterwards.
            DxWrapper.Surface depthBuffer = DxWrapper.Gx.Device.Quality > 0 ? hitTestZBuffer : tempDepthBuffer;
            try
            {
                // Returning here still runs finally, which restores the camera and fields.
                if (graphicsDevice.IsDeviceLost)
                    return TryGetPixelCountErrorCode.DeviceIsLost;
                using (DxWrapper.OcclusionQuery query = DxWrapper.Gx.Device.CreateOcclusionQuery())
                {
                    while (true)
                    {
                        // scaleFactor is 1 on the first pass, so the first pass uses the scale
                        // from the 2000-pixel cap. Later passes multiply it by the factor the
                        // callback returned.
                        imageScale *= scaleFactor;
                        int imageWidth = (int)Math.Round(sceneWidth * imageScale + 0.5);
                        int imageHeight = (int)Math.Round(sceneHeight * imageScale + 0.5);
                        System.Drawing.Image image = getImage ? new System.Drawing.Bitmap(imageWidth, imageHeight, pixelFormat) : null;

                        // Large images are rendered as a grid of tiles
                        int tileCount, offsetX, offsetY;
                        // The grid is made wide enough to cover the scaled image, and the offsets
                        // center the image on the grid. For a 2000-wide scene at scale 2.5,
                        // imageWidth is Round(5000.5), which is 5000 under to-even rounding.
                        // tileCount is Round(3.0), which is 3, and offsetX is (6000 - 5000) / 2,
                        // which is 500. The tiles then land at -500, 1500 and 3500.
                        if (imageScale != 1d)
                        {
                            tileCount = (int)Math.Round(imageScale + 0.5);
                            offsetX = (sceneWidth * tileCount - imageWidth) / 2;
                            offsetY = (sceneHeight * tileCount - imageHeight) / 2;
                        }
                        else
                        {
                            tileCount = 1;
                            offsetX = 0;
                            offsetY = 0;
                        }

                        // The tile loop overwrites transProj, so the unscaled projection is kept
                        // for the next pass.
                        DxWrapper.Transform4 passProj = transProj;
                        int pixelCount = 0;
                        // When no image is requested, these resources are all null and only the
                        // occlusion count is gathered.
                        using (System.Drawing.Graphics imageGraphics = image == null ? null : System.Drawing.Graphics.FromImage(image))
                        using (DxWrapper.Surface readbackSurface = image == null ? null : DxWrapper.Gx.Device.CreateOffscreenPlainSurface(sceneWidth, sceneHeight, colorFormat))
                        using (DxWrapper.Texture renderTexture = image == null ? null : DxWrapper.Gx.Device.CreateTexture(sceneWidth, sceneHeight, 1, DxWrapper.Usage.RenderTarget, colorFormat))
                        using (DxWrapper.Surface renderSurface = image == null ? null : renderTexture.GetSurfaceLevel(0))
                        {
                            DxWrapper.Transform4 scaledProj = transProj;
                            scaledProj.A00 *= imageScale;
                            scaledProj.A11 *= imageScale;
                            SetupRenderMatrices();
                            for (int column = 0; column < tileCount; column++)
                            {
                                // The shifts step by two per tile, centered on zero. This moves
                                // each tile's window across the scaled projection so that the
                                // tiles together cover the whole image.
                                int shiftX = tileCount - 1 - column * 2;
                                for (int row = 0; row < tileCount; row++)
                                {
                                    int shiftY = row * 2 - tileCount + 1;
                                    // Each tile's projection is the scaled base times its shift.
                                    // The view-projection, its inverse and the pixel size are then
                                    // pushed to the device for this tile.
                                    transProj = scaledProj * new DxWrapper.Transform4((double)shiftX, (double)shiftY, 0d);
                                    TransformViewProj = transView * transProj;
                                    pixelSize = GetPixelSizeAtOrigin();
                                    DxWrapper.Gx.Device.SetViewProjTransform(transViewProj.Matrix4(), transViewProjInv.Matrix4());
                                    DxWrapper.Gx.Device.SetPixelSize((float)pixelSize);
                                    redrawAll = true;
                                    // A failed scene marks the result and skips the tile. The code
                                    // stays BeginSceneFailed even if later tiles and passes
                                    // succeed.
                                    if (!BeginScene(true))
                                    {
                                        result = TryGetPixelCountErrorCode.BeginSceneFailed;
                                        continue;
                                    }

                                    // The blend and depth states are set for every tile, after
                                    // BeginScene, before drawing into etcSurface.
                                    DxWrapper.Gx.Device.SetBlendState(DxWrapper.Device.BlendStateNoBlendDoWrite);
                                    DxWrapper.Gx.Device.SetDepthState(DxWrapper.Device.DepthState7);
                                    DxWrapper.Gx.Device.SetRenderTarget(0, etcSurface);
                                    DxWrapper.Gx.Device.Viewport = viewPort;
                                    // The previous depth target is kept so it can be restored once
                                    // the bodies are drawn.
                                    DxWrapper.Surface previousDepthTarget = DxWrapper.Gx.Device.SetDepthTarget(depthBuffer);
                                    DxWrapper.Gx.Device.Clear(DxWrapper.ClearFlags.ZBuffer | DxWrapper.ClearFlags.Stencil, 0, 1f, 1);
                                    DxWrapper.EffectHandle previousProgram = DxWrapper.Gx.Device.SetProgram(DxWrapper.Device.ShaderBodyFlat);
                                    DxWrapper.Gx.Device.BeginProgram();
                                    // The query brackets only the body drawing, so it counts the
                                    // samples those draws produce.
                                    query.Begin();
                                    DrawBodies(bodies);
                                    query.End();
                                    // WaitForData is called with true and its result is added to
                                    // pixelCount. Counts from all tiles of a pass are summed into
                                    // one total.
                                    pixelCount += query.WaitForData(true);
                                    DxWrapper.Gx.Device.EndProgram();
                                    DxWrapper.Gx.Device.SetProgram(previousProgram);
                                    DxWrapper.Gx.Device.SetDepthTarget(previousDepthTarget);
                                    EndScene();

                                    // Readback works as in the preview method, but from etcSurface
                                    // and into the Rgb image.
                                    if (image != null)
                                    {
                                        DxWrapper.Gx.Device.CopyColorBuffer(etcSurface, renderSurface, viewRect);
                                        DxWrapper.Gx.Device.GetRenderTargetData(renderSurface, readbackSurface);
                                        using (DxWrapper.GraphicsBuffer buffer = readbackSurface.Lock(default(System.Drawing.Rectangle?), DxWrapper.LockFlags.ReadOnly))
                                        {
                                            // The tile wraps the locked memory using its pitch. It
                                            // is drawn at its grid position minus the centering
                                            // offsets, so tiles hanging past the image edges are
                                            // clipped.
                                            using (var tile = new System.Drawing.Bitmap(sceneWidth, sceneHeight, buffer.Pitch, pixelFormat, buffer.DataBuffer))
                                            {
                                                var destination = new System.Drawing.Rectangle(sceneWidth * column - offsetX, sceneHeight * row - offsetY, sceneWidth, sceneHeight);
                                                imageGraphics.DrawImage(tile, destination, 0, 0, sceneWidth, sceneHeight, System.Drawing.GraphicsUnit.Pixel);
                                            }
                                            readbackSurface.Unlock();
                                        }
                                    }
                                }
                            }
                        }

                        // The callback receives the pass's total, the image and its size. It
                        // returns whether to run another pass, whether that pass needs an image,
                        // and the next scale factor.
                        if (!callback.ReportPixelCount(pixelCount, PixelSize, imageWidth, imageHeight, box, image, out getImage, out scaleFactor))
                            break;
                        // This restores the unscaled projection, so the next pass scales from the
                        // same base instead of compounding.
                        transProj = passProj;
                    }
                }
            }
            catch
            {
                // Any exception ends the passes with UnknownError, and finally still restores the
                // scene.
                result = TryGetPixelCountErrorCode.UnknownError;
            }
            finally
            {
                // This undoes the off-screen setup, mirroring the preview method, but leaves
                // backgroundAlpha untouched because this method never changes it.
                drawOffScreen = false;
                DeleteGxResources();
                DxWrapper.Gx.Device.SetBlendState(savedBlendState);
                DxWrapper.Gx.Device.SetDepthState(savedDepthState);
                pixelSize = savedPixelSize;
                transProj = savedProj;
                transViewProj = savedViewProj;
                transViewProjScreen = savedViewProjScreen;
                transViewProjInv = savedViewProjInv;
                worldScale = savedWorldScale;
                canvasWidth = savedCanvasWidth;
                canvasHeight = savedCanvasHeight;
                NormalizeViewSize(Width, Height);
                PopCamera();
                GraphicsSceneContext.PaintInternal = false;
            }
            return result;
        }

        /// <summary>
        /// Draws each body that has an actual display through its mesh. An occurrence transform is
        /// pushed only when it is not the identity, and a pending display transform is pushed on
        /// top of it.
        /// </summary>
        private void DrawBodies(ICollection<IDesignBody> bodies)
        {
            foreach (INominalBody body in bodies)
            {
                BodyDisplay display;
                // Bodies with no actual display are skipped without any transform push, so the
                // stack stays balanced.
                if (!GraphicsSceneContext.TryGetActualBodyDisplay(body, out display))
                    continue;

                // The display's graphics are ensured before its mesh is drawn.
                display.EnsureGraphics();
                var occurrence = body as ITransformOcc;
                bool hasOccurrenceTransform = false;
                // An identity transform is skipped, which saves a push and pop for bodies placed
                // at their master position.
                if (occurrence != null && !occurrence.TransformFromMaster.IsIdentity)
                {
                    PushTransform();
                    hasOccurrenceTransform = true;
                    SetTransform(occurrence.TransformFromMaster);
                }

                bool hasPendingTransform = false;
                // The pending transform is added after the occurrence transform, so it applies
                // within the occurrence's frame.
                if (display.IsTransformPending)
                {
                    hasPendingTransform = true;
                    PushTransform();
                    AddTransform(display.PendingTransform);
                }

                display.DrawMesh(true);

                // The pops run in reverse order of the pushes, so the pending transform is removed
                // before the occurrence transform.
                if (hasPendingTransform)
                    PopTransform();
                if (hasOccurrenceTransform)
                    PopTransform();
            }
        }

        /// <summary>
        /// True only when printing goes through GdiGraphics and the print document's controller
        /// reports a preview.
        /// </summary>
        public bool IsPrintPreview
        {
            get { return printGraphics is GdiGraphics && GraphicsSceneContext.PrintDocument.PrintController.IsPreview; }
        }

        public event EventHandler OnCalcPrintScale;
    }
}
