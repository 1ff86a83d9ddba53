/*
 * Draws the on-screen size legend, the thick-shell bodies of a render list, and the spot welds of
 * a root part's render list. The legend bar and its text backdrop are drawn into an offscreen
 * texture, blurred horizontally into a second texture and vertically back, then blended onto the
 * original target as a glow. A sharp bar, its label and, while the mouse is inside, a cursor
 * circle are drawn over that glow. Thick shells share one shader, push a part transform only when
 * the owning part changes, and draw each item in two passes. DrawSizeLegend and DrawThickShells
 * restore the device states they change before returning.
 */
#pragma warning disable 0618
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using OblaLio;
using OblaLio.Geometry;
using DxWrapper;


namespace OblaLio.UserInterface;
public abstract partial class GraphicsScene : ISpinnable, OblaLio.IHasVisualOverrideProvider, OblaLio.IGraphics, OblaLio.IHasCursorRay, UserInterface.ICustomSelection, OblaLio.WpfInterop, OblaLio.INotifyDisposed, IDisposable
{
    #region size legend
    /// <summary>
    /// Draws the legend bar with a blurred glow and, independently, the cursor circle, both sized
    /// by sizeLegendWidth in pixels. The legend geometry and text are rebuilt first when
    /// updateSizeLegend is set, so the position, width and text rectangle read below are current.
    /// </summary>
    private void DrawSizeLegend()
    {
        // With no minimum feature size there is nothing to measure, so neither the bar nor the
        // circle is drawn.
        if (!GraphicsSceneContext.SrModule.MinFeatureSize.HasValue)
            return;

        if (updateSizeLegend)
            UpdateSizeLegend();

        // Hides the legend when its full width exceeds a third of the control, e.g. a Width of 900
        // gives a limit of 300, so any sizeLegendWidth above 150 draws nothing.
        if (sizeLegendWidth * 2 > Width / 3)
            return;

        // The previous blend state and depth-buffer mode are kept here and restored at the end of
        // the method, so callers see the device unchanged.
        int blendState = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
        var depthBuffer = SetDepthBuffer(OblaLio.DepthBuffer.Hidden);

        // The blurred glow bar is drawn only when the label is not shown next to the cursor
        // circle; the circle is handled after this block in either case.
        if (!sizeLegendShowCircleText)
        {
            // Eight vertices form two triangle strips: a bar 2 pixels tall spanning the legend
            // width plus 2 pixels each side, and a fainter quad behind the text rectangle. The
            // -0.5 offsets are the usual Direct3D 9 half-pixel shift for pre-transformed vertices.
            var verts = Gx.Device.DynamicTransformedColored;
            Color color = Color.FromArgb(150, 255, 0, 0);
            int c = color.ToArgb();

            Gx.Device.DynamicSmall.Lock(8, verts);

            verts[0] = new CustomVertex.TransformedColored(sizeLegendX - sizeLegendWidth - 2, sizeLegendY - 2 - 0.5f, 0, 1, c);
            verts[1] = new CustomVertex.TransformedColored(sizeLegendX + sizeLegendWidth + 2, sizeLegendY - 2 - 0.5f, 0, 1, c);
            verts[2] = new CustomVertex.TransformedColored(sizeLegendX - sizeLegendWidth - 2, sizeLegendY - 0.5f, 0, 1, c);
            verts[3] = new CustomVertex.TransformedColored(sizeLegendX + sizeLegendWidth + 2, sizeLegendY - 0.5f, 0, 1, c);

            color = Color.FromArgb(50, 255, 0, 0);
            c = color.ToArgb();

            verts[4] = new CustomVertex.TransformedColored(sizeLegendTextRect.Left - 0.5f - 2, sizeLegendY + 5 - 0.5f, 0, 1, c);
            verts[5] = new CustomVertex.TransformedColored(sizeLegendTextRect.Right - 0.5f + 2, sizeLegendY + 5 - 0.5f, 0, 1, c);
            verts[6] = new CustomVertex.TransformedColored(sizeLegendTextRect.Left - 0.5f - 2, sizeLegendY + sizeLegendTextRect.Height - 1 - 0.5f, 0, 1, c);
            verts[7] = new CustomVertex.TransformedColored(sizeLegendTextRect.Right - 0.5f + 2, sizeLegendY + sizeLegendTextRect.Height - 1 - 0.5f, 0, 1, c);

            Gx.Device.DynamicSmall.Unlock();

            // etcTexture/etcSurface and TmpTexture/TmpSurface are used in ping-pong: source shapes
            // go into the first, the horizontal blur into the second, the vertical blur back into
            // the first.
            Texture tmpTexture = etcTexture;
            Surface tmpSurface = etcSurface;

            Texture tmpTexture2 = TmpTexture;
            Surface tmpSurface2 = TmpSurface;

            // Keeps the current render target so the glow can be composited back onto it after the
            // blur passes.
            Surface oldRenderTarget = Gx.Device.SetRenderTarget(0, tmpSurface);
            Gx.Device.Viewport = viewPort;
            // Clears to transparent black so only the bar and text backdrop contribute to the
            // blur.
            Gx.Device.Clear(ClearFlags.Target, 0, 1.0f, 0);

            EffectHandle oldhdl = Gx.Device.SetProgram(Device.ShaderTransformedColored);
            Gx.Device.BeginProgram();
            Gx.Device.SetVertexBuffer(0, Gx.Device.DynamicSmall, 0, CustomVertex.TransformedColored.StrideSize);
            Gx.Device.DrawPrimitives(PrimitiveType.TriangleStrip, 0, 4);
            Gx.Device.DrawPrimitives(PrimitiveType.TriangleStrip, 4, 4);

            Gx.Device.EndProgram();
            Gx.Device.SetProgram(oldhdl);
            Gx.Device.SetTexture(0, null);

            // The blur quad covers a vertical strip 10 pixels wider on each side than the wider of
            // the bar and the text, so the blur has room to spread without affecting the rest of
            // the view.
            float margin = sizeLegendTextRect.Width > sizeLegendWidth ? sizeLegendTextRect.Width : sizeLegendWidth;
            float left = sizeLegendX - margin - 10;
            float top = 0;
            float right = sizeLegendX + margin + 10;
            float bot = viewRect.Height;

            var verts2 = Gx.Device.DynamicTransformedTextured;

            Gx.Device.DynamicSmall.Lock(4, verts2);
            // Texture coordinates are screen positions divided by the view size; SetTexScale later
            // multiplies them by view size over texture size. For an 800-wide view and a 1024-wide
            // texture, pixel 400 gives 0.5, scaled by 0.78125 to 0.390625, which is 400/1024.
            verts2[0] = new CustomVertex.TransformedTextured(left - 0.5f, top - 0.5f, 0, 1, left / viewRect.Width, top / viewRect.Height);
            verts2[1] = new CustomVertex.TransformedTextured(right - 0.5f, top - 0.5f, 0, 1, right / viewRect.Width, top / viewRect.Height);
            verts2[2] = new CustomVertex.TransformedTextured(left - 0.5f, bot - 0.5f, 0, 1, left / viewRect.Width, bot / viewRect.Height);
            verts2[3] = new CustomVertex.TransformedTextured(right - 0.5f, bot - 0.5f, 0, 1, right / viewRect.Width, bot / viewRect.Height);
            Gx.Device.DynamicSmall.Unlock();

            // debug
            if (debugBlur)
            {
                int width = tmpTexture.Width;
                int height = tmpTexture.Height;
                Surface tmp3 = Gx.Device.CreateOffscreenPlainSurface(width, height, Gx.Device.ColorFormat);
                if (tmp3 != null)
                {
                    Gx.Device.GetRenderTargetData(tmpSurface, tmp3);

                    using (GraphicsBuffer buffer = tmp3.Lock(null, LockFlags.ReadOnly))
                    {
                        if (buffer.Pitch != 0)
                        {
                            Bitmap bitmap = new Bitmap(width, height, buffer.Pitch, System.Drawing.Imaging.PixelFormat.Format32bppPArgb, buffer.DataBuffer);
                            bitmap.Save("c:/tmp/000.png", System.Drawing.Imaging.ImageFormat.Png);
                        }
                        tmp3.Unlock();
                    }
                    tmp3.Dispose();
                }
            }

            // Blending is off during the blur passes so each pass replaces the target's pixels
            // rather than adding to the cleared contents.
            Gx.Device.SetBlendState(Device.BlendStateNoBlendDoWrite);

            Gx.Device.SetRenderTarget(0, tmpSurface2);
            Gx.Device.Viewport = viewPort;
            Gx.Device.Clear(ClearFlags.Target, 0, 1.0f, 0);

            Gx.Device.SetProgram(Device.ShaderBlur);
            // Fills blurCnt blur weights or offsets and feeds them to the horizontal pass, which
            // steps one texel in x (1 / texture width).
            Vector4[] vecs = new Vector4[blurCnt];
            SetBlurMtx(blurCnt, vecs, 3);

            Gx.Device.SetBlur1(blurCnt, vecs, new Vector2(1.0f / tmpTexture.Width, 0));

            // t1 is the texture previously bound to stage 0; it is rebound after the glow is
            // drawn.
            Texture t1 = Gx.Device.SetTexture(0, tmpTexture);

            Gx.Device.SetTexScale(new Vector2(viewRect.Width / (float)tmpTexture.Width, viewRect.Height / (float)tmpTexture.Height));
            Gx.Device.BeginProgram();
            Gx.Device.SetVertexBuffer(0, Gx.Device.DynamicSmall, 0, CustomVertex.TransformedTextured.StrideSize);
            Gx.Device.DrawPrimitives(PrimitiveType.TriangleStrip, 0, 4);
            Gx.Device.SetTexture(0, null);

            if (debugBlur)
            {
                int width = tmpTexture.Width;
                int height = tmpTexture.Height;
                Surface tmp3 = Gx.Device.CreateOffscreenPlainSurface(width, height, Gx.Device.ColorFormat);
                if (tmp3 != null)
                {
                    Gx.Device.GetRenderTargetData(tmpSurface2, tmp3);

                    using (GraphicsBuffer buffer = tmp3.Lock(null, LockFlags.ReadOnly))
                    {
                        if (buffer.Pitch != 0)
                        {
                            Bitmap bitmap = new Bitmap(width, height, buffer.Pitch, System.Drawing.Imaging.PixelFormat.Format32bppPArgb, buffer.DataBuffer);
                            bitmap.Save("c:/tmp/000.png", System.Drawing.Imaging.ImageFormat.Png);
                        }
                        tmp3.Unlock();
                    }
                    tmp3.Dispose();
                }
            }

            // Second pass: reads the horizontally blurred texture and writes a vertical blur back
            // into the first surface, stepping one texel in y. It reuses the blur program started
            // above, which ends only after this draw.
            Gx.Device.SetRenderTarget(0, tmpSurface);
            Gx.Device.Viewport = viewPort;
            Gx.Device.Clear(ClearFlags.Target, 0, 1.0f, 0);

            Gx.Device.SetTexture(0, tmpTexture2);
            Gx.Device.SetTexScale(new Vector2(viewRect.Width / (float)tmpTexture2.Width, viewRect.Height / (float)tmpTexture2.Height));

            Gx.Device.SetBlur2(new Vector2(0, 1.0f / tmpTexture2.Height));

            Gx.Device.DrawPrimitives(PrimitiveType.TriangleStrip, 0, 4);

            // debug
            if (debugBlur)
            {
                int width = tmpTexture.Width;
                int height = tmpTexture.Height;
                Surface tmp3 = Gx.Device.CreateOffscreenPlainSurface(width, height, Gx.Device.ColorFormat);
                if (tmp3 != null)
                {
                    Gx.Device.GetRenderTargetData(tmpSurface, tmp3);

                    using (GraphicsBuffer buffer = tmp3.Lock(null, LockFlags.ReadOnly))
                    {
                        if (buffer.Pitch != 0)
                        {
                            Bitmap bitmap = new Bitmap(width, height, buffer.Pitch, System.Drawing.Imaging.PixelFormat.Format32bppPArgb, buffer.DataBuffer);
                            bitmap.Save("c:/tmp/000.png", System.Drawing.Imaging.ImageFormat.Png);
                        }
                        tmp3.Unlock();
                    }
                    tmp3.Dispose();
                }
            }
            Gx.Device.EndProgram();

            // Composites the blurred result onto the saved render target with the glow shader.
            // Alpha is scaled by 6 to strengthen the glow, and the material is tinted yellow while
            // the pointer is over the legend (hit test not Empty), white otherwise.
            Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
            Gx.Device.SetRenderTarget(0, oldRenderTarget);
            Gx.Device.Viewport = viewPort;

            Gx.Device.SetProgram(Device.ShaderGlow);
            Gx.Device.SetTexture(0, tmpTexture);
            Gx.Device.SetTexScale(new Vector2(viewRect.Width / (float)tmpTexture.Width, viewRect.Height / (float)tmpTexture.Height));
            var scale = Gx.Device.SetAlphaScale(6);
            material.Diffuse = hitTestSizeLegend != SizeLegendDlgHitTest.Empty ? ColorValue.FromArgb(255, 255, 234, 120) : ColorValue.FromArgb(255, 255, 255, 255);
            Gx.Device.SetMaterial(material);
            Gx.Device.BeginProgram();
            Gx.Device.SetVertexBuffer(0, Gx.Device.DynamicSmall, 0, CustomVertex.TransformedTextured.StrideSize);
            Gx.Device.DrawPrimitives(PrimitiveType.TriangleStrip, 0, 4);
            Gx.Device.EndProgram();
            Gx.Device.SetAlphaScale(scale);
            Gx.Device.SetTexture(0, t1);

            // Draws the sharp blue bar over the glow, exactly the legend width and 2 pixels tall,
            // reusing the small dynamic buffer that held the blur quad.
            verts = Gx.Device.DynamicTransformedColored;

            color = Color.FromArgb(180, 0, 0, 255);
            c = color.ToArgb();

            Gx.Device.DynamicSmall.Lock(6, verts);

            verts[0] = new CustomVertex.TransformedColored(sizeLegendX - sizeLegendWidth - 0.5f, sizeLegendY - 2 - 0.5f, 0, 1, c);
            verts[1] = new CustomVertex.TransformedColored(sizeLegendX + sizeLegendWidth - 0.5f, sizeLegendY - 2 - 0.5f, 0, 1, c);
            verts[2] = new CustomVertex.TransformedColored(sizeLegendX - sizeLegendWidth - 0.5f, sizeLegendY - 0.5f, 0, 1, c);
            verts[3] = new CustomVertex.TransformedColored(sizeLegendX + sizeLegendWidth - 0.5f, sizeLegendY - 0.5f, 0, 1, c);

            Gx.Device.DynamicSmall.Unlock();

            Gx.Device.SetProgram(Device.ShaderTransformedColored);
            Gx.Device.BeginProgram();
            Gx.Device.SetVertexBuffer(0, Gx.Device.DynamicSmall, 0, CustomVertex.TransformedColored.StrideSize);
            Gx.Device.DrawPrimitives(PrimitiveType.TriangleStrip, 0, 4);

            Gx.Device.EndProgram();
            Gx.Device.SetProgram(oldhdl);

            // The label uses the same blue as the bar with alpha 200.
            color = Color.FromArgb(200, color);
            DxWrapper.Font arial = Gx.Device.GetFont(Device.Arial9, DpiScale);
            Gx.Device.DrawString(arial, sizeLegendText, sizeLegendTextRect, DrawStringFormat.None, color);
        }

        // The circle follows the cursor, or stays at the press point while any mouse button is
        // held, and is drawn only while the mouse is over the control.
        if (sizeLegendShowCircle && IsMouseIn)
        {
            // dirZ and dirY are both perpendicular to ScreenDirZ and to each other, so the circle
            // they span lies in a plane facing the viewer.
            Direction dirX = ScreenDirZ;
            Direction dirZ = dirX.ArbitraryPerpendicular;
            Direction dirY = Direction.Cross(dirX, dirZ);
            System.Drawing.Point position = IsAnyMouseButtonDown ? DownPoint.Value : this.PointToClient(Cursor.Position);
            // The screen point is unprojected at depth 0.5 to get a world-space centre.
            Point3D ptCenter = new Point3D(position.X, position.Y, 0.5);
            Unproject(ref ptCenter);

            // pixelSize converts the pixel radius to world units, so the circle appears
            // sizeLegendWidth pixels in radius on screen; the polyline samples the full turn in
            // steps of pi/60.
            double dim = sizeLegendWidth * pixelSize;
            Circle circle = new Circle(ptCenter, dirZ, dirY, dim);
            Point3D[] line = circle.GetPolyline(new Interval(0, 2 * Math.PI), new PolylineAccuracy(Math.PI / 60, 10, 10));

            Point3D pt1 = Point3D.Origin;
            Point3D pt2 = Point3D.Origin;
            if (sizeLegendShowCircleText)
            {
                // Leader line along the 45-degree diagonal, from just outside the circle to the
                // label corner. With sizeLegendWidth 50, pt2 is at offset (36, 36), about 50.9
                // pixels from the centre, and pt1 at (51, 51).
                pt1 = new Point3D(position.X + sizeLegendWidth + 1, position.Y + sizeLegendWidth + 1, 0.5);
                Unproject(ref pt1);
                pt2 = new Point3D(position.X + sizeLegendWidth * 0.72, position.Y + sizeLegendWidth * 0.72, 0.5);
                Unproject(ref pt2);
            }

            // The circle and leader are each drawn twice, the wider white stroke under the
            // narrower blue one, giving a light outline around a blue line.
            Gx.Device.BeginThickLine(false, false, false);
            Gx.Device.DrawThickPolyLine(line, -4, Color.FromArgb(60, Color.White));
            Gx.Device.DrawThickPolyLine(line, -2, Color.FromArgb(50, Color.Blue));
            if (sizeLegendShowCircleText)
            {
                Gx.Device.DrawThickLine(pt1, pt2, -4, Color.FromArgb(80, Color.White));
                Gx.Device.DrawThickLine(pt1, pt2, -2, Color.FromArgb(50, Color.Blue));
            }
            Gx.Device.EndThickLine();

            if (sizeLegendShowCircleText)
            {
                DxWrapper.Font arial = Gx.Device.GetFont(Device.Arial9, DpiScale);
                Rectangle dst = sizeLegendTextRect;
                // The label's top-left corner is placed 3 pixels right of and level with the
                // leader line's end, keeping the text rectangle's size.
                dst.Location = new System.Drawing.Point(position.X + (int)sizeLegendWidth + 3, position.Y + (int)sizeLegendWidth);
                Gx.Device.DrawString(arial, sizeLegendText, dst, DrawStringFormat.None, Color.FromArgb(150, Color.Blue));
            }
        }

        // Restores the depth mode and blend state saved at the start; the early returns above
        // occur before either is changed.
        SetDepthBuffer(depthBuffer);
        Gx.Device.SetBlendState(blendState);
    }
    #endregion size legend

    #region draw thick shell
    /// <summary>
    /// Draws every visible thick-shell item of the render list with a single shader program chosen
    /// up front. Depth, blend and render state, bodyAlpha and the program are saved first and
    /// restored at the end.
    /// </summary>
    internal void DrawThickShells(RenderList renderList)
    {
        int oldDepthState = Gx.Device.DepthState;
        int oldBlendState = Gx.Device.BlendState;
        // Outside cross-section mode, blending is enabled except on the low-settings technique,
        // and DepthState2 is used.
        if (!drawCrossSection)
        {
            if (Device.TechniqueInternal != Technique.LowSettings)
            {
                Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
            }
            Gx.Device.SetDepthState(Device.DepthState2);
        }
        int oldRenderState = Gx.Device.RenderState;
        int oldBodyAlpha = bodyAlpha;
        // In cross-section mode with the full body shown, bodyAlpha is lowered to 180 when the
        // section is deferred and 80 otherwise, so the body is drawn translucent around the
        // section; it is restored to its old value at the end.
        if (drawCrossSection)
        {
            if (drawFullBody)
            {
                if (HostWindow.DeferSection)
                {
                    bodyAlpha = 180;
                }
                else
                {
                    bodyAlpha = 80;
                }
            }
        }
        else
        {
            Gx.Device.SetDepthState(Device.DepthState2);
        }

        EffectHandle oldhdl;
        // Non-shader techniques use the point shaders and shader techniques the Phong body
        // shaders. Each has clipping and clip-view variants; cross-section with clipping uses the
        // flat clip shader.
        if (Device.TechniqueInternal != Technique.Shader)
        {
            if (isClipping)
            {
                oldhdl = HostWindow.IsClipViewSet ? Device.ShaderSetPointClipClipView : Device.ShaderSetPointClip;
            }
            else
            {
                oldhdl = HostWindow.IsClipViewSet ? Device.ShaderSetPointClipView : Device.ShaderSetPoint;
            }
        }
        else
        {
            if (isClipping)
            {
                oldhdl = drawCrossSection ? Device.ShaderBodyFlatClip :
                    HostWindow.IsClipViewSet ? Device.ShaderBodyPhongClipClipView : Device.ShaderBodyPhongClip;
            }
            else
            {
                oldhdl = HostWindow.IsClipViewSet ? Device.ShaderBodyPhongClipView : Device.ShaderBodyPhong;
            }
        }
        // SetProgram returns the previously active program, which replaces the chosen handle so it
        // can be restored after EndProgram.
        oldhdl = Gx.Device.SetProgram(oldhdl);

        Gx.Device.BeginProgram();

        int cnt = renderList.visibleThickShellCnt;
        RenderPartItem curItem = null;
        bool layoutSet = false;
        // Consecutive items of the same part share one transform push. For items A, A, B, A's
        // transform is pushed once for two draws, then popped before B's is pushed. Parts whose
        // transform is identity push nothing, which is why layoutSet tracks whether a pop is owed.
        for (int i = 0; i < cnt; i++)
        {
            RenderThickShellItem item = renderList.visibleThickShellItems[i];
            if (curItem != item.item)
            {
                if (layoutSet)
                    PopTransform();
                curItem = item.item;
                layoutSet = !curItem.TransformIsIdentity;
                if (layoutSet)
                {
                    PushTransform();
                    SetTransform(curItem.Transform);
                }
            }

            DrawThickShellFaces(item);
        }

        Gx.Device.EndProgram();
        Gx.Device.SetProgram(oldhdl);

        // Pops the transform still pushed for the last part, if any.
        if (layoutSet)
            PopTransform();

        bodyAlpha = oldBodyAlpha;
        Gx.Device.SetRenderState(oldRenderState);
        Gx.Device.SetBlendState(oldBlendState);
        Gx.Device.SetDepthState(oldDepthState);
    }

    /// <summary>
    /// Draws one item in two passes, or skips it when faceting cannot be produced. Graphics are
    /// ensured after faceting because they are built from it.
    /// </summary>
    private void DrawThickShellFaces(RenderThickShellItem item)
    {
        if (!item.display.EnsureFaceting())
            return;

        item.display.EnsureGraphics();

        // Cross-section mode: a first pass with colour writes off runs the clearZ branch, then the
        // faces are drawn culling the winding that matches the part's mirroring, since a mirrored
        // transform flips triangle winding.
        if (drawCrossSection)
        {
            int oldBlendState = Gx.Device.SetBlendState(Device.BlendStateNoBlendNoWrite);
            DrawThickShellFaces(item, true);
            Gx.Device.SetBlendState(oldBlendState);

            int renderState = item.item.isMirrored ?
                                Device.RenderStateBias0Slope0Cullcw :
                                Device.RenderStateBias0Slope0Cullccw;
            Gx.Device.SetRenderState(renderState);
            DrawThickShellFaces(item, false);
        }
        else
        {
            Gx.Device.SetRenderState(Device.RenderStateBias0Slope0Cullccw);
            DrawThickShellFaces(item, false);

            Gx.Device.SetRenderState(Device.RenderStateBias0Slope0Cullcw);
            DrawThickShellFaces(item, false);
        }
    }

    // 实际绘制本体图形
    private void DrawThickShellFaces(RenderThickShellItem item, bool clearZ)
    {
        // A pending display transform is applied on top of the part's transform for this draw only
        // and popped afterwards.
        if (item.display.isTransformPending)
        {
            PushTransform();
            AddTransform(item.display.pendingTransform);
        }

        // The clearZ pass draws the body box with DepthState4 and a slope bias of 10, using the
        // mirrored or unmirrored cull mode. It then returns to the default render state before the
        // faces are drawn.
        if (clearZ)
        {
            int oldDepthState = Gx.Device.SetDepthState(Device.DepthState4);
            int renderState = item.item.isMirrored ? Device.RenderStateBias0Slope10Cullcw : Device.RenderStateBias0Slope10Cullccw;
            Gx.Device.SetRenderState(renderState);
            item.display.DrawBodyBox();
            Gx.Device.SetDepthState(oldDepthState);
            Gx.Device.SetRenderState(Device.RenderStateDefault);
        }
        else
        {
            // Normal pass: the body material takes the item's colour and alpha through
            // UpdateBodyColor with a matte finish, and is applied to the device before the faces
            // are drawn.
            int alpha = item.bodyColor.A;
            Color color = UpdateBodyColor(item.bodyColor, alpha);
            SetBodyMaterial(color, FinishStyle.Matte, alpha);
            Gx.Device.SetMaterial(material);
        }

        item.display.DrawFaces();

        if (item.display.isTransformPending)
            PopTransform();
    }
    #endregion draw thick shell

    #region spot weld
    /// <summary>
    /// Builds the render list for the root part under the given path and transform, then draws the
    /// spot welds of each part the list marks as having them.
    /// </summary>
    protected void RenderRootPartSpotWelds(IAbstractView iView, IComponent[] basePath, IPart rootPart, OblaLio.Geometry.Matrix trans)
    {
        RenderList items = iView.GetRenderList(new RenderListBuildData(iView, rootPart, basePath, trans, HostWindow));

        for (int i = 0; i < items.spotWeldCnt; i++)
        {
            RenderPartItem item = items.spotWeldItems[i];
            DrawPartSpotWelds(iView, item);
        }
    }

    /// <summary>
    /// Parts without spot welds are skipped. A non-identity part transform is pushed for the draw,
    /// and the finally block pops it even if drawing throws, keeping the transform stack balanced.
    /// </summary>
    private void DrawPartSpotWelds(IAbstractView iView, RenderPartItem item)
    {
        if (item.spotWelds != null)
        {
            bool layoutSet = false;
            if (!item.TransformIsIdentity)
            {
                layoutSet = true;
                PushTransform();
                AddTransform(item.Transform);
            }

            try
            {
                DrawTransformedPartSpotWelds(iView, item);
            }
            finally
            {
                if (layoutSet)
                    PopTransform();
            }
        }
    }

    /// <summary>
    /// Each weld item is drawn only if it and its spot weld exist, the weld is not deleted and the
    /// item is visible. The weld is resolved to the occurrence matching this part's path, and that
    /// occurrence must have valid geometry. The inverse of the part transform is passed along with
    /// the resolved geometry.
    /// </summary>
    private void DrawTransformedPartSpotWelds(IAbstractView iView, RenderPartItem item)
    {
        IList<IComponent> path = item.path;
        foreach (RenderSpotWeldItem renderItem in item.spotWelds)
        {
            if (renderItem != null)
            {
                var spotWeld = renderItem.SpotWeld;
                if (spotWeld != null && !spotWeld.IsDeleted && renderItem.IsVisible)
                {
                    var curSpotWeld = OblaLio.Occurrence.GetEquivalentOccurrence(path, spotWeld);
                    if (curSpotWeld != null && curSpotWeld.Geometry != null && curSpotWeld.Geometry.IsValid)
                    {
                        DrawSpotWeldGeometry(spotWeld.Context, curSpotWeld.Geometry, false, renderItem.PointVisibility, SelectionStyle.None, null, true, item.Transform.Inverse);
                    }
                }
            }
        }
    }
    #endregion spot weld
}
