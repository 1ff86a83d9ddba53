/*
 * Draws the special-results overlays of a graphics scene: special-results calculations,
 * visualization-tool proxies, a topology-optimization inflation preview, boundary-condition icons,
 * and a screen-space sprite with a matching hit test. The two render-list methods share one
 * pattern: fetch the view's render list, save transform, depth and blend state, switch per-item
 * transforms, hand each visible entry to the draw-method extension registered for its interface,
 * then restore. The inflation preview renders every preview item into the offscreen etcSurface
 * through a repeated three-pass loop over the overlapData targets, then blends that result onto
 * offscreenSurface2 at reduced alpha. SpecialResultsBeginScene and SpecialResultsEndScene bracket
 * a frame, setting and clearing the drawSpecialResults flags from the shared proxy.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;
using OblaLio;
using OblaLio.Geometry;
using DxWrapper;
using Matrix = OblaLio.Geometry.Matrix;

namespace OblaLio.UserInterface
{
    public abstract partial class GraphicsScene : ISpinnable, IHasVisualOverrideProvider, IGraphics, IHasCursorRay, ICustomSelection, WpfInterop, INotifyDisposed, IDisposable
    {
        //visualization
        protected void RenderSpecialResultsCalculation(IAbstractView iView, IComponent[] basePath, IPart rootPart, Matrix trans)
        {
            // Special Results Calculations Preview
            RenderList renderList = iView.GetRenderList(new RenderListBuildData(iView, rootPart, basePath, trans, this.HostWindow));
            // Returns before any device or transform state is touched, so an empty list needs no
            // matching restore.
            if (renderList.specialResultsCalculationCnt == 0)
                return;

            // Saves the current transform; the PopTransform call after the loop is its partner.
            PushTransform();
            // True while the device holds a per-item transform instead of the base one; its final
            // value goes to PopTransform.
            bool transformSet = false;

            // Each Set call returns the previous state, which is restored after the loop; all
            // items share depth state 0 and the blend-and-write blend state.
            int depthState = Gx.Device.SetDepthState(Device.DepthState0);
            int blendState = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);

            foreach (RenderPartItem item in renderList.specialResultsCalculationItems)
            {
                if (!item.TransformIsIdentity)
                {
                    transformSet = true;
                    // A per-item transform is applied only for non-identity items; the base
                    // transform saved by PushTransform is restored when an identity item follows one.
                    SetTransform(item.Transform);
                }
                else if (transformSet)
                {
                    transformSet = false;
                    SetTransform();
                }

                // The extension is looked up by the ISpecialResultsCalculation interface type, so
                // every render item resolves to the same drawer.
                IDrawMethods extension = DrawMethods.Manager.GetExtension(typeof(ISpecialResultsCalculation));

                foreach (SpecialResultsCalculationRenderItem srItem in item.specialResultsCalculation)
                {
                    if (!srItem.IsVisible)
                        continue;

                    // GetMaster resolves an occurrence to its master calculation; the cast to
                    // IEvaluation throws InvalidCastException if the master does not implement it.
                    IEvaluation eval = (IEvaluation)Occurrence.GetMaster<ISpecialResultsCalculation>(srItem.SrCalculation);
                    // SelectionStyle.None draws every calculation in its unselected look.
                    extension.Draw(new DrawMethodsParams(eval, this, SelectionStyle.None, false));
                }
            }

            // Restores the states captured before the loop; transformSet tells PopTransform
            // whether the last item left a per-item transform active.
            Gx.Device.SetDepthState(depthState);
            Gx.Device.SetBlendState(blendState);
            PopTransform(transformSet);
        }

        /// <summary>
        /// Projects the world point to screen and draws a screen-aligned, pre-transformed textured
        /// quad centered on it, tinted by anchorColor as vertex color; width and height are
        /// half-extents, so the defaults of 8 give a 16 by 16 pixel quad.
        /// </summary>
        public void DrawSpecialResultsSprite(Point3D location, Color anchorColor, Texture texture, float width = 8f, float height = 8f)
        {
            Point3D position = location;
            // When the point cannot be projected nothing is drawn.
            if (!TryProject(ref position)) return;
            position.Z = 0.5;

            //Center of billboard
            PointF pointF = new PointF((float)position.X, (float)position.Y);
            float centerX = pointF.X;
            float centerY = pointF.Y;

            //Texture positions
            float textureLeft = 0f;
            float textureRight = 1f;
            float textureTop = 0f;
            float textureBottom = 1f;

            //Texture dimension
            float textureWidth = width;
            float textureHeight = height;

            int argb = anchorColor.ToArgb();

            GraphicsBufferTransformedColoredTextured dynamicTransformedColoredTextured = Gx.Device.DynamicTransformedColoredTextured;
            // Fills four vertices in the small dynamic buffer; z is 0 and rhw is 1 because the
            // positions are already in screen pixels.
            Gx.Device.DynamicSmall.Lock(4, dynamicTransformedColoredTextured);
            // Vertex order is top-left, top-right, bottom-left, bottom-right, which a triangle
            // strip turns into two triangles covering the quad.
            dynamicTransformedColoredTextured[0] = new CustomVertex.TransformedColoredTextured(centerX - textureWidth, centerY - textureHeight, 0.0f, 1f, argb, textureLeft, textureTop);
            dynamicTransformedColoredTextured[1] = new CustomVertex.TransformedColoredTextured(centerX + textureWidth, centerY - textureHeight, 0.0f, 1f, argb, textureRight, textureTop);
            dynamicTransformedColoredTextured[2] = new CustomVertex.TransformedColoredTextured(centerX - textureWidth, centerY + textureHeight, 0.0f, 1f, argb, textureLeft, textureBottom);
            dynamicTransformedColoredTextured[3] = new CustomVertex.TransformedColoredTextured(centerX + textureWidth, centerY + textureHeight, 0.0f, 1f, argb, textureRight, textureBottom);
            Gx.Device.DynamicSmall.Unlock();

            // The previous program and stage-0 texture are kept and put back after drawing so the
            // sprite leaves device state unchanged.
            EffectHandle program = Gx.Device.SetProgram(Device.ShaderSprite);
            Texture last = Gx.Device.SetTexture(0, texture);
            Gx.Device.BeginProgram();

            Gx.Device.SetVertexBuffer(0, Gx.Device.DynamicSmall, 0, CustomVertex.TransformedColoredTextured.StrideSize);
            Gx.Device.DrawPrimitives(PrimitiveType.TriangleStrip, 0, 4);

            Gx.Device.EndProgram();
            Gx.Device.SetTexture(0, last);
            Gx.Device.SetProgram(program);
        }

        /// <summary>
        /// Tests whether a screen point lies inside the rectangle a sprite of the texture's full
        /// pixel size would cover at the projected location, edges included; e.g. a 16 by 16
        /// texture centered at (100, 50) spans x 92 to 108 and y 42 to 58.
        /// </summary>
        public bool HitTestSpecialResultsSprite(Point3D location, System.Drawing.Point pt, Texture texture)
        {
            int width = texture.Width;
            int height = texture.Height;

            Point3D position = location;
            // A point that cannot be projected never counts as a hit.
            if (!TryProject(ref position)) return false;
            position.Z = 0.5;

            //Center of billboard
            PointF pointF = new PointF((float)position.X, (float)position.Y);
            float centerX = pointF.X;
            float centerY = pointF.Y;
            // Dividing by 2f keeps the half-size fractional for odd texture sizes, e.g. width 15
            // gives 7.5.
            float left = centerX - width / 2f;
            float top = centerY - height / 2f;
            if (pt.X >= left && pt.X <= left + width && pt.Y >= top && pt.Y <= top + height)
                return true;

            return false;
        }

        /// <summary>
        /// Same flow as the special-results calculation pass, but over the render list's
        /// visualization-tool data and their registered draw extension.
        /// </summary>
        protected void RenderSrVisualizationProxyItems(IAbstractView iView, IComponent[] basePath, IPart rootPart, Matrix trans)
        {
            RenderList renderList = iView.GetRenderList(new RenderListBuildData(iView, rootPart, basePath, trans, this.HostWindow));
            // Nothing to draw, so the method returns before saving any state.
            if (renderList.srVisualizationToolDataCnt == 0)
                return;

            PushTransform();
            bool transformSet = false;

            // Previous depth and blend states are returned here and restored after the loop.
            int depthState = Gx.Device.SetDepthState(Device.DepthState0);
            int blendState = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);

            foreach (RenderPartItem item in renderList.srVisualizationToolDataItems)
            {
                if (!item.TransformIsIdentity)
                {
                    transformSet = true;
                    // Only non-identity items change the transform; an identity item after one
                    // resets to the base transform.
                    SetTransform(item.Transform);
                }
                else if (transformSet)
                {
                    transformSet = false;
                    SetTransform();
                }

                // The extension is resolved by the ISrVisualizationToolData interface type.
                IDrawMethods extension = DrawMethods.Manager.GetExtension(typeof(ISrVisualizationToolData));

                foreach (SrVisualizationToolDataRenderItem srItem in item.srVisualizationToolData)
                {
                    if (!srItem.IsVisible)
                        continue;

                    // Resolves the occurrence to its master tool data before casting it to
                    // IEvaluation for drawing.
                    IEvaluation eval = (IEvaluation)Occurrence.GetMaster<ISrVisualizationToolData>(srItem.toolData);
                    extension.Draw(new DrawMethodsParams(eval, this, SelectionStyle.None, false));
                }
            }

            Gx.Device.SetDepthState(depthState);
            Gx.Device.SetBlendState(blendState);
            // transformSet tells PopTransform whether a per-item transform is still set.
            PopTransform(transformSet);
        }

        #region TopOptInflationPreview

        /// <summary>
        /// Renders each preview item into etcSurface with a depth and color buffer, then draws
        /// etcSurface as a full-view quad onto offscreenSurface2 at alpha scale 0.4, restoring
        /// program, texture, blend, depth state and depth target afterwards.
        /// </summary>
        internal void DrawTopoOptInflationPreview(Dictionary<IEvaluation, TopOptPreviewItem> topoOptPreview)
        {
            RenderList rl = GetRenderList();

            int width = etcTexture.Width;
            int height = etcTexture.Height;
            // The overlap targets are rebuilt only when missing or smaller than etcTexture; larger
            // ones are kept. Only entry 0 is checked, since all three are always created together
            // at one size.
            if ((overlapData[0].Texture == null) || (overlapData[0].Texture.Width < width) || (overlapData[0].Texture.Height < height))
            {
                overlapData[0].Delete();
                overlapData[1].Delete();
                overlapData[2].Delete();

                // Entries 0 and 1 are single-channel float targets used alternately by the
                // per-item loop; entry 2 is a half-float target filled by its second pass.
                overlapData[0].Texture = Gx.Device.CreateTexture(width, height, 1, Usage.RenderTarget, Format.R32F);
                overlapData[0].Surface = overlapData[0].Texture.GetSurfaceLevel(0);
                overlapData[1].Texture = Gx.Device.CreateTexture(width, height, 1, Usage.RenderTarget, Format.R32F);
                overlapData[1].Surface = overlapData[1].Texture.GetSurfaceLevel(0);
                overlapData[2].Texture = Gx.Device.CreateTexture(width, height, 1, Usage.RenderTarget, Format.R16F);
                overlapData[2].Surface = overlapData[2].Texture.GetSurfaceLevel(0);
            }

            // The active program is read here because nothing below sets it until the composite
            // pass, and it is restored last.
            EffectHandle programBeforeTopOptPreview = Gx.Device.Program;

            int depthState = Gx.Device.SetDepthState(Device.DepthState0);
            int blendState = Gx.Device.BlendState;
            Texture lastTexture = Gx.Device.GetTexture(0);
            // Detaching the depth target returns the caller's one, which is reattached at the end.
            Surface lastDepthTarget = Gx.Device.SetDepthTarget(null);

            Gx.Device.SetRenderTarget(0, etcSurface);
            Gx.Device.Viewport = viewPort;
            // The depth buffer used for the item passes depends on the device quality setting.
            Surface depthTarget = (Gx.Device.Quality > 0) ? hitTestZBuffer : tempDepthBuffer;
            Gx.Device.SetDepthTarget(depthTarget);
            // Clears etcSurface to zero color and its depth to 1 before any item is drawn.
            Gx.Device.Clear(ClearFlags.ZBuffer | ClearFlags.Target, 0, 1f, 0);

            bool clipViewSet = HostWindow.IsClipViewSet;
            // Clipping applies for a datum-plane clip, or for a shown section when the full body
            // is not shown.
            bool clip = ClipWithDatumPlane() || (!showFullBody && ((IHasSectionSiteReadOnly)HostWindow).ShowSection);
            // Picks one of four interference shader variants from the two flags, e.g. clip true
            // and no clip view gives ShaderInterference3Clip.
            EffectHandle interference3 = (clip && clipViewSet)
                ? Device.ShaderInterference3ClipClipView
                : (clip
                    ? Device.ShaderInterference3Clip
                    : (clipViewSet
                        ? Device.ShaderInterference3ClipView
                        : Device.ShaderInterference3));

            // Each item runs its own loop but all draw their final pass into the same etcSurface.
            foreach (var keyValuePair in topoOptPreview)
                DrawTopoOptInflationPreview(rl, keyValuePair, interference3);

            // The depth buffer is cleared and detached so the composite quad below is drawn
            // without depth testing.
            Gx.Device.Clear(ClearFlags.ZBuffer, 0, 1f, 0);
            Gx.Device.SetDepthTarget(null);

            Gx.Device.SetRenderTarget(0, offscreenSurface2);
            Gx.Device.Viewport = viewPort;

            // When debugSectionSurface is set, etcSurface is copied into a lockable surface and
            // saved as a PNG image; the bitmap is only built when the locked buffer reports a
            // non-zero pitch.
            if (debugSectionSurface)
            {
                width = etcTexture.Width;
                height = etcTexture.Height;
                var device = DxWrapper.Gx.Device;
                Surface surface1 = device.CreateOffscreenPlainSurface(width, height, device.ColorFormat);
                if (surface1 != null)
                {
                    device.GetRenderTargetData(etcSurface, surface1);
                    using (var graphicsBufferColorHalf = surface1.Lock(null, LockFlags.ReadOnly))
                    {
                        int pitch = graphicsBufferColorHalf.Pitch;
                        if (pitch != 0)
                        {
                            var image = new Bitmap(width, height, pitch, PixelFormat.Format32bppArgb, graphicsBufferColorHalf.DataBuffer);
                            image.Save($@"c:/tmp/000.png", System.Drawing.Imaging.ImageFormat.Png);
                        }
                        surface1.Unlock();
                    }
                    surface1.Dispose();
                }
            }

            Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
            // etcTexture may be larger than the view because the targets are only ever grown, so
            // texture coordinates are scaled to the used part; e.g. a 800-pixel-wide view on a
            // 1024-texel texture gives scaleX 0.78125.
            float scaleX = viewRect.Width / (float)etcTexture.Width;
            float scaleY = viewRect.Height / (float)etcTexture.Height;
            var buffer = Gx.Device.DynamicTransformedTextured;
            Gx.Device.DynamicSmall.Lock(4, buffer);
            // The -0.5 offsets follow the Direct3D 9 rule that aligns texel centers with pixel
            // centers for pre-transformed vertices.
            buffer[0] = new CustomVertex.TransformedTextured(-0.5f, -0.5f, 0f, 1f, 0f, 0f);
            buffer[1] = new CustomVertex.TransformedTextured(viewRect.Width - 0.5f, -0.5f, 0f, 1f, scaleX, 0f);
            buffer[2] = new CustomVertex.TransformedTextured(-0.5f, viewRect.Height - 0.5f, 0f, 1f, 0f, scaleY);
            buffer[3] = new CustomVertex.TransformedTextured(viewRect.Width - 0.5f, viewRect.Height - 0.5f, 0f, 1f, scaleX, scaleY);
            Gx.Device.DynamicSmall.Unlock();
            Gx.Device.SetProgram(Device.ShaderInterference4);
            // Alpha scale 0.4 makes the composite translucent; the previous value is restored
            // right after drawing.
            float oldAlphaScale = Gx.Device.SetAlphaScale(0.4f);
            Gx.Device.SetTexture(0, etcTexture);

            Gx.Device.BeginProgram();
            Gx.Device.SetVertexBuffer(0, Gx.Device.DynamicSmall, 0, CustomVertex.TransformedTextured.StrideSize);
            Gx.Device.DrawPrimitives(PrimitiveType.TriangleStrip, 0, 4);
            Gx.Device.EndProgram();
            Gx.Device.SetAlphaScale(oldAlphaScale);

            // Puts back every state captured at the start so later scene passes are unaffected.
            Gx.Device.SetDepthState(depthState);
            Gx.Device.SetProgram(programBeforeTopOptPreview);
            Gx.Device.SetTexture(0, lastTexture);
            Gx.Device.SetBlendState(blendState);
            Gx.Device.SetDepthTarget(lastDepthTarget);
        }

        /// <summary>
        /// Draws one preview item: overlapData 2 is cleared and overlapData 0 filled with
        /// screenMinZ, then each loop iteration runs three body passes until an occlusion query
        /// reports that the first pass wrote no samples.
        /// </summary>
        internal void DrawTopoOptInflationPreview(RenderList rl, KeyValuePair<IEvaluation, TopOptPreviewItem> pair, EffectHandle eh3)
        {
            Gx.Device.SetRenderTarget(0, overlapData[2].Surface);
            Gx.Device.Viewport = viewPort;
            // Clears the second-pass target to zero so nothing from an earlier item carries over.
            Gx.Device.Clear(ClearFlags.Target, 0, 0, 0);
            
            var buffer = Gx.Device.DynamicPosition;
            Gx.Device.DynamicSmall.Lock(4, buffer);
            // Corners at -1 and 1 cover the whole viewport, so this quad writes every pixel of the
            // target.
            buffer[0] = new CustomVertex.PositionOnly(-1f, -1f, 0f);
            buffer[1] = new CustomVertex.PositionOnly(1f, -1f, 0f);
            buffer[2] = new CustomVertex.PositionOnly(-1f, 1f, 0f);
            buffer[3] = new CustomVertex.PositionOnly(1f, 1f, 0f);
            Gx.Device.DynamicSmall.Unlock();

            Gx.Device.SetProgram(Device.ShaderClearMin);
            // The fill shader writes screenMinZ into the first channel of every pixel of
            // overlapData 0.
            Gx.Device.SetFillColor(new Vector4(screenMinZ, 0, 0, 0));

            Gx.Device.BeginProgram();
            Gx.Device.SetRenderTarget(0, overlapData[0].Surface);
            Gx.Device.Viewport = viewPort;
            Gx.Device.SetVertexBuffer(0, Gx.Device.DynamicSmall, 0, CustomVertex.PositionOnly.StrideSize);
            Gx.Device.DrawPrimitives(PrimitiveType.TriangleStrip, 0, 4);
            Gx.Device.EndProgram();

            var color = ColorValue.FromArgb(255, 255, 127, 127);
            Material material = new Material()
            {
                Diffuse = color,
                Ambient = color,
                Specular = ColorValue.FromArgb(15, 153, 153, 153)
            };

            // index1 starts at 0, so the first iteration reads overlapData 0 and writes
            // overlapData 1; the next reads 1 and writes 0.
            int index1 = 0;
            int passCount = 0;
            Vector2 sectionSize = new Vector2(etcTexture.Width, etcTexture.Height);

            using (OcclusionQuery occQuery = Gx.Device.CreateOcclusionQuery())
            {
                while (true)
                {
                    Gx.Device.SetBlendState(Device.BlendStateOverlap1);
                    Texture last = overlapData[index1].Texture;
                    // The modulo keeps the first pass alternating between entries 0 and 1; entry 2
                    // is only touched by the second and third passes.
                    index1 = (index1+1)%2;

                    Gx.Device.SetRenderTarget(0, overlapData[index1].Surface);
                    Gx.Device.Viewport = viewPort;
                    // The first-pass target is cleared to white before the bodies are drawn into
                    // it.
                    Gx.Device.Clear(ClearFlags.Target, System.Drawing.Color.White.ToArgb(), 0, 0);

                    Gx.Device.SetProgram(Device.ShaderInterference1);
                    Gx.Device.SetTexture(0, last);
                    Gx.Device.SetSectionSize(sectionSize);
                    // The occlusion query counts samples that survive the first pass, which
                    // decides whether the loop goes on.
                    occQuery.Begin();
                    Gx.Device.BeginProgram();
                    DrawBodies(rl, pair);
                    Gx.Device.EndProgram();
                    occQuery.End();
                    // WaitForData(true) blocks until the count is ready; zero samples means the
                    // loop has nothing left to draw and ends.
                    if (occQuery.WaitForData(true) == 0)
                        break;

                    // The check runs before passCount is incremented, so the return happens in the
                    // 102nd iteration, after its first pass and before its second and third.
                    if (passCount > 100)
                        return;

                    // With debugSectionSurface set, the first-pass target is copied into a
                    // lockable float surface and scanned for a non-zero value.
                    if (debugSectionSurface)
                    {
                        int width = etcTexture.Width;
                        int height = etcTexture.Height;
                        using (Surface surf = Gx.Device.CreateOffscreenPlainSurface(width, height, Format.R32F))
                        {
                            if (surf != null)
                            {
                                Gx.Device.GetRenderTargetData(overlapData[index1].Surface, surf);
                                GraphicsBufferR32 lk;
                                if (surf.Lock(null, LockFlags.ReadOnly, out lk))
                                {
                                    for (int i = 0; i < width * height; ++i)
                                    {
                                        if (lk[i] != 0)
                                            break;
                                    }
                                    surf.Unlock();
                                }
                            }
                        }
                    }

                    // The second pass blends the bodies into overlapData 2 with its own blend
                    // state.
                    Gx.Device.SetBlendState(Device.BlendStateOverlap2);
                    Gx.Device.SetRenderTarget(0, overlapData[2].Surface);
                    Gx.Device.Viewport = viewPort;

                    Gx.Device.SetProgram(Device.ShaderInterference2);
                    // Samples the first-pass target written just above in this iteration.
                    Gx.Device.SetTexture(0, overlapData[index1].Texture);
                    Gx.Device.SetSectionSize(sectionSize);
                    Gx.Device.BeginProgram();
                    DrawBodies(rl, pair);
                    Gx.Device.EndProgram();

                    if (debugSectionSurface)
                    {
                        int width = etcTexture.Width;
                        int height = etcTexture.Height;
                        using (Surface surf = Gx.Device.CreateOffscreenPlainSurface(width, height, Format.R16F))
                        {
                            if (surf != null)
                            {
                                Gx.Device.GetRenderTargetData(overlapData[2].Surface, surf);
                                GraphicsBufferR16 lk;
                                if (surf.Lock(null, LockFlags.ReadOnly, out lk))
                                {
                                    for (int i = 0; i < width * height; ++i)
                                    {
                                        if (lk[i] != 0)
                                            break;
                                    }
                                    surf.Unlock();
                                }
                            }
                        }
                    }

                    // The third pass draws into etcSurface with depth state 3 and the chosen clip
                    // variant, lit by the material built above.
                    Gx.Device.SetDepthState(Device.DepthState3);
                    Gx.Device.SetBlendState(Device.BlendStateOverlap3);
                    Gx.Device.SetRenderTarget(0, etcSurface);
                    Gx.Device.Viewport = viewPort;

                    Gx.Device.SetProgram(eh3);
                    Gx.Device.SetMaterial(material);
                    // overlapData 2 is bound to stage 1; the previous stage-1 texture is restored
                    // after the draw.
                    Texture texture = Gx.Device.SetTexture(1, overlapData[2].Texture);
                    Gx.Device.SetSectionSize(sectionSize);

                    Gx.Device.BeginProgram();
                    DrawBodies(rl, pair);
                    Gx.Device.EndProgram();

                    Gx.Device.SetTexture(1, texture);
                    // Depth state returns to 0 so the next iteration's first and second passes run
                    // as the first ones did.
                    Gx.Device.SetDepthState(Device.DepthState0);
                    ++passCount;
                }
            }
        }

        /// <summary>
        /// Draws one item's body and its visible sub-item previews, caching the resolved display
        /// and transform on the TopOptPreviewItem so the three passes of every iteration reuse
        /// them.
        /// </summary>
        private void DrawBodies(RenderList rl, KeyValuePair<IEvaluation, TopOptPreviewItem> pair)
        {
            var top = pair.Value;
            // An item without sub-items draws nothing, not even its body.
            if (top.SubItems == null)
                return;

            var eval = pair.Key;
            RenderBodyItem renderItem;
            // The body must appear in the render list and be visible there.
            if (!rl.bodyToItem.TryGetValue(eval, out renderItem) || !renderItem.IsVisible)
                return;

            // Resolution runs while EvalDisplay is null, so a body whose display cannot be found
            // is looked up again on every call.
            if (top.EvalDisplay == null)
            {
                Matrix transform;
                var iTransformOcc = eval as ITransformOcc;
                // An occurrence transform is stored only when it is not the identity.
                if (iTransformOcc != null && !(transform = iTransformOcc.TransformFromMaster).IsIdentity)
                    top.Transform = transform;

                var iMesh = eval as IMesh;
                if (iMesh != null)
                {
                    MeshDisplay meshDisplay = GraphicsSceneContext.GetMeshDisplay(iMesh);
                    top.EvalDisplay = meshDisplay;
                    // A mesh's own master transform is multiplied onto any occurrence transform
                    // already stored.
                    if (!(transform = iMesh.MasterTransform).IsIdentity)
                    {
                        if (top.Transform == null)
                            top.Transform = transform;
                        else
                            top.Transform *= transform;
                    }
                }
                else
                {
                    // Non-mesh evaluations draw only when they are nominal bodies with an actual
                    // body display.
                    var iNominalBody = eval as INominalBody;
                    BodyDisplay bodyDisplay;
                    if (iNominalBody != null && GraphicsSceneContext.TryGetActualBodyDisplay(iNominalBody, out bodyDisplay))
                        top.EvalDisplay = bodyDisplay;
                }
            }

            if (top.EvalDisplay == null)
                return;
            // The transform is pushed only when one exists; the pop at the end has the same
            // condition.
            if (top.Transform != null)
            {
                PushTransform();
                SetTransform(top.Transform);
            }

            var evalDisplay = top.EvalDisplay;
            if (evalDisplay != null)
            {
                evalDisplay.EnsureGraphics();
                evalDisplay.DrawMesh();
            }

            foreach (var subItem in top.SubItems)
            {
                if (!subItem.Visible)
                    continue;
                // A temporary mesh display is created on first use and cached on the sub-item.
                if (subItem.PreviewDisplay == null)
                    subItem.PreviewDisplay = new MeshDisplayTmp(subItem.Preview);

                subItem.PreviewDisplay.EnsureGraphics();
                subItem.PreviewDisplay.DrawMesh();
            }

            if (top.Transform != null)
                PopTransform();
        }

        #endregion

        #region BC Annotations
        /// <summary>
        /// Draws an icon quad at every anchor of each selected or preselected boundary condition,
        /// but only while the view is being positioned or rotated and no view animation runs.
        /// </summary>
        internal void DrawBcAnnotations(Dictionary<IEvaluation, SelectionType> selected, IEvaluation preselection)
        {
            if (IsViewAnimationActive())
                return;

            if (hostWindow.ViewManipulation == ViewManipulation.Position ||
                hostWindow.ViewManipulation == ViewManipulation.Rotate)
            {
                // Offsets in world units from pixelSize: the quad center sits 36 pixels along the
                // screen x direction and 12 along y from the anchor, and y2 is a 24-pixel
                // half-size, giving a 48 by 48 pixel quad.
                double dist = pixelSize*12;
                double y = pixelSize*36;
                double y2 = pixelSize*24;
                // DirX and DirY of the inverse projection are the screen axes in world space, so
                // the quads always face the viewer.
                Matrix inv = Projection.Inverse;
                Direction dir = inv.DirX;
                Direction dir2 = inv.DirY;

                var buffer = Gx.Device.DynamicPositionTextured;
                int index = 0;
                var blendState = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
                var samplerState = Gx.Device.SetSamplerState(0, Device.SamplerStateUcVcFlA1);
                var depthState = Gx.Device.SetDepthState(Device.DepthState0);
                var program = Gx.Device.SetProgram(Device.ShaderRefImage);
                var last = Gx.Device.SetTexture(0, GraphicsSceneContext.bcAnnotation);

                Gx.Device.BeginProgram();
                // Room for 600 vertices, that is 100 quads of two triangles each.
                Gx.Device.Dynamic.Lock(2 * 3 * 100, buffer);
                Gx.Device.SetAlphaScale(1f);
                foreach (var sel in selected)
                {
                    // Entries neither preselected nor selected are skipped.
                    if ((sel.Value & (SelectionType.PreSelected | SelectionType.Selected)) == 0)
                        continue;

                    INominalBoundaryCondition master = sel.Key as INominalBoundaryCondition;
                    Matrix trans = Matrix.Identity;
                    // For an occurrence, the occurrence's transform is kept and the master
                    // condition is used for graphics and type.
                    var occ = master as ITransformOcc;
                    if (occ != null)
                    {
                        trans = occ.TransformFromMaster;
                        master = ((IOccurrence)occ).Master as INominalBoundaryCondition;
                    }
                    BcGraphics bcGraphics;
                    BoundaryConditionRenderItem.GetGraphics(master, out bcGraphics);

                    // The icon atlas is 10 cells of 48 texels per row in a 480-texel texture; e.g.
                    // index 23 gives column 3, row 2, u 0.3 to 0.4 and v 0.2 to 0.3.
                    int textureIndex = BoundaryConditionRenderItem.GetTextureIndex(master.Type);
                    int x1 = textureIndex % 10;
                    int y1 = textureIndex / 10;
                    float l = x1 * 48f / 480f;
                    float r = (x1 + 1) * 48f / 480f;
                    float top = y1 * 48f / 480f;
                    float bottom = (y1 + 1) * 48f / 480f;

                    if (bcGraphics.textured != null)
                    {
                        foreach (var img in bcGraphics.textured)
                        {
                            // Once 594 vertices are written, the batch is drawn and the buffer
                            // relocked, so the six vertices of the next quad always fit.
                            if (index >= 2 * 3 * 99)
                            {
                                Gx.Device.Dynamic.Unlock();
                                Gx.Device.SetVertexBuffer(0, Gx.Device.Dynamic, 0, CustomVertex.PositionTextured.StrideSize);
                                Gx.Device.DrawPrimitives(PrimitiveType.TriangleList, 0, index);
                                index = 0;
                                Gx.Device.Dynamic.Lock(2 * 3 * 100, buffer);
                            }

                            // The anchor is moved into world space by the occurrence transform,
                            // then offset to the quad center.
                            var pos = trans * img.Anchor + dir * y + dir2 * dist;

                            var pos1 = pos - dir * y2;
                            var pos2 = pos1 + dir2 * y2;
                            var pos3 = pos1 - dir2 * y2;
                            var pos4 = pos + dir * y2;
                            var pos5 = pos4 - dir2 * y2;
                            var pos6 = pos4 + dir2 * y2;
                            // Two triangles, pos2-pos3-pos5 and pos5-pos6-pos2, cover the quad
                            // with the icon cell's corners.
                            buffer[index++] = new CustomVertex.PositionTextured(pos2, l, top);
                            buffer[index++] = new CustomVertex.PositionTextured(pos3, l, bottom);
                            buffer[index++] = new CustomVertex.PositionTextured(pos5, r, bottom);
                            buffer[index++] = new CustomVertex.PositionTextured(pos5, r, bottom);
                            buffer[index++] = new CustomVertex.PositionTextured(pos6, r, top);
                            buffer[index++] = new CustomVertex.PositionTextured(pos2, l, top);
                        }
                    }

                    // Arrow anchors get the same quad and icon cell as the textured anchors.
                    if (bcGraphics.arrows != null)
                    {
                        foreach (var img in bcGraphics.arrows)
                        {
                            if (index >= 2 * 3 * 99)
                            {
                                Gx.Device.Dynamic.Unlock();
                                Gx.Device.SetVertexBuffer(0, Gx.Device.Dynamic, 0, CustomVertex.PositionTextured.StrideSize);
                                Gx.Device.DrawPrimitives(PrimitiveType.TriangleList, 0, index);
                                index = 0;
                                Gx.Device.Dynamic.Lock(2 * 3 * 100, buffer);
                            }

                            var pos = trans * img.Anchor + dir * y + dir2 * dist;

                            var pos1 = pos - dir * y2;
                            var pos2 = pos1 + dir2 * y2;
                            var pos3 = pos1 - dir2 * y2;
                            var pos4 = pos + dir * y2;
                            var pos5 = pos4 - dir2 * y2;
                            var pos6 = pos4 + dir2 * y2;
                            buffer[index++] = new CustomVertex.PositionTextured(pos2, l, top);
                            buffer[index++] = new CustomVertex.PositionTextured(pos3, l, bottom);
                            buffer[index++] = new CustomVertex.PositionTextured(pos5, r, bottom);
                            buffer[index++] = new CustomVertex.PositionTextured(pos5, r, bottom);
                            buffer[index++] = new CustomVertex.PositionTextured(pos6, r, top);
                            buffer[index++] = new CustomVertex.PositionTextured(pos2, l, top);
                        }
                    }
                    // Sphere anchors are handled exactly like the other two lists.
                    if (bcGraphics.spheres != null)
                    {
                        foreach (var img in bcGraphics.spheres)
                        {
                            if (index >= 2 * 3 * 99)
                            {
                                Gx.Device.Dynamic.Unlock();
                                Gx.Device.SetVertexBuffer(0, Gx.Device.Dynamic, 0, CustomVertex.PositionTextured.StrideSize);
                                Gx.Device.DrawPrimitives(PrimitiveType.TriangleList, 0, index);
                                index = 0;
                                Gx.Device.Dynamic.Lock(2 * 3 * 100, buffer);
                            }

                            var pos = trans * img.Anchor + dir * y + dir2 * dist;

                            var pos1 = pos - dir * y2;
                            var pos2 = pos1 + dir2 * y2;
                            var pos3 = pos1 - dir2 * y2;
                            var pos4 = pos + dir * y2;
                            var pos5 = pos4 - dir2 * y2;
                            var pos6 = pos4 + dir2 * y2;
                            buffer[index++] = new CustomVertex.PositionTextured(pos2, l, top);
                            buffer[index++] = new CustomVertex.PositionTextured(pos3, l, bottom);
                            buffer[index++] = new CustomVertex.PositionTextured(pos5, r, bottom);
                            buffer[index++] = new CustomVertex.PositionTextured(pos5, r, bottom);
                            buffer[index++] = new CustomVertex.PositionTextured(pos6, r, top);
                            buffer[index++] = new CustomVertex.PositionTextured(pos2, l, top);
                        }
                    }
                }
                // Draws whatever remains in the last batch, then restores the states saved before
                // drawing.
                Gx.Device.Dynamic.Unlock();

                Gx.Device.SetVertexBuffer(0, Gx.Device.Dynamic, 0, CustomVertex.PositionTextured.StrideSize);
                Gx.Device.DrawPrimitives(PrimitiveType.TriangleList, 0, index);

                Gx.Device.EndProgram();
                Gx.Device.SetTexture(0, last);
                Gx.Device.SetSamplerState(0, samplerState);
                Gx.Device.SetProgram(program);
                Gx.Device.SetDepthState(depthState);
                Gx.Device.SetBlendState(blendState);
            }
        }
        #endregion

        /// <summary>
        /// Asks the shared proxy to begin the scene; on success the opaque and transparent flags
        /// follow the proxy, and on failure both are cleared while drawSpecialResults is left as it
        /// was.
        /// </summary>
        private void SpecialResultsBeginScene()
        {
            var proxy = GraphicsSceneContext.SpecialResultsProxy;
            if (proxy.BeginScene(this))
            {
                drawSpecialResults = true;
                drawSpecialResultsOpaque = proxy.HasOpaqueBodies;
                drawSpecialResultsTransparent = proxy.HasTransparentBodies;
            }
            else
            {
                drawSpecialResultsOpaque = false;
                drawSpecialResultsTransparent = false;
            }
        }

        private void SpecialResultsEndScene()
        {
            // The proxy's EndScene runs only while drawSpecialResults is set, as a successful
            // begin leaves it, and all three flags are cleared first.
            if (drawSpecialResults)
            {
                drawSpecialResults = false;
                drawSpecialResultsOpaque = false;
                drawSpecialResultsTransparent = false;
                GraphicsSceneContext.SpecialResultsProxy.EndScene(this);
            }
        }
    }
}
