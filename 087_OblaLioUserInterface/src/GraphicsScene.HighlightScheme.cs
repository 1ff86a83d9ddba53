/*
 * Draws annotations, reference images and highlight overlays for a graphics scene on the shared
 * Gx.Device, and finds the scene point under a cursor ray. The point search first tries the
 * section plane. It then renders a closest-point pass into the first level of nearTestSurface,
 * reduces it level by level with a find-min shader, and reads one texel back to the CPU. Most
 * device changes follow a save, draw, restore pattern: the previous depth, blend, program,
 * sampler, render target or transform state is put back afterwards so later drawing is unaffected.
 * Static highlight colors are reloaded from UserSettings, and the lighting and background setters
 * store a value and can ask for a full redraw.
 */
using DxWrapper;
using Matrix = OblaLio.Geometry.Matrix;
using Plane = OblaLio.Geometry.Plane;
using OblaLio.Annotations;
using OblaLio.Geometry;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Base class for a graphics scene.
    /// </summary>
    public abstract partial class GraphicsScene : ISpinnable, IHasVisualOverrideProvider, IGraphics, IHasCursorRay, ICustomSelection, WpfInterop, INotifyDisposed, IDisposable
    {
        #region Draw Involving Annotations
        #region Draw text related methods

        /// <summary>
        /// Adds the table to TextDrawingSetup inside a GraphicsTextSetup scope, so that scope is
        /// disposed even if AddTable throws.
        /// </summary>
        public void DrawTable(ITable table, SelectionStyle selectionStyle, Color tableColor)
        {
            using (this.GraphicsTextSetup)
            {
                // The table's color and selection style are passed through unchanged; this method
                // does no drawing of its own.
                TextDrawingSetup.AddTable(table, selectionStyle, tableColor);
            }
        }

        /// <summary>
        /// Uses the same scoped pattern as DrawTable, with the work done by
        /// TextDrawingSetup.AddHoleTable.
        /// </summary>
        public void DrawHoleTable(IHoleTable holeTable, SelectionStyle selectionStyle, Color holeTableColor)
        {
            using (GraphicsTextSetup)
            {
                TextDrawingSetup.AddHoleTable(holeTable, selectionStyle, holeTableColor);
            }
        }

        /// <summary>
        /// Renders the given IBarcodeLabel
        /// </summary>
        public void DrawBarcodeLabel(IBarcodeLabel barcodeLabel, SelectionStyle selectionStyle, Color barcodeLabelColor)
        {
            // The GraphicsTextSetup scope surrounds only the single AddBarcodeLabel call, as in
            // the table methods above.
            using (GraphicsTextSetup)
            {
                TextDrawingSetup.AddBarcodeLabel(barcodeLabel, selectionStyle, barcodeLabelColor);
            }
        }
        #endregion
        #endregion

        #region Draw RefImages methods

        #region Draw reference images
        #region Draw Drawing Sheet

        /// <summary>
        /// Draws the first visibleImagesCount entries of images, so that count must not exceed the
        /// array length. Every image is placed with the identity transform and no selection style.
        /// </summary>
        protected void DrawSheetImages(IRefImage[] images, int visibleImagesCount)
        {
            // Images are drawn when there is no print target, or during the shaded print pass when
            // printing; other print passes skip them.
            if (printGraphics == null || printPass == PrintPass.Shaded)
            {
                // SetDepthState returns the state it replaced; keeping it lets the method restore
                // the device exactly after the loop.
                int previousDepthState = Gx.Device.SetDepthState(Device.DepthState2);
                for (int index = 0; index < visibleImagesCount; ++index)
                {
                    IRefImage image = images[index];
                    DrawRefImage(image, Matrix.Identity, SelectionStyle.None);
                }
                // Restores the depth state saved before the loop so that later scene drawing is
                // not affected.
                Gx.Device.SetDepthState(previousDepthState);
            }
        }

        /// <summary>
        /// Draws the sorted visible reference images in two groups. The first opaqueRefImageCnt
        /// entries use the current depth state, and the rest use DepthState2.
        /// </summary>
        private void DrawRefImages(RenderList renderList)
        {
            // The sorted array is expected to list opaque items first. With 3 opaque items among
            // 5, indices 0 to 2 draw in the first loop and 3 to 4 in the second.
            int opaqueCount = renderList.opaqueRefImageCnt;
            // The index is declared outside the first loop so the second loop continues from where
            // the first one stopped.
            int index;
            for (index = 0; index < opaqueCount; ++index)
            {
                var renderRefImageItem = renderList.visibleRefImageItemsSorted[index];
                // Each image is drawn with its owning part's transform, not the identity used for
                // sheet images.
                DrawRefImage(renderRefImageItem.image, renderRefImageItem.part.Transform, SelectionStyle.None);
            }
            int imageCount = renderList.visibleRefImageItemsSorted.Length;
            // The depth state is switched only for the images after the opaque ones, and restored
            // once they are all drawn.
            int previousDepthState = Gx.Device.SetDepthState(Device.DepthState2);
            for (; index < imageCount; ++index)
            {
                RenderRefImageItem refImageItem = renderList.visibleRefImageItemsSorted[index];
                DrawRefImage(refImageItem.image, refImageItem.part.Transform, SelectionStyle.None);
            }
            Gx.Device.SetDepthState(previousDepthState);
        }
        #endregion

        #region HighLight Plane
        /// <summary>
        /// Renders the given plane mask.
        /// </summary>
        /// <param name="plane">The plane to be rendered.</param>
        /// <param name="extent">The parameter extents of the plane to display.</param>
        /// <param name="fillColor">The fill color of the plane mask.</param>
        public void HighLightPlane(IPlane plane, BoxUV extent, Color fillColor)
        {
            // Draws a filled quad over the plane's inflated parameter box, then outlines it with a
            // thick line. The previous blend state and shader program are restored at the end.
            int blendState = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
            EffectHandle program = Gx.Device.SetProgram(Device.ShaderDatumInterior);
            Gx.Device.SetFillColor(fillColor);
            // The inflation comes from the current pixel size, so the margin around the extent
            // stays roughly constant on screen as the view zooms.
            double inflation = this.CalculateDatumInflation(this.PixelSize);
            BoxUV boxUv = extent.Inflate(inflation);
            // The first corner is stored separately because it is reused as the fifth point, which
            // closes the outline polyline.
            Point3D point3D1 = ((IHasSurface)plane).Evaluate(boxUv[0, 0]).Point;
            Point3D[] points = new Point3D[5]
            {
                point3D1,
                ((IHasSurface) plane).Evaluate(boxUv[0, 1]).Point,
                ((IHasSurface) plane).Evaluate(boxUv[1, 1]).Point,
                ((IHasSurface) plane).Evaluate(boxUv[1, 0]).Point,
                point3D1
            };
            GraphicsBufferPosition positionGraphicsBuffer = Gx.Device.DynamicPosition;
            // Locks room for four position-only vertices in the small dynamic buffer, which is
            // enough for the two triangles of the quad.
            Gx.Device.DynamicSmall.Lock(4, positionGraphicsBuffer);
            positionGraphicsBuffer[0] = new CustomVertex.PositionOnly(points[0]);
            positionGraphicsBuffer[1] = new CustomVertex.PositionOnly(points[1]);
            // Points are written in the order 0, 1, 3, 2, which is the corners (0,0), (0,1),
            // (1,0), (1,1). A triangle strip needs this zigzag order; the outline order 0, 1, 2, 3
            // would produce crossed triangles.
            positionGraphicsBuffer[2] = new CustomVertex.PositionOnly(points[3]);
            positionGraphicsBuffer[3] = new CustomVertex.PositionOnly(points[2]);
            Gx.Device.DynamicSmall.Unlock();
            Gx.Device.BeginProgram();
            // The vertex buffer is bound only after Unlock, so the strip draws the data just
            // written.
            Gx.Device.SetVertexBuffer(0, Gx.Device.DynamicSmall, 0, CustomVertex.PositionOnly.StrideSize);
            Gx.Device.DrawPrimitives(PrimitiveType.TriangleStrip, 0, 4);
            Gx.Device.EndProgram();
            // The interior shader program is restored before the outline is drawn, so the thick
            // line uses the program that was active on entry.
            Gx.Device.SetProgram(program);
            Gx.Device.BeginThickLine(false);
            // Uses all five points, so the outline closes back on the first corner.
            Gx.Device.DrawThickPolyLine(points, -1.5, Color.LightSlateGray);
            Gx.Device.EndThickLine();
            // The blend state saved at the start is restored last, after both the fill and the
            // outline.
            Gx.Device.SetBlendState(blendState);
        }
        #endregion
        #endregion
        #region Highlight render refimage
        /// <summary>
        /// Renders a preview of the given ref-images at a transformation.
        /// </summary>
        /// <param name="refImages">The ref-images to render.</param>
        /// <param name="transformation">The transformation to render the reference images at.</param>
        public void RenderPreview(ICollection<IRefImage> refImages, Matrix transformation)
        {
            // Nothing is drawn for an identity transformation, so a preview appears only when the
            // images have actually been moved.
            if (!transformation.IsIdentity)
            {
                foreach (IRefImage refImage in refImages)
                {
                    RefImageDisplay refImageDisplay;
                    // Images that have no display entry in GraphicsSceneContext are skipped.
                    if (GraphicsSceneContext.TryGetRefImageDisplay(refImage, out refImageDisplay))
                    {
                        // Unwrapped images start from the transform of their own frame. Wrapped
                        // images start from identity because the face they wrap onto already fixes
                        // their placement.
                        Matrix local = (refImage.WrapData == null) ? Matrix.CreateTransformToFrame(refImage.Frame) : Matrix.Identity;
                        if (refImage is ITransformOcc)
                        {
                            // Occurrence images get their master-to-occurrence transform applied
                            // after the frame transform.
                            local = (refImage as ITransformOcc).TransformFromMaster * local;
                        }
                        // The preview transformation is applied last, giving transformation *
                        // TransformFromMaster * frame transform.
                        local = transformation * local;
                        // PushTransform here pairs with PopTransform at the end of the branch, so
                        // each image's transform is dropped before the next image.
                        this.PushTransform();
                        this.AddTransform(local);
                        // The preview is drawn at half the image's transparency value; for
                        // example, 0.8 becomes 0.4.
                        float transparency = refImage.Transparency * 0.5f;
                        Point3DTextured[] points = refImage.Points;
                        // A disposed texture is rebuilt from the image data and stored back on the
                        // display entry, so later draws reuse the new one.
                        if (refImageDisplay.texture.IsDisposed)
                        {
                            refImageDisplay.texture = GraphicsSceneContext.CreateTexture(refImage.Image, refImage.ColorKeys, refImage.IsVideo);
                        }
                        var wrapdata = refImage.WrapData;
                        // The face wrap is used only while the wrapped face still exists.
                        // Otherwise the image is drawn as a flat textured quad from its points and
                        // initial size.
                        if (wrapdata != null && !wrapdata.Face.IsDeleted)
                        {
                            DrawTexture(refImageDisplay.texture, wrapdata, transparency, false, false);
                        }
                        else
                        {
                            DrawTexture(refImageDisplay.texture, refImage.InitialWidth, refImage.InitialHeight, points, transparency, false, false);
                        }
                        PopTransform();
                    }
                }
            }
        }
        #endregion

        #region Highlight Text methods
        /// <summary>
        /// Renders the annotation text on highlight.
        /// </summary>
        /// <param name="annotation">The annotation whose text to be rendered.</param>
        /// <param name="plane">The plane on which the text resides.</param>
        /// <param name="text">The text to be rendered.</param>
        /// <param name="fillColor">The fill color for the text to be rendered with.</param>
        public void PrehighlightAnnotationText(IAnnotation annotation, IPlane plane, IText text, Color fillColor)
        {
            // Colors the annotation text within a TextDrawingSettings scope created from
            // HideAnnotationsBehindModel; the settings apply only for this call.
            using (TextDrawingSetup.TextDrawingSettings.Create(HideAnnotationsBehindModel))
            {
                TextDrawingSetup.ColorAnnotationText(annotation, plane, text, fillColor);
            }
        }

        /// <summary>
        /// Fills a parameter box on the plane, using the same settings scope as
        /// PrehighlightAnnotationText.
        /// </summary>
        public void PrehighlightBox(BoxUV box, IPlane plane, Color fillColor)
        {
            using (TextDrawingSetup.TextDrawingSettings.Create(this.HideAnnotationsBehindModel))
            {
                TextDrawingSetup.ColorBox(box, plane, fillColor);
            }
        }
        #endregion

        #endregion

        #region IGraphics Draw Commands
        /// <summary>
        /// Renders a two-dimensional triangle fan.
        /// </summary>
        /// <param name="color">The color of the fan.</param>
        /// <param name="vertices">The vertices on the fan.</param>
        public void DrawTriangleFan(Color color, ICollection<Point3D> vertices)
        {
            // On screen the fan is drawn by RenderTextHelper. When printing, each vertex is
            // projected to screen coordinates and the resulting polygon is filled on the print
            // Graphics instead.
            if (this.printGraphics == null)
            {
                RenderTextHelper.DrawTriangleFan(color, vertices, this.HideAnnotationsBehindModel);
            }
            else
            {
                // One extra slot is allocated so the polygon can be closed by repeating the first
                // point; four vertices give five points.
                PointF[] points = new PointF[vertices.Count + 1];
                int index = 0;
                foreach (Point3D point in vertices)
                {
                    // Project works by reference, so each vertex is copied first to leave the
                    // caller's collection unchanged.
                    Point3D p = point;
                    this.Project(ref p);
                    points[index++] = new PointF((float)p.X, (float)p.Y);
                }
                points[index] = points[0];
                // The brush is disposed right after the fill.
                using (Brush brush = (Brush)new SolidBrush(color))
                    this.printGraphics.FillPolygon(brush, points);
            }
        }
        #endregion

        #region Find Closest point & Box Selection

        /// <summary>
        /// Finds the closest point intersected the cursor ray.
        /// </summary>
        /// <param name="cursorRay"></param>
        /// <param name="adjust"></param>
        public bool TryFindClosePoint(ICursorRay cursorRay, bool adjust, out Point3D point)
        {
            // The point starts at the origin, so a false return always leaves the out value at the
            // origin.
            point = Point3D.Origin;
            // In section modes, a false adjust returns false at once. With adjust set, a point on
            // the section plane is tried first, and if none is accepted the method falls through
            // to the GPU search.
            if (HostWindow.SectionMode != SectionMode.Site3dGraphics)
            {
                if (adjust)
                {
                    var sectionPlane = HostWindow.SectionPlane;
                    BoxUV gridUV = GridExtent;
                    // Intersects the cursor ray with the section plane; a null result, such as for
                    // a ray parallel to the plane, skips straight to the GPU search.
                    if (Plane.IntersectPlaneAndLine(sectionPlane, cursorRay.Ray) is var curve && curve != null)
                    {
                        if (TryGetPointOnPlane(sectionPlane, curve, ref gridUV, ref point))
                        {
                            //Utility Method for Selecting or Highlighting Sketch Shapes in a section onto grid.
                            //It allows using the 1D grid to select sketch shapes that are placed onto planes that are parallel to the grid but not "Front","Right" or "Top"
                            //Check whether the intersected point of the cursor ray is the closestpoint to the grid ploane or it is in the valid range of the grid extend.

                            return true;
                        }
                    }
                }
                else
                {
                    return false;
                }
            }
            // This flag becomes the return value. It is set only when a GPU hit or the fallback
            // point is accepted.
            var findPointAndNoAdjust = false;
            Point3D p;
            // The fallback point p is the scene box center (or the origin for an empty box) in
            // site mode, and otherwise the section plane at the grid center.
            if (HostWindow.SectionMode == SectionMode.Site3dGraphics)
            {
                var bounding = this.SceneBox;
                p = bounding.IsEmpty ? Point3D.Origin : bounding.Center;
            }
            else
            {
                p = HostWindow.SectionPlane.Evaluate(GridExtent.Center).Point;
            }
            // The GPU search needs the near-test surfaces; without them only the fallback check
            // below can produce a point.
            if (nearTestSurface != null)
            {
                this.EnsureSceneBoxAndMatrices();
                this.drawOffScreen = true;
                // The redraw, edge and resource flags are saved here and restored after the
                // offscreen pass, even when BeginScene fails.
                bool redrawAll = this.redrawAll;
                this.redrawAll = true;
                bool drawEdges = this.drawEdges;
                // Edges are turned off so that only the geometry drawn by the closest-point pass
                // writes into the test target.
                this.drawEdges = false;
                bool updateGxResources = this.updateGxResources;
                if (this.BeginScene(false))
                {
                    this.SetupRenderMatrices();
                    // Level 0 of nearTestSurface receives the closest-point pass, paired with the
                    // shared hit-test depth buffer; the previous depth target is kept for
                    // restoring.
                    Gx.Device.SetRenderTarget(0, nearTestSurface[0]);
                    Surface depthTarget = Gx.Device.SetDepthTarget(GraphicsScene.hitTestZBuffer);
                    Gx.Device.Viewport = new Viewport(this.viewRect.Width, this.viewRect.Height);
                    // Every channel is cleared to this value, and the readback below treats a
                    // first channel at or above it as no hit.
                    Vector4 color = new Vector4(16777216f, 16777216f, 16777216f, 16777216f);
                    Gx.Device.Clear(ClearFlags.Target | ClearFlags.ZBuffer | ClearFlags.Stencil, color, 1f, 0);

                    // Runs only when debugClosestPoint is set; it copies the cleared target into
                    // an offscreen surface and scans it.
                    if (debugClosestPoint)
                    {
                        int debugWidth = nearTestTexture[0].Width, debugHeight = nearTestTexture[0].Height;
                        var surface = Gx.Device.CreateOffscreenPlainSurface(debugWidth, debugHeight, GraphicsScene.hitTestFormat);
                        if (surface != null)
                        {
                            Gx.Device.GetRenderTargetData(nearTestSurface[0], surface);
                            var area = surface.Lock(null, LockFlags.ReadOnly);
                            try
                            {
                                if (area.Pitch != 0)
                                {
                                    float[] texels = new float[debugWidth * debugHeight * 4];
                                    area.Read(texels, debugWidth * debugHeight * 4 * 4);
                                    for (int m = 0; m < debugWidth * debugHeight; m++)
                                    {
                                        if (texels[m] != 16777216f)
                                        {
                                            break;
                                        }
                                    }
                                }
                                surface.Unlock();
                            }
                            finally
                            {
                                if (area != null)
                                {
                                    area.Dispose();
                                }
                            }
                            surface.Dispose();
                        }
                    }

                    // Run the ClosestPoint Test
                    Vector2 cursor;
                    // Without a cursor ray the cursor is sent as (-1, -1), a position outside the
                    // viewport.
                    if (cursorRay == null)
                    {
                        cursor = new Vector2(-1f, -1f);
                    }
                    else
                    {
                        cursor = new Vector2(cursorRay.X, cursorRay.Y);
                    }
                    Gx.Device.SetCursor(cursor);
                    // The ClosestPoint technique is active only while RunClosestPointVisible
                    // draws, and is reset to Default right after.
                    Device.TechniqueInternal = Technique.ClosestPoint;
                    this.RunClosestPointVisible();
                    Gx.Device.SetDepthTarget(depthTarget);
                    Device.TechniqueInternal = Technique.Default;

                    // Runs only when debugClosestPoint is set; it reads level 0 back and tracks
                    // the smallest first-channel value.
                    if (debugClosestPoint)
                    {
                        int width = nearTestTexture[0].Width, height = nearTestTexture[0].Height;
                        var minSurface = Gx.Device.CreateOffscreenPlainSurface(width, height, GraphicsScene.hitTestFormat);
                        if (minSurface != null)
                        {
                            Gx.Device.GetRenderTargetData(nearTestSurface[0], minSurface);
                            using (var area = minSurface.Lock(null, LockFlags.ReadOnly))
                            {
                                float minDistance = float.MaxValue;
                                if (area.Pitch != 0)
                                {
                                    var texels = new float[width * height * 4];
                                    area.Read(texels, width * height * 4 * 4);
                                    for (int l = 0; l < width * height * 4; l += 4)
                                    {
                                        if (minDistance > texels[l])
                                        {
                                            minDistance = texels[l];
                                        }
                                    }
                                }
                                minSurface.Unlock();
                            }
                            minSurface.Dispose();
                        }
                    }
                    // Use surface[N] and texture[N - 1] to find the min of the close point, where N = nearTestSurface.Length - 1
                    int passCount = nearTestSurface.Length - 1;
                    // Builds one full-screen quad for each reduction pass, four vertices each, so
                    // pass i uses vertices 4i to 4i+3.
                    var vertices = Gx.Device.DynamicPositionTextured4;
                    Gx.Device.Dynamic.Lock(passCount * 4, vertices);
                    for (int i = 0, j = 0; i < passCount; i++)
                    {
                        // The half-texel offsets come from the size of the level being read. For a
                        // 64-pixel-wide level, halfTexelU is 0.5/64 = 0.0078125.
                        float halfTexelU = 0.5f / (float)nearTestSurface[i].Width;
                        float halfTexelV = 0.5f / (float)nearTestSurface[i].Height;
                        Vector2 uv = new Vector2(-halfTexelU, -halfTexelV);
                        Vector2 vector = new Vector2(halfTexelU, -halfTexelV);
                        Vector2 uv2 = new Vector2(-halfTexelU, halfTexelV);
                        Vector2 vector2 = new Vector2(halfTexelU, halfTexelV);
                        // Each vertex carries four texture coordinates offset by plus or minus
                        // half a texel in U and V, so every output pixel can sample the four input
                        // texels around it.
                        vertices[j++] = new CustomVertex.PositionTextured4(-1f, -1f, 0f, uv.X, uv.Y, vector.X, vector.Y, uv2.X, uv2.Y, vector2.X, vector2.Y);
                        uv = new Vector2(1f - halfTexelU, -halfTexelV);
                        vector = new Vector2(1f + halfTexelU, -halfTexelV);
                        uv2 = new Vector2(1f - halfTexelU, halfTexelV);
                        vector2 = new Vector2(1f + halfTexelU, halfTexelV);
                        vertices[j++] = new CustomVertex.PositionTextured4(1f, -1f, 0f, uv.X, uv.Y, vector.X, vector.Y, uv2.X, uv2.Y, vector2.X, vector2.Y);
                        uv = new Vector2(-halfTexelU, 1f - halfTexelV);
                        vector = new Vector2(halfTexelU, 1f - halfTexelV);
                        uv2 = new Vector2(-halfTexelU, 1f + halfTexelV);
                        vector2 = new Vector2(halfTexelU, 1f + halfTexelV);
                        vertices[j++] = new CustomVertex.PositionTextured4(-1f, 1f, 0f, uv.X, uv.Y, vector.X, vector.Y, uv2.X, uv2.Y, vector2.X, vector2.Y);
                        uv = new Vector2(1f - halfTexelU, 1f - halfTexelV);
                        vector = new Vector2(1f + halfTexelU, 1f - halfTexelV);
                        uv2 = new Vector2(1f - halfTexelU, 1f + halfTexelV);
                        vector2 = new Vector2(1f + halfTexelU, 1f + halfTexelV);
                        vertices[j++] = new CustomVertex.PositionTextured4(1f, 1f, 0f, uv.X, uv.Y, vector.X, vector.Y, uv2.X, uv2.Y, vector2.X, vector2.Y);
                    }
                    Gx.Device.Dynamic.Unlock();
                    // Each pass uses the find-min shader with sampler state SamplerStateUcVcFpA1;
                    // the previous program and sampler state are kept for restoring.
                    EffectHandle program = Gx.Device.SetProgram(Device.ShaderFindMin);
                    int mipFilter = Gx.Device.SetSamplerState(0, Device.SamplerStateUcVcFpA1);
                    Gx.Device.BeginProgram();
                    Gx.Device.SetVertexBuffer(0, Gx.Device.Dynamic, 0, CustomVertex.PositionTextured4.StrideSize);
                    int k;
                    // Pass k reads nearTestTexture[k] and writes nearTestSurface[k + 1]. With a
                    // length of 3 there are two passes, 0 to 1 and 1 to 2, and the result is read
                    // from level 2.
                    for (k = 0; k < passCount; k++)
                    {
                        // When any level's surface or texture is disposed the loop stops early; k
                        // then stays below passCount and the readback is skipped, so no hit is reported
                        // from the GPU.
                        if (nearTestSurface[k + 1].IsDisposed || nearTestTexture[k].IsDisposed)
                        {
                            break;
                        }
                        Gx.Device.SetRenderTarget(0, nearTestSurface[k + 1]);
                        Gx.Device.SetTexture(0, nearTestTexture[k]);
                        // The viewport matches the target level's size, so the quad covers exactly
                        // that level.
                        Gx.Device.Viewport = new Viewport(nearTestSurface[k + 1].Width, nearTestSurface[k + 1].Height);
                        Gx.Device.DrawPrimitives(PrimitiveType.TriangleStrip, k * 4, 4);
                        // Runs only when debugClosestPoint is set, reading back the level just
                        // written.
                        if (debugClosestPoint)
                        {
                            int width = nearTestTexture[k + 1].Width, height = nearTestTexture[k + 1].Height;
                            var debugSurface = Gx.Device.CreateOffscreenPlainSurface(width, height, GraphicsScene.hitTestFormat);
                            if (debugSurface != null)
                            {
                                Gx.Device.GetRenderTargetData(nearTestSurface[k + 1], debugSurface);
                                using (var area = debugSurface.Lock(null, LockFlags.ReadOnly))
                                {
                                    if (area.Pitch != 0)
                                    {
                                        var texels = new float[width * height * 4];
                                        area.Read(texels, width * height * 4 * 4);
                                        for (int l = 0; l < width * height * 4; l++)
                                        {
                                            if (texels[l] < 1f)
                                            {
                                                break;
                                            }
                                        }
                                    }
                                    debugSurface.Unlock();
                                }
                                debugSurface.Dispose();
                            }
                        }
                    }
                    // The program, sampler, texture, render target and viewport are restored
                    // before any readback, so the scene target is active again whether or not the
                    // reduction finished.
                    Gx.Device.EndProgram();
                    Gx.Device.SetProgram(program);
                    Gx.Device.SetSamplerState(0, mipFilter);
                    Gx.Device.SetTexture(0, null);
                    Gx.Device.SetRenderTarget(0, this.deviceSurface);
                    Gx.Device.Viewport = this.viewPort;
                    if (k == passCount)
                    {
                        // The final level is copied into a 1x1 offscreen surface, so a single
                        // texel holds the reduced result.
                        using (Surface resultSurface = Gx.Device.CreateOffscreenPlainSurface(1, 1, GraphicsScene.hitTestFormat))
                        {
                            Gx.Device.GetRenderTargetData(nearTestSurface[k], resultSurface);
                            using (var vertexBuffer = resultSurface.Lock(null, LockFlags.ReadOnly))
                            {
                                if (vertexBuffer.Pitch != 0)
                                {
                                    var readback = new float[4];
                                    // Reads 16 bytes, which is four floats: channel 0 is tested
                                    // against the cleared value, and channels 1 to 3 hold the
                                    // candidate point's X, Y and Z.
                                    vertexBuffer.Read(readback, 16);
                                    // A hit needs channel 0 to be below the cleared value and not
                                    // negative; anything else keeps the origin point.
                                    if (readback[0] < 16777216f && readback[0] >= 0f)
                                    {
                                        point = new Point3D(readback[1], readback[2], readback[3]);
                                        if (point.IsValid)
                                        {
                                            if (adjust)
                                            {
                                                // For design scenes with adjust set, a GPU hit can
                                                // be replaced by the fallback p. This needs p to
                                                // project inside the view rectangle, with depth
                                                // between screenMinZ and 1, and inside any clip
                                                // view.
                                                if (this is IDesignScene)
                                                {
                                                    var screenPoint = p;
                                                    this.Project(ref screenPoint);
                                                    if (screenPoint.X >= this.viewRect.Left && screenPoint.X <= this.viewRect.Right && screenPoint.Y >= this.viewRect.Top && screenPoint.Y <= this.viewRect.Bottom && screenPoint.Z >= this.screenMinZ && screenPoint.Z <= 1.0)
                                                    {
                                                        if (!this.HostWindow.IsClipViewSet || this.HostWindow.ClipViewContains(p))
                                                        {
                                                            Point3D screenPoint2 = point;
                                                            this.Project(ref screenPoint2);
                                                            double dx = screenPoint2.X - cursorRay.CursorPoint.X;
                                                            double dy = screenPoint2.Y - cursorRay.CursorPoint.Y;
                                                            // The hit is replaced when it projects more than 80
                                                            // units from the cursor point. For example, dx = 60
                                                            // and dy = 60 give 7200, which exceeds 6400, so p is
                                                            // used.
                                                            if (dx * dx + dy * dy > 80.0 * 80.0)
                                                                point = p;
                                                        }
                                                    }
                                                }
                                            }
                                            // Any valid hit counts as found, whether or not it was
                                            // swapped for p.
                                            findPointAndNoAdjust = true;
                                        }
                                    }
                                }
                                resultSurface.Unlock();
                            }
                        }
                    }
                    this.EndScene();
                }
                this.drawEdges = drawEdges;
                this.drawOffScreen = false;
                this.updateGxResources = updateGxResources;
                this.redrawAll = redrawAll;
            }
            // When the GPU gives no point, a design scene with adjust set still returns p if it is
            // on screen and inside any clip view. This depth check starts at 0 rather than at
            // screenMinZ.
            if (!findPointAndNoAdjust && adjust && this is IDesignScene)
            {
                var screenPoint = p;
                this.Project(ref screenPoint);
                if (screenPoint.X >= this.viewRect.Left && screenPoint.X <= this.viewRect.Right && screenPoint.Y >= this.viewRect.Top && screenPoint.Y <= this.viewRect.Bottom && screenPoint.Z >= 0.0 && screenPoint.Z <= 1.0)
                {
                    if (!this.HostWindow.IsClipViewSet || this.HostWindow.ClipViewContains(p))
                    {
                        point = p;
                        findPointAndNoAdjust = true;
                    }
                }
            }
            return findPointAndNoAdjust;
        }

        /// <summary>
        /// Draws the geometry for the closest-point pass while that technique is active. In section
        /// modes this base version draws the grid extent's four corners on the section plane as a
        /// closed red thick-line loop.
        /// </summary>
        protected virtual void RunClosestPointVisible()
        {
            {
                if (HostWindow.SectionMode != SectionMode.Site3dGraphics)
                {
                    IPlane p = HostWindow.SectionPlane;
                    BoxUV box = this.GridExtent;
                    Point3D ul = p.Evaluate(box.GetCorner(LocationUV.UpperLeft)).Point;
                    Point3D lr = p.Evaluate(box.GetCorner(LocationUV.LowerRight)).Point;
                    Point3D ur = p.Evaluate(box.GetCorner(LocationUV.UpperRight)).Point;
                    Point3D ll = p.Evaluate(box.GetCorner(LocationUV.LowerLeft)).Point;
                    Gx.Device.BeginThickLine(false);
                    Gx.Device.DrawThickLine(ul, ur, Color.Red);
                    Gx.Device.DrawThickLine(ur, lr, Color.Red);
                    Gx.Device.DrawThickLine(lr, ll, Color.Red);
                    Gx.Device.DrawThickLine(ll, ul, Color.Red);
                    Gx.Device.EndThickLine();
                }
            }
        }
        private bool TryGetPointOnPlane(IPlane plane, ICurveEvaluation curveEval, ref BoxUV box, ref Point3D point)
        {
            // Projects the curve point onto the plane to get both the 3D point and its parameter
            // position.
            var evaluation = plane.ProjectPoint(curveEval.Point);
            Vector.TryGetAngleBetween(this.ScreenPlane.DirZ, plane.DirZ, out var radians);
            // Folds the angle between the screen normal and the plane normal into the range 0 to
            // pi/2, so a plane facing away counts the same as one facing the viewer. For example,
            // 2.5 radians becomes about 0.64.
            if (radians > Math.PI / 2)
            {
                radians = Math.PI - radians;
            }
            // The projected point is accepted if the folded angle is below the threshold, or else
            // if its parameters fall inside the box; the box itself is left unchanged.
            if (radians < 1.064650843716541 || box.Contains(evaluation.Param))
            {
                point = evaluation.Point;
                return true;
            }
            return false;
        }
        #endregion

        #region Highlight Color Change
        /// <summary>
        /// Updates the color schemes used for highlighting during selection. 
        /// </summary>
        public static void UpdateHighLightScheme()
        {
            {
                // Reloads every face highlight color from UserSettings, then recomputes the two
                // blended colors that depend on the select colors.
                HighlightColorScheme = UserSettings.Default.HighlightColorScheme;
                facePrimaryHighlightColor = UserSettings.Default.FacePrimaryHighlightColor;
                facePrimarySelectColor = UserSettings.Default.FacePrimarySelectColor;
                facePrimaryHighlightSelected = UserSettings.Default.FacePrimaryHighlightSelectColor;
                faceSecondaryHighlightColor = UserSettings.Default.FaceSecondaryHighlightColor;
                faceSecondarySelectColor = UserSettings.Default.FaceSecondarySelectColor;
                faceSecondaryHighlightSelected = UserSettings.Default.FaceSecondaryHighlightSelectColor;
                facePrimarySecondarySelectColor = ColorHelper.BlendColors(faceSecondarySelectColor, facePrimarySelectColor, 150);
                // This blend uses secondarySelectionColorLight, which is not reloaded from
                // settings here.
                primarySecondarySelectionColorLight = ColorHelper.BlendColors(secondarySelectionColorLight, facePrimarySelectColor, 150);
                // Only windows that have selected faces or bodies with graphics get those graphics
                // marked for update and a redraw requested; other windows are left alone.
                foreach (IHostWindow hostWindow in GraphicsSceneContext.HostWindows)
                {
                    SelectedByEvalType selectedByEvalType;
                    bool needsUpdate = false;
                    SelectionByType selected = hostWindow.Selected;
                    if (selected.TryGetValue(typeof(NominalFace), out selectedByEvalType) && selectedByEvalType.graphics != null)
                    {
                        needsUpdate = true;
                        selectedByEvalType.graphics.NeedUpdate = true;
                    }
                    if (selected.TryGetValue(typeof(NominalBody), out selectedByEvalType) && selectedByEvalType.graphics != null)
                    {
                        needsUpdate = true;
                        selectedByEvalType.graphics.NeedUpdate = true;
                    }
                    if (needsUpdate)
                    {
                        // Each affected window gets one UpdateScenes call, even when both faces
                        // and bodies needed updating.
                        hostWindow.UpdateScenes(UpdateSceneType.RedrawEtc, false, false);
                    }
                }
            }
        }

        /// <summary>
        /// Update primary highlight color
        /// </summary>
        internal static void UpdateFacePrimaryHighlightColor()
        {
            // These per-color updaters copy a single setting into its static field and trigger no
            // redraw.
            facePrimaryHighlightColor = UserSettings.Default.FacePrimaryHighlightColor;
        }

        /// <summary>
        /// Update primary Select color
        /// </summary>
        internal static void UpdatePrimarySelectColor()
        {
            // Changing the primary select color also recomputes
            // primarySecondarySelectionColorLight, because that color is blended from it.
            facePrimarySelectColor = UserSettings.Default.FacePrimarySelectColor;
            primarySecondarySelectionColorLight = ColorHelper.BlendColors(secondarySelectionColorLight, facePrimarySelectColor, 150);
        }

        /// <summary>
        /// Update primary highlight-select color
        /// </summary>
        internal static void UpdateFacePrimaryHighlightSelected()
        {
            facePrimaryHighlightSelected = UserSettings.Default.FacePrimaryHighlightSelectColor;
        }

        /// <summary>
        /// Update secondary highlight
        /// </summary>
        internal static void UpdateFaceSecondaryHighlightColor()
        {
            faceSecondaryHighlightColor = UserSettings.Default.FaceSecondaryHighlightColor;
        }

        /// <summary>
        /// Update secondary select color
        /// </summary>
        internal static void UpdateFaceSecondarySelectColor()
        {
            faceSecondarySelectColor = UserSettings.Default.FaceSecondarySelectColor;
        }

        /// <summary>
        /// Update secondary highlight-select color
        /// </summary>
        internal static void UpdateFaceSecondaryHighlightSelected()
        {
            faceSecondaryHighlightSelected = UserSettings.Default.FaceSecondaryHighlightSelectColor;
        }

        /// <summary>
        /// Reloads the mesh scheme and all six mesh colors from UserSettings. Unlike the face
        /// version, it derives no blended colors and marks nothing for redraw.
        /// </summary>
        public static void UpdateMeshHighLightScheme()
        {
            {
                meshHighlightColorScheme = UserSettings.Default.MeshHighlightColorScheme;
                meshPrimaryHighlightColor = UserSettings.Default.MeshPrimaryHighlightColor;
                meshPrimarySelectColor = UserSettings.Default.MeshPrimarySelectColor;
                meshPrimaryHighlightSelected = UserSettings.Default.MeshPrimaryHighlightSelectColor;
                meshSecondaryHighlightColor = UserSettings.Default.MeshSecondaryHighlightColor;
                meshSecondarySelectColor = UserSettings.Default.MeshSecondarySelectColor;
                meshSecondaryHighlightSelected = UserSettings.Default.MeshSecondaryHighlightSelectColor;
            }
        }

        /// <summary>
        /// Each of these mesh updaters copies one setting into its field and does nothing else.
        /// </summary>
        internal static void UpdateMeshPrimaryHighlightColor()
        {
            meshPrimaryHighlightColor = UserSettings.Default.MeshPrimaryHighlightColor;
        }

        internal static void UpdateMeshPrimarySelectColor()
        {
            meshPrimarySelectColor = UserSettings.Default.MeshPrimarySelectColor;
        }

        internal static void UpdateMeshPrimaryHighlightSelected()
        {
            meshPrimaryHighlightSelected = UserSettings.Default.MeshPrimaryHighlightSelectColor;
        }

        internal static void UpdateMeshSecondaryHighlightColor()
        {
            meshSecondaryHighlightColor = UserSettings.Default.MeshSecondaryHighlightColor;
        }

        internal static void UpdateMeshSecondarySelectColor()
        {
            meshSecondarySelectColor = UserSettings.Default.MeshSecondarySelectColor;
        }

        internal static void UpdateMeshSecondaryHighlightSelected()
        {
            meshSecondaryHighlightSelected = UserSettings.Default.MeshSecondaryHighlightSelectColor;
        }

        #endregion

        #region Lighting & Environment & Background change

        /// <summary>
        /// Stores the scheme and redraws the whole scene only when updateScene is true; otherwise
        /// the change shows at the next redraw.
        /// </summary>
        public void ChangeLightingScheme(LightingScheme scheme, bool updateScene)
        {
            this.lightingScheme = scheme;
            if (updateScene)
            {
                this.UpdateScene(UpdateSceneType.RedrawAll, false, false);
            }
        }

        /// <summary>
        /// Changes the background environment to the given design background.
        /// default background is defined in User Settings
        /// </summary>
        /// <param name="designBackground">whether to show none, solid gradient or shiny floor as the design background, or the user settings' choice.</param>
        /// <param name="updateScene">whether to redraw the entire scene after the design background change.</param>
        public void ChangeDesignBackground(SceneBackground designBackground, bool updateScene)
        {
            {
                // Automatic defers to the saved setting. Any other value than Environment (the
                // shiny floor) or Gradient turns both the reflection and the gradient off.
                showReflection = designBackground == SceneBackground.Environment || (designBackground == SceneBackground.Automatic && UserSettings.Default.DesignBackground == SceneBackground.Environment);
                // Both flags are computed from the same input, so at most one of reflection and
                // gradient is on at a time.
                clearGradient = (designBackground == SceneBackground.Gradient || (designBackground == SceneBackground.Automatic && UserSettings.Default.DesignBackground == SceneBackground.Gradient));
                if (updateScene)
                {
                    UpdateScene(UpdateSceneType.RedrawAll, false, false);
                }
            }
        }

        /// <summary>
        /// Changes the background environment to a user specified cube mapped image filename. Cube image should be 6 square
        /// images the size of the current render window. Pass NULL to clear background environment
        /// </summary>
        public void ChangeBackgroundEnvironment(string environment, bool updateScene)
        {
            // Only the name is stored here; nothing in this method loads the image.
            this.backGroundEnvironment = environment;
            if (updateScene)
            {
                this.UpdateScene(UpdateSceneType.RedrawAll, false, false);
            }
        }

        /// <summary>
        /// Enables or Disables the drawing of the environment
        /// </summary>
        /// <param name="show">whether to show the environment or not.</param>
        /// <param name="updateScene">whether to redraw the entire scene after the environment visibilty has changed.</param>
        public void ShowEnvironment(bool show, bool updateScene)
        {
            // Stores the visibility flag and, like the other setters here, redraws everything only
            // when updateScene is true.
            this.showEnvironment = show;
            if (updateScene)
            {
                this.UpdateScene(UpdateSceneType.RedrawAll, false, false);
            }
        }
        #endregion
    }
}
