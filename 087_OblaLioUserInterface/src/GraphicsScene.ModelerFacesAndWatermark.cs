/*
 * Draws modeler faces, selection and highlight overlays, the watermark or logo, sweep sketches,
 * face control points and the spin-center marker, and tests a face's visibility with a GPU
 * occlusion query. Each drawing method keeps the previous device state that the Set* calls return
 * and restores it after drawing, so callers see the same device state before and after.
 * Occurrences and transformed faces are resolved to their master face, and the matching transform
 * is added inside a PushTransform/PopTransform pair that is opened only when needed. The watermark
 * has two paths: the Direct3D device on screen, or a GDI+ path when printGraphics is set. Defining
 * TRACE here keeps the Trace.WriteLine call in DrawSweepSketches compiled in.
 */
#define TRACE

#region Using Directives

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using Sketches = OblaLio.Sketch;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using DxWrapper;
using Matrix = OblaLio.Geometry.Matrix;
using DxVector3 = DxWrapper.Vector3;
using DxVector4 = DxWrapper.Vector4;

using DxMesh = DxWrapper.Mesh;

#endregion

namespace OblaLio.UserInterface
{
    using Mesh = DxWrapper.Mesh;

    public abstract partial class GraphicsScene : ISpinnable, IHasVisualOverrideProvider, IGraphics, IHasCursorRay, ICustomSelection, WpfInterop, INotifyDisposed, IDisposable
    {
        /// <summary>
        /// Draws one face as lit triangles in the given color. The face is tessellated on demand,
        /// and the depth test and depth write are chosen by the two flags.
        /// </summary>
        public void DrawModelerFace(IFace face, Color color, bool enableZBuffer, bool enableZBufferWrite)
        {
            // Peels off any chain of TransformedFace wrappers and multiplies their transforms
            // together, outermost first, until the real master face is reached. For a face wrapped
            // twice the result is I * T_outer * T_inner, applied as one transform.
            Matrix transform = Matrix.Identity;
            for (
                    var transformed = face as TransformedFace;
                    transformed != null;
                    transformed = face as TransformedFace)
            {
                transform *= transformed.Transform;
                face = transformed.Master;
            }

            if (transform != null)
            {
                PushTransform();
                AddTransform(transform);
            }

            // The face's body is assumed to be a solid body that also implements
            // IBodyWithFacesInternal; the casts throw otherwise. Only this one face is
            // tessellated, with the scene's quality and the user's multithreading setting, and its
            // rendering is looked up by the unwrapped face.
            ISolidBody body = (ISolidBody) face.Body;
            TessellationInfo tesselationInfo = new TessellationInfo(
                GraphicsSceneContext.TessellationQuality,
                UserSettings.Default.MultiThreadedFaceting);
            IFaceRendering faceRendering =
                ((IBodyWithFacesInternal) body).GetFacetRendering(
                    new[]
                    {
                        face
                    }, tesselationInfo).FaceRendering[face];

            var vertexCount = faceRendering.VertexCount;
            var facetCount = faceRendering.FacetCount;

            // The material is built from the color with a matte finish and the color's own alpha,
            // then sent to the device before the Phong shader starts.
            SetBodyMaterial(color, FinishStyle.Matte, color.A);
            DxWrapper.Gx.Device.SetMaterial(material);
            var blendState = DxWrapper.Gx.Device.SetBlendState(DxWrapper.Device.BlendStateDoBlendDoWrite);
            var depthState = DxWrapper.Gx.Device.SetDepthState(DxWrapper.Gx.DepthState(enableZBuffer, enableZBufferWrite));
            var shader = DxWrapper.Gx.Device.SetProgram(DxWrapper.Device.ShaderBodyPhong);
            DxWrapper.Gx.Device.BeginProgram();

            // draw vertexes on stream0
            // unfortunately we can only call on the dynamic vertex buffer one at a time (it throws an error)
            var count = DxWrapper.Gx.Device.DynamicSize / 3 * 3;
            // The dynamic buffer is filled with plain, non-indexed triangles: each facet copies
            // its three indexed vertices. Because count is rounded down to a multiple of 3, every
            // batch ends on a triangle boundary. For example, a DynamicSize of 1000 gives a count
            // of 999, which is 333 triangles per batch.
            var dest = DxWrapper.Gx.Device.DynamicPositionNormal;
            DxWrapper.Gx.Device.Dynamic.Lock(count, dest);
            int index = 0;
            var buf = faceRendering.Vertices;
            foreach (var strip in faceRendering.FacetStrips)
            {
                foreach (var facet in strip.GetFacets(FacetStripType.Triangle))
                {
                    dest[index++] = new DxWrapper.CustomVertex.PositionNormal(buf[facet.Vertex0]);
                    dest[index++] = new DxWrapper.CustomVertex.PositionNormal(buf[facet.Vertex1]);
                    dest[index++] = new DxWrapper.CustomVertex.PositionNormal(buf[facet.Vertex2]);
                    // A full buffer is unlocked, bound to stream 0 and drawn with the number of
                    // vertices written, then locked again so filling can continue from index 0.
                    if (index >= count)
                    {
                        DxWrapper.Gx.Device.Dynamic.Unlock();
                        DxWrapper.Gx.Device.SetVertexBuffer(0, DxWrapper.Gx.Device.Dynamic, 0, DxWrapper.CustomVertex.PositionNormal.StrideSize);
                        DxWrapper.Gx.Device.DrawPrimitives(DxWrapper.PrimitiveType.TriangleList, 0, index);
                        index = 0;
                        DxWrapper.Gx.Device.Dynamic.Lock(count, dest);
                    }
                }
            }

            // Unlocks always, to match the last Lock, and draws whatever is left from the last,
            // partly filled batch. Nothing is drawn for a face that has no facets.
            DxWrapper.Gx.Device.Dynamic.Unlock();
            if (index > 0)
            {
                DxWrapper.Gx.Device.SetVertexBuffer(0, DxWrapper.Gx.Device.Dynamic, 0, DxWrapper.CustomVertex.PositionNormal.StrideSize);
                DxWrapper.Gx.Device.DrawPrimitives(DxWrapper.PrimitiveType.TriangleList, 0, index);
            }

            // Restores the previous shader, blend state and depth state, then pops the transform
            // pushed above.
            DxWrapper.Gx.Device.EndProgram();
            DxWrapper.Gx.Device.SetProgram(shader);
            DxWrapper.Gx.Device.SetBlendState(blendState);
            DxWrapper.Gx.Device.SetDepthState(depthState);

            if (transform != null)
            {
                PopTransform();
            }
        }

        /// <summary>
        /// Draws a translucent highlight over a face in two passes with the same shader. The first
        /// pass uses one depth state at 0.6 alpha, and the second uses another at 0.8 alpha.
        /// </summary>
        public void HighLightFace(IFace face, BodyDisplay display, Color color, bool highlighted, bool selected)
        {
            var depthState = DxWrapper.Gx.Device.SetDepthState(DxWrapper.Device.DepthState0);
            var blendState = DxWrapper.Gx.Device.SetBlendState(DxWrapper.Device.BlendStateDoBlendDoWrite);

            // pushed records whether a transform frame was opened, so that PopTransform runs only
            // after a matching PushTransform. A face transform is added only when it is not the
            // identity, and a pending display transform is added after it.
            bool pushed = false;
            var transformedFace = face as TransformedFace;
            if (transformedFace != null)
            {
                if (!transformedFace.Transform.IsIdentity)
                {
                    PushTransform();
                    pushed = true;
                    AddTransform(transformedFace.Transform);
                }

                face = transformedFace.Master;
            }

            if (display.IsTransformPending)
            {
                if (!pushed)
                {
                    PushTransform();
                    pushed = true;
                }

                AddTransform(display.PendingTransform);
            }

            // The display's graphics must exist before DrawFace is called on it twice below.
            display.EnsureGraphics();
            // Builds front and back colors from the input in HLS. A gray input (saturation below
            // 0.0001) keeps its saturation and only gets hue 120. Any other input gets full
            // saturation. The front color then uses lightness 0.85 and the back color 0.20, so
            // pure red becomes a light red in front and a dark red behind.
            ColorHls oHLS = color;
            if (oHLS.Saturation < 0.0001)
                oHLS.Hue = 120;
            else
                oHLS.Saturation = 1;
            oHLS.Light = 0.85f;
            var colorFront = (Color) oHLS;
            oHLS.Light = 0.20f;
            var colorBack = (Color) oHLS;

            Texture texture;
            EffectHandle shader;
            // Selected and highlighted uses the highlight-select shader and texture, and selected
            // alone uses the select pair. An unselected face always gets the plain highlight pair,
            // whether or not highlighted is set.
            if (selected)
            {
                if (highlighted)
                {
                    shader = graphicsDevice.ShaderHighLightSelect;
                    texture = GraphicsDevice.HighLightSelectTexture;
                }
                else
                {
                    shader = graphicsDevice.ShaderSelect;
                    texture = GraphicsDevice.SelectTexture;
                }
            }
            else
            {
                shader = graphicsDevice.ShaderHighLight;
                texture = GraphicsDevice.HighLightTexture;
            }

            SetHighLightShader(shader, colorFront, colorBack);
            var origTex = DxWrapper.Gx.Device.SetTexture(0, texture);
            DxWrapper.Gx.Device.SetSpotSize(0);
            // Only the alpha (W) of the frontColor and backColor fields is changed between passes.
            // Their color parts come from the state left by SetHighLightShader.
            frontColor.W = 0.6f;
            backColor.W = 0.6f;
            DxWrapper.Gx.Device.SetHighlightParams(frontColor, backColor);
            DxWrapper.Gx.Device.BeginProgram();
            display.DrawFace(face);
            DxWrapper.Gx.Device.EndProgram();

            DxWrapper.Gx.Device.SetDepthState(DxWrapper.Device.DepthState2);
            frontColor.W = 0.8f;
            backColor.W = 0.8f;
            DxWrapper.Gx.Device.SetHighlightParams(frontColor, backColor);
            DxWrapper.Gx.Device.BeginProgram();
            display.DrawFace(face);
            DxWrapper.Gx.Device.EndProgram();

            if (pushed)
            {
                PopTransform();
            }

            // Puts back the texture that was bound to stage 0 before the highlight, then the depth
            // and blend states.
            DxWrapper.Gx.Device.SetTexture(0, origTex);
            DxWrapper.Gx.Device.SetProgram(shader);
            DxWrapper.Gx.Device.SetDepthState(depthState);
            DxWrapper.Gx.Device.SetBlendState(blendState);
        }

        /// <summary>
        /// Overridable flag that defaults to true for every scene that does not override it.
        /// </summary>
        public virtual bool IsTextScaleIndependent => true;

        /// <summary>
        /// Draws the host window's watermark mesh when there is one, and otherwise the license
        /// logo. On screen both use the device. When printing, only the watermark is drawn, as a
        /// GDI+ path offset by shift, and the logo is skipped.
        /// </summary>
        private void DrawWaterMarkOrLogo(Vector shift)
        {
            var waterMark = HostWindow.WaterMark;
            if (waterMark != null)
            {
                // The mesh is rebuilt lazily whenever it is missing or has been disposed, for
                // example after the device released it.
                if ((waterMark.mesh == null) || waterMark.mesh.IsDisposed)
                {
                    waterMark.CreateMesh();
                }

                // Places the mesh in an orthographic view of the normalized viewport. It is
                // centered horizontally by moving left half its width, set at 0.485 of the
                // normalized height below the center (close to the bottom edge), and scaled to
                // 0.75 of the watermark's own fit scale about its center.
                var ortho = Transform4.OrthoRH(normalizedWidth, normalizedHeight, nearPlane, farPlane);

                Point3D targetPosition = new Point3D(0.0, -normalizedHeight * 0.485, 0.0);

                Point3D centerOffset = new Point3D(waterMark.waterMarkWidth / 2.0, 0, 0);

                var scale = waterMark.GetScale(normalizedWidth, normalizedHeight) * 0.75;

                Matrix transformMatrix = Matrix.CreateTranslation(targetPosition - centerOffset);
                transformMatrix *= Matrix.CreateScaleAboutPoint(scale, centerOffset);

                Transform4 worldposTrans = new Transform4(transformMatrix);

                if (printGraphics == null)
                {
                    // The world and view-projection transforms are saved here and restored at the
                    // end, because the watermark replaces them with its own placement and
                    // camera-facing orthographic projection.
                    var saveWorld = this.transWorld.Matrix4();
                    var saveViewProj = this.transViewProj.Matrix4();

                    ortho = Transform4.LookAtRH(cameraPosition, Point3D.Origin, cameraUp) * ortho;

                    Gx.Device.SetWorldTransform(ConvertMatrix.ToDirectX(transformMatrix));
                    DxWrapper.Gx.Device.SetViewProjTransform(ortho.Matrix4());

                    var blendState = DxWrapper.Gx.Device.SetBlendState(DxWrapper.Device.BlendStateDoBlendDoWrite);
                    var depthState = DxWrapper.Gx.Device.SetDepthState(DxWrapper.Device.DepthState0);

                    // Picks a watermark shade that contrasts with the background lightness.
                    // Near-black (below 0.01) becomes full light. Light backgrounds are divided by
                    // 3, so 0.9 becomes 0.3. Dark ones are multiplied by 3, so 0.2 becomes 0.6.
                    ColorHls colorHls = BackgroundColor;
                    if (colorHls.Light < 0.01f)
                        colorHls.Light = 1.0f;
                    else if (colorHls.Light > 0.5)
                        colorHls.Light /= 3.0f;
                    else
                        colorHls.Light *= 3.0f;

                    // Uses the same value 30 that the print path uses as its brush alpha, so the
                    // watermark stays faint on screen and on paper.
                    material.Diffuse = ColorValue.FromColor(30, colorHls);
                    DxWrapper.Gx.Device.SetMaterial(material);

                    var shader = DxWrapper.Gx.Device.SetProgram(DxWrapper.Device.ShaderBodyFlat);
                    DxWrapper.Gx.Device.BeginProgram();
                    DxWrapper.Gx.Device.DrawFacets(waterMark.mesh);
                    DxWrapper.Gx.Device.EndProgram();

                    DxWrapper.Gx.Device.SetBlendState(blendState);
                    DxWrapper.Gx.Device.SetDepthState(depthState);
                    DxWrapper.Gx.Device.SetProgram(shader);

                    Gx.Device.SetWorldTransform(saveWorld);
                    DxWrapper.Gx.Device.SetViewProjTransform(saveViewProj);
                }
                else
                {
                    // For printing, the same world and camera transforms are chained with a
                    // viewport matrix that maps normalized coordinates to canvas pixels with Y
                    // flipped, and then with the caller's shift. Each mesh vertex can then be
                    // taken straight to 2D page coordinates.
                    var ortho3D = Transform4.LookAtRH(cameraPosition, Point3D.Origin, cameraUp) * ortho;

                    // From ortho3D to normalized screen coordinates
                    // with Viewport matrix
                    var invertY = new Transform4(
                        canvasWidth / 2.0, 0, 0, 0,
                        0, -canvasHeight / 2.0, 0, 0,
                        0, 0, 1, 0,
                        canvasWidth / 2.0, canvasHeight / 2.0, 0, 1);

                    var shiftTransform = new Transform4(shift.X, shift.Y, shift.Z);

                    Transform4 trans = worldposTrans * ortho3D * invertY * shiftTransform;

                    // Winding fill lets overlapping triangles of the same orientation add up
                    // instead of cancelling, as they could under alternate fill.
                    System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath(System.Drawing.Drawing2D.FillMode.Winding);

                    DxMesh mess = waterMark.mesh;
                    using (MeshVertices vertices = mess.GetVertices())
                    using (MeshIndices indices = mess.GetIndices())
                    {
                        PointF[] points = new PointF[3];
                        // Reads the index buffer three entries at a time, so it expects a triangle
                        // list. Each triangle is projected and added to the path as its own
                        // polygon.
                        for (int i = 0; i < indices.Count;)
                        {
                            DxVector3 v0 = vertices[indices[i++]].Position;
                            DxVector3 v1 = vertices[indices[i++]].Position;
                            DxVector3 v2 = vertices[indices[i++]].Position;

                            Point3D p0 = trans * new Point3D(v0.X, v0.Y, v0.Z);
                            Point3D p1 = trans * new Point3D(v1.X, v1.Y, v1.Z);
                            Point3D p2 = trans * new Point3D(v2.X, v2.Y, v2.Z);

                            points[0] = new PointF((float) p0.X, (float) p0.Y);
                            points[1] = new PointF((float) p1.X, (float) p1.Y);
                            points[2] = new PointF((float) p2.X, (float) p2.Y);

                            path.AddPolygon(points);
                        }
                    }

                    // The whole watermark is filled once with black at alpha 30, and the path is
                    // disposed after the fill.
                    using (SolidBrush brush = new SolidBrush(Color.FromArgb(30, Color.Black)))
                    {
                        printGraphics.FillPath(brush, path);
                    }

                    path.Dispose();
                }
            }
            else
            {
                // The logo is drawn only on screen, in pixel coordinates. Its Location.X is
                // measured from the right edge of the view, so a view 1000 wide with a 200-wide
                // logo at X 10 puts its left edge at 790.
                var myLogo = License.Instance.Logo;
                if (myLogo != null)
                {
                    int width = myLogo.Size.Width;
                    int height = myLogo.Size.Height;

                    var right = viewRect.Width - width;
                    var x = right - myLogo.Location.X;
                    var y = myLogo.Location.Y;

                    if (printGraphics == null)
                    {
                        // The logo texture is created from the bitmap once and reused. It is
                        // rebuilt only when missing or disposed.
                        if (logoTexture == null || logoTexture.IsDisposed)
                        {
                            logoTexture = DxWrapper.Gx.Device.CreateTexture((Bitmap) myLogo.Image);
                        }

                        // Every corner gets the logo's blend color as its vertex color, which the
                        // sprite shader combines with the texture.
                        var pixel = myLogo.Blend.ToArgb();

                        var transforms = DxWrapper.Gx.Device.DynamicTransformedColoredTextured;
                        DxWrapper.Gx.Device.DynamicSmall.Lock(4, transforms);
                        // The quad is moved by half a pixel, which for pre-transformed vertices
                        // lines texel centers up with pixel centers. Vertex order is top-left,
                        // top-right, bottom-left, bottom-right, so it forms a triangle strip with
                        // texture coordinates running 0 to 1 across and down.
                        var off = 0.5f;
                        transforms[0] = new DxWrapper.CustomVertex.TransformedColoredTextured(x + off, y + off, 0, 1, pixel, 0, 0);
                        transforms[1] = new DxWrapper.CustomVertex.TransformedColoredTextured(x + width + off, y + off, 0, 1, pixel, 1, 0);
                        transforms[2] = new DxWrapper.CustomVertex.TransformedColoredTextured(x + off, y + height + off, 0, 1, pixel, 0, 1);
                        transforms[3] = new DxWrapper.CustomVertex.TransformedColoredTextured(x + width + off, y + height + off, 0, 1, pixel, 1, 1);
                        DxWrapper.Gx.Device.DynamicSmall.Unlock();

                        var blendState = DxWrapper.Gx.Device.SetBlendState(DxWrapper.Device.BlendStateDoBlendDoWrite);
                        var depthState = DxWrapper.Gx.Device.SetDepthState(DxWrapper.Device.DepthState0);
                        var shader = DxWrapper.Gx.Device.SetProgram(DxWrapper.Device.ShaderSprite);
                        var oldTex = DxWrapper.Gx.Device.SetTexture(0, logoTexture);

                        DxWrapper.Gx.Device.BeginProgram();
                        DxWrapper.Gx.Device.SetVertexBuffer(0, DxWrapper.Gx.Device.DynamicSmall, 0, DxWrapper.CustomVertex.TransformedColoredTextured.StrideSize);
                        DxWrapper.Gx.Device.DrawPrimitives(DxWrapper.PrimitiveType.TriangleStrip, 0, 4);
                        DxWrapper.Gx.Device.EndProgram();

                        // Restores the previous texture, shader, blend state and depth state after
                        // the sprite draw.
                        DxWrapper.Gx.Device.SetTexture(0, oldTex);
                        DxWrapper.Gx.Device.SetProgram(shader);
                        DxWrapper.Gx.Device.SetBlendState(blendState);
                        DxWrapper.Gx.Device.SetDepthState(depthState);
                    }
                }
            }
        }

        /// <summary>
        /// Builds a sketch from the watermark text's outlines: the text is laid out in the
        /// watermark font and rotated about 30 degrees (π/6 radians) around the Z axis through the
        /// origin. It returns null when the host window has no watermark.
        /// </summary>
        public virtual Sketches.ISketch GetWaterMarkSketch()
        {
            WaterMarkSketch watermarkSketch = null;
            var waterMark = HostWindow.WaterMark;
            if (waterMark != null)
            {
                RegularTextRun watermarkText = new RegularTextRun
                {
                    Properties = { FontName = waterMark.FontName },
                    Text = waterMark.Text
                };
                watermarkText.UpdateLayout();

                var transform = Matrix.CreateRotationAboutAxis(new Geometry.Line(Point3D.Origin, Direction.DirZ), 0.5235983333333333);

                NoteOutlineHandler outlines = new NoteOutlineHandler();
                RenderTextHelper.GetRegularTextRunOutline(watermarkText, Point3D.Origin, transform, outlines);

                watermarkSketch = new WaterMarkSketch(outlines);
            }

            return watermarkSketch;
        }

        /// <summary>
        /// Draws every visible evaluation of each sweep sketch, with optional edge-curvature
        /// display. It returns at once when there is no evaluation at all.
        /// </summary>
        private void DrawSweepSketches()
        {
            MultiValueDictionary<RenderSketchItem, IEvaluation> sweepSketchDisplays = HostWindow.DemandSweepSketchDisplays();
            if (sweepSketchDisplays.ValueCount == 0)
            {
                return;
            }

            var depthState = DxWrapper.Gx.Device.SetDepthState(DxWrapper.Device.DepthState0);
            var blendState = DxWrapper.Gx.Device.SetBlendState(DxWrapper.Device.BlendStateDoBlendDoWrite);

            double scale = -1.0;
            double pointScale = 0.0;
            var options = HostWindow.AnalysisEdgeCurvatureOptions;
            // Curvature uses one pixel size for all sketches. It is taken from the first sketch
            // item, or from the scene's PixelSize when that item reports a negative value. The
            // common scale is the largest value returned by items whose UpdateCurvature succeeds,
            // and it stays -1 when none succeeds.
            if (options.ShowEdgeCurvature)
            {
                double pixelSize = -1.0;
                foreach (RenderSketchItem sketchItem in sweepSketchDisplays.Keys)
                {
                    pixelSize = sketchItem.CurvatureRendering.CurvaturePixelSize;
                    break;
                }

                if (pixelSize < 0.0)
                {
                    pixelSize = PixelSize;
                }

                pointScale = options.EdgeCurvatureScale * pixelSize;

                double density = options.EdgeCurvatureDensity;
                foreach (RenderSketchItem sketchItem2 in sweepSketchDisplays.Keys)
                {
                    double scale2;
                    if (sketchItem2.UpdateCurvature(density, pixelSize, out scale2) && scale < scale2)
                    {
                        scale = scale2;
                    }
                }
            }

            foreach (KeyValuePair<RenderSketchItem, ICollection<IEvaluation>> keyValuePair in sweepSketchDisplays)
            {
                foreach (IEvaluation evaluation in keyValuePair.Value)
                {
                    // An evaluation is drawn only if its body is visible under the window's visual
                    // overrides. For a transformed occurrence, the layer of its root instance must
                    // be visible too.
                    if (AppearanceHelper.IsVisible(
                            evaluation.GetParentOrSelf<INominalBody>(),
                            HostWindow.VisualOverrides))
                    {
                        bool pushed = false;
                        Matrix identity = Matrix.Identity;
                        IAbstractView parentView = null;
                        ITransformOcc transform = evaluation as ITransformOcc;
                        if (transform != null)
                        {
                            parentView = transform.RootInstance as IAbstractView;
                            if (parentView is IHasLayer &&
                                !AppearanceHelper.IsVisible((IHasLayer) parentView, HostWindow.VisualOverrides))
                            {
                                // Skipping here happens before any PushTransform, so the transform
                                // stack stays balanced.
                                continue;
                            }

                            // The occurrence's transform from its master is pushed only when it is
                            // not the identity. A sketch with several evaluations is drawn once
                            // per evaluation, each time under that evaluation's transform.
                            identity = transform.TransformFromMaster;
                            pushed = !identity.IsIdentity;
                        }

                        if (pushed)
                        {
                            PushTransform();
                            AddTransform(identity);
                        }

                        if (options.ShowEdgeCurvature)
                        {
                            keyValuePair.Key.CurvatureRendering.DrawCurvature(this, scale, pointScale);
                        }

                        // An exception from one sketch is written to the trace and drawing goes
                        // on. The pushed transform is still popped below, and the remaining
                        // sketches are still drawn.
                        try
                        {
                            keyValuePair.Key.Draw(this, false, true, true, null, false);
                        }
                        catch (Exception e)
                        {
                            Trace.WriteLine(Debug.FormatExceptionDebugOutput(e, "Exception rendering sketches: "));
                        }

                        if (pushed)
                        {
                            PopTransform();
                            
                        }
                    }
                }
            }

            // Restores the depth and blend states set before the loop.
            DxWrapper.Gx.Device.SetDepthState(depthState);
            DxWrapper.Gx.Device.SetBlendState(blendState);
        }

        /// <summary>
        /// Draws the control points and polylines of each face the host window asks for.
        /// Occurrences are resolved to their master face, and their transform from master is passed
        /// to the drawing call rather than pushed on the transform stack.
        /// </summary>
        private void DrawFaceControlPoints()
        {
            foreach (INominalFace iFace in HostWindow.DemandFaceControlPoints(this))
            {
                INominalFaceOcc nominalFaceOcc = iFace as INominalFaceOcc;
                INominalFace face = nominalFaceOcc == null ? iFace : nominalFaceOcc.Master;
                Matrix identity = Matrix.Identity;
                if (nominalFaceOcc != null)
                {
                    identity = nominalFaceOcc.TransformFromMaster;
                    // A face whose root instance is on a hidden layer is skipped. Visibility is
                    // then checked on the parent of the face as given, while the color comes from
                    // the master face.
                    if (nominalFaceOcc.RootInstance is IHasLayer && !AppearanceHelper.IsVisible((IHasLayer)
                                nominalFaceOcc.RootInstance, ((IHasVisualOverrideProvider) HostWindow).VisualOverrides))
                    {
                        continue;
                    }
                }

                if (AppearanceHelper.IsVisible((IHasVisibility) iFace.Parent, ((IHasVisualOverrideProvider) HostWindow).VisualOverrides))
                {
                    var color = GraphicsHelper.GetFaceColor(face, HostWindow.VisualOverrides);
                    ControlPointDrawMethods.Instance.DrawControlPointPolylineAndPointsWithExceptions(this, face, color, identity);
                }
            }
        }

        /// <summary>
        /// Returns true only when the GPU query gave a usable answer. visibility is then Visible
        /// when any sample of the face passed the depth test, or Occluded when none did. It stays
        /// Unknown and the method returns false when occlusion queries are unsupported, the depth
        /// buffer is missing, the body has no display, or the query result is negative.
        /// </summary>
        public bool IsFaceVisible(INominalFace nomFace, out FaceOcclusion visibility)
        {
            bool result = false;
            visibility = FaceOcclusion.Unknown;
            if (graphicsDevice.IsOcclusionQuerySupported && mainDepthBuffer1 != null)
            {
                IBodyDisplay bodyDisplay =
                    GraphicsSceneContext.GetBodyDisplay((IDesignBody) Occurrence.GetMaster<INominalBody>(nomFace.Parent));
                if (bodyDisplay != null)
                {
                    // Render matrices are set up first, because this can run outside a normal
                    // frame and the transforms below are added on top of them.
                    SetupRenderMatrices();

                    bool pushed = false;
                    IDesignFace face;
                    var nomFaceOcc = nomFace as IDesignFaceOcc;
                    if (nomFaceOcc != null)
                    {
                        // Face transform.
                        if (!((ITransformOcc)nomFaceOcc).TransformFromMaster.IsIdentity)
                        {
                            if (!pushed)
                            {
                                PushTransform();
                                pushed = true;
                            }

                            AddTransform(((ITransformOcc)nomFaceOcc).TransformFromMaster);
                        }

                        face = nomFaceOcc.Master;
                    }
                    else
                    {
                        face = (IDesignFace)nomFace;
                    }

                    // Body transform.
                    bodyDisplay.EnsureGraphics();
                    if (bodyDisplay.IsTransformPending)
                    {
                        if (!pushed)
                        {
                            PushTransform();
                            pushed = true;
                        }

                        AddTransform(bodyDisplay.PendingTransform);
                    }

                    using (OcclusionQuery query = DxWrapper.Gx.Device.CreateOcclusionQuery())
                    {
                        // The face is drawn into its own scene against mainDepthBuffer1, so it is
                        // depth-tested against what that buffer already holds. It uses a flat
                        // shader, a blend state named for no blend and no write, and a render
                        // state with depth bias and no culling.
                        DxWrapper.Gx.Device.BeginScene(Width, Height, zoom);
                        Surface oldSurface = DxWrapper.Gx.Device.SetRenderTarget(0, deviceSurface);
                        Surface oldDepthBuffer = DxWrapper.Gx.Device.SetDepthTarget(mainDepthBuffer1);
                        DxWrapper.Gx.Device.Viewport = new Viewport(Width, Height);

                        int depthState = DxWrapper.Gx.Device.SetDepthState(DxWrapper.Device.DepthState2);
                        int blendState = DxWrapper.Gx.Device.SetBlendState(DxWrapper.Device.BlendStateNoBlendNoWrite);
                        int renderState = DxWrapper.Gx.Device.SetRenderState(DxWrapper.Device.RenderStateBias64Slope5Cullnone);

                        material.Diffuse = new ColorValue(255, 0, 0);
                        DxWrapper.Gx.Device.SetMaterial(material);
                        EffectHandle shader = DxWrapper.Gx.Device.SetProgram(DxWrapper.Device.ShaderBodyFlat);
                        DxWrapper.Gx.Device.BeginProgram();

                        // Only the single face draw is counted between Begin and End.
                        // WaitForData(true) then waits for the count, which stalls the CPU until
                        // the GPU finishes.
                        query.Begin();
                        bodyDisplay.DrawFace(face.ModelerFace);
                        query.End();

                        // Too many round trips to GPU when we want to get the result when having multiple queries active per frame?
                        int queryResult = query.WaitForData(true);

                        // States are restored first, then the original render and depth targets,
                        // and the scene is closed last, inside the using block that disposes the
                        // query.
                        DxWrapper.Gx.Device.EndProgram();
                        DxWrapper.Gx.Device.SetProgram(shader);
                        DxWrapper.Gx.Device.SetRenderState(renderState);
                        DxWrapper.Gx.Device.SetBlendState(blendState);
                        DxWrapper.Gx.Device.SetDepthState(depthState);

                        if (queryResult > 0)
                        {
                            visibility = FaceOcclusion.Visible;
                            result = true;
                        }
                        else if (queryResult == 0)
                        {
                            visibility = FaceOcclusion.Occluded;
                            result = true;
                        }

                        DxWrapper.Gx.Device.SetRenderTarget(0, oldSurface);
                        DxWrapper.Gx.Device.SetDepthTarget(oldDepthBuffer);
                        DxWrapper.Gx.Device.EndScene();
                    }

                    if (pushed)
                    {
                        PopTransform();
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Size of the cross marker in world units: 9 pixels scaled by the world projection scale
        /// and the view matrix's A33 term. Above a zoom of 4 it is divided by log base 4 of the
        /// zoom, so a zoom of 16 halves it and 64 divides it by 3. At exactly 4 the divisor is 1,
        /// so there is no jump.
        /// </summary>
        public double GetCrossSize()
        {
            var PSNC12 = worldProjection.Scale * transView.A33;

            var size = PixelSize * 9.0 * PSNC12;

            if (Zoom > 4.0)
            {
                size = size / Math.Log(Zoom, 4.0);
            }

            return size;
        }

        /// <summary>
        /// Same calculation as the overload above, but with a pixel size given by the caller
        /// instead of the scene's PixelSize.
        /// </summary>
        public double GetCrossSize(double ps)
        {
            var PSNC12 = worldProjection.Scale * transView.A33;

            var size = ps * 9.0 * PSNC12;

            if (Zoom > 4.0)
            {
                size = size / Math.Log(Zoom, 4.0);
            }

            return size;
        }

        /// <summary>
        /// Draws the spin-center marker: a red sphere with pairs of red, green and blue cones along
        /// the X, Y and Z axes, all sized in pixels at the marker's depth.
        /// </summary>
        private void DrawSpinCenter(GraphicsScene scene)
        {
            double twoRingInnerRadius, twoRingOuterRadius, twoRingLineWidth;

            // Radii and line width are in pixels. A set spin center gets a wider gap (inner radius
            // 18) and thicker lines (2) than the default (inner radius 8, width 1.5). Both use
            // outer radius 25.
            if (scene.IsSpinCenterSet)
            {
                twoRingInnerRadius = 18.0;
                twoRingOuterRadius = 25.0;
                twoRingLineWidth = 2.0;
            }
            else
            {
                twoRingInnerRadius = 8.0;
                twoRingOuterRadius = 25.0;
                twoRingLineWidth = 1.5;
            }

            int behindAlpha = 0;
            int frontAlpha = 255;

            Point3D spinCenter;
            // When spinning around the camera, the marker sits at the middle of the canvas at
            // depth 0.5. Otherwise the world spin center is projected and its depth clamped to
            // [0.1, 0.9]. Both cases are unprojected back to world space, so the marker stays
            // drawable even for a center far in front or far behind.
            if (scene.spinAroundCam)
            {
                spinCenter = new Point3D(scene.canvasWidth / 2, scene.canvasHeight / 2, 0.5);
            }
            else
            {
                spinCenter = scene.spinCenterWorld;
                Project(ref spinCenter);
                if (spinCenter.Z < 0.1)
                {
                    spinCenter.Z = 0.1;
                }
                else if (spinCenter.Z > 0.9)
                {
                    spinCenter.Z = 0.9;
                }
            }

            Unproject(ref spinCenter);

            // The pixel size at the marker, times the DPI scale, converts the pixel radii to world
            // lengths. A NaN size skips the whole marker.
            var pixelSize = GetPixelSize(spinCenter) * DpiScale;

            if (!double.IsNaN(pixelSize))
            {
                // In perspective above a zoom of 2, the marker is shrunk by 2/Zoom, so a zoom of 4
                // halves it.
                if (scene.IsPerspectiveView && scene.Zoom > 2.0)
                {
                    var k = 2.0 / scene.Zoom;
                    pixelSize *= k;
                }

                // Only the blend state is changed and restored here. The sphere and the cones get
                // their depth handling from their own DepthBuffer arguments.
                var savedBS = DxWrapper.Gx.Device.SetBlendState(DxWrapper.Device.BlendStateDoBlendDoWrite);
                DrawSphere(spinCenter, pixelSize * 2.5, Color.FromArgb(frontAlpha, Color.Red), DepthBuffer.ReadWrite, true, true, true);
                if (behindAlpha > 0)
                {
                    DrawSphere(spinCenter, pixelSize * 2.5, Color.FromArgb(behindAlpha, Color.Red), DepthBuffer.Read, true, false, true);
                }

                // Each cone runs from the inner radius to the outer radius along one axis
                // direction, leaving a gap around the sphere: +X first, then -X below, both in
                // red.
                Point3D a = spinCenter + Direction.DirX * pixelSize * twoRingInnerRadius;
                Point3D b = spinCenter + Direction.DirX * pixelSize * twoRingOuterRadius;
                DrawCone(a, b, 0.0, pixelSize * twoRingLineWidth, Color.FromArgb(frontAlpha, Color.Red),
                    DepthBuffer.ReadWrite, true, true, true);
                if (behindAlpha > 0)
                {
                    DrawCone(a, b, 0.0, pixelSize * twoRingLineWidth, Color.FromArgb(behindAlpha, Color.Red),
                        DepthBuffer.Read, true, false, true);
                }

                a = spinCenter - Direction.DirX * pixelSize * twoRingInnerRadius;
                b = spinCenter - Direction.DirX * pixelSize * twoRingOuterRadius;
                DrawCone(a, b, 0d, pixelSize * twoRingLineWidth, Color.FromArgb(frontAlpha, Color.Red),
                    DepthBuffer.ReadWrite, true, true, true);
                if (behindAlpha > 0)
                {
                    DrawCone(a, b, 0.0, pixelSize * twoRingLineWidth, Color.FromArgb(behindAlpha, Color.Red),
                        DepthBuffer.Read, true, false, true);
                }

                // The Y-axis pair uses green, in the same pattern as X.
                a = spinCenter + Direction.DirY * pixelSize * twoRingInnerRadius;
                b = spinCenter + Direction.DirY * pixelSize * twoRingOuterRadius;
                DrawCone(a, b, 0.0, pixelSize * twoRingLineWidth, Color.FromArgb(frontAlpha, Color.Green),
                    DepthBuffer.ReadWrite, true, true, true);
                if (behindAlpha > 0)
                {
                    DrawCone(a, b, 0.0, pixelSize * twoRingLineWidth, Color.FromArgb(behindAlpha, Color.Green),
                        DepthBuffer.Read, true, false, true);
                }

                a = spinCenter - Direction.DirY * pixelSize * twoRingInnerRadius;
                b = spinCenter - Direction.DirY * pixelSize * twoRingOuterRadius;
                DrawCone(a, b, 0.0, pixelSize * twoRingLineWidth, Color.FromArgb(frontAlpha, Color.Green),
                    DepthBuffer.ReadWrite, true, true, true);
                if (behindAlpha > 0)
                {
                    DrawCone(a, b, 0.0, pixelSize * twoRingLineWidth, Color.FromArgb(behindAlpha, Color.Green),
                        DepthBuffer.Read, true, false, true);
                }

                // The Z-axis pair uses blue, completing the six axis marks before the saved blend
                // state is put back.
                a = spinCenter + Direction.DirZ * pixelSize * twoRingInnerRadius;
                b = spinCenter + Direction.DirZ * pixelSize * twoRingOuterRadius;
                DrawCone(a, b, 0.0, pixelSize * twoRingLineWidth, Color.FromArgb(frontAlpha, Color.Blue),
                    DepthBuffer.ReadWrite, true, true, true);
                if (behindAlpha > 0)
                {
                    DrawCone(a, b, 0.0, pixelSize * twoRingLineWidth, Color.FromArgb(behindAlpha, Color.Blue),
                        DepthBuffer.Read, true, false, true);
                }

                a = spinCenter - Direction.DirZ * pixelSize * twoRingInnerRadius;
                b = spinCenter - Direction.DirZ * pixelSize * twoRingOuterRadius;
                DrawCone(a, b, 0.0, pixelSize * twoRingLineWidth, Color.FromArgb(frontAlpha, Color.Blue),
                    DepthBuffer.ReadWrite, true, true, true);
                if (behindAlpha > 0)
                {
                    DrawCone(a, b, 0.0, pixelSize * twoRingLineWidth, Color.FromArgb(behindAlpha, Color.Blue),
                        DepthBuffer.Read, true, false, true);
                }
                DxWrapper.Gx.Device.SetBlendState(savedBS);
            }
        }
    }
}
