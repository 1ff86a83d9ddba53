/*
 * Draws temporary previews on the scene: instanced cylinders traced from sketch polylines,
 * equation and patch surfaces, loft blends and SubD results, and an off-screen render of the scene
 * through a substitute view-projection matrix. Each drawing routine sets device states and keeps
 * the previous values the setters return, binds a shader program and material, draws between
 * BeginProgram and EndProgram, then puts the saved states back. The static previews cast the
 * caller's OriginalScene to GraphicsScene and push the caller's transform around their draws,
 * popping it at the end. The view-projection preview registers itself in GraphicsSceneContext,
 * copies the color buffer, renders once, and then lets a 20 ms timer redraw for 30 ticks until
 * StopViewProjPreview clears it. SaveRenderMatrices, SetRenderMatrices and RestoreRenderMatrices
 * let a caller swap the whole transform set and then return to it.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DxWrapper;
using Matrix = OblaLio.Geometry.Matrix;
using OblaLio.Geometry;
using OblaLio.Properties;
using OblaLio.Sketch;

namespace OblaLio.UserInterface
{
    using Mesh = DxWrapper.Mesh;

    /// <summary>
    /// A graphics canvas onto which geometric shapes can be drawn.
    /// </summary>
    public abstract partial class GraphicsScene : ISpinnable, IHasVisualOverrideProvider, IGraphics, IHasCursorRay, ICustomSelection, WpfInterop, INotifyDisposed, IDisposable
    {
        #region Test Code

        /// <summary>
        /// Builds the cylinders array only while it is null, so later calls reuse the cached
        /// segments. Each part is scanned twice: the first pass counts segments and the second
        /// writes them into the grown array. A polyline of n points gives n-1 segments, and each
        /// segment takes two Vector4 entries, an endpoint with a radius in W. For example, a
        /// 4-point polyline adds 6 entries.
        /// </summary>
        private void TestCylinders()
        {
            if (cylinders is null)
            {
                RenderList renderList = GetRenderList();
                foreach (RenderPartItem item in renderList.parts)
                {
                    if (item.sketches != null)
                    {
                        // Segment count for this part only. The array is grown per part, so parts
                        // with no polylines add nothing.
                        int nitem = 0;
                        bool clipping = false;
                        foreach (RenderSketchItem sketch in item.sketches)
                        {
                            // The fill pass below repeats this exact filter and walk. It must
                            // visit the same polylines, because the array is sized from nitem.
                            if (sketch.ProcessArguments(false, false, ref clipping))
                            {
                                foreach (KeyValuePair<ISketchCurve, SketchCurvePolylineData> kvp in sketch.masterSketchRenderingData.WalkSketchCurves(SectionPlaneInfo.Empty, sketch.curveVisibilityRanges, false, null, true))
                                {
                                    Point3D[] pts = kvp.Value.Polyline;
                                    if (pts != null)
                                    {
                                        nitem += pts.Length - 1;
                                    }
                                }
                            }
                        }
                        if (nitem > 0)
                        {
                            // k starts at the current length, so this part's segments are appended
                            // after those of earlier parts.
                            int k = cylinders?.Length ?? 0;
                            Array.Resize(ref cylinders, k + 2 * nitem);
                            foreach (RenderSketchItem sketch in item.sketches)
                            {
                                if (sketch.ProcessArguments(false, false, ref clipping))
                                {
                                    foreach (KeyValuePair<ISketchCurve, SketchCurvePolylineData> kvp in sketch.masterSketchRenderingData.WalkSketchCurves(SectionPlaneInfo.Empty, sketch.curveVisibilityRanges, false, null, true))
                                    {
                                        Point3D[] pts = kvp.Value.Polyline;
                                        if (pts != null)
                                        {
                                            // The index moves by one, so every neighbouring pair
                                            // of points is joined: 0-1, 1-2 and so on.
                                            int i = 0; while (i < pts.Length - 1)
                                            {
                                                ref Point3D p1 = ref pts[i];
                                                ref Point3D p2 = ref pts[++i];

                                                cylinders[k++] = new Vector4(p1.X, p1.Y, p1.Z, CylindersRadius1);
                                                cylinders[k++] = new Vector4(p2.X, p2.Y, p2.Z, CylindersRadius2);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // An empty array marks the cache as built even when no part had segments. This
                // stops the two-pass scan from running again on every call.
                if (cylinders is null)
                    cylinders = new Vector4[0];
            }

            // Stored radii are compared with the current property values. Only a change triggers a
            // rewrite of every W in place, without rebuilding the geometry.
            if (cylinders.Length != 0)
            {
                if (cylindersRadius1 != CylindersRadius1 || cylindersRadius2 != CylindersRadius2)
                {
                    cylindersRadius1 = CylindersRadius1;
                    cylindersRadius2 = CylindersRadius2;

                    // Entries come in pairs, so even indices get the first radius and odd indices
                    // get the second. The array length is always even, so the double increment
                    // cannot overrun.
                    int i = 0; while (i < cylinders.Length)
                    {
                        cylinders[i++].W = cylindersRadius1;
                        cylinders[i++].W = cylindersRadius2;
                    }
                }

                // Each setter returns the state it replaces. These values are put back after the
                // draw so the surrounding rendering is unaffected.
                int depthState = Gx.Device.SetDepthState(Device.DepthState0);
                int blendState = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
                int renderState = Gx.Device.SetRenderState(Device.RenderStateBias0Slope0Cullnone);
                int samplerState = Gx.Device.SetSamplerState(0, Device.SamplerStateUwVwMilMalMpl);

                DrawCylinders(cylinders);

                Gx.Device.SetBlendState(blendState);
                Gx.Device.SetDepthState(depthState);
                Gx.Device.SetRenderState(renderState);
                Gx.Device.SetSamplerState(0, samplerState);

                redrawAll = true;
            }
        }

        /// <summary>
        /// Draws the shared Spring mesh once per segment with instanced rendering. Each pair of
        /// entries in segments becomes one instance record in the dynamic buffer bound to stream 1,
        /// while the mesh itself sits in stream 0. The program is chosen by the device technique
        /// and by whether clipping is active.
        /// </summary>
        internal void DrawCylinders(Vector4[] segments)
        {
            Mesh mesh = GraphicsSceneContext.Spring;

            EffectHandle program;
            if (Device.TechniqueInternal == Technique.SetPoint11)
            {
                if (isClipping)
                    program = Device.ShaderCylInstClipSetPoint;
                else
                    program = Device.ShaderCylInstSetPoint;
            }
            else
            {
                if (isClipping)
                    program = Device.ShaderCylInstClip;
                else
                    program = Device.ShaderSpring;
            }

            program = Gx.Device.SetProgram(program);
            Texture texture = Gx.Device.SetTexture(0, GraphicsDevice.springTexture);

            // The V scale is divided by pixelSize and the diameter is multiplied by it, which ties
            // both to the current screen pixel size.
            Gx.Device.SetTexScale(new Vector4(uScale, vScale/pixelSize, sDiam * pixelSize, 0));

            // SetBodyMaterial writes the material field, so each result is copied right after its
            // call. Without the first copy, the second call would overwrite it.
            SetBodyMaterial(Color.Empty, FinishStyle.Plastic, 0); Material m0 = material;
            SetBodyMaterial(Color.FromArgb(240, 120, 255), FinishStyle.Glossy, 220); Material m1 = material;

            Gx.Device.SetMaterial(m0, m1);

            Gx.Device.BeginProgram();

            Gx.Device.SetVertexBuffer(0, mesh.VertexBuffer, 0, DxWrapper.CustomVertex.PositionNormalTextured.StrideSize);
            Gx.Device.SetIndexBuffer(mesh.IndexBuffer);

            GraphicsBufferPositionNormal dynamic = Gx.Device.DynamicPositionNormal;

            // One instance is drawn per pair of entries, and a single lock holds at most 100
            // instances.
            int nsegment = segments.Length / 2;

            if (nsegment > 100)
                nsegment = 100;

            Gx.Device.Dynamic.Lock(nsegment, dynamic);

           
            // k counts the records written into the locked buffer. When it reaches the locked
            // count, the batch is unlocked and drawn, and a new lock is sized from the entries
            // left after the current pair, again capped at 100.
            int k = 0;
            int i = 0; while (i < segments.Length)
            {
                ref Vector4 p = ref segments[i++];
                ref Vector4 q = ref segments[i++];

                if (k == nsegment)
                {
                    Gx.Device.Dynamic.Unlock();

                    Gx.Device.SetVertexBuffer(1, Gx.Device.Dynamic, 0, CustomVertex.PositionNormal.StrideSize);
                    Gx.Device.DrawIndexedTriangleListInstanced(mesh.VertexCount, 0, mesh.FaceCount, k);

                    k = 0;

                    nsegment = (segments.Length - i) / 2;
                    if (nsegment == 0)
                        break;

                    if (nsegment > 100)
                        nsegment = 100;

                    Gx.Device.Dynamic.Lock(nsegment, dynamic);
                }

                // Only X, Y and Z of each endpoint are written. The normal slot of the vertex
                // carries the second endpoint rather than a normal.
                dynamic[k++] = new CustomVertex.PositionNormal(p.X, p.Y, p.Z, q.X, q.Y, q.Z);
            }

            // Draws the last partly filled batch, if any record was written after the most recent
            // flush.
            if (k > 0)
            {
                Gx.Device.Dynamic.Unlock();

                Gx.Device.SetVertexBuffer(1, Gx.Device.Dynamic, 0, CustomVertex.PositionNormal.StrideSize);
                Gx.Device.DrawIndexedTriangleListInstanced(mesh.VertexCount, 0, mesh.FaceCount, k);
            }

            Gx.Device.EndProgram();

            // Puts back the texture and program that the setters returned at the start.
            Gx.Device.SetTexture(0, texture);
            Gx.Device.SetProgram(program);

        }

        #endregion

        /// <summary>
        /// Reports whether the evaluation, or a related render item, has skipClip set. A nominal
        /// body is answered directly from its appearance. A component is resolved to its source
        /// occurrence part, and a part is looked up in the render list of its view. The result is
        /// false when no render item is found.
        /// </summary>
        public bool IsAnyExcludeFromClip(IEvaluation eval)
        {
            while (true)
            {
                if (eval is INominalBody nominalBody)
                    return AppearanceHelper.GetSkipClip(nominalBody);

                bool result = false;
                RenderList renderList = null;
                RenderPartItem item = null;
                if (eval is IComponent component)
                {
                    IPart prt = component.SourceOccurrence;
                    if (prt != null)
                    {
                        IAbstractView view = GetAppropriateView(component);
                        if (view != null)
                        {
                            RenderListBuildData rlbd = new RenderListBuildData(view, HostWindow);
                            renderList = view.GetRenderList(rlbd);
                            if (renderList != null)
                            {
                                renderList.partToItem.TryGetValue(prt, out item);
                            }
                        }
                    }
                }
                else if (eval is IPart part)
                {
                    IAbstractView view = GetAppropriateView(part);
                    if (view != null)
                    {
                        RenderListBuildData rlbd = new RenderListBuildData(view, HostWindow);
                        renderList = view.GetRenderList(rlbd);
                        if (renderList != null)
                        {
                            renderList.partToItem.TryGetValue(part, out item);
                        }
                    }
                }

                if (item != null && item != null)
                {
                    // Besides the item itself, the walk visits the sameLevelItemsCount entries
                    // just before itemIndex. For example, with itemIndex 5 and a count of 2, it
                    // ORs the bodies of the item, parts[4] and parts[3].
                    int index = item.itemIndex;
                    int count = item.sameLevelItemsCount;
                    while (true)
                    {
                        if (item.bodies != null)
                        {
                            foreach (RenderBodyItem bodyItem in item.bodies)
                            {
                                result |= bodyItem.skipClip;
                            }
                        }
                        if (count == 0)
                            break;

                        item = renderList.parts[--index];
                        --count;
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Returns true when a body can be left out of drawing. In fly-through mode no body is
        /// skipped. Otherwise a body is skipped when its mesh box is empty, when its screen-space
        /// box lies off the canvas, or when that box is under a pixel in both directions.
        /// </summary>
        private bool SkipBody(BodyDisplay bodyDisplay)
        {
            if (FlyThrough)
                return false;

            if (bodyDisplay.meshBox.IsEmpty)
                return true;

            // GetBox2D is given the box corners by ref. It replaces them with the bounds projected
            // through world and view-projection-screen, and the checks below read them as canvas
            // pixel coordinates.
            Point3D boxMin = bodyDisplay.meshBox.MinNoCheck;
            Point3D boxMax = bodyDisplay.meshBox.MaxNoCheck;
            double minX = boxMin.X, minY = boxMin.Y, minZ = boxMin.Z;
            double maxX = boxMax.X, maxY = boxMax.Y, maxZ = boxMax.Z;
            (transWorld * transViewProjScreen).GetBox2D(ref minX, ref minY, ref minZ, ref maxX, ref maxY, ref maxZ);

            // outside of the canvas
            if (maxX < 0 || minX > canvasWidth)
                return true;
            if (maxY < 0 || minY > canvasHeight)
                return true;

            // smaller than a pixel
            if (maxX - minX < 1 && maxY - minY < 1)
                return true;

            return false;
        }

        public bool HideAnnotationsBehindModel
        {
            get;
            set;
        }

        /// <summary>
        /// Starts an animated preview of the scene through proj. The current status text is kept so
        /// StopViewProjPreview can restore it. Registering this scene in
        /// GraphicsSceneContext.ViewProjPreview is what the timer tick checks before redrawing.
        /// </summary>
        public void StartViewProjPreview(Matrix proj)
        {
            oldStatusText = GraphicsSceneContext.StatusText.GetStatusText();
            GraphicsSceneContext.StatusText.SetStatusText(Resources.ViewProjPreviewTip, false);
            GraphicsSceneContext.ViewProjPreview = this;

            // The current color buffer is copied into the second temporary surface, limited to
            // viewRect, before the preview render changes the frame.
            DxWrapper.Surface surface = TmpSurface2;
            Gx.Device.CopyColorBuffer(etcSurface, surface, viewRect);

            CreateViewProjPreview(Size, proj, true, true, true, true);

            // The timer is created once and reused by later previews. Resetting the step gives
            // each start a fresh run of 30 ticks at 20 ms, about 600 ms of redraws.
            if (viewProjPreviewTimer == null)
            {
                viewProjPreviewTimer = new Timer();
                viewProjPreviewTimer.Interval = 20;
                viewProjPreviewTimer.Tick += viewPreviewTimer_Tick;
            }
            viewProjPreviewStep = 0;
            viewProjPreviewTimer.Start();
        }

        /// <summary>
        /// Redraws only while a preview is registered. The timer stops itself once the step count
        /// reaches 30.
        /// </summary>
        private void viewPreviewTimer_Tick(object sender, EventArgs e)
        {
            if (GraphicsSceneContext.ViewProjPreview != null)
            {
                viewProjPreviewStep++;
                UpdateScene(UpdateSceneType.RedrawMsc, false, true);
                if (viewProjPreviewStep >= 30)
                    viewProjPreviewTimer.Stop();
            }
        }

        /// <summary>
        /// Uses the timer created by StartViewProjPreview, so that method must have run at least
        /// once on this scene. The status text is restored from the value saved at start.
        /// </summary>
        public void StopViewProjPreview(bool redraw)
        {
            viewProjPreviewTimer.Stop();
            GraphicsSceneContext.ViewProjPreview = null;
            GraphicsSceneContext.StatusText.SetStatusText(oldStatusText, false);
            if (redraw)
                UpdateScene(UpdateSceneType.RedrawAll, false, false);
        }

        /// <summary>
        /// Renders the scene off-screen at the given size through vProj, then restores the
        /// projection, world projection, zoom, view size and camera of the live view. The call does
        /// nothing while GraphicsSceneContext is already painting or when the graphics device is
        /// shut. Exceptions are passed to GraphicsSceneContext.OnException instead of propagating.
        /// </summary>
        public void CreateViewProjPreview(Size size, Matrix vProj, bool drawSelection, bool showToolGraphics, bool showDatums, bool showWaterMark)
        {
            if (GraphicsSceneContext.Painting)
                return;

            using (GraphicsSceneContext.BeginPaintInternal())
            {
                if (graphicsDevice.IsShut)
                    return;

                try
                {
                    EnsureSceneBoxAndMatrices();

                    Rectangle rect = new Rectangle(new System.Drawing.Point(0, 0), size);

                    // The live view is saved so it can be restored after the off-screen paint. The
                    // restore uses the control's Width and Height, not the preview size.
                    Matrix savedProjection = projection;
                    Matrix savedWorldProjection = worldProjection;
                    double savedZoom = zoom;

                    projection = vProj;
                    // The world projection copies vProj except for the last element, which is
                    // replaced by worldScale. The original A33 is turned into a zoom instead. For
                    // example, if A33 equals twice worldScale, the zoom becomes 2.
                    worldProjection = new Matrix(
                        vProj.A00, vProj.A01, vProj.A02, vProj.A03,
                        vProj.A10, vProj.A11, vProj.A12, vProj.A13,
                        vProj.A20, vProj.A21, vProj.A22, vProj.A23,
                        vProj.A30, vProj.A31, vProj.A32, worldScale);
                    SetZoom(vProj.A33 / worldScale);
                    NormalizeViewSize(size.Width, size.Height);
                    SetupCameraInternal(Vector.Zero);

                    // These flags hold only for this render. drawOffScreen is cleared right after
                    // PaintSceneInternal, and physics markers and sketch constraint tips are
                    // switched off for the preview image.
                    drawOffScreen = true;
                    redrawAll = true;
                    drawPhysicsMarkersInternal = false;
                    drawSketchConstraintTipsInternal = false;

                    PaintSceneInternal(rect.Width, rect.Height, drawSelection, true, showToolGraphics, showDatums, showWaterMark, false);

                    drawOffScreen = false;

                    worldProjection = savedWorldProjection;
                    projection = savedProjection;
                    SetZoom(savedZoom);
                    NormalizeViewSize(Width, Height);
                    SetupCameraInternal(Vector.Zero);
                }
                catch (Exception ex)
                {
                    GraphicsSceneContext.OnException(ex);
                }
            }
        }

        /// <summary>
        /// Takes a snapshot of every transform, its inverse, the pixel size and the eye. It pairs
        /// with RestoreRenderMatrices, typically around SetRenderMatrices.
        /// </summary>
        internal RenderMatrices SaveRenderMatrices()
        {
            RenderMatrices result = new RenderMatrices()
            {
                transformWorld = transWorld,
                transformWorldInverse = transWorldInv,
                transformView = transView,
                transformProj = transProj,
                transformProjInv = transProjInv,
                transformViewProj = transViewProj,
                transformViewProjInverse = transViewProjInv,
                transformViewProjScreen = transViewProjScreen,
                pixelSize = pixelSize,
                eye = Eye
            };
            return result;
        }

        /// <summary>
        /// Writes the snapshot back into the fields and also pushes the world transform,
        /// view-projection transform and pixel size to the device. Assigning the fields alone would
        /// leave the device drawing with the old matrices.
        /// </summary>
        internal void RestoreRenderMatrices(RenderMatrices rm)
        {
            transWorld = rm.transformWorld;
            transWorldInv = rm.transformWorldInverse;
            transView = rm.transformView;
            transProj = rm.transformProj;
            transProjInv = rm.transformProjInv;
            transViewProj = rm.transformViewProj;
            transViewProjInv = rm.transformViewProjInverse;
            transViewProjScreen = rm.transformViewProjScreen;
            pixelSize = rm.pixelSize;
            Eye = rm.eye;

            Gx.Device.SetWorldTransform(transWorld.Matrix4(), transWorldInv.Matrix4());
            Gx.Device.SetViewProjTransform(transViewProj.Matrix4(), transViewProjInv.Matrix4());
            Gx.Device.SetPixelSize((float)pixelSize);
        }

        /// <summary>
        /// Replaces the render transforms with an identity world, a view built from proj followed
        /// by transCam, and an orthographic projection over the normalized view size. Nothing is
        /// saved first, so a caller that needs the old state should call SaveRenderMatrices
        /// beforehand. The pixel size is left unchanged.
        /// </summary>
        internal void SetRenderMatrices(Matrix proj)
        {
            transWorld = Transform4.Identity;
            transWorldInv = Transform4.Identity;

            Transform4 transCam0 = new Transform4(proj);
            transView = transCam0 * transCam;
            transProj = Transform4.OrthoRH(normalizedWidth, normalizedHeight, nearPlane, farPlane);
            // The inverse is computed on a copy, so transProj itself stays the forward projection.
            transProjInv = transProj; transProjInv.Invert();
            TransformViewProj = transView * transProj;

            // The eye is the canvas centre at screen depth -100, unprojected into world space.
            Eye = new Point3D(canvasWidth / 2, canvasHeight / 2, -100);
            Unproject(ref Eye);

            Gx.Device.SetWorldTransform(transWorld.Matrix4(), transWorldInv.Matrix4());
            Gx.Device.SetViewProjTransform(transViewProj.Matrix4(), transViewProjInv.Matrix4());
        }

        #region Rendering Equation/Patch

        /// <summary>
        /// Draws a surface mesh either with plain Phong shading or with a UV grid over the fill
        /// color. The caller's transform is pushed first and popped at the end, and every device
        /// state changed here is restored in the same block.
        /// </summary>
        public static void DrawEquationSurfacePreview(IGraphics graphics, BodyDisplayTmp surfaceDisplay, Color color, bool drawGrid, float gridScale, Color gridColor)
        {
            GraphicsScene render = (GraphicsScene)graphics.OriginalScene;

            bool hasTransform = false;
            if (!graphics.Transform.IsIdentity)
            {
                hasTransform = true;
                render.PushTransform();
                render.AddTransform(graphics.Transform);
            }
            {
                render.redrawAll = true;

                surfaceDisplay.EnsureGraphics();

                int depthStencilState = Gx.Device.SetDepthState(Device.DepthState3);
                int blendState = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);

                // The UV grid program takes two materials, the body and the grid lines. Phong
                // takes only the body material.
                EffectHandle technique = drawGrid ? Device.ShaderUVGrid : Device.ShaderBodyPhong;
                
                
                int renderState = Gx.Device.SetRenderState(Device.RenderStateBias64Slope5Cullnone);

                technique = Gx.Device.SetProgram(technique);
                Material material;
                {
                    ColorValue cv = ColorValue.FromColor(color);
                    material = new Material()
                    {
                        Diffuse = cv,
                        Ambient = cv,
                        Specular = new ColorValue(15, 51, 51, 51),
                    };
                    if (drawGrid)
                    {
                        UVGridInfo gridInfo = new UVGridInfo();
                        gridInfo.ScaleStyle.X = gridScale;
                        gridInfo.ScaleStyle.Y = gridScale;
                        gridInfo.ScaleStyle.Z = 1;
                        Gx.Device.SetUVGridInfo(gridInfo);
                        cv = ColorValue.FromColor(gridColor);
                        // The grid material is a copy of the body material with only its diffuse
                        // and ambient colors swapped for the grid color, so the specular stays the
                        // same.
                        Material gridMaterial = material;
                        gridMaterial.Diffuse = cv;
                        gridMaterial.Ambient = cv;
                        Gx.Device.SetMaterial(material, gridMaterial);
                    }
                    else
                    {
                        Gx.Device.SetMaterial(material);
                    }
                }

                Gx.Device.BeginProgram();
                surfaceDisplay.DrawMesh();
                Gx.Device.EndProgram();

                Gx.Device.SetProgram(technique);
                Gx.Device.SetRenderState(renderState);
                Gx.Device.SetDepthState(depthStencilState);
                Gx.Device.SetBlendState(blendState);
            }
            if (hasTransform)
            {
                render.PopTransform();
            }
        }

        /// <summary>
        /// Works like DrawEquationSurfacePreview, except that an empty grid color selects plain
        /// Phong and the mesh is drawn twice.
        /// </summary>
        public static void DrawPatchFillPreview(IGraphics graphics, BodyDisplayTmp surfaceDisplay, Color color, float gridScale, ColorValue gridColor)
        {
            // Draw the filled portion
            GraphicsScene render = (GraphicsScene)graphics.OriginalScene;
            bool hasTransform = false;
            if (!graphics.Transform.IsIdentity)
            {
                hasTransform = true;
                render.PushTransform();
                render.AddTransform(graphics.Transform);
            }
            {
                render.redrawAll = true;
                surfaceDisplay.EnsureGraphics();

                int depthStencilState = Gx.Device.SetDepthState(Device.DepthState3);
                int blendState = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);

                EffectHandle technique = gridColor.IsEmpty ? Device.ShaderBodyPhong : Device.ShaderUVGrid;
                technique = Gx.Device.SetProgram(technique);

                Material material;
                {
                    ColorValue cv = ColorValue.FromColor(color);
                    material = new Material()
                    {
                        Diffuse = cv,
                        Ambient = cv,
                        Specular = new ColorValue(15, 51, 51, 51),
                    };
                    if (!gridColor.IsEmpty)
                    {
                        UVGridInfo gridInfo = new UVGridInfo();
                        gridInfo.ScaleStyle.X = gridScale;
                        gridInfo.ScaleStyle.Y = gridScale;
                        gridInfo.ScaleStyle.Z = 1;
                        Gx.Device.SetUVGridInfo(gridInfo);
                        Material gridMaterial = material;
                        gridMaterial.Diffuse = gridColor;
                        gridMaterial.Ambient = gridColor;
                        Gx.Device.SetMaterial(material, gridMaterial);
                    }
                    else
                    {
                        Gx.Device.SetMaterial(material);
                    }
                }
                Gx.Device.BeginProgram();
                // The mesh is drawn once culling counter-clockwise faces and once culling
                // clockwise ones, so each side of the surface is drawn in its own pass.
                int renderState = Gx.Device.SetRenderState(Device.RenderStateBias64Slope5Cullccw);
                surfaceDisplay.DrawMesh();
                Gx.Device.SetRenderState(Device.RenderStateBias64Slope5Cullcw);
                surfaceDisplay.DrawMesh();
                Gx.Device.EndProgram();

                Gx.Device.SetProgram(technique);
                Gx.Device.SetRenderState(renderState);
                Gx.Device.SetDepthState(depthStencilState);
                Gx.Device.SetBlendState(blendState);
            }
            if (hasTransform)
            {
                render.PopTransform();
            }
        }
        #endregion

        #region Loft

        /// <summary>
        /// Draws a loft blend preview in two phases, edges then fill. Each phase repeats every
        /// display once for each matrix in gfx.Transforms, pushing that matrix around the copy.
        /// Each fill copy is drawn twice with opposite culling so both faces show.
        /// </summary>
        public static void DrawBlendPreview(IGraphics graphics, LoftGraphics gfx, float gridScale, ColorValue gridColor)
        {
            GraphicsScene render = (GraphicsScene)graphics.OriginalScene;

            bool hasTransform = false;
            if (!graphics.Transform.IsIdentity)
            {
                hasTransform = true;
                render.PushTransform();
                render.AddTransform(graphics.Transform);
            }
            {
                render.redrawAll = true;

                // The render state is only read here, because the first change to it comes later
                // in the fill phase and the restore at the end needs the value from before any
                // change.
                int renderState1 = Gx.Device.RenderState;
                int depthStencilState = Gx.Device.SetDepthState(Device.DepthState3);
                int blendState = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);

                // draw body edges for all bodies
                EffectHandle technique = Gx.Device.SetProgram(Device.ShaderEdge);
                Gx.Device.SetLineColor(gfx.EdgeColor);
                Gx.Device.BeginProgram();

                foreach (Matrix transform in gfx.Transforms)
                {
                    bool hasTransform1 = false;
                    if (!transform.IsIdentity)
                    {
                        hasTransform1 = true;
                        render.PushTransform();
                        render.AddTransform(transform);
                    }
                    for (int i = 0; i < gfx.Displays.Length; i++)
                    {
                        gfx.Displays[i].EnsureGraphics();
                        gfx.Displays[i].DrawBodyRegularEdges();
                        gfx.Displays[i].DrawBodyTangentEdges();
                        gfx.Displays[i].DrawBodyLaminarEdges();
                    }
                    if (hasTransform1)
                    {
                        render.PopTransform();
                    }
                }

                Gx.Device.EndProgram();

                // draw filling
                Gx.Device.SetDepthState(Device.DepthState2);
                Gx.Device.SetProgram(gridColor.IsEmpty ? Device.ShaderBodyPhong : Device.ShaderUVGrid);
                Material material;
                {
                    material = new Material()
                    {
                        Diffuse = gfx.FillColor,
                        Ambient = gfx.FillColor,
                        Specular = new ColorValue(15, 51, 51, 51),
                    };
                    // Without a grid, one material serves every display. With a grid, the material
                    // pair is set per display below, because the grid scale depends on each
                    // display's size.
                    if (gridColor.IsEmpty)
                    {
                        Gx.Device.SetMaterial(material);
                    }
                }
                Gx.Device.BeginProgram();
                foreach (Matrix transform in gfx.Transforms)
                {
                    bool hasTransform1 = false;
                    if (!transform.IsIdentity)
                    {
                        hasTransform1 = true;
                        render.PushTransform();
                        render.AddTransform(transform);
                    }
                    Gx.Device.SetRenderState(Device.RenderStateBias64Slope5Cullccw);
                    for (int i = 0; i < gfx.Displays.Length; i++)
                    {
                        BodyDisplayTmp disp = gfx.Displays[i];

                        if (disp != null)
                        {
                            if (!gridColor.IsEmpty)
                            {
                                if (!disp.BoundingBox.IsEmpty)
                                {
                                    // The scale is inversely proportional to the body's diameter,
                                    // so bodies of different sizes show a similar number of grid
                                    // cells. For example, a diameter of 60 with a gridScale of 1
                                    // gives 0.5.
                                    float localGridScale = (float)(30 / disp.BoundingBox.Diameter * gridScale);

                                    UVGridInfo gridInfo = new UVGridInfo();
                                    gridInfo.ScaleStyle.X = localGridScale;
                                    gridInfo.ScaleStyle.Y = localGridScale;
                                    gridInfo.ScaleStyle.Z = 1;
                                    Gx.Device.SetUVGridInfo(gridInfo);
                                    Material gridMaterial = new Material
                                    {
                                        Diffuse = gridColor,
                                        Ambient = gridColor,
                                        Specular = new ColorValue(15, 51, 51, 51)
                                    };

                                    Gx.Device.SetMaterial(material, gridMaterial);
                                }
                            }
                            disp.DrawMesh();
                        }
                    }

                    // Second pass with the opposite culling. It repeats the per-display grid setup
                    // because SetUVGridInfo and SetMaterial were last set for the final display of
                    // the first pass.
                    Gx.Device.SetRenderState(Device.RenderStateBias64Slope5Cullcw);
                    for (int i = 0; i < gfx.Displays.Length; i++)
                    {
                        BodyDisplayTmp disp = gfx.Displays[i];
                        if (disp != null)
                        {
                            if (!gridColor.IsEmpty)
                            {
                                if (!disp.BoundingBox.IsEmpty)
                                {
                                    float localGridScale = (float)(30 / disp.BoundingBox.Diameter * gridScale);

                                    UVGridInfo gridInfo = new UVGridInfo();
                                    gridInfo.ScaleStyle.X = localGridScale;
                                    gridInfo.ScaleStyle.Y = localGridScale;
                                    gridInfo.ScaleStyle.Z = 1;
                                    Gx.Device.SetUVGridInfo(gridInfo);
                                    Material gridMaterial = new Material
                                    {
                                        Diffuse = gridColor,
                                        Ambient = gridColor,
                                        Specular = new ColorValue(15, 51, 51, 51)
                                    };

                                    Gx.Device.SetMaterial(material, gridMaterial);
                                }
                            }
                            disp.DrawMesh();
                        }
                    }
                    if (hasTransform1)
                    {
                        render.PopTransform();
                    }
                }

                Gx.Device.EndProgram();

                Gx.Device.SetProgram(technique);
                Gx.Device.SetRenderState(renderState1);
                Gx.Device.SetDepthState(depthStencilState);
                Gx.Device.SetBlendState(blendState);
            }
            if (hasTransform)
            {
                render.PopTransform();
            }
        }
        #endregion

        #region SubD
        /// <summary>
        /// Draws the SubD faces and edges twice. The first pass keeps depth state 2, a matte
        /// material and edges with alpha 150. The second uses DepthState15, a glossy material and
        /// edges with alpha 50. The program, blend state and depth state are restored afterwards.
        /// </summary>
        public static void DrawSubDPreview(IGraphics render, CreateSubDPreview preview)
        {
            preview.EnsureGraphics();
            GraphicsScene scene = (GraphicsScene)render.OriginalScene;

            bool hasTransform = false;
            if (preview.Transform != null && !preview.Transform.IsIdentity)
            {
                hasTransform = true;
                scene.PushTransform();
                scene.AddTransform(preview.Transform);
            }

            EffectHandle program = Gx.Device.Program;
            int blendState = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
            int depthState = Gx.Device.SetDepthState(Device.DepthState2);

            // first draw in front, then behind.
            scene.SetBodyMaterial(Color.FromArgb(255, 187, 104), FinishStyle.Matte, 150);
            ColorValue edgeColor = ColorValue.FromArgb(150, 85, 60, 60);
            for (int i = 0; i < 2; ++i)
            {
                // scene.material was filled by the SetBodyMaterial call just before. It is
                // reapplied on each pass because the second pass changes it.
                Gx.Device.SetMaterial(scene.material);

                Gx.Device.SetProgram(Device.ShaderBodyPhong);
                Gx.Device.BeginProgram();

                // As in the patch preview, faces are drawn with each culling direction in turn so
                // both sides appear.
                int renderState = Gx.Device.SetRenderState(Device.RenderStateBias32Slope5Cullccw);
                preview.DrawFaces();
                Gx.Device.SetRenderState(Device.RenderStateBias32Slope5Cullcw);
                preview.DrawFaces();
                Gx.Device.SetRenderState(renderState);

                Gx.Device.EndProgram();

                // draw all edges
                Gx.Device.SetProgram(Device.ShaderEdge);
                Gx.Device.SetLineColor(edgeColor);

                Gx.Device.BeginProgram();

                preview.DrawEdges();

                Gx.Device.EndProgram();

                // This is true only after the second pass. Breaking here keeps the changes below
                // from applying to any pass after the first.
                if (i + 1 > 1)
                {
                    break;
                }

                Gx.Device.SetDepthState(Device.DepthState15);

                scene.SetBodyMaterial(Color.FromArgb(255, 187, 104), FinishStyle.Glossy, 60);
                edgeColor = ColorValue.FromArgb(50, 85, 60, 60);
            }

            Gx.Device.SetProgram(program);
            Gx.Device.SetDepthState(depthState);
            Gx.Device.SetBlendState(blendState);

            if (hasTransform)
            {
                scene.PopTransform();
            }
        }
        #endregion SubD

        /// <summary>
        /// Fills the kernel with points inside a unit hemisphere. u is the base-2 radical inverse
        /// of i, with the bits of i mirrored after the binary point: i=1 gives 0.5, i=3 gives 0.75
        /// and i=6 gives 0.375. The angle phi steps evenly around the circle with a half-step
        /// offset. Each point lies on the hemisphere (z=u, ring radius sqrt(1-u*u)) and is scaled
        /// by a random length in [0,1), with W left at 0.
        /// </summary>
        private static void Hammersley(Vector4[] kernel, Random random)
        {
            int n = kernel.Length;
            for (int i = 0; i < n; i++)
            {
                double u = 0.0, temp = 0.5;
                for (int k = i; k != 0; k >>= 1)
                {
                    if ((k & 1) == 1)
                    {
                        u += temp;
                    }
                    temp *= 0.5;
                }
                // For example, with n=4 and i=1, phi is 0.75π and the ring radius is sqrt(0.75),
                // about 0.866.
                double phi = (i + 0.5) / n * 2.0 * Math.PI;
                double res = Math.Sqrt(1 - u * u);
                double rand = random.NextDouble();
                double x = rand * res * Math.Cos(phi);
                double y = rand * res * Math.Sin(phi);
                double z = rand * u;
                kernel[i] = new Vector4(x, y, z, 0);
            }
        }
    }
}
