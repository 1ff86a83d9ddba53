/*
 * Computes and draws an on-screen scale bar (zoom legend), a cursor-following measuring circle, a
 * periscope cutout effect and the scene-graph passes for the host window and its implicit custom
 * objects. UpdateZoomLegend turns the current pixelSize and unit settings into a rounded length, a
 * label and a bar position. DrawZoomLegend reads those fields, recomputing them first when
 * updateZoomLegend is set, and draws a blurred glow, a solid bar and the label. All drawing
 * methods save device blend, depth, program and texture state on entry and restore it before
 * returning.
 */
using System;
using System.Runtime.CompilerServices;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using DxWrapper;
using OblaLio.Geometry;
using OblaLio.Numeric;
using Color = System.Drawing.Color;
using Surface = DxWrapper.Surface;
using Font = DxWrapper.Font;

namespace OblaLio.UserInterface
{
    public abstract partial class GraphicsScene : ISpinnable, IHasVisualOverrideProvider, IGraphics, IHasCursorRay, ICustomSelection, WpfInterop, INotifyDisposed, IDisposable
    {
        #region private methods

        /// <summary>
        /// Builds the legend from the world length covered by 80 DPI-scaled pixels, rounded down to
        /// a single leading digit times a power of ten, so labels read like 2, 50 or 300 in the
        /// chosen unit. It writes zoomLegendText, zoomLegendWidth (half the bar length in pixels,
        /// since drawing spans X minus to X plus this value), zoomLegendX/Y and zoomLegendTextRect.
        /// </summary>
        private void UpdateZoomLegend()
        {
            IUnits units = ((IHasUnits)((IHasRootContext)HostWindow).RootContext).Units;
            // Target bar length in pixels before rounding; it grows with DpiScale so the legend
            // keeps a similar physical size on high-DPI screens.
            double width = 80 * DpiScale;
            if (units.IsMetric)
            {
                // Example: width 80 and pixelSize 0.37 give size 29.6 and base10 1, so width
                // becomes 10, the rounded size becomes floor(2.96) = 2, and the bar finally spans
                // 20 units.
                double size = width * pixelSize;
                double base10 = Math.Floor(Math.Log10(size));
                width = Math.Pow(10, base10);
                // scaleCnt offsets the decimal exponent into an index into zoomLegendFormatMetric;
                // the small length scale setting shifts that index down by 3.
                int scaleCnt = 9;
                if (units.IsLengthScaleSmall)
                {
                    scaleCnt = 6;
                }
                // In the example scale is 9 + 1 = 10, so entry 10 of the table supplies the
                // divisor and suffix.
                int scale = scaleCnt + (int)base10;
                size = Math.Floor(size / width);
                double div;
                string suffix;
                // Indexes above 14 reuse entry 14's suffix and build a divisor from the exponent,
                // so the table is only read at indexes 0 through 14.
                if (scale > 14)
                {
                    div = Math.Pow(10, base10 + scaleCnt - 12);
                    suffix = zoomLegendFormatMetric[14].suffix;
                }
                else if (scale < 0)
                {
                    // Below index 0 the divisor is 10 to the power scale, and entry 0's suffix is
                    // used.
                    div = Math.Pow(10, base10 + scaleCnt);
                    suffix = zoomLegendFormatMetric[0].suffix;
                }
                else
                {
                    div = zoomLegendFormatMetric[scale].div;
                    suffix = zoomLegendFormatMetric[scale].suffix;
                }
                // The label is the single leading digit times the unit divisor, formatted with
                // default double formatting.
                zoomLegendText = $"{size * div}{suffix}";
                // Converts the leading digit back to the full rounded length, 2 times 10 = 20 in
                // the example.
                size *= width;
                // Length divided by pixelSize gives the bar length in pixels and halving gives the
                // half-width, 20 / 0.37 / 2 ≈ 27.0 in the example.
                zoomLegendWidth = (float)(size / pixelSize / 2);
            }
            else
            {
                int scaleCnt = 9;
                // scale is the multiplier into the unit that the 12 and 5280 thresholds below
                // compare against; it is divided alongside size at each step so that size / scale
                // still gives the original world length.
                double scale = 39.37014694041202;
                double size = width * pixelSize * scale;
                // Each threshold crossing moves size to the next larger unit and raises scaleCnt,
                // so the formatting index jumps to that unit's block of entries in
                // zoomLegendFormatImperial.
                if (size > 12) // past 12 inches
                {
                    size /= 12;
                    scale /= 12;
                    scaleCnt = 11;
                    if (size > 5280) // past 5280 feet
                    {
                        size /= 5280;
                        scale /= 5280;
                        scaleCnt = 15;
                    }
                }
                // Example: if size is 31.5 it exceeds 12, becomes 2.625 with scaleCnt 11, base10
                // is 0, scale2 is 11 and the rounded size is 2.
                double base10 = Math.Floor(Math.Log10(size));
                int scale2 = scaleCnt + (int)base10;
                width = Math.Pow(10, base10);
                size = Math.Floor(size / width);
                size *= width;
                double div;
                string suffix;
                // Indexes above 15 are clamped to entry 15, so zoomLegendFormatImperial is only
                // read at indexes 0 through 15.
                if (scale2 > 15)
                {
                    div = zoomLegendFormatImperial[15].div;
                    suffix = zoomLegendFormatImperial[15].suffix;
                }
                else if (scale2 < 0)
                {
                    div = Math.Pow(10, base10 + scaleCnt);
                    suffix = zoomLegendFormatImperial[0].suffix;
                }
                else
                {
                    div = zoomLegendFormatImperial[scale2].div;
                    suffix = zoomLegendFormatImperial[scale2].suffix;
                }
                // In the millimeter-centimeter length mode the divisor picked above is replaced: a
                // divisor of 100 becomes 1 and any other becomes 0.001.
                if (units.LengthProperties.Type == LengthType.MillimeterCentimeter)
                {
                    if (div == 100)
                    {
                        div = 1;
                    }
                    else
                    {
                        div = 0.001;
                    }
                }
                double scaledSize = size * div;
                string ft = "G";
                // For sizes below 1 a fixed-point format shows enough decimals for the leading
                // digit, for example base10 -2 with div 1 gives F2, and with div 0.001 gives F5.
                if (base10 < 0)
                {
                    ft = $"F{-base10 - Math.Log10(div)}";
                }
                zoomLegendText = $"{scaledSize.ToString(ft)}{suffix}";
                // Unlike the metric branch, size / scale converts back to world length before
                // dividing by pixelSize; 0.5 is then added to the half-width.
                zoomLegendWidth = (float)(size / pixelSize / scale / 2 + 0.5);
            }

            // The vertical snap bits choose top or bottom edge; without a snap a positive
            // zoomLegendStartY places the bar at that fraction of the height, and otherwise
            // zoomLegendY keeps its previous value.
            SnapZoomLegend snap = snapZoomLegend & SnapZoomLegend.VerticalMask;
            if (snap == SnapZoomLegend.Top)
            {
                zoomLegendY = ZoomLegendTop;
            }
            else if (snap == SnapZoomLegend.Bottom)
            {
                zoomLegendY = Height - ZoomLegendBottom;
            }
            else if (zoomLegendStartY > 0)
            {
                zoomLegendY = Height * zoomLegendStartY;
            }
            // Clamps Y between ZoomLegendTop and Height minus ZoomLegendBottom; with else-if the
            // top bound wins if the two cross.
            if (zoomLegendY < ZoomLegendTop)
            {
                zoomLegendY = ZoomLegendTop;
            }
            else if (zoomLegendY > Height - ZoomLegendBottom)
            {
                zoomLegendY = Height - ZoomLegendBottom;
            }

            // Horizontal snapping allows left, right, and the quarter and three-quarter points of
            // the width; otherwise a positive zoomLegendStartX is a fraction of the width.
            snap = snapZoomLegend & SnapZoomLegend.HorizontalMask;
            if (snap == SnapZoomLegend.Left)
            {
                zoomLegendX = ZoomLegendLeft;
            }
            else if (snap == (SnapZoomLegend.HorizontalQuarter | SnapZoomLegend.Left))
            {
                zoomLegendX = Width / 4;
            }
            else if (snap == (SnapZoomLegend.HorizontalQuarter | SnapZoomLegend.Right))
            {
                zoomLegendX = Width / 4 * 3;
            }
            else if (snap == SnapZoomLegend.Right)
            {
                zoomLegendX = Width - ZoomLegendRight;
            }
            else if (zoomLegendStartX > 0)
            {
                zoomLegendX = Width * zoomLegendStartX;
            }
            // These are two separate tests, so when the bounds cross the right bound is applied
            // last and wins.
            if (zoomLegendX < ZoomLegendLeft)
            {
                zoomLegendX = ZoomLegendLeft;
            }
            if (zoomLegendX > Width - ZoomLegendRight)
            {
                zoomLegendX = Width - ZoomLegendRight;
            }

            Font aa = Gx.Device.GetFont(Device.Arial9, DpiScale);
            DrawStringFormat df = 0;
            // The label is measured with the same DPI-scaled Arial9 font that DrawZoomLegend draws
            // it with, so the background box and the text match.
            zoomLegendTextRect = Gx.Device.MeasureString(aa, zoomLegendText, df);
            // Centers the label horizontally under the bar and puts its top one pixel below
            // zoomLegendY.
            zoomLegendTextRect.Location = new System.Drawing.Point((int)zoomLegendX - zoomLegendTextRect.Width / 2, (int)zoomLegendY + 1);
            // Clearing the flag makes DrawZoomLegend skip recomputation until something sets it
            // again.
            updateZoomLegend = false;
        }

        /// <summary>
        /// When the circle label is off, draws the bar in three steps: red shapes rendered
        /// offscreen into etcSurface, blurred horizontally into TmpSurface and vertically back into
        /// etcSurface, and composited with the glow shader; the solid blue bar and label go on top.
        /// The measuring circle is drawn afterwards when enabled and the mouse is in the view.
        /// </summary>
        private void DrawZoomLegend()
        {
            if (updateZoomLegend)
            {
                UpdateZoomLegend();
            }

            // The previous blend state and depth buffer are restored at the end of the method,
            // after both the legend and circle paths.
            int blendState = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
            DepthBuffer saveDepthBuffer = SetDepthBuffer(DepthBuffer.DepthOff);

            // draw background rectangles
            if (!zoomLegendShowCircleText)
            {
                GraphicsBufferTransformedColored buf = Gx.Device.DynamicTransformedColored;
                Color color = Color.FromArgb(150, 0xFF, 0x00, 0x00);

                int argb = color.ToArgb();
                // Two four-vertex strips: a 2-pixel-tall bar just above zoomLegendY, extended 2
                // pixels on each side, and a fainter box behind the label; the 0.5 offsets shift
                // vertices by half a pixel for transformed-vertex rasterization.
                Gx.Device.DynamicSmall.Lock(8, buf);
                buf[0] = new CustomVertex.TransformedColored(zoomLegendX - zoomLegendWidth - 2, zoomLegendY - 2 - 0.5f, 0, 1, argb);
                buf[1] = new CustomVertex.TransformedColored(zoomLegendX + zoomLegendWidth + 2, zoomLegendY - 2 - 0.5f, 0, 1, argb);
                buf[2] = new CustomVertex.TransformedColored(zoomLegendX - zoomLegendWidth - 2, zoomLegendY - 0.5f, 0, 1, argb);
                buf[3] = new CustomVertex.TransformedColored(zoomLegendX + zoomLegendWidth + 2, zoomLegendY - 0.5f, 0, 1, argb);

                color = Color.FromArgb(50, 0xFF, 0x00, 0x00);
                argb = color.ToArgb();
                buf[4] = new CustomVertex.TransformedColored(zoomLegendTextRect.Left - 0.5f - 2, zoomLegendY + 5 - 0.5f, 0, 1, argb);
                buf[5] = new CustomVertex.TransformedColored(zoomLegendTextRect.Right - 0.5f + 2, zoomLegendY + 5 - 0.5f, 0, 1, argb);
                buf[6] = new CustomVertex.TransformedColored(zoomLegendTextRect.Left - 0.5f - 2, zoomLegendY + zoomLegendTextRect.Height - 1 - 0.5f, 0, 1, argb);
                buf[7] = new CustomVertex.TransformedColored(zoomLegendTextRect.Right - 0.5f + 2, zoomLegendY + zoomLegendTextRect.Height - 1 - 0.5f, 0, 1, argb);

                Gx.Device.DynamicSmall.Unlock();
                Texture tex = etcTexture;
                DxWrapper.Surface surf = etcSurface;
                Texture tex2 = TmpTexture;
                DxWrapper.Surface surf2 = TmpSurface;
                // The shapes are drawn into etcSurface, and the previous target is kept in
                // oldSurface for the final composite.
                DxWrapper.Surface oldSurface = Gx.Device.SetRenderTarget(0, surf);
                Gx.Device.Viewport = viewPort;
                // Clearing to color 0 leaves a transparent black background, so only the red
                // shapes contribute to the blur and glow.
                Gx.Device.Clear(ClearFlags.Target, 0, 1, 0);
                EffectHandle oldProgram = Gx.Device.SetProgram(Device.ShaderTransformedColored);
                Gx.Device.BeginProgram();
                Gx.Device.SetVertexBuffer(0, Gx.Device.DynamicSmall, 0, CustomVertex.TransformedColored.StrideSize);
                // The bar strip starts at vertex 0 and the label box at vertex 4 of the same
                // locked buffer.
                Gx.Device.DrawPrimitives(PrimitiveType.TriangeStrip, 0, 4);
                Gx.Device.DrawPrimitives(PrimitiveType.TriangeStrip, 4, 4);
                Gx.Device.EndProgram();
                Gx.Device.SetProgram(oldProgram);
                Gx.Device.SetTexture(0, null);

                // The quad for the blur and glow passes is a full-height band 10 pixels wider than
                // the bar on each side, enough to hold the blurred spill; its texture coordinates
                // are screen positions divided by the view size.
                float x1 = zoomLegendX - zoomLegendWidth - 10;
                float y1 = 0;
                float x2 = zoomLegendX + zoomLegendWidth + 10;
                float y2 = viewRect.Height;

                GraphicsBufferTransformedTextured buf2 = Gx.Device.DynamicTransformedTextured;
                Gx.Device.DynamicSmall.Lock(4, buf2);
                buf2[0] = new CustomVertex.TransformedTextured(x1 - 0.5f, y1 - 0.5f, 0, 1, x1 / viewRect.Width, y1 / viewRect.Height);
                buf2[1] = new CustomVertex.TransformedTextured(x2 - 0.5f, y1 - 0.5f, 0, 1, x2 / viewRect.Width, y1 / viewRect.Height);
                buf2[2] = new CustomVertex.TransformedTextured(x1 - 0.5f, y2 - 0.5f, 0, 1, x1 / viewRect.Width, y2 / viewRect.Height);
                buf2[3] = new CustomVertex.TransformedTextured(x2 - 0.5f, y2 - 0.5f, 0, 1, x2 / viewRect.Width, y2 / viewRect.Height);

                // DynamicSmall keeps this quad for the horizontal blur, vertical blur and glow
                // draws below; it is only relocked for the solid bar after the glow.
                Gx.Device.DynamicSmall.Unlock();

                // With debugBlur set, each blur stage copies the render target into a
                // system-memory surface and saves it as a PNG, as 32-bit premultiplied ARGB with
                // the locked pitch.
                if (debugBlur)
                {
                    int width = tex.Width;
                    int height = tex.Height;
                    Surface sysSurface = Gx.Device.CreateOffscreenPlainSurface(width, height, Gx.Device.ColorFormat);
                    if (sysSurface != null)
                    {
                        Gx.Device.GetRenderTargetData(surf, sysSurface);
                        GraphicsBuffer buf3 = sysSurface.Lock(null, LockFlags.ReadOnly);
                        try
                        {
                            if (buf3.Pitch != 0)
                            {
                                Bitmap bitmap = new Bitmap(width, height, buf3.Pitch, System.Drawing.Imaging.PixelFormat.Format32bppPArgb, buf3.DataBuffer);
                                bitmap.Save("c:/tmp/000.png", System.Drawing.Imaging.ImageFormat.Png);
                            }
                            sysSurface.Unlock();
                        }
                        finally
                        {
                            buf3?.Dispose();
                        }
                        sysSurface.Dispose();
                    }
                }

                Vector4[] kCoords;
                Texture oldTexture;

                // No-blend writes make each blur pass replace the target contents instead of
                // adding to them.
                Gx.Device.SetBlendState(Device.BlendStateNoBlendDoWrite);
                Gx.Device.SetRenderTarget(0, surf2);
                Gx.Device.Viewport = viewPort;
                Gx.Device.Clear(ClearFlags.Target, 0, 1, 0);
                Gx.Device.SetProgram(Device.ShaderBlur);
                // SetBlurMtx fills blurCnt kernel entries, which SetBlur1 passes with a step of
                // one texel along X.
                kCoords = new Vector4[blurCnt];
                SetBlurMtx(blurCnt, kCoords, 3);
                Gx.Device.SetBlur1(blurCnt, kCoords, new Vector2(1f / tex.Width, 0));
                oldTexture = Gx.Device.SetTexture(0, tex);
                // The texture can be larger than the view, so the view-to-texture size ratio is
                // passed along with texture coordinates that run from 0 to 1 across the view.
                Gx.Device.SetTexScale(new Vector2((float)viewRect.Width / tex.Width, (float)viewRect.Height / tex.Height));
                Gx.Device.BeginProgram();
                Gx.Device.SetVertexBuffer(0, Gx.Device.DynamicSmall, 0, CustomVertex.TransformedTextured.StrideSize);
                Gx.Device.DrawPrimitives(PrimitiveType.TriangeStrip, 0, 4);
                Gx.Device.SetTexture(0, null);

                if (debugBlur)
                {
                    int width = tex.Width;
                    int height = tex.Height;
                    Surface sysSurface = Gx.Device.CreateOffscreenPlainSurface(width, height, Gx.Device.ColorFormat);
                    if (sysSurface != null)
                    {
                        Gx.Device.GetRenderTargetData(surf2, sysSurface);
                        using (GraphicsBuffer buf3 = sysSurface.Lock(null, LockFlags.ReadOnly))
                        {
                            if (buf3.Pitch != 0)
                            {
                                Bitmap bitmap = new Bitmap(width, height, buf3.Pitch, PixelFormat.Format32bppPArgb, buf3.DataBuffer);
                                bitmap.Save("c:/tmp/000.png", ImageFormat.Png);
                            }
                            sysSurface.Unlock();
                        }
                        sysSurface.Dispose();
                    }
                }

                // The second pass reads TmpTexture and writes back into etcSurface, with a step of
                // one texel along Y, so etcTexture ends up blurred on both axes.
                Gx.Device.SetRenderTarget(0, surf);
                Gx.Device.Viewport = viewPort;
                Gx.Device.Clear(ClearFlags.Target, 0, 1, 0);
                Gx.Device.SetBlur2(new Vector2(0, 1f / tex2.Height));
                Gx.Device.SetTexture(0, tex2);
                Gx.Device.SetTexScale(new Vector2((float)viewRect.Width / tex2.Width, (float)viewRect.Height / tex2.Height));
                Gx.Device.DrawPrimitives(PrimitiveType.TriangeStrip, 0, 4);

                if (debugBlur)
                {
                    int width = tex.Width;
                    int height = tex.Height;
                    Surface sysSurface = Gx.Device.CreateOffscreenPlainSurface(width, height, Gx.Device.ColorFormat);
                    if (sysSurface != null)
                    {
                        Gx.Device.GetRenderTargetData(surf, sysSurface);
                        using (GraphicsBuffer buf3 = sysSurface.Lock(null, LockFlags.ReadOnly))
                        {
                            if (buf3.Pitch != 0)
                            {
                                Bitmap bitmap = new Bitmap(width, height, buf3.Pitch, PixelFormat.Format32bppPArgb, buf3.DataBuffer);
                                bitmap.Save("c:/tmp/000.png", ImageFormat.Png);
                            }
                            sysSurface.Unlock();
                        }
                        sysSurface.Dispose();
                    }
                }

                // A single BeginProgram/EndProgram pair spans both blur draws, which both use the
                // blur program.
                Gx.Device.EndProgram();

                Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
                Gx.Device.SetRenderTarget(0, oldSurface);
                Gx.Device.Viewport = viewPort;

                // The glow pass blends the blurred etcTexture onto the original target using the
                // same band quad.
                Gx.Device.SetProgram(Device.ShaderGlow);

                Gx.Device.SetTexture(0, tex);
                Gx.Device.SetTexScale(new Vector2((float)viewRect.Width / tex.Width, (float)viewRect.Height / tex.Height));
                // The alpha scale is raised to 6 for the glow draw and restored right after it.
                float oldAlphaScale = Gx.Device.SetAlphaScale(6);
                // The glow is tinted yellow while hitTestZoomLegend reports any hit, and white
                // otherwise.
                material.Diffuse = hitTestZoomLegend != ZoomLegendDlgHitTest.None ? ColorValue.FromArgb(255, 255, 234, 120) : ColorValue.FromArgb(255, 255, 255, 255);
                Gx.Device.SetMaterial(material);
                Gx.Device.BeginProgram();
                Gx.Device.SetVertexBuffer(0, Gx.Device.DynamicSmall, 0, CustomVertex.TransformedTextured.StrideSize);
                Gx.Device.DrawPrimitives(PrimitiveType.TriangeStrip, 0, 4);

                Gx.Device.EndProgram();
                Gx.Device.SetAlphaScale(oldAlphaScale);
                Gx.Device.SetTexture(0, oldTexture);

                // Relocks DynamicSmall for the solid bar, the same 2-pixel strip as the first red
                // shape but without the 2-pixel side extensions.
                buf = Gx.Device.DynamicTransformedColored;
                color = Color.FromArgb(180, 0x00, 0x00, 0xFF);
                argb = color.ToArgb();
                Gx.Device.DynamicSmall.Lock(6, buf);
                buf[0] = new CustomVertex.TransformedColored(zoomLegendX - zoomLegendWidth - 0.5f, zoomLegendY - 2 - 0.5f, 0, 1, argb);
                buf[1] = new CustomVertex.TransformedColored(zoomLegendX + zoomLegendWidth - 0.5f, zoomLegendY - 2 - 0.5f, 0, 1, argb);
                buf[2] = new CustomVertex.TransformedColored(zoomLegendX - zoomLegendWidth - 0.5f, zoomLegendY - 0.5f, 0, 1, argb);
                buf[3] = new CustomVertex.TransformedColored(zoomLegendX + zoomLegendWidth - 0.5f, zoomLegendY - 0.5f, 0, 1, argb);
                Gx.Device.DynamicSmall.Unlock();
                Gx.Device.SetProgram(Device.ShaderTransformedColored);
                Gx.Device.BeginProgram();
                Gx.Device.SetVertexBuffer(0, Gx.Device.DynamicSmall, 0, CustomVertex.TransformedColored.StrideSize);
                Gx.Device.DrawPrimitives(PrimitiveType.TriangeStrip, 0, 4);
                Gx.Device.EndProgram();
                Gx.Device.SetProgram(oldProgram);

                // Keeps the blue of the bar and sets alpha 200 for the label text.
                color = Color.FromArgb(200, color);
                Font font = Gx.Device.GetFont(Device.Arial9, DpiScale);
                Gx.Device.DrawString(font, zoomLegendText, zoomLegendTextRect, 0, color);
            }

            // The circle shows the legend length around the pointer in world space, so it follows
            // the view's perspective and orientation.
            if (zoomLegendShowCircle && IsMouseIn)
            {
                Direction axis = ScreenDirZ;
                // dir and cross are both perpendicular to the screen Z direction, so the circle's
                // plane faces the viewer.
                Direction dir = axis.ArbitraryPerpendicular;
                Direction cross = Direction.Cross(axis, dir);
                // While a mouse button is held the circle stays at the press point; otherwise it
                // follows the cursor.
                System.Drawing.Point pt = IsAnyMouseButtonDown ? DownPoint.Value : PointToClient(Cursor.Position);
                // The screen point is unprojected at depth 0.5 to get the circle's world center.
                Point3D pt1 = new Point3D(pt.X, pt.Y, 0.5);
                Unproject(ref pt1);
                // Radius equals the bar's half-width in world units, so the circle's diameter
                // matches the legend bar length.
                double width = zoomLegendWidth * pixelSize;
                Circle circle = new Circle(pt1, dir, cross, width);
                // The full circle is tessellated with a 3-degree angular tolerance.
                Point3D[] arc = circle.GetPolyline(new Interval(0, 2 * Math.PI), new PolylineAccuracy(3 * (Math.PI / 180), 10, 10));
                Point3D pt3 = Point3D.Origin;
                Point3D pt4 = Point3D.Origin;
                if (zoomLegendShowCircleText)
                {
                    // The leader line runs diagonally from one pixel past the radius on both axes
                    // to 0.72 of the radius on both axes, which is about 1.02 radii from the
                    // center, just outside the circle.
                    pt3 = new Point3D(pt.X + zoomLegendWidth + 1, pt.Y + zoomLegendWidth + 1, 0.5);
                    Unproject(ref pt3);
                    pt4 = new Point3D(pt.X + zoomLegendWidth * 0.72, pt.Y + zoomLegendWidth * 0.72, 0.5);
                    Unproject(ref pt4);
                }
                Gx.Device.BeginThickLine(false, false, false);
                // Each shape is drawn twice, first in translucent white and then in translucent
                // blue over it.
                Gx.Device.DrawThickPolyLine(arc, -4, Color.FromArgb(60, Color.White));
                Gx.Device.DrawThickPolyLine(arc, -2, Color.FromArgb(50, Color.Blue));
                if (zoomLegendShowCircleText)
                {
                    Gx.Device.DrawThickLine(pt3, pt4, -4, Color.FromArgb(80, Color.White));
                    Gx.Device.DrawThickLine(pt3, pt4, -2, Color.FromArgb(50, Color.Blue));
                }
                Gx.Device.EndThickLine();

                if (zoomLegendShowCircleText)
                {
                    Font aa = Gx.Device.GetFont(Device.Arial9, DpiScale);
                    Rectangle zoomLegendTextRect2 = zoomLegendTextRect;
                    // The label is placed just past the outer end of the leader line, using a copy
                    // of zoomLegendTextRect so the legend's own rectangle is unchanged.
                    zoomLegendTextRect2.Location = new System.Drawing.Point(pt.X + (int)zoomLegendWidth + 3, pt.Y + (int)zoomLegendWidth);
                    Gx.Device.DrawString(aa, zoomLegendText, zoomLegendTextRect2, 0, Color.FromArgb(150, Color.Blue));

                }
            }
            // Restores depth buffer and blend state in reverse order of saving.
            SetDepthBuffer(saveDepthBuffer);
            Gx.Device.SetBlendState(blendState);
        }

        #region PERISCOPE

        // draw an expanding circular cutout of the image
        private void Periscope(bool drawSelection, bool showToolGraphics, bool showGrid)
        {
            // TmpTexture and TmpSurface are also used by the legend blur, so their contents are
            // only valid within a single effect.
            Texture tex = TmpTexture;
            Surface surf = TmpSurface;

            // Copies the current image from offscreenSurface2 before the scene is drawn again.
            Gx.Device.CopyColorBuffer(offscreenSurface2, surf, viewRect);

            // The scene is fully redrawn with amiUseBodyGraphics set and the flag is cleared
            // afterwards; the shader then combines that new render with the copy saved in
            // TmpSurface.
            GraphicsSceneContext.amiUseBodyGraphics = true;
            redrawAll = true;
            RenderSceneInternal(drawSelection, showToolGraphics, showGrid);
            GraphicsSceneContext.amiUseBodyGraphics = false;

            int saveDepthState = Gx.Device.SetDepthState(Device.DepthState0);
            int saveBlendState = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
            EffectHandle oldProgram = Gx.Device.SetProgram(Device.ShaderPeriscope);
            System.Drawing.Point point;
            // During scale, pan or drag the cutout stays at the press point; otherwise it follows
            // the saved cursor point while the mouse is in the view.
            if ((ViewManipulation == ViewManipulation.Scale || ViewManipulation == ViewManipulation.Pan || GraphicsSceneContext.IsMouseDrag) && DownPoint != null)
            {
                point = DownPoint.Value;
            }
            else if (mouseIn && savedCursorRay != null)
            {
                point = savedCursorRay.CursorPoint;
            }
            else
            {
                // With no usable point the center is 1 << 24 = 16777216 pixels on both axes, far
                // outside any view.
                point = new System.Drawing.Point(1 << 24, 1 << 24);
            }
            // For positive zoom both branches equal radius / sqrt(zoom): zoom 0.25 doubles the
            // radius and zoom 4 halves it.
            float radius = (float)(periscopeRadius * DpiScale);
            if (zoom < 1)
            {
                radius = (float)(radius * Math.Sqrt(1 / zoom));
            }
            else
            {
                radius = (float)(radius / Math.Sqrt(zoom));
            }
            // The shader gets the center in pixels and the radius in the X, Y and Z parts of one
            // vector.
            Gx.Device.SetPeriscopeInfo(new Vector4(point.X, point.Y, radius, 0));

            Texture oldTexture = Gx.Device.SetTexture(0, tex);

            // u2 and v2 limit the sampled area to the view's part of the possibly larger texture;
            // the quad covers the whole view.
            float u2 = (float)viewRect.Width / tex.Width;
            float v2 = (float)viewRect.Height / tex.Height;
            GraphicsBufferTransformedTextured buf = Gx.Device.DynamicTransformedTextured;
            Gx.Device.DynamicSmall.Lock(4, buf);
            buf[0] = new CustomVertex.TransformedTextured(-0.5f, -0.5f, 0, 1, 0, 0);
            buf[1] = new CustomVertex.TransformedTextured(viewRect.Width - 0.5f, -0.5f, 0, 1, u2, 0);
            buf[2] = new CustomVertex.TransformedTextured(-0.5f, viewRect.Height - 0.5f, 0, 1, 0, v2);
            buf[3] = new CustomVertex.TransformedTextured(viewRect.Width - 0.5f, viewRect.Height - 0.5f, 0, 1, u2, v2);
            Gx.Device.DynamicSmall.Unlock();

            Gx.Device.BeginProgram();
            Gx.Device.SetVertexBuffer(0, Gx.Device.DynamicSmall, 0, CustomVertex.TransformedTextured.StrideSize);
            Gx.Device.DrawPrimitives(PrimitiveType.TriangeStrip, 0, 4);
            Gx.Device.EndProgram();

            Gx.Device.SetTexture(0, oldTexture);
            Gx.Device.SetProgram(oldProgram);
            Gx.Device.SetDepthState(saveDepthState);
            Gx.Device.SetBlendState(saveBlendState);
        }

        #endregion

        #region graphics scene graph

        /// <summary>
        /// Renders the host window's scene graph with the depth buffer on; it does nothing when the
        /// host has no Rendering.
        /// </summary>
        private void DrawWindowSceneGraph()
        {
            if (HostWindow.Rendering == null)
            {
                return;
            }

            int blendState = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
            int depthState = Gx.Device.SetDepthState(Device.DepthState0);
            DepthBuffer saveDepthBuffer = SetDepthBuffer(DepthBuffer.DepthOn);
            // The main depth contents are copied into tempDepthBuffer before rendering.
            Gx.Device.CopyDepthBuffer(mainDepthBuffer, tempDepthBuffer, viewRect);
            try
            {
                // The host rendering is called with pass 0 and no selection.
                HostWindow.Rendering.Render(this, pixelSize, SelectionType.None, false, 0);
            }
            finally
            {
                // The finally block clears the depth buffer and restores all saved state even when
                // Render throws.
                ClearDepthBuffer();
                SetDepthBuffer(saveDepthBuffer);
                Gx.Device.SetBlendState(blendState);
                Gx.Device.SetDepthState(depthState);
            }
        }

        protected void DrawImplicitCustomObjectSceneGraph()
        {
            // When ReorderSceneGraph is set the objects render as pass 3, otherwise as pass 0.
            int pass = GraphicsSceneContext.ReorderSceneGraph ? 3 : 0;
            DrawImplicitCustomObjectSceneGraph(pass);
        }

        /// <summary>
        /// Renders every implicit custom object of the host window that has a non-null Rendering,
        /// passing the given pass number on.
        /// </summary>
        private void DrawImplicitCustomObjectSceneGraph(int pass)
        {
            int blendState = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
            int depthState = Gx.Device.SetDepthState(Device.DepthState0);
            // Set to DepthOn as the target value; SetDepthBuffer returns the previous one, which
            // is kept for restoring.
            DepthBuffer saveDepthBuffer = DepthBuffer.DepthOn;
            // Depth setup and the depth copy happen only for passes 0 and 3, and not with the Fur
            // technique; any other pass renders with the current depth setup.
            if (pass == 0 || pass == 3)
            {
                if (Device.TechniqueInternal != Technique.Fur)
                {
                    saveDepthBuffer = SetDepthBuffer(saveDepthBuffer);
                    Gx.Device.CopyDepthBuffer(mainDepthBuffer, tempDepthBuffer, viewRect);
                }
            }
            try
            {
                foreach (IImplicitCustomObject custom in ((IImplicitCustomObjectContainer)HostWindow).ImplicitCustomObjects)
                {
                    if (custom.Rendering != null)
                    {
                        custom.Rendering.Render(this, pixelSize, SelectionType.None, false, pass);
                    }
                }
            }
            finally
            {
                // Repeats the test from the setup so the depth buffer is only cleared and restored
                // when it was switched.
                if (pass == 0 || pass == 3)
                {
                    if (Device.TechniqueInternal != Technique.Fur)
                    {
                        ClearDepthBuffer();
                        SetDepthBuffer(saveDepthBuffer);
                    }
                }
                Gx.Device.SetBlendState(blendState);
                Gx.Device.SetDepthState(depthState);
            }
        }

        #endregion

        #endregion
    }
}
