/*
 * Draws a preview of the overlap regions between contacting bodies: a translucent fill plus a soft
 * outline. BuildContactGraphics collects the overlap triangles of every contact condition from
 * GraphicsSceneContext and copies them into paged vertex buffers, one set of triangles and one set
 * of edges, both stored on the PhysicsRootItem. For each condition it records runs on its graphics
 * object, one for visible contacts only and one for all contacts. PreviewMelteMexverlap builds
 * this data lazily through contactPreviewReady, then draws the chosen runs through a chain of
 * offscreen passes: fill, edge detection, then separable blur passes blended onto the caller's
 * render target.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;

using DxWrapper;

namespace OblaLio.UserInterface {
    public abstract partial class GraphicsScene : ISpinnable, IHasVisualOverrideProvider, IGraphics, IHasCursorRay, ICustomSelection,
        WpfInterop, INotifyDisposed, IDisposable {

        internal void PreviewMelteMexverlap(IHostWindow hw, SelectionStyle selectionStyle, bool hot,
            IPhysicsConditionDisplay pc, PcGraphics gx)
        {
            // This check only writes a trace line. Drawing continues even when the condition is
            // missing from allContacts.
            if (hw.PhysicsRootItem.allContacts?.ContainsKey(pc) != true) {
                Trace.WriteLine($@"lee: allContacts is out of date (contact: {pc.Id})");
            }

            // The vertex pages and the per-condition runs drawn below exist only after
            // BuildContactGraphics has run. The flag keeps the rebuild to the first preview after
            // it is cleared.
            if (!hw.PhysicsRootItem.contactPreviewReady) {
                BuildContactGraphics(hw.PhysicsRootItem);
            }

            // The alpha drives the fill colour and both alpha-clamp and alpha-scale choices below.
            // The value 20 acts as the marker for the faint mode when a contact is preselected.
            int alpha;
            // When the preselection hit is itself a contact render item, every preview is drawn
            // faint (alpha 20). This lets the hovered contact stand out.
            if (hw.RootContext.PreselectionHit.Target?.GetType() == PhysicsContactRenderItem.type) {
                alpha = 20;
            } else {
                // Hot primary, secondary or custom selections get 120. Every other case gets 100,
                // including a primary selection that is not hot.
                alpha = selectionStyle.IsPrimaryOrSecondaryOrCustom ? (hot ? 120 : 100) : (100);
            }

            // The colour is kept in alphaColor further down and restored for the outline passes,
            // after the mask pass overwrites the material.
            material.Diffuse = Color.FromArgb (alpha, HighlightContactFacePairsColor);
            
            // Highlight styles draw the "a" runs, which cover the condition's visible and hidden
            // contacts. Other styles draw only the "v" runs, which cover visible contacts.
            bool highlight = selectionStyle.IsHighlightOrCustomHighlight;

            // First pass: the fill is drawn flat into deviceSurface with no depth testing, on a
            // cleared target. It is then copied into etcSurface so it can be sampled as
            // etcTexture.
            Gx.Device.SetDepthState(Device.DepthState0);
            // The returned surface is the caller's render target. It is restored after the copy so
            // the composited quad lands on screen.
            Surface prevSurface = Gx.Device.SetRenderTarget(0, deviceSurface);
            Gx.Device.Viewport = viewPort;
            Gx.Device.Clear(ClearFlags.Target, 0, 0, 0);

            Gx.Device.SetMaterial(material);
            // prevProgHandle keeps the caller's shader program, which is restored as the last
            // step.
            EffectHandle prevProgHandle = Gx.Device.SetProgram(Device.ShaderBodyFlat);
            Gx.Device.BeginProgram();
            // For the non-highlight path, BuildContactGraphics is expected to have produced at
            // least one visible facet for this condition. The assert records that, and the if
            // still guards the draw in release builds.
            if (highlight) {
                if (gx.aContactFaces.entryCount > 0) {
                    Gx.Device.DrawFacets(gx.aContactFaces, hw.PhysicsRootItem.vbContactFacets, 
                        CustomVertex.PositionOnly.StrideSize);
                }
            } else {
                Debug.Assert(gx.vContactFaces.entryCount > 0);
                if (gx.vContactFaces.entryCount > 0) {
                    Gx.Device.DrawFacets(gx.vContactFaces, hw.PhysicsRootItem.vbContactFacets, 
                        CustomVertex.PositionOnly.StrideSize);
                }
            }

            Gx.Device.EndProgram();
            // Only viewRect is copied, so the texture may be larger than the view. This is why
            // texture coordinates below are scaled.
            Gx.Device.CopyColorBuffer(deviceSurface, etcSurface, viewRect);

            // Setting the viewport again after switching targets keeps the same pixel area on the
            // restored surface.
            Gx.Device.SetRenderTarget(0, prevSurface);
            Gx.Device.Viewport = viewPort;

            // The quad's texture coordinates stop at the used fraction of the texture. For
            // example, a 1000-pixel-wide view in a 1024-wide texture gives tscalw = 1000/1024 ≈
            // 0.977.
            float tscalw = (float) viewRect.Width / etcTexture.Width;
            float tscalh = (float) viewRect.Height / etcTexture.Height;
            // The four corners are offset by -0.5 so that pre-transformed pixel centres line up
            // with texel centres under Direct3D 9 rasterisation rules. The vertices go into the
            // shared DynamicSmall buffer.
            var vbuffer = Gx.Device.DynamicTransformedTextured;
            Gx.Device.DynamicSmall.Lock(4, vbuffer);
            // The strip order is top-left, top-right, bottom-left, bottom-right, so four vertices
            // cover the view with two triangles.
            vbuffer[0] = new CustomVertex.TransformedTextured(-0.5f, -0.5f, 0, 1, 0, 0);
            vbuffer[1] = new CustomVertex.TransformedTextured(viewRect.Width - 0.5f, -0.5f, 0, 1, tscalw, 0);
            vbuffer[2] = new CustomVertex.TransformedTextured(-0.5f, viewRect.Height - 0.5f, 0, 1, 0, tscalh);
            vbuffer[3] = new CustomVertex.TransformedTextured(viewRect.Width - 0.5f, viewRect.Height - 0.5f, 0, 1, tscalw, tscalh);
            Gx.Device.DynamicSmall.Unlock();

            // The fill texture is composited through an alpha-clamping image shader instead of
            // being drawn directly.
            Gx.Device.SetProgram(Device.ShaderImageClampAlpha);
            // The faint mode uses the lower clamp limit 0.1, and every other mode uses 0.6.
            Gx.Device.SetAlphaClamp(new Vector2(0, alpha == 20 ? 0.1f : 0.6f));
            // prevTexture holds the caller's texture 0 and is put back right after the composite.
            Texture prevTexture = Gx.Device.SetTexture(0, etcTexture);
            Gx.Device.BeginProgram();
            Gx.Device.SetVertexBuffer(0, Gx.Device.DynamicSmall, 0, CustomVertex.TransformedTextured.StrideSize);
            Gx.Device.DrawPrimitives(PrimitiveType.TriangleStrip, 0, 4);
            Gx.Device.EndProgram();
            Gx.Device.SetTexture(0, prevTexture);

            // The material keeps the alpha-carrying contact colour here, before the mask pass
            // replaces it with a solid colour.
            ColorValue alphaColor = material.Diffuse;

            // msurface is the same etcSurface that held the fill. Its contents have already been
            // composited, so it can be reused as the mask target. tmpsurface holds the
            // edge-detection result.
            Texture mtexture = etcTexture;
            Surface msurface = etcSurface;
            // TmpTexture and TmpSurface are read once into locals. The later passes ping-pong
            // between the two surface and texture pairs.
            Texture tmptexture = TmpTexture;
            Surface tmpsurface = TmpSurface;
            // The mask and outline passes run with depth disabled, blending off and no depth
            // target, so every covered pixel is written exactly.
            Gx.Device.SetDepthState(Device.DepthState0);
            Gx.Device.SetBlendState(Device.BlendStateNoBlendDoWrite);
            int prevSamplerState = Gx.Device.SetSamplerState(0, Device.SamplerStateUcVcFpA1);
            // The depth target is detached for the offscreen passes and restored at the end from
            // prevDepthSurface.
            Surface prevDepthSurface = Gx.Device.SetDepthTarget(null);
            // At this point the active target is the one restored after the first composite.
            // prevSurface therefore still names the caller's target, which receives both outline
            // composites.
            prevSurface = Gx.Device.SetRenderTarget(0, msurface);
            Gx.Device.Viewport = viewPort;
            Gx.Device.Clear(ClearFlags.Target, 0, 1, 0);

            // Second pass: faces and edges are rendered in one solid colour into msurface,
            // producing a mask of the contact regions for edge detection.
            material.Diffuse = new ColorValue(255, 255, 0);
            Gx.Device.SetMaterial(material);
            Gx.Device.SetProgram(Device.ShaderBodyFlat);
            Gx.Device.BeginProgram();
            // The same run selection as the fill applies. Here edges are drawn as well, so thin
            // regions still leave a mask.
            if (highlight) {
                if (gx.aContactFaces.entryCount > 0) {
                    Gx.Device.DrawFacets(gx.aContactFaces, hw.PhysicsRootItem.vbContactFacets, 
                        CustomVertex.PositionOnly.StrideSize);
                }

                if (gx.aContactEdges.entryCount > 0) {
                    Gx.Device.DrawCurves(gx.aContactEdges, hw.PhysicsRootItem.vbContactEdgese, 
                        CustomVertex.PositionOnly.StrideSize);
                }
            } else {
                if (gx.vContactFaces.entryCount > 0) {
                    Gx.Device.DrawFacets(gx.vContactFaces, hw.PhysicsRootItem.vbContactFacets, 
                        CustomVertex.PositionOnly.StrideSize);
                }

                if (gx.vContactEdges.entryCount > 0) {
                    Gx.Device.DrawCurves(gx.vContactEdges, hw.PhysicsRootItem.vbContactEdgese, 
                        CustomVertex.PositionOnly.StrideSize);
                }
            }

            Gx.Device.EndProgram();

            // When debugSectionSurface is set, the mask is read back into a system-memory surface
            // and saved as a PNG. This does not change rendering.
            if (debugSectionSurface) {
                int w = mtexture.Width;
                int h = mtexture.Height;
                Surface surface = Gx.Device.CreateOffscreenPlainSurface(w, h, Gx.Device.ColorFormat);
                if (surface != null) {
                    Gx.Device.GetRenderTargetData(msurface, surface);
                    using (GraphicsBuffer buffer = surface.Lock(null, LockFlags.ReadOnly)) {
                        if (buffer.Pitch != 0) {
                            Bitmap btmp = new Bitmap(w, h, buffer.Pitch, PixelFormat.Format32bppArgb,
                                buffer.DataBuffer);
                            btmp.Save("c:/tmp/000.png", ImageFormat.Png);
                        }

                        surface.Unlock();
                    }

                    surface.Dispose();
                }
            }

            // Third pass: edge detection reads the mask texture and writes to tmpsurface.
            Gx.Device.SetRenderTarget(0, tmpsurface);
            Gx.Device.Viewport = viewPort;
            Gx.Device.Clear(ClearFlags.Target, 0, 1, 0);

            // These are recomputed for mtexture, the texture now sampled by the quad.
            tscalw = (float) viewRect.Width / mtexture.Width;
            tscalh = (float) viewRect.Height / mtexture.Height;
            vbuffer = Gx.Device.DynamicTransformedTextured;
            Gx.Device.DynamicSmall.Lock(4, vbuffer);
            vbuffer[0] = new CustomVertex.TransformedTextured(-0.5f, -0.5f, 0, 1, 0, 0);
            vbuffer[1] = new CustomVertex.TransformedTextured(viewRect.Width - 0.5f, -0.5f, 0, 1, tscalw, 0);
            vbuffer[2] = new CustomVertex.TransformedTextured(-0.5f, viewRect.Height - 0.5f, 0, 1, 0, tscalh);
            vbuffer[3] =
                new CustomVertex.TransformedTextured(viewRect.Width - 0.5f, viewRect.Height - 0.5f, 0, 1, tscalw, tscalh);
            Gx.Device.DynamicSmall.Unlock();

            //outline1 pass
            Vector4[] temp = new Vector4[9];
            // One texel step in texture coordinates. For a 1024-wide texture, basex = 1/1024 ≈
            // 0.000977.
            float basex = 1.0f / mtexture.Width;
            float basey = 1.0f / mtexture.Height;
            // Each entry holds a sample offset in x and y and a weight in z. The weights form the
            // 4-neighbour Laplacian: the centre gets -4, the four side neighbours get +1, and the
            // diagonals get 0. A uniform area sums to 0, so only mask boundaries give a response.
            temp[0] = new Vector4(0, 0, -4, 0);
            temp[1] = new Vector4(-basex, -basey, 0, 0);
            temp[2] = new Vector4(0, -basey, 1, 0);
            temp[3] = new Vector4(basex, -basey, 0, 0);
            temp[4] = new Vector4(-basex, 0, 1, 0);
            temp[5] = new Vector4(basex, 0, 1, 0);
            temp[6] = new Vector4(-basex, basey, 0, 0);
            temp[7] = new Vector4(0, basey, 1, 0);
            temp[8] = new Vector4(basex, basey, 0, 0);
            // ShaderOutline1 receives the kernel through SetOutlineMtx and the used fraction of
            // the texture through SetTexScale.
            Gx.Device.SetProgram(Device.ShaderOutline1);
            Gx.Device.SetOutlineMtx(temp);
            // Texture 0 was restored to the caller's texture earlier, so prevTexture again
            // captures that original and is restored at the end.
            prevTexture = Gx.Device.SetTexture(0, mtexture);
            Gx.Device.SetTexScale(new Vector2((float)viewRect.Width / mtexture.Width,
                (float)viewRect.Height / mtexture.Height));
            Gx.Device.BeginProgram();
            Gx.Device.SetVertexBuffer(0, Gx.Device.DynamicSmall, 0, CustomVertex.TransformedTextured.StrideSize);
            Gx.Device.DrawPrimitives(PrimitiveType.TriangleStrip, 0, 4);
            Gx.Device.EndProgram();
            Gx.Device.SetTexture(0, null);

            // When debugBlur is set, etcSurface is read back and saved as a PNG. etcSurface is the
            // same surface as msurface, so this captures the mask.
            if (debugBlur) {
                int width = mtexture.Width;
                int height = mtexture.Height;
                Surface surface = Gx.Device.CreateOffscreenPlainSurface(width, height, Gx.Device.ColorFormat);
                if (surface != null) {
                    Gx.Device.GetRenderTargetData(etcSurface, surface);
                    using (GraphicsBuffer buffer = surface.Lock(null, LockFlags.ReadOnly)) {
                        if (buffer.Pitch != 0) {
                            Bitmap btmp = new Bitmap(width, height, buffer.Pitch, PixelFormat.Format32bppArgb,
                                buffer.DataBuffer);
                            btmp.Save("c:/tmp/000.png", ImageFormat.Png);
                        }

                        surface.Unlock();
                    }

                    surface.Dispose();
                }
            }

            // Fourth pass: a horizontal blur of the edge image from tmptexture back into msurface.
            Gx.Device.SetRenderTarget(0, msurface);
            Gx.Device.Viewport = viewPort;
            Gx.Device.Clear(ClearFlags.Target, 0, 1, 0);

            // Five-point blur for the first outline layer. The second layer reuses temp2 with
            // three points.
            int blurpts = 5;
            // temp2 is sized by blurCnt. Each call fills it through SetBlurMtx with the given
            // point count and the parameter 2.9f.
            Vector4[] temp2 = new Vector4[blurCnt];
            Gx.Device.SetProgram(Device.ShaderOutline2);
            SetBlurMtx(blurpts, temp2, 2.9f);
            Gx.Device.SetTexture(0, tmptexture);
            // The step is one texel along x, so this pass blurs horizontally. The vertical half
            // follows in ShaderOutline3 with a step along y.
            Gx.Device.SetBlur1(blurpts, temp2, new Vector2(1.0f / tmptexture.Width, 0));
            Gx.Device.SetTexScale(new Vector2((float)viewRect.Width / tmptexture.Width,
                (float)viewRect.Height / tmptexture.Height));
            Gx.Device.BeginProgram();
            Gx.Device.SetVertexBuffer(0, Gx.Device.DynamicSmall, 0, CustomVertex.TransformedTextured.StrideSize);
            Gx.Device.DrawPrimitives(PrimitiveType.TriangleStrip, 0, 4);
            Gx.Device.EndProgram();

            if (debugBlur) {
                int width = mtexture.Width;
                int height = mtexture.Height;
                Surface surface = Gx.Device.CreateOffscreenPlainSurface(width, height, Gx.Device.ColorFormat);
                if (surface != null) {
                    Gx.Device.GetRenderTargetData(msurface, surface);
                    using (GraphicsBuffer buffer = surface.Lock(null, LockFlags.ReadOnly)) {
                        if (buffer.Pitch != 0) {
                            Bitmap btmp = new Bitmap(width, height, buffer.Pitch, PixelFormat.Format32bppArgb,
                                buffer.DataBuffer);
                            btmp.Save("c:/tmp/000.png", ImageFormat.Png);
                        }

                        surface.Unlock();
                    }

                    surface.Dispose();
                }
            }

            // Fifth pass: the vertical blur is blended straight onto the caller's target,
            // completing a separable blur without another intermediate surface.
            Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
            Gx.Device.SetRenderTarget(0, prevSurface);
            Gx.Device.Viewport = viewPort;

            //outline3 pass
            Gx.Device.SetProgram(Device.ShaderOutline3);
            // ShaderOutline3 samples the horizontally blurred mtexture, steps one texel along y,
            // and tints the result with the contact colour restored below.
            Gx.Device.SetTexture(0, mtexture);
            Gx.Device.SetBlur2(blurpts, temp2, new Vector2(0, 1.0f / mtexture.Height));
            Gx.Device.SetTexScale(new Vector2((float)viewRect.Width / mtexture.Width,
                (float)viewRect.Height / mtexture.Height));
            // The first outline layer uses alpha 0 and alpha scale 5. prevScale keeps the caller's
            // scale for the final restore.
            Gx.Device.SetAlpha(0f);
            float prevScale = Gx.Device.SetAlphaScale(5.0f);

            // The mask pass replaced the material's colour, so the alpha-carrying contact colour
            // saved in alphaColor is reinstated for the tint.
            material.Diffuse = alphaColor;
            Gx.Device.SetMaterial(material);
            Gx.Device.BeginProgram();
            Gx.Device.SetVertexBuffer(0, Gx.Device.DynamicSmall, 0, CustomVertex.TransformedTextured.StrideSize);
            Gx.Device.DrawPrimitives(PrimitiveType.TriangleStrip, 0, 4);
            Gx.Device.EndProgram();

            // Blending is turned off again so the next horizontal blur overwrites msurface instead
            // of mixing with the previous layer.
            Gx.Device.SetBlendState(Device.BlendStateNoBlendDoWrite);
            Gx.Device.SetRenderTarget(0, msurface);
            Gx.Device.Viewport = viewPort;
            Gx.Device.Clear(ClearFlags.Target, 0, 1, 0);

            // The second layer repeats the horizontal then vertical blur with three points, giving
            // a tighter outline over the wider first one.
            blurpts = 3;
            Gx.Device.SetProgram(Device.ShaderOutline2);
            // temp2 is refilled for three points before SetBlur1 reads it.
            SetBlurMtx(blurpts, temp2, 2.9f);
            Gx.Device.SetTexture(0, tmptexture);
            Gx.Device.SetBlur1(blurpts, temp2, new Vector2(1.0f / tmptexture.Width, 0));
            Gx.Device.SetTexScale(new Vector2((float)viewRect.Width / tmptexture.Width,
                (float)viewRect.Height / tmptexture.Height));
            Gx.Device.BeginProgram();
            Gx.Device.SetVertexBuffer(0, Gx.Device.DynamicSmall, 0, CustomVertex.TransformedTextured.StrideSize);
            Gx.Device.DrawPrimitives(PrimitiveType.TriangleStrip, 0, 4);
            Gx.Device.EndProgram();

            if (debugBlur) {
                int width = mtexture.Width;
                int height = mtexture.Height;
                Surface surface = Gx.Device.CreateOffscreenPlainSurface(width, height, Gx.Device.ColorFormat);
                if (surface != null) {
                    Gx.Device.GetRenderTargetData(msurface, surface);
                    using (GraphicsBuffer buffer = surface.Lock(null, LockFlags.ReadOnly)) {
                        if (buffer.Pitch != 0) {
                            Bitmap btmp = new Bitmap(width, height, buffer.Pitch, PixelFormat.Format32bppArgb,
                                buffer.DataBuffer);
                            btmp.Save("c:/tmp/000.png", ImageFormat.Png);
                        }

                        surface.Unlock();
                    }

                    surface.Dispose();
                }
            }

            // Blending is re-enabled so the second layer adds onto the first on the caller's
            // target.
            Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
            Gx.Device.SetRenderTarget(0, prevSurface);
            Gx.Device.Viewport = viewPort;

            Gx.Device.SetProgram(Device.ShaderOutline3);
            Gx.Device.SetTexture(0, mtexture);
            Gx.Device.SetBlur2(blurpts, temp2, new Vector2(0, 1.0f / mtexture.Height));
            Gx.Device.SetTexScale(new Vector2((float)viewRect.Width / mtexture.Width,
                (float)viewRect.Height / mtexture.Height));
            // The second layer uses alpha 1. Its alpha scale is 3 in the faint mode and 6
            // otherwise.
            Gx.Device.SetAlpha(1f);
            Gx.Device.SetAlphaScale(alpha == 20 ? 3 : 6);

            material.Diffuse = alphaColor;
            Gx.Device.SetMaterial(material);
            Gx.Device.BeginProgram();
            Gx.Device.SetVertexBuffer(0, Gx.Device.DynamicSmall, 0, CustomVertex.TransformedTextured.StrideSize);
            Gx.Device.DrawPrimitives(PrimitiveType.TriangleStrip, 0, 4);
            Gx.Device.EndProgram();

            // Caller state is restored here: alpha scale, sampler, texture 0, depth target and
            // shader program.
            Gx.Device.SetAlphaScale(prevScale);
            Gx.Device.SetSamplerState(0, prevSamplerState);
            Gx.Device.SetTexture(0, prevTexture);
            Gx.Device.SetDepthTarget(prevDepthSurface);
            Gx.Device.SetProgram(prevProgHandle);
        }

        /// <summary>
        /// Flattens the overlap triangles of all contact conditions into paged vertex buffers,
        /// first as triangles and then as edges. It assigns each condition its runs on
        /// pcri.graphics. It writes vertices through a raw pointer into the shared staging buffer
        /// D3DHelper.GraphicsBuffer, which must hold a full page of 65532 vertices.
        /// </summary>
        private static unsafe void BuildContactGraphics(PhysicsRootItem pri) {
            // The loop runs once. Its break lets a null conditions list skip straight to setting
            // contactPreviewReady.
            for(;;) {
                if (pri.conditions == null) {
                    break;
                }

                // Both entry lists are filled in the order of the conditions list. The later
                // cursor loops rely on this, because each condition's entries sit contiguously at
                // the cursor.
                List<PhysicsConditionRenderItem> conditions = new List<PhysicsConditionRenderItem>();
                List<PhysicsContactEntry> visibles = new List<PhysicsContactEntry>();
                List<PhysicsContactEntry> hidens = new List<PhysicsContactEntry>();

                foreach (PhysicsConditionRenderItem pcri in pri.conditions) {
                    // Only conditions of type Contact with at least one location pair take part.
                    // Other conditions get no runs here.
                    if (pcri.Display.PairType != PairType.Contact || pcri.Display.LocationPairs.Count <= 0) {
                        continue;
                    }

                    conditions.Add(pcri);
                    for (int i = 0; i < pcri.Display.LocationPairs.Count; ++i) {
                        AssociatedPair lap = pcri.Display.LocationPairs[i];
                        // The j-th entries of both sides are paired, so this requires equal
                        // counts. A mismatched pair is traced and skipped.
                        if (lap.Side1Evals.Count == lap.Side2Evals.Count) {
                            for (int j = 0; j < lap.Side1Evals.Count; j++) {
                                IEvaluation eval1 = lap.Side1Evals[j];
                                IEvaluation eval2 = lap.Side2Evals[j];
                                // The pair of evaluations keys the lookup of the facet index range
                                // recorded for that contact in MelteMexverlapPerPair. Pairs with
                                // no recorded range are skipped.
                                GraphicsSceneContext.ContactPairKey key = new GraphicsSceneContext.ContactPairKey(eval1, eval2);
                                GraphicsSceneContext.ContactPairRange esi;
                                if (!GraphicsSceneContext.MelteMexverlapPerPair.TryGetValue(key, out esi)) {
                                    continue;
                                }

                                // A contact counts as visible when either side's parent is
                                // visible. It is hidden only when both are not.
                                if (AppearanceHelper.IsVisible(eval1.Parent as IHasVisibility)
                                    || AppearanceHelper.IsVisible(eval2.Parent as IHasVisibility)) {
                                    visibles.Add(new PhysicsContactEntry() { item = pcri, range = esi });
                                } else {
                                    hidens.Add(new PhysicsContactEntry() { item = pcri, range = esi });
                                }
                            }
                        } else {
                            Trace.WriteLine($"lee: Side1Evals.Count: {lap.Side1Evals.Count} " +
                                            $"Side2Evals.Count: {lap.Side2Evals.Count}, " +
                                            $"Pair: {i}, Contact: {pcri.Display}");
                        }
                    }
                }

                // Cursors into visibles and hidens. They advance across conditions and are never
                // rewound within a build pass.
                int visibleId = 0;
                int invisibleId = 0;

                int vc = 0;
                List<VertexBuffer> vbPagesList = new List<VertexBuffer>();

                // (65536 - 4) & ~1 is 65532, a multiple of 3. Pages of triangles therefore fill
                // exactly to 65532 vertices, and startIndex fits in a ushort.
                int maxIndex = (65536 - 4) & (~1);
                
                // Vertices are staged in the shared buffer and copied into a new vertex buffer by
                // AddPage whenever a page fills.
                CustomVertex.PositionOnly* data =
                    (CustomVertex.PositionOnly*)D3DHelper.GraphicsBuffer.Data;
                // Each RenderingRun starts at the current vertex and page. Its entryCount grows as
                // vertices are written, and it is copied into pcri.graphics when nonzero.
                RenderingRun facesVisible = RenderingRun.Empty;
                RenderingRun facesHidden = RenderingRun.Empty;
                // For each condition, its visible entries are written first, then its hidden ones.
                // The all-contacts run can then cover both as one contiguous stretch.
                foreach (PhysicsConditionRenderItem pcri in conditions) {
                    // The loop stops at the first entry that belongs to another condition, leaving
                    // the cursor there for the next iteration.
                    for (; visibleId < visibles.Count; visibleId++) {
                        PhysicsContactEntry esi = visibles[visibleId];
                        if (esi.item != pcri) {
                            break;
                        }

                        // The range holds vertex indices in triples, one triangle per step. Each
                        // index is resolved in MelteMexverlapVertices, and the position is
                        // narrowed to float.
                        for (int i = esi.range.start; i < esi.range.end;) {
                            int ia = (int)GraphicsSceneContext.MelteMexverlapFacets[i++];
                            int ib = (int)GraphicsSceneContext.MelteMexverlapFacets[i++];
                            int ic = (int)GraphicsSceneContext.MelteMexverlapFacets[i++];

                            Vector3 da = GraphicsSceneContext.MelteMexverlapVertices[ia];
                            Vector3 db = GraphicsSceneContext.MelteMexverlapVertices[ib];
                            Vector3 dc = GraphicsSceneContext.MelteMexverlapVertices[ic];

                            data[vc++] = new CustomVertex.PositionOnly((float) da.X, (float) da.Y, (float) da.Z);
                            data[vc++] = new CustomVertex.PositionOnly((float) db.X, (float) db.Y, (float) db.Z);
                            data[vc++] = new CustomVertex.PositionOnly((float) dc.X, (float) dc.Y, (float) dc.Z);

                            // facesHidden counts only visible entries and becomes vContactFaces.
                            // facesVisible counts visible and hidden entries and becomes
                            // aContactFaces.
                            facesHidden.entryCount += 3;
                            facesVisible.entryCount += 3;

                            // A triangle adds 3 vertices, so vc reaches exactly 65532 after 21844
                            // triangles. The page is then flushed and vc restarts at 0.
                            if (vc >= maxIndex) {
                                AddPage(vbPagesList, ref vc);
                            }
                        }
                    }
                    
                    // When a condition has no visible triangles, vContactFaces is left unchanged.
                    if (facesHidden.entryCount > 0) {
                        pcri.graphics.vContactFaces = facesHidden;
                        facesHidden.entryCount = 0;
                    }

                    // Hidden entries only extend the all-contacts run, so the fill and outline in
                    // highlight styles include contacts on hidden bodies.
                    for (; invisibleId < hidens.Count; invisibleId++) {
                        PhysicsContactEntry esi = hidens[invisibleId];
                        if (esi.item != pcri) {
                            break;
                        }

                        for (int i = esi.range.start; i < esi.range.end;) {
                            int ia = (int)GraphicsSceneContext.MelteMexverlapFacets[i++];
                            int ib = (int)GraphicsSceneContext.MelteMexverlapFacets[i++];
                            int ic = (int)GraphicsSceneContext.MelteMexverlapFacets[i++];

                            Vector3 da = GraphicsSceneContext.MelteMexverlapVertices[ia];
                            Vector3 db = GraphicsSceneContext.MelteMexverlapVertices[ib];
                            Vector3 dc = GraphicsSceneContext.MelteMexverlapVertices[ic];

                            data[vc++] = new CustomVertex.PositionOnly((float) da.X, (float) da.Y, (float) da.Z);
                            data[vc++] = new CustomVertex.PositionOnly((float) db.X, (float) db.Y, (float) db.Z);
                            data[vc++] = new CustomVertex.PositionOnly((float) dc.X, (float) dc.Y, (float) dc.Z);

                            facesVisible.entryCount += 3;

                            if (vc >= maxIndex) {
                                AddPage(vbPagesList, ref vc);
                            }
                        }
                    }
                    
                    // When a condition has no triangles at all, aContactFaces is left unchanged.
                    if (facesVisible.entryCount > 0) {
                        pcri.graphics.aContactFaces = facesVisible;
                        facesVisible.entryCount = 0;
                    }

                    // The next condition's runs start at the current vertex in the current page.
                    // The page number is the count of pages already flushed.
                    facesVisible.startIndex = (ushort)vc;
                    facesVisible.blockIndex = (ushort)vbPagesList.Count;
                    facesHidden.startIndex = (ushort)vc;
                    facesHidden.blockIndex = (ushort)vbPagesList.Count;
                }

                // The final partial page is flushed so the last triangles are uploaded.
                if (vc > 0) {
                    AddPage(vbPagesList, ref vc);
                }

                // With no contact triangles, vbContactFacets is left unchanged.
                if (vbPagesList.Count > 0) {
                    pri.vbContactFacets = vbPagesList.ToArray();
                }

                // Second build pass: the same entries are emitted as edges, with all state reset
                // and the staging buffer reused from the start.
                vbPagesList.Clear();
                // 65536 - 7 is 65529. Since vc grows by 6, the first flush happens at 65532
                // vertices (10922 triangles), the same page size as for faces.
                maxIndex = 65536 - 7;
                data = (CustomVertex.PositionOnly*)D3DHelper.GraphicsBuffer.Data;
                visibleId = 0;
                invisibleId = 0;
                vc = 0;
                facesVisible = RenderingRun.Empty;
                facesHidden = RenderingRun.Empty;
                // The cursor walk matches the face pass, so each condition's edge runs line up
                // with its face runs.
                foreach (PhysicsConditionRenderItem pcri in conditions) {
                    for (; visibleId < visibles.Count; visibleId++) {
                        PhysicsContactEntry esi = visibles[visibleId];
                        if (esi.item != pcri) {
                            break;
                        }

                        for (int i = esi.range.start; i < esi.range.end;) {
                            int ia = (int)GraphicsSceneContext.MelteMexverlapFacets[i++];
                            int ib = (int)GraphicsSceneContext.MelteMexverlapFacets[i++];
                            int ic = (int)GraphicsSceneContext.MelteMexverlapFacets[i++];

                            Vector3 da = GraphicsSceneContext.MelteMexverlapVertices[ia];
                            Vector3 db = GraphicsSceneContext.MelteMexverlapVertices[ib];
                            Vector3 dc = GraphicsSceneContext.MelteMexverlapVertices[ic];

                            // Each triangle becomes three segments, a-b, b-c and c-a, written as
                            // six vertices in pairs.
                            data[vc++] = new CustomVertex.PositionOnly((float) da.X, (float) da.Y, (float) da.Z);
                            data[vc++] = new CustomVertex.PositionOnly((float) db.X, (float) db.Y, (float) db.Z);
                            data[vc++] = new CustomVertex.PositionOnly((float) db.X, (float) db.Y, (float) db.Z);
                            data[vc++] = new CustomVertex.PositionOnly((float) dc.X, (float) dc.Y, (float) dc.Z);
                            data[vc++] = new CustomVertex.PositionOnly((float) dc.X, (float) dc.Y, (float) dc.Z);
                            data[vc++] = new CustomVertex.PositionOnly((float) da.X, (float) da.Y, (float) da.Z);

                            // The same naming holds as for faces: facesHidden counts visible edges
                            // for vContactEdges, and facesVisible counts all edges for
                            // aContactEdges.
                            facesHidden.entryCount += 6;
                            facesVisible.entryCount += 6;

                            if (vc >= maxIndex) {
                                AddPage(vbPagesList, ref vc);
                            }
                        }
                    }
                    
                    // As with faces, a condition without visible edges keeps its previous
                    // vContactEdges.
                    if (facesHidden.entryCount > 0) {
                        pcri.graphics.vContactEdges = facesHidden;
                        facesHidden.entryCount = 0;
                    }

                    for (; invisibleId < hidens.Count; invisibleId++) {
                        PhysicsContactEntry esi = hidens[invisibleId];
                        if (esi.item != pcri) {
                            break;
                        }

                        for (int i = esi.range.start; i < esi.range.end;) {
                            int ia = (int)GraphicsSceneContext.MelteMexverlapFacets[i++];
                            int ib = (int)GraphicsSceneContext.MelteMexverlapFacets[i++];
                            int ic = (int)GraphicsSceneContext.MelteMexverlapFacets[i++];

                            Vector3 da = GraphicsSceneContext.MelteMexverlapVertices[ia];
                            Vector3 db = GraphicsSceneContext.MelteMexverlapVertices[ib];
                            Vector3 dc = GraphicsSceneContext.MelteMexverlapVertices[ic];

                            data[vc++] = new CustomVertex.PositionOnly((float) da.X, (float) da.Y, (float) da.Z);
                            data[vc++] = new CustomVertex.PositionOnly((float) db.X, (float) db.Y, (float) db.Z);
                            data[vc++] = new CustomVertex.PositionOnly((float) db.X, (float) db.Y, (float) db.Z);
                            data[vc++] = new CustomVertex.PositionOnly((float) dc.X, (float) dc.Y, (float) dc.Z);
                            data[vc++] = new CustomVertex.PositionOnly((float) dc.X, (float) dc.Y, (float) dc.Z);
                            data[vc++] = new CustomVertex.PositionOnly((float) da.X, (float) da.Y, (float) da.Z);

                            facesVisible.entryCount += 6;

                            if (vc >= maxIndex) {
                                AddPage(vbPagesList, ref vc);
                            }
                        }
                    }
                    
                    if (facesVisible.entryCount > 0) {
                        pcri.graphics.aContactEdges = facesVisible;
                        facesVisible.entryCount = 0;
                    }

                    facesHidden.startIndex = (ushort)vc;
                    facesHidden.blockIndex = (ushort)vbPagesList.Count;
                    facesVisible.startIndex = (ushort)vc;
                    facesVisible.blockIndex = (ushort)vbPagesList.Count;
                }

                // The final partial page of edges is flushed, and the pages are stored in
                // vbContactEdgese only when any exist.
                if (vc > 0) {
                    AddPage(vbPagesList, ref vc);
                }

                if (vbPagesList.Count > 0) {
                    pri.vbContactEdgese = vbPagesList.ToArray();
                }

                // The lists are cleared before leaving the single-pass loop. Nothing outside this
                // method keeps them.
                conditions.Clear();
                visibles.Clear();
                hidens.Clear();
                break;
            }

            // Set even when nothing was built, so PreviewMelteMexverlap calls this at most once
            // until the flag is cleared elsewhere.
            pri.contactPreviewReady = true;
        }

        /// <summary>
        /// Uploads the first vc staged vertices as a new vertex buffer page and appends it to the
        /// list. It then resets vc to 0, so the next vertex is written at the start of the staging
        /// buffer.
        /// </summary>
        static unsafe void AddPage(List<VertexBuffer> vbPagesList, ref int vc) {
            // The size in bytes is vc times the PositionOnly stride. For example, a full page of
            // 65532 vertices takes 65532 strides.
            VertexBuffer vb = Gx.Device.CreateVertexBuffer(vc * CustomVertex.PositionOnly.StrideSize,
                D3DHelper.GraphicsBuffer.Data);
            vbPagesList.Add(vb);
            vc = 0;
        }
    }
}
