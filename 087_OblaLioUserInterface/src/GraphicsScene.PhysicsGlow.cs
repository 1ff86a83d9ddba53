/*
 * Draws a range of physics items as shaded faces, optional datum-plane patches and edges, then
 * optionally adds a blurred glow around them. The first passes draw straight into the current
 * target under one shader program, while a transform flag records whether an item's own transform
 * is active so it can be reset or popped later. The glow pass draws the same items in one flat
 * colour into an offscreen surface with no depth target and runs an outline shader into a
 * temporary surface. It then blends two separable blur rounds of different widths back onto the
 * saved target. Device state changed for the glow is saved first and restored at the end.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using DxWrapper;
using Matrix = OblaLio.Geometry.Matrix;
using static DxWrapper.CustomVertex;
using OblaLio.Geometry;
namespace OblaLio.UserInterface
{
    public abstract partial class GraphicsScene : ISpinnable, IHasVisualOverrideProvider, IGraphics, IHasCursorRay, ICustomSelection, WpfInterop, INotifyDisposed, IDisposable
    {

        /// <summary>
        /// Handles items[start] through items[end - 1]; an empty range draws nothing but still sets
        /// up and ends the programs. The gx argument is read only in the glow pass, as the source
        /// of the curve line buffer; width sets the blur width of the second glow round.
        /// </summary>
        internal void Glow(PcGraphics gx, PhysicsGxItem[] items, bool ghost, Color faceColor, bool glow,
            bool showEdges, bool showBackEdges, bool showHidden, Color edgeColor, int start, int end, int width)
       {
           // The face colour is set as material first because the first loop's DrawFacets and
           // DrawInterior calls draw with it.
           this.material.Diffuse = (ColorValue)faceColor;
           Gx.Device.SetMaterial(this.material);
           // The returned handle is kept so the program can be set back after the glow passes.
           EffectHandle vProgram0 = Gx.Device.SetProgram(Device.ShaderBodyFlat);
            PushTransform();
            Gx.Device.BeginProgram();
            // -1 marks the datum inflation as not yet computed; CalculateDatumInflation runs at
            // most once per call, on the first item that has displays, and all later passes reuse
            // the value.
            double enlargement = -1;
            // Turns a display's updated outline into a list of line segments, one per pair of
            // consecutive points.
            void DrawOutline(DatumPlaneDisplay display)
            {
                Point3D[] points = display.GetUpdatedVertices(this, enlargement, Matrix.Identity, true);
                GraphicsBufferPosition vs = Gx.Device.DynamicPosition;
                int vSize = points.Length;
                // With n points there are n - 1 segments of two vertices each, so 4 points give 6
                // vertices: p0,p1,p1,p2,p2,p3.
                int vCnt = (vSize - 1) * 2;
                // points[0] is read before the loop, so the display has to return at least one
                // point.
                PositionOnly v = new PositionOnly(points[0]);
                Gx.Device.DynamicSmall.Lock(vCnt, vs);
                vs[0] = v;
                // i walks the points and k the vertex slots; every point after the first ends one
                // segment and, unless it is the last, starts the next. For 4 points: p1 fills
                // slots 1 and 2, p2 fills 3 and 4, p3 fills only slot 5.
                for (int i = 1, k = 1; i < vSize; ++i)
                {
                    v = new PositionOnly(points[i]);
                    vs[k++] = v;
                    // The k < vCnt test keeps the last point from being written a second time,
                    // past the locked vertex count.
                    if (k < vCnt) vs[k++] = v;
                }
                Gx.Device.DynamicSmall.Unlock();
                // The segments are drawn from the shared small dynamic buffer, so it must be bound
                // again here rather than relying on whatever buffer the caller left bound.
                Gx.Device.SetVertexBuffer(0, Gx.Device.DynamicSmall, 0, PositionOnly.StrideSize);
                Gx.Device.DrawPrimitives(PrimitiveType.LineList, 0, vCnt);
            }
            // Set to true while an item's own transform is active. It carries over between passes,
            // and the final value goes to PopTransform.
            bool transform = false;
            for (int i = start; i < end; ++i)
           {
               ref PhysicsGxItem item = ref items[i];
               // An item is skipped unless one of the bits in the first mask is set, or showHidden
               // is on and one of the bits in the second mask is set. The later passes follow the
               // same rule, each with its own pair of masks.
               if (((uint)item.state & 0b00000000_01000001) <= 0 && !(showHidden && ((uint)item.state & 0b00000000_10000010) > 0)) continue;
                // An item with no transform resets to SetTransform(1) only if the item before it
                // had set one, so runs of untransformed items cost no transform changes.
                if (item.trans != null) { transform = true; SetTransform(item.trans); }
                else if (transform) { transform = false; SetTransform(1); }
                // Hidden geometry (hFaces, hEdges, hDisplays) is drawn only when showHidden is on;
                // visible geometry is drawn whenever it exists.
                if (item.vFaces != null) Gx.Device.DrawFacets(ref item.partDisplay.dxFaces, item.vFaces, item.partDisplay.strideSize);
                if (showHidden && item.hFaces != null) Gx.Device.DrawFacets(ref item.partDisplay.dxFaces, item.hFaces, item.partDisplay.strideSize);
                if (item.vDisplays != null)
                {
                    if (enlargement < 0) enlargement = CalculateDatumInflation(PixelSize);
                    foreach (DatumPlaneDisplay display in item.vDisplays) display.DrawInterior(this, enlargement);
                }
                if (showHidden && item.hDisplays != null)
                {
                    if (enlargement < 0) enlargement = CalculateDatumInflation(PixelSize);
                    foreach (DatumPlaneDisplay display in item.hDisplays) display.DrawInterior(this, enlargement);
                }
            }
            if (showEdges)
           {
               // Both the queue state returned here and the device depth state are saved, and both
               // are put back once the edge passes finish.
               var queueState = SetDepthBuffer(DepthBuffer.Clear);
                var depthState = Gx.Device.DepthState;

                // Front edges are drawn only when not in ghost mode, with alpha edgeA1 and depth
                // state DepthState2.
                if (!ghost)
                {
                    material.Diffuse = ColorValue.FromColor(edgeA1, edgeColor);
                    Gx.Device.SetMaterial(material);
                    Gx.Device.SetDepthState(Device.DepthState2);
                    for (int i = start; i < end; ++i)
                    {
                        ref PhysicsGxItem item = ref items[i];
                        // Any of the bits in the masks selects an item here, so both
                        // faces-and-edges and edges-only items get their edges and datum outlines
                        // drawn.
                        if (((uint)item.state & 0b00000000_01000100) <= 0 && !(showHidden && ((uint)item.state & 0b00000000_10001000) > 0)) continue;
                        if (item.trans != null) { transform = true; SetTransform(item.trans); }
                        else if (transform) { transform = false; SetTransform(1); }
                        if (item.vEdges != null) Gx.Device.DrawLines(ref item.partDisplay.dxEdges, item.vEdges, PositionOnly.StrideSize);
                        if (showHidden && item.hEdges != null) Gx.Device.DrawLines(ref item.partDisplay.dxEdges, item.hEdges, PositionOnly.StrideSize);

                        if (item.vDisplays != null)
                        {
                            if (enlargement < 0) enlargement = CalculateDatumInflation(PixelSize);
                            foreach (DatumPlaneDisplay display in item.vDisplays) DrawOutline(display);
                        }
                        if (showHidden && item.hDisplays != null)
                        {
                            if (enlargement < 0) enlargement = CalculateDatumInflation(PixelSize);
                            foreach (DatumPlaneDisplay display in item.hDisplays) DrawOutline(display);
                        }
                    }
                }
                // Back edges use DepthState0 and a different alpha: edgeA3 in ghost mode, edgeA2
                // otherwise. Only the edge-only bits are tested, and datum outlines are not drawn
                // in this pass.
                if (showBackEdges)
                {
                    int a = ghost ? edgeA3 : edgeA2;
                    material.Diffuse = ColorValue.FromColor(a, edgeColor);
                    Gx.Device.SetMaterial(material);
                    Gx.Device.SetDepthState(Device.DepthState0);
                    for (int i = start; i < end; ++i)
                    {
                        ref PhysicsGxItem item = ref items[i];
                        if (((uint)item.state & 0b00000000_00000100) <= 0 && !(showHidden && ((uint)item.state & 0b00000000_00001000) > 0)) continue;
                        if (item.trans != null) { transform = true; SetTransform(item.trans); }
                        else if (transform) { transform = false; SetTransform(1); }
                        if (item.vEdges != null) Gx.Device.DrawLines(ref item.partDisplay.dxEdges, item.vEdges, PositionOnly.StrideSize);
                        if (showHidden && item.hEdges != null) Gx.Device.DrawLines(ref item.partDisplay.dxEdges, item.hEdges, PositionOnly.StrideSize);
                    }
                }
                // Restored in the reverse order of saving, so the depth buffer mode set before the
                // edge passes is back in effect.
                Gx.Device.SetDepthState(depthState);
                SetDepthBuffer(queueState);
           }
            Gx.Device.EndProgram();
            // Passing the flag lets PopTransform deal with a per-item transform that is still set
            // after the last item.
            this.PopTransform(transform);
            if (glow)
           {
               // The glow works on three surfaces. surface (etcSurface) takes the flat mask and
               // the horizontal blurs, tmpSurface takes the outline result, and prevTarget, the
               // target in use on entry, receives the blended glow.
               Texture oldTarget = etcTexture;
               Surface surface = etcSurface;
                Texture tmpTexture = TmpTexture;
                Surface tmpSurface = TmpSurface;
                // Each of the calls below returns or replaces state that is restored at the end of
                // the glow block. The depth target is removed so the mask draws without depth
                // testing.
                Gx.Device.SetDepthState(Device.DepthState0);
                Gx.Device.SetBlendState(Device.BlendStateNoBlendDoWrite);
                int samplerState0 = Gx.Device.SetSamplerState(0, Device.SamplerStateUcVcFpA1);
                Surface prevDepth = Gx.Device.SetDepthTarget(null);
                Surface prevTarget = Gx.Device.SetRenderTarget(0, surface);
                Gx.Device.Viewport = viewPort;
                // Cleared to colour 0, so every pixel the mask pass does not touch stays empty for
                // the outline shader.
                Gx.Device.Clear(ClearFlags.Target, 0, 1.0f, 0);
               // All items are drawn in one solid colour, so the mask holds only coverage and not
               // shading.
               this.material.Diffuse = new ColorValue(255, 255, 0);
               Gx.Device.SetMaterial(this.material);
               PushTransform();
                Gx.Device.BeginProgram();
                // PushTransform starts a fresh transform scope, so the flag is reset to match it.
                transform = false;
                for (int i = start; i < end; ++i)
                {
                    ref PhysicsGxItem item = ref items[i];
                    // The masks join those of the face and edge passes, so any item drawn above
                    // also gets a glow.
                    if (((uint)item.state & 0b00000000_01010101) <= 0 && !(showHidden && ((uint)item.state & 0b00000000_10101010) > 0)) continue;
                    if (item.trans != null) { transform = true; SetTransform(item.trans); }
                    else if (transform) { transform = false; SetTransform(1); }
                    if (item.vFaces != null) Gx.Device.DrawFacets(ref item.partDisplay.dxFaces, item.vFaces, item.partDisplay.strideSize);
                    if (showHidden && item.hFaces != null) Gx.Device.DrawFacets(ref item.partDisplay.dxFaces, item.hFaces, item.partDisplay.strideSize);
                    if (item.vEdges != null) Gx.Device.DrawLines(ref item.partDisplay.dxEdges, item.vEdges, PositionOnly.StrideSize);
                    if (showHidden && item.hEdges != null) Gx.Device.DrawLines(ref item.partDisplay.dxEdges, item.hEdges, PositionOnly.StrideSize);
                    // Curves come from gx.lines at offsets vCurvesSet and hCurvesSet. The buffer
                    // is bound when either count is positive, and hidden curves are drawn only
                    // with showHidden.
                    if (item.vCurvesCnt > 0 || item.hCurvesCnt > 0)
                    {
                        Gx.Device.SetVertexBuffer(0, gx.lines, 0, PositionOnly.StrideSize);
                        Gx.Device.DrawPrimitives(PrimitiveType.LineList, item.vCurvesSet, item.vCurvesCnt);
                        if (showHidden && item.hCurvesCnt > 0) Gx.Device.DrawPrimitives(PrimitiveType.LineList, item.hCurvesSet, item.hCurvesCnt);
                    }
                    if (item.vDisplays != null)
                    {
                        if (enlargement < 0) enlargement = CalculateDatumInflation(PixelSize);
                        foreach (DatumPlaneDisplay display in item.vDisplays)
                        {
                            display.DrawInterior(this, enlargement);
                            DrawOutline(display);
                        }
                    }
                    if (showHidden && item.hDisplays != null)
                    {
                        if (enlargement < 0) enlargement = CalculateDatumInflation(PixelSize);
                        foreach (DatumPlaneDisplay display in item.hDisplays)
                        {
                            display.DrawInterior(this, enlargement);
                            DrawOutline(display);
                        }
                    }
                }
                Gx.Device.EndProgram();
                PopTransform(transform);

                // When debugSectionSurface is set, the mask is copied into a system-memory
                // surface, locked read-only and saved as a PNG file. The bitmap is built on the
                // locked pixels, so it must be saved before Unlock.
                if (debugSectionSurface)
                {
                    var tw = oldTarget.Width; var th = oldTarget.Height;
                    var surf = Gx.Device.CreateOffscreenPlainSurface(tw, th, Gx.Device.ColorFormat);
                    if (surf != null)
                    {
                        Gx.Device.GetRenderTargetData(surface, surf);
                        var rect = surf.Lock(null, LockFlags.ReadOnly);
                        try
                        {
                            if (rect.Pitch != 0)
                            {
                                var map = new Bitmap(tw, th, rect.Pitch, PixelFormat.Format32bppArgb, rect.DataBuffer);
                                map.Save("c:/tmp/000.png", ImageFormat.Png);
                            }
                            surf.Unlock();
                        }
                        finally
                        { rect?.Dispose(); }
                        surf.Dispose();
                    }
                }

                // The outline pass writes into the temporary surface, which is cleared first.
                Gx.Device.SetRenderTarget(0, tmpSurface);
                Gx.Device.Viewport = viewPort;
                Gx.Device.Clear(ClearFlags.Target, 0, 1.0f, 0);

                {
                    // UVs are scaled by the viewport-to-texture ratio so only the viewport part of
                    // a larger texture is sampled. For example, an 800-pixel-wide view in a
                    // 1024-wide texture gives a maximum u of 0.78125.
                    float scaleW = ((float)viewRect.Width / oldTarget.Width);
                    float scaleH = ((float)viewRect.Height / oldTarget.Height);
                    GraphicsBufferTransformedTextured posUV = Gx.Device.DynamicTransformedTextured;
                    Gx.Device.DynamicSmall.Lock(4, posUV);
                    // The -0.5 pixel offset lines pre-transformed Direct3D 9 vertices up with
                    // texel centres. This same four-vertex quad is drawn by every later pass.
                    posUV[0] = new TransformedTextured(-0.5f, -0.5f, 0.0f, 1.0f, 0, 0);
                    posUV[1] = new TransformedTextured(viewRect.Width - 0.5f, -0.5f, 0.0f, 1.0f, scaleW, 0);
                    posUV[2] = new TransformedTextured(-0.5f, viewRect.Height - 0.5f, 0.0f, 1.0f, 0, scaleH);
                    posUV[3] = new TransformedTextured(viewRect.Width - 0.5f, viewRect.Height - 0.5f, 0.0f, 1.0f, scaleW, scaleH);
                    Gx.Device.DynamicSmall.Unlock();

                    // Each entry holds a texel offset in x and y and a weight in z. The weights
                    // are -4 at the centre, 1 at the four direct neighbours and 0 at the
                    // diagonals, summing to zero.
                    Vector4[] offset = new Vector4[9];
                    {
                        float oX = 1f / oldTarget.Width;
                        float oY = 1f / oldTarget.Height;
                        offset[0] = new Vector4(0, 0, -4, 0);
                        offset[1] = new Vector4(-oX, -oY, 0f, 0);
                        offset[2] = new Vector4(0, -oY, 1f, 0);
                        offset[3] = new Vector4(+oX, -oY, 0f, 0);
                        offset[4] = new Vector4(-oX, 0, 1f, 0);
                        offset[5] = new Vector4(+oX, 0, 1f, 0);
                        offset[6] = new Vector4(-oX, +oY, 0f, 0);
                        offset[7] = new Vector4(0, +oY, 1f, 0);
                        offset[8] = new Vector4(+oX, +oY, 0f, 0);
                    }
                    // The outline shader reads the mask texture through these offsets and writes
                    // into tmpSurface.
                    Gx.Device.SetProgram(Device.ShaderOutline1);
                    Gx.Device.SetOutlineMtx(offset);
                    Texture oldTexture = Gx.Device.SetTexture(0, oldTarget);
                    Gx.Device.SetTexScale(new Vector2((float)viewRect.Width / oldTarget.Width, (float)viewRect.Height / oldTarget.Height));
                    Gx.Device.BeginProgram();
                    Gx.Device.SetVertexBuffer(0, Gx.Device.DynamicSmall, 0, TransformedTextured.StrideSize);
                    Gx.Device.DrawPrimitives(PrimitiveType.TriangleStrip, 0, 4);
                    Gx.Device.EndProgram();
                    Gx.Device.SetTexture(0, null);

                    // When debugBlur is set, each blur stage is copied into a system-memory
                    // surface and saved as a PNG. Every dump writes the same file, so only the
                    // last one is kept.
                    if (debugBlur)
                    {
                        int tw2 = oldTarget.Width; int th2 = oldTarget.Height;
                        Surface surf = Gx.Device.CreateOffscreenPlainSurface(tw2, th2, Gx.Device.ColorFormat);
                        if (surf != null)
                        {
                            Gx.Device.GetRenderTargetData(etcSurface, surf);
                            using (var rect = surf.Lock(null, LockFlags.ReadOnly))
                            {
                                if (rect.Pitch != 0)
                                {
                                    var map = new Bitmap(tw2, th2, rect.Pitch, PixelFormat.Format32bppArgb, rect.DataBuffer);
                                    map.Save("c:/tmp/000.png", ImageFormat.Png);
                                }
                                surf.Unlock();
                            }
                            surf.Dispose();
                        }
                    }

                    // The first blur round starts here. surface is cleared and the outline result
                    // in tmpTexture is blurred horizontally, with a step of one texel in x.
                    Gx.Device.SetRenderTarget(0, surface);
                    Gx.Device.Viewport = viewPort;
                    Gx.Device.Clear(ClearFlags.Target, 0, 1.0f, 0);

                    // The first round uses a fixed width of 5. SetBlurMtx receives cnt, which then
                    // goes to both blur passes of the round.
                    int width2 = 5;
                    Vector4[] cnt = new Vector4[blurCnt];
                    Gx.Device.SetProgram(Device.ShaderOutline2);
                    SetBlurMtx(width2, cnt, 2.9f);
                    Gx.Device.SetTexture(0, tmpTexture);
                    Gx.Device.SetBlur1(width2, cnt, new Vector2(1f / tmpTexture.Width, 0));
                    Gx.Device.SetTexScale(new Vector2((float)viewRect.Width / tmpTexture.Width, (float)viewRect.Height / tmpTexture.Height));
                    Gx.Device.BeginProgram();
                    Gx.Device.SetVertexBuffer(0, Gx.Device.DynamicSmall, 0, TransformedTextured.StrideSize);
                    Gx.Device.DrawPrimitives(PrimitiveType.TriangleStrip, 0, 4);
                    Gx.Device.EndProgram();
                    if (debugBlur)
                    {
                        int tw2 = oldTarget.Width; int th2 = oldTarget.Height;
                        Surface surf = Gx.Device.CreateOffscreenPlainSurface(tw2, th2, Gx.Device.ColorFormat);
                        if (surf != null)
                        {
                            Gx.Device.GetRenderTargetData(surface, surf);
                            using (var rect = surf.Lock(null, LockFlags.ReadOnly))
                            {
                                if (rect.Pitch != 0)
                                {
                                    var map = new Bitmap(tw2, th2, rect.Pitch, PixelFormat.Format32bppArgb, rect.DataBuffer);
                                    map.Save("c:/tmp/000.png", ImageFormat.Png);
                                }
                                surf.Unlock();
                            }
                            surf.Dispose();
                        }
                    }

                    // Blending is turned on and the vertical pass draws into the original target,
                    // stepping one texel in y through oldTarget. The face colour material and
                    // alpha 0 with scale 5 shape this fainter, narrower layer.
                    Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
                    Gx.Device.SetRenderTarget(0, prevTarget);
                    Gx.Device.Viewport = viewPort;
                    Gx.Device.SetProgram(Device.ShaderOutline3);
                    Gx.Device.SetBlur2(width2, cnt, new Vector2(0, 1f / oldTarget.Height));
                    Gx.Device.SetTexture(0, oldTarget);
                    Gx.Device.SetTexScale(new Vector2((float)viewRect.Width / oldTarget.Width, (float)viewRect.Height / oldTarget.Height));
                    Gx.Device.SetAlpha(0f);
                    // The alpha scale in effect before this pass is kept and restored at the end.
                    float prevScale = Gx.Device.SetAlphaScale(5f);
                    this.material.Diffuse = (ColorValue)faceColor;
                    Gx.Device.SetMaterial(this.material);
                    Gx.Device.BeginProgram();
                    Gx.Device.SetVertexBuffer(0, Gx.Device.DynamicSmall, 0, TransformedTextured.StrideSize);
                    Gx.Device.DrawPrimitives(PrimitiveType.TriangleStrip, 0, 4);
                    Gx.Device.EndProgram();
                    // The second round starts. tmpTexture has not been drawn to since the outline
                    // pass, so it still holds the outline and is blurred again, this time with the
                    // caller's width.
                    Gx.Device.SetBlendState(Device.BlendStateNoBlendDoWrite);
                    Gx.Device.SetRenderTarget(0, surface);
                    Gx.Device.Viewport = viewPort;
                    Gx.Device.Clear(ClearFlags.Target, 0, 1.0f, 0);
                    width2 = width;
                    Gx.Device.SetProgram(Device.ShaderOutline2);
                    SetBlurMtx(width2, cnt, 2.9f);
                    Gx.Device.SetBlur1(width2, cnt, new Vector2(1f / tmpTexture.Width, 0));
                    Gx.Device.SetTexture(0, tmpTexture);
                    Gx.Device.SetTexScale(new Vector2((float)viewRect.Width / tmpTexture.Width, (float)viewRect.Height / tmpTexture.Height));
                    Gx.Device.BeginProgram();
                    Gx.Device.SetVertexBuffer(0, Gx.Device.DynamicSmall, 0, TransformedTextured.StrideSize);
                    Gx.Device.DrawPrimitives(PrimitiveType.TriangleStrip, 0, 4);
                    Gx.Device.EndProgram();
                    if (debugBlur)
                    {
                        int tw2 = oldTarget.Width; int th2 = oldTarget.Height;
                        Surface surf = Gx.Device.CreateOffscreenPlainSurface(tw2, th2, Gx.Device.ColorFormat);
                        if (surf != null)
                        {
                            Gx.Device.GetRenderTargetData(surface, surf);
                            using (var rect = surf.Lock(null, LockFlags.ReadOnly))
                            {
                                if (rect.Pitch != 0)
                                {
                                    var map = new Bitmap(tw2, th2, rect.Pitch, PixelFormat.Format32bppArgb, rect.DataBuffer);
                                    map.Save("c:/tmp/000.png", ImageFormat.Png);
                                }
                                surf.Unlock();
                            }
                            surf.Dispose();
                        }
                    }
                    // As in the first round, the vertical pass blends into the original target,
                    // here with alpha 1 and scale 6.
                    Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
                    Gx.Device.SetRenderTarget(0, prevTarget);
                    Gx.Device.Viewport = viewPort;
                    Gx.Device.SetProgram(Device.ShaderOutline3);
                    Gx.Device.SetBlur2(width2, cnt, new Vector2(0, 1f / oldTarget.Height));
                    Gx.Device.SetTexture(0, oldTarget);
                    Gx.Device.SetTexScale(new Vector2((float)viewRect.Width / oldTarget.Width, (float)viewRect.Height / oldTarget.Height));
                    Gx.Device.SetAlpha(1f);
                    Gx.Device.SetAlphaScale(6f);
                    this.material.Diffuse = (ColorValue)faceColor;
                    Gx.Device.SetMaterial(this.material);
                    Gx.Device.BeginProgram();
                    Gx.Device.SetVertexBuffer(0, Gx.Device.DynamicSmall, 0, TransformedTextured.StrideSize);
                    Gx.Device.DrawPrimitives(PrimitiveType.TriangleStrip, 0, 4);
                    Gx.Device.EndProgram();
                    // The program, alpha scale, sampler state, texture and depth target saved
                    // earlier are put back here. The blend and depth states are left as the last
                    // passes set them.
                    Gx.Device.SetProgram(vProgram0);
                    Gx.Device.SetAlphaScale(prevScale);
                    Gx.Device.SetSamplerState(0, samplerState0);
                    Gx.Device.SetTexture(0, oldTexture);
                    Gx.Device.SetDepthTarget(prevDepth);
                }
            }
        }
    }
}
