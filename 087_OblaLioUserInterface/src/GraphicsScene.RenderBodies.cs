/*
 * Draws the 3D view of a graphics scene onto a device surface and replays earlier frames as
 * textured screen quads. PaintSceneInternal renders a full frame under a read traversal lock,
 * copies it into etcSurface and sets sceneFrameReady. After that, RenderLastScene can redraw the
 * kept frame during a resize, and RenderViewPreview can cross-fade it against tmpTexture2.
 * RenderBodies decides per frame between drawing bodies directly on the device and handing edges
 * to a cached hidden-line or wireframe context. It swaps the host window's rendering mode and
 * shallow-rendering flag for the call and restores them in a finally block. The remaining helpers
 * fetch a render list from the view and draw reference images, miscellaneous items, custom objects
 * or extension objects from it.
 */
using System;
using System.Linq;
using System.Text;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using DxWrapper;
using OblaLio.Threading;
using OblaLio.Geometry;
using OblaLio.Display;
using OblaLio.Modeler;
using Encoder = System.Drawing.Imaging.Encoder;
using Matrix = OblaLio.Geometry.Matrix;
using PointF = System.Drawing.PointF;


namespace OblaLio.UserInterface
{
    public abstract partial class GraphicsScene : ISpinnable, IHasVisualOverrideProvider, IGraphics, IHasCursorRay, ICustomSelection, WpfInterop, INotifyDisposed, IDisposable
    {
        #region Rendering 

        /// <summary>
        /// Redraws the last completed frame as one full-window textured quad instead of rendering
        /// the scene again; the quad is sized from viewRect, or from the control's Width and Height
        /// on the WPF Nitrous path.
        /// </summary>
        protected void RenderLastScene(int width, int height) // for resize
        {
            // Without a finished frame there is nothing kept to show, so no scene is begun at all.
            if (!sceneFrameReady) return;

            // When BeginScene returns false the whole redraw, including EndScene, is skipped, so
            // EndScene is only paired with a successful BeginScene.
            if (BeginScene(true))
            {
                // Targets the device surface with the saved viewport, then clears colour and the
                // screen-space depth buffer so the copied image is not mixed with stale pixels.
                Gx.Device.SetRenderTarget(0, deviceSurface);
                Gx.Device.Viewport = viewPort;
                
                ClearColorBuffer();
                SetDepthBuffer(DepthBuffer.ScreenSpace);
                ClearDepthBuffer();
                if (sceneFrameReady)
                {
                    // Each Set call returns the state it replaced; the returned values are kept
                    // and put back after the draw so later rendering sees the device as it was.
                    int depthState = Gx.Device.SetDepthState(Device.DepthState0);
                    int blendState = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);

                    // u and v are the fraction of the texture the view occupies, because
                    // etcTexture can be larger than the view; for an 800x600 view in a 1024x1024
                    // texture, u = 0.78125 and v = 0.5859375, so the quad samples only the
                    // top-left part.
                    float u = ((float)viewRect.Width / etcTexture.Width);
                    float v = ((float)viewRect.Height / etcTexture.Height);

                    GraphicsBufferTransformedTextured vertices = Gx.Device.DynamicTransformedTextured;
                    // Four pre-transformed vertices form a two-triangle strip covering the screen;
                    // the -0.5 offsets shift the quad by half a pixel so texel centres line up
                    // with pixel centres.
                    Gx.Device.DynamicSmall.Lock(4, vertices);
                    // When presenting through a WPF image with the Nitrous renderer on-screen, the
                    // quad spans the control's Width and Height and the v coordinates are swapped
                    // top to bottom, flipping the image vertically; otherwise it spans viewRect
                    // with v increasing downwards.
                    if (!drawOffScreen && wpfImage != null && Gx.Device.Renderer == Renderer.Nitrous)
                    {
                        vertices[0] = new CustomVertex.TransformedTextured(-0.5f, -0.5f, 0, 1.0f, 0, v);
                        vertices[1] = new CustomVertex.TransformedTextured(Width - 0.5f, -0.5f, 0, 1.0f, u, v);
                        vertices[2] = new CustomVertex.TransformedTextured(-0.5f, Height - 0.5f, 0, 1.0f, 0, 0);
                        vertices[3] = new CustomVertex.TransformedTextured(Width - 0.5f, Height - 0.5f, 0, 1.0f, u, 0);
                    }
                    else
                    {
                        vertices[0] = new CustomVertex.TransformedTextured(-0.5f, -0.5f, 0, 1.0f, 0, 0);
                        vertices[1] = new CustomVertex.TransformedTextured(viewRect.Width - 0.5f, -0.5f, 0, 1.0f, u, 0);
                        vertices[2] = new CustomVertex.TransformedTextured(-0.5f, viewRect.Height - 0.5f, 0, 1.0f, 0, v);
                        vertices[3] = new CustomVertex.TransformedTextured(viewRect.Width - 0.5f, viewRect.Height - 0.5f, 0, 1.0f, u, v);
                    }
                    Gx.Device.DynamicSmall.Unlock();

                    // The 2D section shader draws the textured quad; the previous program and
                    // texture are saved here so they can be restored once the draw is done.
                    EffectHandle prog = Gx.Device.SetProgram(Device.ShaderSection2D);

                    // Alpha 1 draws the kept frame fully opaque over the cleared buffer.
                    Texture curTexture = Gx.Device.SetTexture(0, etcTexture);
                    Gx.Device.SetAlpha(1);

                    Gx.Device.BeginProgram();
                    Gx.Device.SetVertexBuffer(0, Gx.Device.DynamicSmall, 0, CustomVertex.TransformedTextured.StrideSize);
                    // The strip reads the four vertices just written, starting at vertex 0 of
                    // DynamicSmall.
                    Gx.Device.DrawPrimitives(PrimitiveType.TriangleStrip, 0, 4);
                    Gx.Device.EndProgram();

                    Gx.Device.SetTexture(0, curTexture);
                    Gx.Device.SetProgram(prog);
                    Gx.Device.SetBlendState(blendState);
                    Gx.Device.SetDepthState(depthState);
                }

                EndScene();
            }
        }

        /// <summary>
        /// Blends the previous view held in tmpTexture2 with the newly rendered view in etcTexture,
        /// so a view change can be shown step by step as viewProjPreviewStep changes.
        /// </summary>
        protected void RenderViewPreview(int width, int height)     // custom rendering for setting custom view
        {
            if (BeginScene(true))
            {
                Gx.Device.SetRenderTarget(0, deviceSurface);
                Gx.Device.Viewport = viewPort;

                ClearColorBuffer();

                SetDepthBuffer(DepthBuffer.ScreenSpace);
                ClearDepthBuffer();

                // prevView is the earlier view image; it is drawn first, and its own texture size
                // gives the u and v for the first quad.
                Texture prevView = tmpTexture2;

                int depthState = Gx.Device.SetDepthState(Device.DepthState0);
                int blendState = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);

                float u = ((float)viewRect.Width / prevView.Width);
                float v = ((float)viewRect.Height / prevView.Height);

                GraphicsBufferTransformedTextured vertices = Gx.Device.DynamicTransformedTextured;
                // Eight vertices hold two quads with identical positions: 0-3 sample prevView and
                // 4-7 sample etcTexture, each with texture coordinates scaled to its own texture
                // size because the two textures may differ in size.
                Gx.Device.DynamicSmall.Lock(8, vertices);
                vertices[0] = new CustomVertex.TransformedTextured(-0.5f, -0.5f, 0, 1.0f, 0, 0);
                vertices[1] = new CustomVertex.TransformedTextured(viewRect.Width - 0.5f, -0.5f, 0, 1.0f, u, 0);
                vertices[2] = new CustomVertex.TransformedTextured(-0.5f, viewRect.Height - 0.5f, 0, 1.0f, 0, v);
                vertices[3] = new CustomVertex.TransformedTextured(viewRect.Width - 0.5f, viewRect.Height - 0.5f, 0, 1.0f, u, v);
                u = ((float)viewRect.Width / etcTexture.Width);
                v = ((float)viewRect.Height / etcTexture.Height);
                vertices[4] = new CustomVertex.TransformedTextured(-0.5f, -0.5f, 0, 1.0f, 0, 0);
                vertices[5] = new CustomVertex.TransformedTextured(viewRect.Width - 0.5f, -0.5f, 0, 1.0f, u, 0);
                vertices[6] = new CustomVertex.TransformedTextured(-0.5f, viewRect.Height - 0.5f, 0, 1.0f, 0, v);
                vertices[7] = new CustomVertex.TransformedTextured(viewRect.Width - 0.5f, viewRect.Height - 0.5f, 0, 1.0f, u, v);
                Gx.Device.DynamicSmall.Unlock();

                EffectHandle prog = Gx.Device.SetProgram(Device.ShaderSection2D);
                Texture curTexture = Gx.Device.SetTexture(0, prevView);

                // k is the blend fraction; for viewProjPreviewStep = 15, k = 0.5, so the old view
                // is drawn at alpha 0.5 and the new view overlaid at 0.2; at step 30 the old view
                // drops to alpha 0 and the new overlay reaches 0.4.
                float k = viewProjPreviewStep / 30.0f;

                // set the alpha values
                Gx.Device.SetAlpha(1 - k);

                Gx.Device.BeginProgram();
                Gx.Device.SetVertexBuffer(0, Gx.Device.DynamicSmall, 0, CustomVertex.TransformedTextured.StrideSize);
                // Both draws share one BeginProgram/EndProgram pair; only the texture and alpha
                // change between them, and the second draw starts at vertex 4 to use the second
                // quad.
                Gx.Device.DrawPrimitives(PrimitiveType.TriangleStrip, 0, 4);

                // restore new view base texture
                Gx.Device.SetTexture(0, etcTexture);

                // overlay the new view with alpha blending
                Gx.Device.SetAlpha(k * 0.4f);

                Gx.Device.DrawPrimitives(PrimitiveType.TriangleStrip, 4, 4);

                Gx.Device.EndProgram();

                // Restores the program, texture, depth and blend states saved before drawing, so
                // callers see the device unchanged.
                Gx.Device.SetTexture(0, curTexture);
                Gx.Device.SetProgram(prog);
                Gx.Device.SetDepthState(depthState);
                Gx.Device.SetBlendState(blendState);

                EndScene();
            }
        }

        /// <summary>
        /// Renders a complete frame: it draws the scene through RenderScene, keeps a copy of the
        /// result in etcSurface, optionally presents it flipped for WPF, and then marks
        /// sceneFrameReady so RenderLastScene can reuse it.
        /// </summary>
        void PaintSceneInternal(int width, int height, bool drawSelection, bool showUiGuide, bool showToolGraphics, bool showDatums, bool showWaterMark, bool tryPeriscope)
        {
            // The read TraversalLock spans the whole frame, including EndScene, and the using
            // block releases it even when BeginScene fails or rendering throws.
            using (new OblaLio.Document.TraversalLock(LockType.Read))
            {
                if (BeginScene(true))
                {
                    Gx.Device.SetRenderTarget(0, deviceSurface);
                    Gx.Device.Viewport = viewPort;

                    SetDepthBuffer(DepthBuffer.ScreenSpace);
                    ClearDepthBuffer();

                    // Always call SetTransform once before rendering since we are not guaranteed
                    // that the transform do not change from last frame, even though transform stack is cleared
                    SetupRenderMatrices();

                    // Body and facet counters are reset so they reflect this frame only.
                    renderedBodyCnt = 0;
                    renderedFacetCnt = 0;

                    // The periscope path is only tried when the whole scene or the etc image is
                    // being redrawn; for example, with tryPeriscope true but redrawAll and
                    // redrawEtc both false, it becomes false.
                    tryPeriscope &= redrawAll || redrawEtc;

                    // showDatums is passed for two consecutive parameters of RenderScene.
                    RenderScene(drawSelection, showUiGuide, showToolGraphics, showDatums, showDatums, showWaterMark, tryPeriscope);

                    // Copies the rendered viewRect area from the device surface into etcSurface
                    // before the WPF presentation step below, so the kept copy holds the frame as
                    // RenderScene left it.
                    Gx.Device.CopyColorBuffer(deviceSurface, etcSurface, viewRect);

                    // For on-screen WPF presentation with the Nitrous renderer, the frame is drawn
                    // back over the device surface as a vertically flipped quad using the image
                    // shader and no blending, so it replaces the pixels; RenderLastScene applies
                    // the same flip when it replays the frame.
                    if (!drawOffScreen && wpfImage != null && Gx.Device.Renderer == Renderer.Nitrous)
                    {
                        int depthState = Gx.Device.SetDepthState(Device.DepthState0);
                        int blendState = Gx.Device.SetBlendState(Device.BlendStateNoBlendDoWrite);

                        float u = ((float)viewRect.Width / etcTexture.Width);
                        float v = ((float)viewRect.Height / etcTexture.Height);

                        GraphicsBufferTransformedTextured vertices = Gx.Device.DynamicTransformedTextured;
                        Gx.Device.DynamicSmall.Lock(4, vertices);
                        vertices[0] = new CustomVertex.TransformedTextured(-0.5f, -0.5f, 0, 1.0f, 0, v);
                        vertices[1] = new CustomVertex.TransformedTextured(Width - 0.5f, -0.5f, 0, 1.0f, u, v);
                        vertices[2] = new CustomVertex.TransformedTextured(-0.5f, Height - 0.5f, 0, 1.0f, 0, 0);
                        vertices[3] = new CustomVertex.TransformedTextured(Width - 0.5f, Height - 0.5f, 0, 1.0f, u, 0);
                        Gx.Device.DynamicSmall.Unlock();

                        EffectHandle prog = Gx.Device.SetProgram(Device.ShaderImage);
                        Texture curTexture = Gx.Device.SetTexture(0, etcTexture);

                        Gx.Device.BeginProgram();
                        Gx.Device.SetVertexBuffer(0, Gx.Device.DynamicSmall, 0, CustomVertex.TransformedTextured.StrideSize);
                        Gx.Device.DrawPrimitives(PrimitiveType.TriangleStrip, 0, 4);
                        Gx.Device.EndProgram();

                        Gx.Device.SetTexture(0, curTexture);
                        Gx.Device.SetProgram(prog);
                        Gx.Device.SetBlendState(blendState);
                        Gx.Device.SetDepthState(depthState);
                    }

                    // Set only after a full render and copy, which is what lets RenderLastScene
                    // proceed.
                    sceneFrameReady = true;

                    EndScene();
                }
            }
        }

        /// <summary>Executes all draw calls for a unit transformed by a transformation matrix</summary>
        /// <param name="transFromMaster">transform to apply to the units specified in <c>draw</c> in order to arrive in world space</param>
        public void DrawTransformed(Matrix transFromMaster, OblaLio.Task draw)
        {
            // Compute transform
            // Applying the transform yields coordinates from the Master reference frame in OblaLio world units
            bool hasTransform = !transFromMaster.IsIdentity;

            // An identity transform adds nothing, so the push, add and pop are all skipped for it;
            // otherwise the finally block pops the pushed transform even if draw throws, keeping
            // the transform stack balanced.
            if (hasTransform)
                PushTransform();

            try
            {
                if (hasTransform)
                    AddTransform(transFromMaster);

                draw();
            }
            finally
            {
                if (hasTransform)
                    PopTransform();
            }
        }

        /// <summary>
        /// Draws all bodies, meshes, edges and attached objects of a view. useWireFrame true
        /// selects the device-drawn path; false selects the context path, where a hidden-line or
        /// wireframe context renders edges and the device adds shaded extras. printGraphics and
        /// printPass restrict each path to its shaded or vector part.
        /// </summary>
        protected void RenderBodies(IAbstractView view, IComponent[] basePath, IPart rootPart, Matrix trans, RenderingMode renderingMode)
        {
            // The host window's rendering mode and shallow-rendering flag are changed during this
            // call and restored in the finally block, even if drawing throws.
            var orgRenderingMode = (RenderingMode)HostWindow.RenderingMode;
            var orgEnableShallowRendering = HostWindow.EnableShallowRenderingMode;
            HostWindow.EnableShallowRenderingMode = true;

            var provider = (IHasVisualOverrideProvider)HostWindow;
            IHasVisualOverride visualOverrides = provider.VisualOverrides;

            // The field is reset here; the local of the same name declared below shadows it, and
            // its value is only copied back to the field on the device-drawn path.
            useHardwareHiddenLine = false;
            // The host window's own mesh control visibility is consulted only while the main form
            // shows the mesh tab; otherwise HideAll is used.
            var melmedexMeshControlVisibility = ApplicationHelper.Instance.IMainForm.IsMelmedexMeshTabVisible ? hostWindow.MelmedexMeshControlVisibility : MelmedexMeshControlVisibility.HideAll;
            try
            {
                IRenderingContext renderingContext = null;
                IRenderingContext hiddenLineContext = null;

                // hiddenFaces is looked up for this host window only when some window has hidden
                // faces; the finally block sets it to null, so it never carries over into another
                // call.
                if (GraphicsSceneContext.HiddenFacesInternal.Count > 0)
                {
                    GraphicsSceneContext.HiddenFacesInternal.TryGetValue(HostWindow, out hiddenFaces);
                }

                bool useWireFrame = false;
                bool use3DRotation;
                // use3DRotation is returned alongside the flag and later chooses and configures
                // the post-processing context.
                bool useHardwareHiddenLine = UseHardwareHiddenLineForView(view, out use3DRotation);
                // A null render list skips all drawing, but the finally block still restores the
                // window state.
                var renderList = view.GetRenderList(new RenderListBuildData(view, rootPart, basePath, trans, HostWindow));
                if (renderList != null)
                {
                    // A vertexSize below 1.0 turns vertex drawing off even when ShowVertices is
                    // on.
                    bool drawBodyVertices = HostWindow.ShowVertices && vertexSize >= 1.0;

                    if (!useHardwareHiddenLine)
                    {
                        // renderingMode is compared by enum order: HiddenLine and above use the
                        // hidden-line context, Wireframe up to HiddenLine uses the wireframe
                        // context, and anything below Wireframe is drawn directly on the device.
                        if (renderingMode >= RenderingMode.HiddenLine)
                        {
                            renderingContext = GetHiddenLineContext(view, renderList);
                            // If the context is not valid, both flags are set so this frame falls
                            // back to the device-drawn path, which also stores the hardware
                            // hidden-line flag in the field.
                            if (!renderingContext.IsValid())
                            {
                                useWireFrame = useHardwareHiddenLine = true;
                            }
                        }
                        else if (renderingMode >= RenderingMode.Wireframe)
                        {
                            renderingContext = GetWireFrameContext(view, renderList);
                            if (!renderingContext.IsValid())
                            {
                                useWireFrame = useHardwareHiddenLine = true;
                            }
                            else if (renderingContext.HasDetailViewClippedEdgeRendering)
                            {
                                // For views with detail-view clipped edges, a hidden-line context
                                // is fetched as well, so the vector part can render ordinary edges
                                // from the wireframe context and the clipped edges from the
                                // hidden-line context.
                                hiddenLineContext = GetHiddenLineContext(view, renderList);
                            }
                        }
                        else
                        {
                            useWireFrame = true;
                        }
                    }
                    else
                        useWireFrame = true;

                    // gBufferTexture may be filled by DrawOpaqueBodies or DrawGBuffer and is later
                    // handed to SpecialResultsDrawBodies; it stays null if neither sets it.
                    Texture gBufferTexture = null;

                    if (useWireFrame)
                    {
                        // When printing, the device-drawn path only runs in the shaded pass; the
                        // vector pass skips it.
                        if (printGraphics == null || printPass == PrintPass.Shaded)
                        {
                            // The host window takes the requested mode while drawing; the original
                            // is put back in the finally block.
                            HostWindow.SetRenderingMode(renderingMode, false, true);

                            this.useHardwareHiddenLine = useHardwareHiddenLine;

                            // contextInfo is set only when shared-topology connectivity is found,
                            // and a non-null value later also suppresses beam drawing.
                            SharedTopoContextInfo contextInfo = null;

                            // A cross-section draws transparent bodies before opaque ones and
                            // skips edges, attached objects, special results and mesh controls.
                            if (drawCrossSection)
                            {
                                DrawTransparentBodies(renderList);
                                DrawOpaqueBodies(renderList, ref gBufferTexture);
                            }
                            else
                            {
                                // A local copy of drawEdges is switched off for shared-topology
                                // review or connectivity display without changing the field; the
                                // context path later reads the field instead.
                                bool drawEdges = this.drawEdges;

                                // Disable edges in case of shared topology or discovery setup
                                if (hostWindow.IsDiscoSharedTopoReviewOperation)
                                    drawEdges = false;
                                else
                                {
                                    if (hostWindow.ShareTopoShowConnectivity && !ApplicationHelper.Instance.IsDisco &&
                                        GraphicsSceneContext.TryGetSharedTopo(hostWindow, out contextInfo))
                                        drawEdges = false;
                                }

                                // Opaque faces of bodies counted as mixed are drawn before the
                                // fully opaque bodies, and only with the standard technique.
                                if (renderList.mixedOpaqueBodyCount > 0 && Device.TechniqueInternal == Technique.Standard)
                                    DrawOpaqueFaces(renderList, visualOverrides);

                                DrawOpaqueBodies(renderList, ref gBufferTexture);

                                if (drawEdges && (renderList.opaqueBodyCount + renderList.opaqueMeshCount) > 0)
                                {
                                    // Mesh edges are drawn together with opaque body edges only
                                    // below HiddenLine; for example, with 3 opaque meshes
                                    // numEdgeDrawn is 3 in Wireframe mode and 0 in HiddenLine. The
                                    // calls pass a start and count for bodies, then for meshes,
                                    // into the render list.
                                    var numEdgeDrawn = (int)renderingMode < (int)RenderingMode.HiddenLine ? renderList.opaqueMeshCount : 0;
                                    DrawCompleteEdges(renderList, 0, renderList.opaqueBodyCount, 0, numEdgeDrawn, true);
                                }

                                if (GraphicsSceneContext.InVisualDebug && !drawCrossSection)
                                    VisualDebugOpaqueFacets();

                                if (GraphicsSceneContext.AmiShowMeshed && !GraphicsSceneContext.amiUseBodyGraphics && !useHardwareHiddenLine)
                                {
                                    if (renderList.opaqueBlockingCount > 0)
                                    {
                                        bool clipped = false;
                                        // When clipping with the last cut plane acting as a
                                        // section, the clip plane setup is changed for the
                                        // blocking mesh and then put back with clipPlaneCount
                                        // afterward, so later drawing sees the original clip
                                        // planes.
                                        if (isClipping && isLastCutPlaneSection)
                                        {
                                            clipped = true;
                                            Gx.Device.SetClipPlane(1, 1, clipPlaneCount - 1, shaderClipPlane);
                                        }
                                        DrawOpaqueBlockingMesh(renderList.visibleBlockingItems, Technique.Annotation, clipped);
                                        if (drawEdges)
                                            DrawBlockingWire(renderList.visibleBlockingItems, clipped);

                                        if (clipped)
                                            Gx.Device.SetClipPlane(clipPlaneCount, clipPlaneCount, 0, shaderClipPlane);
                                    }
                                }

                                // With scene-graph reordering, custom objects, extension objects
                                // and implicit custom objects are drawn here in pass 1 and then
                                // pass 2, after the opaque bodies and before the transparent ones.
                                if (GraphicsSceneContext.ReorderSceneGraph)
                                {
                                    if (renderList.partsWithCustomObjects.Length > 0)
                                    {
                                        SelectedByEvalType selectedCustoms = null;
                                        IEvaluation preselectCustom = null;

                                        // Under the Section technique the selection and
                                        // preselection stay null, so no object is skipped for
                                        // being selected; otherwise selectedCustoms starts as the
                                        // Empty sentinel, which the array overload replaces with
                                        // one lookup shared by both passes.
                                        if (Device.TechniqueInternal != Technique.Section)
                                        {
                                            // Initialize.
                                            selectedCustoms = SelectedByEvalType.Empty;
                                            preselectCustom = HostWindow.RootContext.Preselection;
                                        }

                                        RenderCustomObjects(renderList.partsWithCustomObjects, ref selectedCustoms, preselectCustom, 1);
                                        RenderCustomObjects(renderList.partsWithCustomObjects, ref selectedCustoms, preselectCustom, 2);
                                    }

                                    if (renderList.partsWithExtensionObjects.Length > 0)
                                    {
                                        SelectedByEvalType selectedExtensions = null;
                                        IEvaluation preselectExtension = null;

                                        if (Device.TechniqueInternal != Technique.Section)
                                        {
                                            // Initialize.
                                            selectedExtensions = SelectedByEvalType.Empty;
                                            preselectExtension = HostWindow.RootContext.Preselection;
                                        }

                                        RenderExtensionObjects(renderList.partsWithExtensionObjects, ref selectedExtensions, preselectExtension, 1);
                                        RenderExtensionObjects(renderList.partsWithExtensionObjects, ref selectedExtensions, preselectExtension, 2);
                                    }

                                    // Render Implicit CO nodes in SceneGraph.
                                    if (HostWindow.ImplicitCustomObjects.Count > 0)
                                    {
                                        DrawImplicitCustomObjectSceneGraph(1);
                                        DrawImplicitCustomObjectSceneGraph(2);
                                    }
                                }

                                // The vertex check uses the requested rendering mode, the same
                                // one the software path uses, since HostWindow's mode was set to
                                // it above.
                                if (drawBodyVertices && (renderList.opaqueBodyCount + renderList.transparentBodyCount) > 0 && Device.TechniqueInternal == Technique.Standard && (int)renderingMode < (int)RenderingMode.Blank)
                                {
                                    DrawBodyVertices(renderList, renderList.opaqueBodyCount,
                                                     renderList.transparentBodyCount);
                                }

                                if (Device.TechniqueInternal == Technique.Standard)
                                {
                                    // The analysis tool is drawn only if customRenderer implements
                                    // IRenderAnalysisTool.
                                    var analysisTool = customRenderer as IRenderAnalysisTool;
                                    if (analysisTool != null)
                                        analysisTool.Render(this, view, PixelSize, false);
                                }

                                if (GraphicsSceneContext.AmiShowMeshed && !useHardwareHiddenLine && !GraphicsSceneContext.amiUseBodyGraphics)
                                {
                                    if (renderList.opaqueBlockingCount > 0)
                                    {
                                        bool clipped = false;
                                        if (isClipping && isLastCutPlaneSection)
                                        {
                                            clipped = true;
                                            Gx.Device.SetClipPlane(1, 1, clipPlaneCount - 1, shaderClipPlane);
                                        }
                                        DrawTranspBlockingMesh(renderList.visibleBlockingItems, Technique.Annotation, clipped);
                                        if (clipped)
                                            Gx.Device.SetClipPlane(clipPlaneCount, clipPlaneCount, 0, shaderClipPlane);
                                    }
                                }

                                // Transparent body edges are drawn before the transparent bodies,
                                // with the body range starting after the opaque bodies in the
                                // render list.
                                if (drawEdges && renderList.transparentBodyCount > 0)
                                {
                                    DrawCompleteEdges(renderList, renderList.opaqueBodyCount,
                                                      renderList.transparentBodyCount, 0, 0, false);
                                }

                                DrawTransparentBodies(renderList);

                                if (renderList.mixedTranspBodyCount > 0 && Device.TechniqueInternal == Technique.Standard)
                                    DrawTransparentFaces(renderList);

                                // Transparent mesh edges start after the opaque meshes and, like
                                // opaque mesh edges, are only drawn below HiddenLine.
                                if (drawEdges && renderList.transpMeshCount > 0 && (int)renderingMode < (int)RenderingMode.HiddenLine)
                                    DrawCompleteEdges(renderList, 0, 0, renderList.opaqueMeshCount, renderList.transpMeshCount, false);

                                // Special results are skipped for cross-sections, non-standard
                                // techniques and the two disco setup states; when neither opaque
                                // nor transparent results are requested, a composite is drawn onto
                                // the current render target instead.
                                if (!drawCrossSection && drawSpecialResults && Device.TechniqueInternal == Technique.Standard &&
                                    !hostWindow.IsDiscoSetupAutomaticContact && !hostWindow.IsDiscoQuickScope)
                                {
                                    if (drawSpecialResultsOpaque || drawSpecialResultsTransparent)
                                    {
                                        SpecialResultsDrawBodies(gBufferTexture);
                                    }
                                    else
                                    {
                                        SpecialResultsDrawComposite(Gx.Device.RenderTarget);
                                    }
                                }

                                if (Device.TechniqueInternal == Technique.Standard)
                                {
                                    if (melmedexMeshControlVisibility.ShowEdgeControls &&
                                        renderList.meshEdgeControlItems.Length > 0)
                                        RenderMeshEdgeControls(renderList);

                                    if (melmedexMeshControlVisibility.ShowFaceControls &&
                                        renderList.meshFaceControlItems.Length > 0)
                                        RenderMeshFaceControls(renderList);

                                    if (melmedexMeshControlVisibility.ShowFaceStyleControls &&
                                        renderList.meshFaceStyleControlItems.Length > 0)
                                        RenderMeshFaceStyleControls(renderList);


                                    if (melmedexMeshControlVisibility.ShowBoundaryLayersControls &&
                                        renderList.meshBoundaryLayersControlItems.Length > 0)
                                        RenderMeshBoundaryLayersControls(renderList);

                                    if (melmedexMeshControlVisibility.ShowMatchControls &&
                                        renderList.meshMatchControlItems.Length > 0)
                                        RenderMeshMatchControls(renderList);

                                    if (melmedexMeshControlVisibility.ShowSuppressedEdges &&
                                        renderList.meshSuppressedEdgesItems.Length > 0)
                                        RenderMeshSuppressedEdges(renderList);
                                }
                            }

                            // These overlays run after both the cross-section and the normal
                            // branch; beams are left out while a shared-topology context is
                            // active, and the beam and bolt styles come from the host window.
                            if (renderList.visibleBeamCnt > 0 && contextInfo == null)
                                DrawBeams(renderList, HostWindow.BeamGraphics);

                            if (renderList.visibleBoltCnt > 0)
                                DrawBolts(renderList, HostWindow.BoltGraphics);

                            if (renderList.visibleThickShellCnt > 0 && HostWindow.ShellGraphics == ShellGraphics.ThickShell)
                                DrawThickShells(renderList);

                            if (renderList.lwBodyCount + renderList.lwMeshCount > 0 && HostWindow.ShowLightweight)
                                DrawIncomplete(renderList);

                            // Incomplete graphics from a parallel import are added only for the
                            // window that the import belongs to.
                            if (GraphicsSceneContext.IsParallelImporting && GraphicsSceneContext.ParallelImportGraphics.Window == HostWindow)
                                DrawIncomplete(GraphicsSceneContext.ParallelImportGraphics.RenderList);
                        }
                    }
                    else
                    {
                        // Context path: the shaded part draws device-side extras, and the vector
                        // part renders edges through the hidden-line or wireframe context; when
                        // printing, each part runs only in its matching pass.
                        bool drawShaded = printGraphics == null || printPass == PrintPass.Shaded;

                        if (drawShaded)
                        {
                            if (!drawCrossSection && drawSpecialResults && Device.TechniqueInternal == Technique.Standard &&
                                !hostWindow.IsDiscoSetupAutomaticContact && !hostWindow.IsDiscoQuickScope)
                            {
                                if (drawSpecialResultsOpaque || drawSpecialResultsTransparent)
                                {
                                    // A G-buffer is drawn first only for opaque results with
                                    // enhanced shading preferred; otherwise gBufferTexture is
                                    // still null when passed on.
                                    bool storeColor = drawSpecialResultsOpaque && hostWindow.PreferShadedEnhanced;

                                    if (storeColor)
                                        DrawGBuffer(renderList, ref gBufferTexture);

                                    SpecialResultsDrawBodies(gBufferTexture);
                                }
                                else
                                {
                                    SpecialResultsDrawComposite(Gx.Device.RenderTarget);
                                }
                            }

                            // Here the analysis renderer is called through the overload without a
                            // view argument.
                            if (customRenderer != null && customRenderer is IRenderAnalysisTool)
                                customRenderer.Render(this, PixelSize, false);

                            if (renderList.refImageCnt > 0 && !drawCrossSection)
                                DrawRefImages(renderList);

                            // Only the extruded beam and bolt styles belong to the shaded part;
                            // wireframe styles are drawn in the vector part below.
                            if (renderList.visibleBeamCnt > 0 && HostWindow.BeamGraphics == BeamGraphics.BeamExtruded)
                                DrawBeams(renderList, BeamGraphics.BeamExtruded);

                            if (renderList.visibleBoltCnt > 0)
                            {
                                if (HostWindow.BoltGraphics == BoltGraphics.BoltExtruded)
                                    DrawBolts(renderList, BoltGraphics.BoltExtruded);
                            }

                            if (renderList.visibleThickShellCnt > 0 && HostWindow.ShellGraphics == ShellGraphics.ThickShell)
                                DrawThickShells(renderList);

                            if (renderList.lwBodyCount + renderList.lwMeshCount > 0 && HostWindow.ShowLightweight)
                                DrawIncomplete(renderList);
                        }

                        if (printGraphics == null || printPass == PrintPass.Vector)
                        {
                            // hiddenLineContext is only set when the wireframe context handles
                            // detail-view clipped edges, so the two renders use complementary
                            // filters and each edge is drawn once.
                            if (hiddenLineContext != null)
                            {
                                // renderingContext is never null on this path, because the only
                                // branch that leaves it null also sets useWireFrame.
                                renderingContext.Render(this, renderList, renderingMode, RenderingFilter.NoDetailClippedEdges, false);
                                hiddenLineContext.Render(this, renderList, renderingMode, RenderingFilter.DetailClippedEdgesOnly, false);
                            }
                            else
                            {
                                renderingContext.Render(this, renderList, renderingMode, RenderingFilter.All, false);
                            }

                            if (drawBodyVertices && (renderList.opaqueBodyCount + renderList.transparentBodyCount) > 0 && (int)renderingMode < (int)RenderingMode.Blank)
                            {
                                DrawBodyVertices(renderList, renderList.opaqueBodyCount,
                                                 renderList.transparentBodyCount);
                            }

                            // Mesh edges come from the device here while the contexts handle body
                            // edges; this reads the drawEdges field, not the local that is
                            // switched off for shared topology.
                            if (this.drawEdges && (int)renderingMode < (int)RenderingMode.HiddenLine)
                            {
                                if (renderList.opaqueMeshCount > 0)
                                    DrawCompleteEdges(renderList, 0, 0, 0, renderList.opaqueMeshCount, true);
                                if (renderList.transpMeshCount > 0)
                                    DrawCompleteEdges(renderList, 0, 0, renderList.opaqueMeshCount, renderList.transpMeshCount, false);
                            }

                            if (renderList.visibleBeamCnt > 0 && HostWindow.BeamGraphics == BeamGraphics.WireFrame)
                                DrawBeams(renderList, BeamGraphics.WireFrame);

                            if (renderList.visibleBoltCnt > 0)
                            {
                                if (HostWindow.BoltGraphics == BoltGraphics.WireFrame)
                                    DrawBolts(renderList, BoltGraphics.WireFrame);
                            }

                            // Only edge controls and suppressed edges are drawn in the vector
                            // part; the face-based mesh controls appear only on the device-drawn
                            // path.
                            if (!drawCrossSection)
                            {
                                if (Device.TechniqueInternal == Technique.Standard)
                                {
                                    if (melmedexMeshControlVisibility.ShowEdgeControls &&
                                        renderList.meshEdgeControlItems.Length > 0)
                                        RenderMeshEdgeControls(renderList);

                                    if (melmedexMeshControlVisibility.ShowSuppressedEdges &&
                                        renderList.meshSuppressedEdgesItems.Length > 0)
                                        RenderMeshSuppressedEdges(renderList);

                                }
                            }
                        }
                    }


                    // Post-processing runs after both paths in the vector or non-print pass with
                    // the standard technique; the device-drawn path excludes detail-view clipped
                    // edges from it, and use3DRotation is passed both when fetching the context
                    // and to Render.
                    if (printGraphics == null || printPass == PrintPass.Vector)
                    {
                        if (Device.TechniqueInternal == Technique.Standard)
                        {
                            IPostProcessingRenderingContext postProcessingContext = GetPostProcessingContext(view, renderList, use3DRotation);
                            if (postProcessingContext != null && postProcessingContext.IsValid())
                                postProcessingContext.Render(this, renderList, renderingMode,
                                                            useWireFrame ? RenderingFilter.NoDetailClippedEdges : RenderingFilter.All,
                                                            use3DRotation);
                        }
                    }
                }
            }
            finally
            {
                // Always clears hiddenFaces and puts back the window's rendering mode and shallow
                // flag, even if a draw threw.
                hiddenFaces = null;

                HostWindow.SetRenderingMode(orgRenderingMode, false, true);
                HostWindow.EnableShallowRenderingMode = orgEnableShallowRendering;
            }
        }
        /// <summary>
        /// Render iView RefImages.
        /// </summary>
        protected void RenderRefImages(IAbstractView view, IComponent[] basePath, IPart rootPart, Matrix trans)
        {
            // Cross-sections skip reference images; a null render list or one without images draws
            // nothing.
            if (!drawCrossSection)
            {
                RenderList renderList = view.GetRenderList(new RenderListBuildData(view, rootPart, basePath, trans, HostWindow));
                if (renderList != null && renderList.refImageCnt > 0)
                    DrawRefImages(renderList);
            }
        }

        /// <summary>
        /// Tries to retrieve the hidden line context given a view and render list.
        /// Creates the hidden line context if it is not available.
        /// </summary>
        HiddenLineContext GetHiddenLineContext(IAbstractView view, RenderList renderList)
        {
            // The view's cached context is refreshed only when it is stale and visual debug is
            // off; in visual debug it is returned unchanged even if stale.
            HiddenLineContext context = view.HiddenLineContext;
            if (!GraphicsSceneContext.InVisualDebug &&
                !context.IsValid(RenderingModeQualityFlags.Touch))
            {
                context.Update(renderList, RenderingModeQualityFlags.Touch, this, false);
            }

            return context;
        }

        IPostProcessingRenderingContext GetPostProcessingContext(IAbstractView view, RenderList renderList, bool has3drotation)
        {
            // This context may be null, which the caller checks before use; has3drotation is
            // passed through to the view.
            IPostProcessingRenderingContext context = view.GetPostProcessingContext(has3drotation);
            if (context != null && !GraphicsSceneContext.InVisualDebug &&
              !context.IsValid(RenderingModeQualityFlags.Touch))
            {
                context.Update(renderList, RenderingModeQualityFlags.Touch);
            }
            return context;
        }

        /// <summary>
        /// Tries to retrieve the wire frame context given a view and render list.
        /// Creates the wire frame context if it is not available.
        /// </summary>
        WireFrameContext GetWireFrameContext(IAbstractView view, RenderList renderList)
        {
            // Refreshed with the current Projection and ScreenPlane when invalid; unlike the
            // hidden-line getter, this also runs in visual debug.
            WireFrameContext context = view.WireFrameContext;
            if (!context.IsValid())
            {
                context.Update(renderList, Projection, ScreenPlane);
            }
            return context;
        }

        // Render Misc object attached on Part
        protected void RenderRootPartMiscs(IAbstractView iView, IComponent[] basePath, IPart rootPart, Matrix trans)
        {
            // Each item's transform is set inside a single push/pop pair around the loop;
            // evaluations with no draw extension are skipped.
            var renderList = iView.GetRenderList(new RenderListBuildData(iView, rootPart, basePath, trans, HostWindow));

            if (renderList.miscItems.Length == 0)
                return;

            PushTransform();

            foreach (var item in renderList.miscItems)
            {
                SetTransform(item.Transform);

                foreach (IEvaluation eval in item.miscs)
                {
                    IDrawMethods drawMethods = DrawMethods.Manager.GetExtension(eval);

                    // Each evaluation is drawn with its master, no selection style and the item's
                    // transform.
                    if (drawMethods != null)
                        drawMethods.Draw(new DrawMethodsParams(eval.GetMaster(), eval, this, SelectionStyle.None, item.Transform, false));
                }
            }

            PopTransform(true);
        }

        // Render Custom Objects attached on Part
        protected void RenderCustomObjects(IAbstractView iView, IComponent[] basePath, IPart rootPart, Matrix trans)
        {
            // A different depth state is set around the custom object pass and restored after it;
            // pass 3 is used with scene-graph reordering and pass 0 otherwise, unlike the passes 1
            // and 2 used inside RenderBodies.
            var renderList = iView.GetRenderList(new RenderListBuildData(iView, rootPart, basePath, trans, HostWindow));

            if (renderList.partsWithCustomObjects.Length == 0)
                return;

            IEvaluation preselectCustom = null;
            SelectedByEvalType selectedCustoms = null;

            if (Device.TechniqueInternal != Technique.Section)
            {
                // Initialize.
                selectedCustoms = SelectedByEvalType.Empty;
                preselectCustom = HostWindow.RootContext.Preselection;
            }

            int orgDepthState = Gx.Device.SetDepthState(Device.DepthState3);

            int passNum = GraphicsSceneContext.ReorderSceneGraph ? 3 : 0;

            RenderCustomObjects(renderList.partsWithCustomObjects, ref selectedCustoms, preselectCustom, passNum);

            Gx.Device.SetDepthState(orgDepthState);
        }
        
        /// <summary>
        /// Draws the custom objects of each part item with that item's transform. Hidden or dead
        /// objects and objects without a scene graph are skipped; for V0 scene graphs, the
        /// preselected object and any selected custom objects are skipped as well.
        /// </summary>
        void RenderCustomObjects(RenderPartItem[] partsWithCustomObjects, ref SelectedByEvalType selectedCustoms, IEvaluation preselection, int pass)
        {
            DrawMethodsParams drawMethodsParams;

            foreach (var item in partsWithCustomObjects)
            {
                foreach (var customObject in item.customObjects)
                {
                    if (!customObject.IsVisible)
                        continue;

                    ICustomObject customObjectNominal = customObject.CustomObject;

                    if (!customObjectNominal.IsAlive())
                        continue;

                    // Skip the selected or preselected ones.
                    SceneGraph sceneGraph = customObjectNominal.GetMaster().Rendering;

                    if (sceneGraph != null)
                    {
                        if (sceneGraph.Version == SceneGraphVersion.V0)
                        {
                            // The Empty sentinel triggers one lookup of the selected custom
                            // objects; TryGetValue sets null when none are stored, and because
                            // null differs from Empty, the lookup is not repeated for later
                            // objects or passes.
                            if (selectedCustoms == SelectedByEvalType.Empty)
                                SelectedInternal.TryGetValue(typeof(CustomObject), out selectedCustoms);

                            if (customObjectNominal == preselection ||
                                (selectedCustoms != null && selectedCustoms.ContainsKey(customObjectNominal)))
                                continue;
                        }

                        // Draws with no selection style; drawMethodsParams is rebuilt for each
                        // object drawn.
                        drawMethodsParams = new DrawMethodsParams(customObjectNominal, null, this, SelectionStyle.None, item.Transform, false);
                        CustomObjectDrawMethods.DrawInternal(drawMethodsParams, pass);
                    }
                }
            }
        }

        // Render Extension Objects attached on Part
        protected void RenderExtensionObjects(IAbstractView iView, IComponent[] basePath, IPart rootPart, Matrix trans)
        {
            // Same selection setup as for custom objects but without a depth state change; pass 3
            // is used with reordering and 0 otherwise.
            var renderList = iView.GetRenderList(new RenderListBuildData(iView, rootPart, basePath, trans, HostWindow));

            if (renderList.partsWithExtensionObjects.Length == 0)
                return;

            IEvaluation preselectExtension = null;
            SelectedByEvalType selectedExtensions = null;

            if (Device.TechniqueInternal != Technique.Section)
            {
                // Initialize.
                selectedExtensions = SelectedByEvalType.Empty;
                preselectExtension = HostWindow.RootContext.Preselection;
            }

            int passNum = GraphicsSceneContext.ReorderSceneGraph ? 3 : 0;
            RenderExtensionObjects(renderList.partsWithExtensionObjects, ref selectedExtensions, preselectExtension, passNum);
        }
        #endregion
    }
}
