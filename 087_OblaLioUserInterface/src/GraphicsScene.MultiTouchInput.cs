/*
 * Draws a selected or highlighted mesh as a translucent overlay, draws a square grid of preview
 * points as coloured lines plus point sprites, and turns WM_TOUCH, mouse and tablet messages into
 * delayed touch and pen events. Both drawing methods save each device state they change (blend,
 * depth, texture, program, transform) and set it back before returning. HandleMultiTouch feeds
 * WM_TOUCH to TryDecodeTouch, which keeps the touchesDown, touchesUp and touchesButton lists up to
 * date and then starts or finishes the down, move and up timers. The timers are WinForms timers
 * created on first start, each with a matching mt… flag that is true only while it runs, and most
 * of them stop themselves and raise one event when they tick. While touch or pen is marked active,
 * the mouse messages Windows synthesises from that input are swallowed.
 */
using System;
using System.Windows.Forms;
using OblaLio.Geometry;
using OblaLio.Win32;

namespace OblaLio.UserInterface
{
    public abstract partial class GraphicsScene: ISpinnable, IHasVisualOverrideProvider, IGraphics, IHasCursorRay, ICustomSelection, WpfInterop, INotifyDisposed, IDisposable
    {
        /// <summary>
        /// Adds the mesh's MasterTransform to the given transform, picks shader, texture, colour
        /// and two alpha values from the mesh highlight scheme and the selection style, then draws
        /// the mesh once with alphaBack (only when ShowMeshSelectionOccluded is set) and once with
        /// alphaFront. The shader is switched to meshHighlightColorScheme first and back to the
        /// scene's HighlightColorScheme at the end, so those two calls must stay paired.
        /// </summary>
        public void RenderMeshArea(MeshAreaDisplay display, Matrix transformFromMaster, SelectionStyle selectionStyle)
        {
            graphicsDevice.UpdateMeshHighLightShader(meshHighlightColorScheme);
            Matrix meshMasterTransform = display.mesh.MasterTransform;
            if (!meshMasterTransform.IsIdentity)
            {
                // The combined matrix is what gets pushed below; an identity MasterTransform is
                // skipped so the product is not formed for nothing.
                transformFromMaster *= meshMasterTransform;
            }
            // SetBlendState returns the state it replaced, and that value is set back on the last
            // line of the method.
            int oldBlendState = DxWrapper.Gx.Device.SetBlendState(DxWrapper.Device.BlendStateDoBlendDoWrite);
            // PushTransform here and PopTransform near the end use the same identity test on the
            // same variable, so the transform stack stays balanced only while both tests match.
            if (!transformFromMaster.IsIdentity)
            {
                PushTransform();
                AddTransform(transformFromMaster);
            }

            float alphaScalerGlow = 1f;
            float alphaBack, alphaFront;
            OverlayAppearance overlayAppearance = HostWindow.GetOverlayAppearance(display.mesh);
            // An overlay fill style, when present, wins over the layer fill style; the result is
            // only used to leave the edge bias off for wireframe meshes.
            FillStyle selectFillStyle = (overlayAppearance != null && overlayAppearance.FillStyle.HasValue) ? overlayAppearance.FillStyle.Value : AppearanceHelper.GetFillStyle((IHasLayer)display.mesh, null);

            // glowColor stays Empty in the SelectGlow scheme; only the other branch derives it
            // from the mesh colour.
            System.Drawing.Color selectColor, glowColor = System.Drawing.Color.Empty;
            // These defaults (plain select shader and texture) are replaced by the highlight
            // variants in the branches below.
            var preSelectEffect = graphicsDevice.ShaderMeshSelect;
            var preSelectTexture = GraphicsDevice.MeshSelectTexture;

            // In SelectGlow the colour comes from fixed member colours; in every other scheme it
            // is derived from the mesh's own colour further down.
            if (meshHighlightColorScheme == HighlightColorScheme.SelectGlow)
            {
                if (selectionStyle.IsHighlight)
                {
                    // Example: AlphaScale 1 gives alphaScalerGlow 0.5, so a non-primary highlight
                    // draws at back 0.3 and front 0.4. The primary branch does not use this factor
                    // at all.
                    alphaScalerGlow = 0.5f * selectionStyle.AlphaScale;

                    if (selectionStyle.IsPrimary)
                    {
                        // A primary highlight whose preselection has changed gets the
                        // highlight-select colour, shader and texture; otherwise it keeps the
                        // plain select shader with the primary select colour.
                        if (IsPreselectionChanged)
                        {
                            selectColor = meshPrimaryHighlightSelected;
                            preSelectEffect = graphicsDevice.ShaderMeshHighLightSelect;
                            preSelectTexture = GraphicsDevice.MeshHighLightSelectTexture;
                        }
                        else
                        {
                            selectColor = meshPrimarySelectColor;
                        }

                        // Primary highlights use fixed alphas that do not depend on AlphaScale.
                        alphaBack = 0.4f;
                        alphaFront = 0.6f;
                    }
                    else
                    {
                        selectColor = meshPrimaryHighlightColor;
                        preSelectEffect = graphicsDevice.ShaderMeshHighLight;
                        preSelectTexture = GraphicsDevice.MeshHighLightTexture;

                        // Example: with alphaScalerGlow 0.5 this gives 0.3 and 0.4.
                        alphaBack = alphaScalerGlow * 0.6f;
                        alphaFront = alphaScalerGlow * 0.8f;

                    }
                }
                else
                {
                    selectColor = meshPrimarySelectColor;
                    alphaBack = 0.4f;
                    alphaFront = 0.6f;
                }
            }
            else
            {
                if (selectionStyle.IsHighlight)
                {
                    // Here the factor starts at 1, so AlphaScale 0.5 gives back 0.3 and front 0.4.
                    alphaScalerGlow *= selectionStyle.AlphaScale;

                    if (selectionStyle.IsPrimary && IsPreselectionChanged)
                    {
                        preSelectEffect = graphicsDevice.ShaderMeshHighLightSelect;
                        preSelectTexture = GraphicsDevice.MeshHighLightSelectTexture;
                    }
                    else
                    {
                        preSelectEffect = graphicsDevice.ShaderMeshHighLight;
                        preSelectTexture = GraphicsDevice.MeshHighLightTexture;
                    }
                    // Both highlight variants share these scaled alphas; only the shader and
                    // texture differ between them.
                    alphaBack = alphaScalerGlow * 0.6f;
                    alphaFront = alphaScalerGlow * 0.8f;

                }
                else
                {
                    preSelectEffect = graphicsDevice.ShaderMeshSelect;
                    preSelectTexture = GraphicsDevice.MeshSelectTexture;

                    alphaBack = 0.4f;
                    alphaFront = 0.6f;
                }

                // The host window's visual overrides feed the colour lookup, and ResolveColor lets
                // an overlay appearance replace the resulting colour.
                IHasVisualOverride visualOverride = ((IHasVisualOverrideProvider)HostWindow).VisualOverrides;

                System.Drawing.Color color = AppearanceHelper.GetColor((IHasColor)display.mesh, visualOverride);
                selectColor = OverlayAppearanceExt.ResolveColor(overlayAppearance, color);
                // The colour is moved to HLS so its hue survives while lightness is forced: 0.85
                // for the select colour and 0.20 for the glow, both with the same hue. Example:
                // pure red keeps hue 0 and saturation 1 and becomes a light red and a dark red.
                ColorHls colorHlsTmp = (ColorHls)selectColor;

                // A grey input keeps its near-zero saturation, so both results stay grey at the
                // two lightness levels; the hue only receives a defined value.
                if (colorHlsTmp.Saturation < 0.0001)
                {
                    colorHlsTmp.Hue = 120f; //For grey color, where hue is unknown 
                }
                else
                {
                    colorHlsTmp.Saturation = 1f;
                }

                colorHlsTmp.Light = 0.85f;
                selectColor = (System.Drawing.Color)colorHlsTmp;

                colorHlsTmp.Light = 0.20f;
                glowColor = (System.Drawing.Color)colorHlsTmp;
            }

            // The value returned here is kept and set back with SetProgram after drawing. The
            // texture below is handled the same way with SetTexture.
            preSelectEffect = SetHighLightShader(preSelectEffect, selectColor, glowColor);

            preSelectTexture = DxWrapper.Gx.Device.SetTexture(0, preSelectTexture);

            DxWrapper.Gx.Device.SetSpotSize(0f);
            // The depth state is read here so it can be set back once both passes are done.
            int oldState = DxWrapper.Gx.Device.DepthState;

            // When any mesh edge display is on and the fill is not wireframe, both passes run
            // under the biased render state, and RenderStateDefault is set again afterwards.
            bool meshRepresentationActive = (HostWindow.EdgeDisplayOptions.ShowMeshEdges
                || HostWindow.EdgeDisplayOptions.ShowMeshOpenEdges
                || HostWindow.EdgeDisplayOptions.ShowMeshNonManifoldEdges)
                && selectFillStyle != FillStyle.Wireframe;

            if (meshRepresentationActive)
            {
                DxWrapper.Gx.Device.SetRenderState(DxWrapper.Device.RenderStateBias64Slope5Cullnone);
            }

            // The optional first pass uses DepthState0 and alphaBack for both colours. frontColor
            // and backColor are fields, so their W values are overwritten on every call and keep
            // the alpha of the last pass.
            if (UserSettings.Default.ShowMeshSelectionOccluded)
            {
                frontColor.W = alphaBack;
                backColor.W = alphaBack;
                DxWrapper.Gx.Device.SetHighlightParams(frontColor, backColor);

                DxWrapper.Gx.Device.SetDepthState(DxWrapper.Device.DepthState0);

                DxWrapper.Gx.Device.BeginProgram();
                display.Draw();
                DxWrapper.Gx.Device.EndProgram();
            }

            // The second pass always runs, with DepthState2 and the front alpha.
            DxWrapper.Gx.Device.SetDepthState(DxWrapper.Device.DepthState2);
            frontColor.W = alphaFront;
            backColor.W = alphaFront;
            DxWrapper.Gx.Device.SetHighlightParams(frontColor, backColor);
            DxWrapper.Gx.Device.BeginProgram();
            display.Draw();
            DxWrapper.Gx.Device.EndProgram();

            // States are set back in this order: depth, texture, program, render state, transform,
            // blend, and finally the highlight shader scheme.
            DxWrapper.Gx.Device.SetDepthState(oldState);
            DxWrapper.Gx.Device.SetTexture(0, preSelectTexture);

            DxWrapper.Gx.Device.SetProgram(preSelectEffect);

            if (meshRepresentationActive)
            {
                DxWrapper.Gx.Device.SetRenderState(DxWrapper.Device.RenderStateDefault);
            }

            if (!transformFromMaster.IsIdentity)
            {
                PopTransform();
            }

            DxWrapper.Gx.Device.SetBlendState(oldBlendState);

            GraphicsDevice.UpdateHighLightShader(HighlightColorScheme);
        }

        /// <summary>
        /// Needs a square number of points laid out row by row. Example: 16 points give rows 4; 15
        /// points give rows 3, and since 9 ≠ 15 the method returns without drawing. An empty array
        /// passes the test with rows 0, draws no lines and no sprites, but still goes through the
        /// state changes.
        /// </summary>
        public void DrawSkinSurfacePreview(Point3D[] previewGridPoints, Matrix transform, bool dim)
        {
            int rows = (int)Math.Sqrt(previewGridPoints.Length);
            if (rows * rows != previewGridPoints.Length)
                return;

            
            // Both setters return the previous state, and it is set back at the end of the method.
            int oldDepthState = DxWrapper.Gx.Device.SetDepthState(DxWrapper.Device.DepthState0);
            int oldState = DxWrapper.Gx.Device.SetBlendState(DxWrapper.Device.BlendStateDoBlendDoWrite);

            // A dimmed preview draws rows and columns in translucent grey; otherwise rows are red
            // and columns blue, both at alpha 100.
            System.Drawing.Color color, color2;
            if (dim)
            {
                color = System.Drawing.Color.FromArgb(100, System.Drawing.Color.Gray);
                color2 = System.Drawing.Color.FromArgb(100, System.Drawing.Color.Gray);
            }
            else
            {
                color = System.Drawing.Color.FromArgb(100, System.Drawing.Color.Red);
                color2 = System.Drawing.Color.FromArgb(100, System.Drawing.Color.Blue);
            }
            DxWrapper.Gx.Device.BeginThickLine(false, false, false);
            // One loop draws both directions: r*rows+c steps along row r and r+c*rows steps down
            // column r. Example with rows 3: r=0, c=0 draws 0→1 and 0→3, and the whole grid takes
            // 2·3·2 = 12 segments.
            for (int r = 0; r < rows; r++)
            {
                for (int c = 0; c < rows - 1; c++)
                {
                    DxWrapper.Gx.Device.DrawThickLine(previewGridPoints[r * rows + c], previewGridPoints[r * rows + c + 1],
                        -1.0, color);

                    DxWrapper.Gx.Device.DrawThickLine(previewGridPoints[r + c * rows], previewGridPoints[r + (c + 1) * rows],
                        -1.0, color2);
                }
            }

            DxWrapper.Gx.Device.EndThickLine();

            //DRAW POINTS
            float quadSizeTmp = 3.0f;
            // The sprite size shrinks with the base-4 log of zoom·8 once that exceeds 4. Example:
            // zoom 2 gives log4(16) = 2 and size 1.5; zoom 8 gives log4(64) = 3 and size 1. Just
            // above the limit the log is about 1, so the size stays near 3 and does not jump.
            if (zoom * 8 > 4)
            {
                quadSizeTmp = (float)(quadSizeTmp / Math.Log(zoom * 8, 4));
            }

            System.Drawing.Color quadColor = dim ? System.Drawing.Color.FromArgb(200, System.Drawing.Color.White) :
                System.Drawing.Color.FromArgb(200, System.Drawing.Color.Lime);

            DxWrapper.Vector2 quadSize = new DxWrapper.Vector2((float)quadSizeTmp, (float)quadSizeTmp);
            float[] quadCols = GetColorQuadColors(quadColor);

            // A circle texture and the colour-quad program are set for the sprites; the previous
            // ones are returned here and set back after drawing.
            var oldTexture = DxWrapper.Gx.Device.SetTexture(0, GraphicsSceneContext.Circle16);
            var oldProgram = DxWrapper.Gx.Device.SetProgram(DxWrapper.Device.ShaderColorQuad);
            DxWrapper.Gx.Device.SetQuadSize(quadSize);
            DxWrapper.Gx.Device.SetQuadColors(quadCols);
            DxWrapper.Gx.Device.BeginProgram();

            //Draw point sprites
            DxWrapper.GraphicsBufferPositionIndexed bufferPosition = DxWrapper.Gx.Device.DynamicPositionIndexed;
            // Each point is written six times with the fourth value 0,1,2 and 2,3,0, which gives
            // two triangles of one quad. With 600 vertices per lock, one batch holds 100 points.
            DxWrapper.Gx.Device.Dynamic.Lock(600, bufferPosition);
            int idx = 0;
            foreach (var pt in previewGridPoints)
            {
                float x = (float)(pt.X), y = (float)(pt.Y), z = (float)(pt.Z);
                bufferPosition[idx++] = new DxWrapper.CustomVertex.PositionIndexed(x, y, z, 0f); //triangle 1
                bufferPosition[idx++] = new DxWrapper.CustomVertex.PositionIndexed(x, y, z, 1f);
                bufferPosition[idx++] = new DxWrapper.CustomVertex.PositionIndexed(x, y, z, 2f);

                bufferPosition[idx++] = new DxWrapper.CustomVertex.PositionIndexed(x, y, z, 2f); //triangle 2
                bufferPosition[idx++] = new DxWrapper.CustomVertex.PositionIndexed(x, y, z, 3f);
                bufferPosition[idx++] = new DxWrapper.CustomVertex.PositionIndexed(x, y, z, 0f);
                // 600 is a multiple of 6, so idx lands exactly on 600 at a quad boundary. Example:
                // a 12×12 grid gives 864 vertices, which means one full batch of 600 and 264 left
                // for the final draw.
                if (idx >= 600)
                {
                    DxWrapper.Gx.Device.Dynamic.Unlock();
                    DxWrapper.Gx.Device.SetVertexBuffer(0, DxWrapper.Gx.Device.Dynamic, 0, DxWrapper.CustomVertex.PositionColored.StrideSize);

                    DxWrapper.Gx.Device.DrawPrimitives(DxWrapper.PrimitiveType.TriangleList, 0, 600);
                    DxWrapper.Gx.Device.Dynamic.Lock(600, bufferPosition);
                    idx = 0;
                }
            }

            // The buffer is always unlocked, but the rest is drawn only when idx > 0. Empty input,
            // or a count that ends exactly on a flush, adds no extra draw.
            DxWrapper.Gx.Device.Dynamic.Unlock();
            if (idx > 0)
            {
                DxWrapper.Gx.Device.SetVertexBuffer(0, DxWrapper.Gx.Device.Dynamic, 0, DxWrapper.CustomVertex.PositionColored.StrideSize);

                DxWrapper.Gx.Device.DrawPrimitives(DxWrapper.PrimitiveType.TriangleList, 0, idx);
            }


            DxWrapper.Gx.Device.EndProgram();
            DxWrapper.Gx.Device.SetTexture(0, oldTexture);
            DxWrapper.Gx.Device.SetProgram(oldProgram);

            DxWrapper.Gx.Device.SetDepthState(oldDepthState);
            DxWrapper.Gx.Device.SetBlendState(oldState);
        }

        #region Multi-touch support
        /// <summary>
        /// The timer is created once and gets its interval on every start. When it ticks it raises
        /// OnTouchDown(false). FinishTouchDown raises the same event early with true when newer
        /// input arrives first. The flag is set only after the timer exists.
        /// </summary>
        internal void StartTimerTouchDown(int interval)
        {
            if (mtTimerDown == null)
            {
                mtTimerDown = new System.Windows.Forms.Timer();
                mtTimerDown.Tick += new EventHandler(mtTimerTouchDown_Tick);
            }

            mtIsTimerTouchDown = true;
            mtTimerDown.Interval = interval;
            mtTimerDown.Start();
        }

        internal void StopTimerTouchDown()
        {
            // The flag guards the Stop call, so stopping before the first start does nothing.
            if (mtIsTimerTouchDown)
            {
                mtTimerDown.Stop();
                mtIsTimerTouchDown = false;
            }
        }

        /// <summary>
        /// Works as a one-shot timer: it stops itself before raising the event, so OnTouchDown runs
        /// once per start.
        /// </summary>
        void mtTimerTouchDown_Tick(object sender, EventArgs e)
        {
            mtTimerDown.Stop();
            mtIsTimerTouchDown = false;
            OnTouchDown(false);
        }

        /// <summary>
        /// Fixed 100 ms delay before a move is reported. The tick also clears mtUseTimerTouchMove,
        /// which FinishTouchMove does not do.
        /// </summary>
        internal void StartTimerMove()
        {
            if (mtTimerMove == null)
            {
                mtTimerMove = new System.Windows.Forms.Timer();
                mtTimerMove.Interval = 100;
                mtTimerMove.Tick += new EventHandler(mtTimerMove_Tick);
            }
            mtIsTimerTouchMove = true;
            mtTimerMove.Start();
        }

        internal void StopTimerMove()
        {
            if (mtIsTimerTouchMove)
            {
                mtTimerMove.Stop();
                mtIsTimerTouchMove = false;
            }
        }

        void mtTimerMove_Tick(object sender, EventArgs e)
        {
            mtTimerMove.Stop();
            mtIsTimerTouchMove = false;
            mtUseTimerTouchMove = false;
            OnTouchMove();
        }

        /// <summary>
        /// Fixed 50 ms delay before OnTouchUp. The same delay is used for pen up.
        /// </summary>
        internal void StartTimerUp()
        {
            if (mtTimerTouchUp == null)
            {
                mtTimerTouchUp = new System.Windows.Forms.Timer();
                mtTimerTouchUp.Interval = 50;
                mtTimerTouchUp.Tick += new EventHandler(mtTimerTouchUp_Tick);
            }
            mtIsTimerTouchUp = true;
            mtTimerTouchUp.Start();
        }

        internal void StopTimerTouchUp()
        {
            if (mtIsTimerTouchUp)
            {
                mtTimerTouchUp.Stop();
                mtIsTimerTouchUp = false;
            }
        }

        void mtTimerTouchUp_Tick(object sender, EventArgs e)
        {
            mtTimerTouchUp.Stop();
            mtIsTimerTouchUp = false;
            OnTouchUp();
        }

        /// <summary>
        /// Ticks every 15 ms and resets the step count and the angle for a new hold.
        /// </summary>
        internal void StartTimerHold()
        {
            if (mtTimerHold == null)
            {
                mtTimerHold = new System.Windows.Forms.Timer();
                mtTimerHold.Interval = 15;
                mtTimerHold.Tick += new EventHandler(mtTimerHold_Tick);
            }
            timerHoldTickCount = 0;
            timerHoldAngle = 0;
            mtIsTimerTouchHold = true;
            mtTimerHold.Start();
        }

        /// <summary>
        /// Besides stopping the timer, this resets the cursor angle and hides all three cursor
        /// slots. The path where the tick stops itself at 360 does not hide them.
        /// </summary>
        internal void StopTimerHold()
        {
            if (mtIsTimerTouchHold)
            {
                mtTimerHold.Stop();
                mtIsTimerTouchHold = false;

                TouchCursorOld.Angle = 0;
                TouchCursorOld.Hide(0);
                TouchCursorOld.Hide(1);
                TouchCursorOld.Hide(2);
            }
        }

        /// <summary>
        /// The first timerHoldTickToSkip ticks do nothing. After that each tick adds 15° until the
        /// angle reaches 360 after 24 steps, and the next tick raises OnTimerHold. That makes
        /// timerHoldTickToSkip + 25 ticks in total.
        /// </summary>
        void mtTimerHold_Tick(object sender, EventArgs e)
        {
            timerHoldTickCount++;
            if (timerHoldTickCount > timerHoldTickToSkip)
            {
                if (timerHoldAngle >= 360)
                {
                    mtTimerHold.Stop();
                    mtIsTimerTouchHold = false;
                    OnTimerHold();
                    return;
                }
                timerHoldAngle += 15;
                TouchCursorOld.Angle = timerHoldAngle;

                // Up to three visible cursor slots follow the first three entries of touchesDown,
                // in list order.
                if (TouchCursorOld.IsVisible(0) && touchesDown.Count > 0)
                {
                    TouchCursorOld.Update(0, touchesDown[0].ScreenMovePoint);
                }
                if (TouchCursorOld.IsVisible(1) && touchesDown.Count > 1)
                {
                    TouchCursorOld.Update(1, touchesDown[1].ScreenMovePoint);
                }
                if (TouchCursorOld.IsVisible(2) && touchesDown.Count > 2)
                {
                    TouchCursorOld.Update(2, touchesDown[2].ScreenMovePoint);
                }
            }
        }

        /// <summary>
        /// A repeating timer whose tick does not stop it directly; the tick calls
        /// SetTouchActive(false), and that goes through StopTimerActiveTouch.
        /// </summary>
        internal void StartTimerActiveTouch(int interval)
        {
            if (mtTimerActiveTouch == null)
            {
                mtTimerActiveTouch = new System.Windows.Forms.Timer();
                mtTimerActiveTouch.Tick += new EventHandler(mtTimerActiveTouch_Tick);
            }
            mtIsTimerActiveTouch = true;
            mtTimerActiveTouch.Interval = interval;
            mtTimerActiveTouch.Start();
        }

        internal void StopTimerActiveTouch()
        {
            if (mtIsTimerActiveTouch)
            {
                mtTimerActiveTouch.Stop();
                mtIsTimerActiveTouch = false;
            }
        }

        /// <summary>
        /// Each activation therefore ends after one interval unless SetTouchActive(true) restarts
        /// the countdown first.
        /// </summary>
        void mtTimerActiveTouch_Tick(object sender, EventArgs e)
        {
            SetTouchActive(false);
        }

        /// <summary>
        /// Works like the touch activity timer; SetPenActive(false) stops it when it ticks.
        /// </summary>
        internal void StartTimerActivePen(int interval)
        {
            if (mtTimerActivePen == null)
            {
                mtTimerActivePen = new System.Windows.Forms.Timer();
                mtTimerActivePen.Tick += new EventHandler(mtTimerActivePen_Tick);
            }
            mtIsTimerActivePen = true;
            mtTimerActivePen.Interval = interval;
            mtTimerActivePen.Start();
        }

        internal void StopTimerActivePen()
        {
            if (mtIsTimerActivePen)
            {
                mtTimerActivePen.Stop();
                mtIsTimerActivePen = false;
            }
        }

        void mtTimerActivePen_Tick(object sender, EventArgs e)
        {
            SetPenActive(false);
        }

        /// <summary>
        /// One-shot timer: its tick calls Update on cursor slot 0 with CursorState.Empty and
        /// Out|Down.
        /// </summary>
        internal void StartTimerTouchTap(int interval)
        {
            if (mtTimerTouchTap == null)
            {
                mtTimerTouchTap = new System.Windows.Forms.Timer();
                mtTimerTouchTap.Tick += new EventHandler(mtTimerTouchTap_Tick);
            }
            mtIsTimerTouchTap = true;
            mtTimerTouchTap.Interval = interval;
            mtTimerTouchTap.Start();
        }

        internal void StopTimerTouchTap()
        {
            if (mtIsTimerTouchTap)
            {
                mtTimerTouchTap.Stop();
                mtIsTimerTouchTap = false;
            }
        }

        void mtTimerTouchTap_Tick(object sender, EventArgs e)
        {
            mtTimerTouchTap.Stop();
            mtIsTimerTouchTap = false;
            TouchCursorBase.Update(0, CursorState.Empty, CursorState.Out | CursorState.Down);
        }

        /// <summary>
        /// Pen counterpart of the touch-down timer; the tick raises OnPenDown(false).
        /// </summary>
        internal void StartTimerPenDown(int interval)
        {
            if (mtTimerPenDown == null)
            {
                mtTimerPenDown = new System.Windows.Forms.Timer();
                mtTimerPenDown.Tick += new EventHandler(mtTimerPenDown_Tick);
            }
            mtIsTimerPenDown = true;
            mtTimerPenDown.Interval = interval;
            mtTimerPenDown.Start();
        }

        internal void StopTimerPenDown()
        {
            if (mtIsTimerPenDown)
            {
                mtTimerPenDown.Stop();
                mtIsTimerPenDown = false;
            }
        }

        void mtTimerPenDown_Tick(object sender, EventArgs e)
        {
            mtTimerPenDown.Stop();
            mtIsTimerPenDown = false;
            OnPenDown(false);
        }

        /// <summary>
        /// Pen counterpart of the touch-up timer, with the same fixed 50 ms.
        /// </summary>
        internal void StartTimerPenUp()
        {
            if (mtTimerPenUp == null)
            {
                mtTimerPenUp = new System.Windows.Forms.Timer();
                mtTimerPenUp.Interval = 50;
                mtTimerPenUp.Tick += new EventHandler(mtTimerPenUp_Tick);
            }
            mtIsTimerPenUp = true;
            mtTimerPenUp.Start();
        }

        internal void StopTimerPenUp()
        {
            if (mtIsTimerPenUp)
            {
                mtTimerPenUp.Stop();
                mtIsTimerPenUp = false;
            }
        }

        void mtTimerPenUp_Tick(object sender, EventArgs e)
        {
            mtTimerPenUp.Stop();
            mtIsTimerPenUp = false;
            OnPenUp();
        }

        /// <summary>
        /// Pen counterpart of the touch tap timer, with the same cursor update when it ticks.
        /// </summary>
        internal void StartTimerPenTap(int interval)
        {
            if (mtTimerPenTap == null)
            {
                mtTimerPenTap = new System.Windows.Forms.Timer();
                mtTimerPenTap.Tick += new EventHandler(mtTimerPenTap_Tick);
            }
            mtIsTimerPenTap = true;
            mtTimerPenTap.Interval = interval;
            mtTimerPenTap.Start();
        }

        internal void StopTimerPenTap()
        {
            if (mtIsTimerPenTap)
            {
                mtTimerPenTap.Stop();
                mtIsTimerPenTap = false;
            }
        }

        void mtTimerPenTap_Tick(object sender, EventArgs e)
        {
            mtTimerPenTap.Stop();
            mtIsTimerPenTap = false;
            TouchCursorBase.Update(0, CursorState.Empty, CursorState.Out | CursorState.Down);
        }

        /// <summary>
        /// Linear search by touch id. On a miss, index ends equal to Count and the method returns
        /// false, so index is only valid when it returns true.
        /// </summary>
        bool touchesButtonContain(int id, out int index)
        {
            index = 0;
            index = 0;
            while (index < touchesButton.Count)
            {
                if (touchesButton[index].id == id) break;
                index++;
            }
            return (index < touchesButton.Count);
        }

        /// <summary>
        /// Same search over touchesDown; callers use the index to replace or remove the entry.
        /// </summary>
        bool touchesDownContain(int id, out int index)
        {
            index = 0;
            index = 0;
            while (index < touchesDown.Count)
            {
                if (touchesDown[index].id == id) break;
                index++;
            }
            return (index < touchesDown.Count);
        }

        /// <summary>
        /// Builds a comma-separated list of the ids held down, for example "3, 7", or an empty
        /// string when no touch is down.
        /// </summary>
        string GetMovingTouchesInfo()
        {
            string info = string.Empty;
            for (int i = 0; i < touchesDown.Count; i++)
            {
                if (i > 0)
                    info += ", ";
                info += touchesDown[i].id.ToString();
            }
            return info;
        }

        /// <summary>
        /// The cast truncates toward zero. Example: 123456 becomes screen pixel 1234 before it is
        /// converted to client coordinates.
        /// </summary>
        System.Drawing.Point GetClientPoint(double x, double y)
        {
            //We need use Point.X and Point.Y because x and y are the point in 0.01 pixels format
            return PointToClient(new System.Drawing.Point((int)(x / 100), (int)(y / 100)));
        }

        /// <summary>
        /// Registers the window for WM_TOUCH with flags 0. It returns false when IsWin7 is false,
        /// when registration fails, or when the call throws, because every exception is swallowed.
        /// </summary>
        protected bool InitializeMultiTouch()
        {
            if (ApplicationHelper.IsWin7)
            {
                try
                {
                    uint dwFlags = 0;
                    if (UnsafeNativeMethods.RegisterTouchWindow(Handle, dwFlags))
                        return true;
                }
                catch
                {
                }
            }
            return false;
        }

        public bool IsTouchActive
        {
            get { return isTouchActive; }
        }
        /// <summary>
        /// Each call stops the timer first. With true it starts a fresh 500 ms countdown, so touch
        /// stays active until 500 ms pass without a WM_TOUCH. With false, ClipCursor(Zero) frees
        /// the cursor and the touch is marked invalid.
        /// </summary>
        internal void SetTouchActive(bool active)
        {
            int timeout = 500; //deactivate touch after 500 milliseconds
            StopTimerActiveTouch();
            if (active)
                StartTimerActiveTouch(timeout);
            else
            {
                UnsafeNativeMethods.ClipCursor(IntPtr.Zero);
                isTouchValid = false;
            }
            isTouchActive = active;
        }

        public bool IsPenActive
        {
            get { return isPenActive; }
        }
        /// <summary>
        /// Same pattern with a 200 ms timeout, but deactivation only frees the cursor clip and
        /// leaves isTouchValid as it is.
        /// </summary>
        internal void SetPenActive(bool active)
        {
            int timeout = 200; //deactivate pen after 200 milliseconds
            StopTimerActivePen();
            if (active)
                StartTimerActivePen(timeout);
            else
                UnsafeNativeMethods.ClipCursor(IntPtr.Zero);
            isPenActive = active;
        }
        /// <summary>
        /// Returns true when the message is consumed. While touch or pen is active, the mouse
        /// messages produced from that input are swallowed; double-clicks are swallowed only in the
        /// IsMultiTouchAlternative mode. A real mouse move hides cursor slot 0.
        /// </summary>
        bool HandleMultiTouch(ref System.Windows.Forms.Message m)
        {
            bool ignore = false;
            switch (m.Msg)
            {
                case WindowsMessages.WM_MOUSEMOVE:
                    if (isTouchActive || isPenActive)
                    {
                        ignore = true;
                        m.Result = IntPtr.Zero;
                    }
                    else
                        TouchCursorBase.Hide(0);
                    break;
                case WindowsMessages.WM_LBUTTONDOWN:
                    if (isTouchActive || isPenActive)
                    {
                        ignore = true;
                        m.Result = IntPtr.Zero;
                    }
                    break;
                case WindowsMessages.WM_LBUTTONUP:
                    if (isTouchActive || isPenActive)
                    {
                        ignore = true;
                        m.Result = IntPtr.Zero;
                    }
                    break;
                case WindowsMessages.WM_LBUTTONDBLCLK:
                    if ((isTouchActive || isPenActive) && GraphicsSceneContext.IsMultiTouchAlternative)
                    {
                        ignore = true;
                        m.Result = IntPtr.Zero;
                    }
                    break;
                case WindowsMessages.WM_RBUTTONDBLCLK:
                    if ((isTouchActive || isPenActive) && GraphicsSceneContext.IsMultiTouchAlternative)
                    {
                        ignore = true;
                        m.Result = IntPtr.Zero;
                    }
                    break;
                case WindowsMessages.WM_TABLET_QUERYSYSTEMGESTURESTATUS:
                    ignore = true;
                    m.Result = new IntPtr(0x10019); //disable press and hold, flicks and pen feedback
                    break;
                case WindowsMessages.WM_TOUCH:
                    // isTouchValid receives !skipTouchEvent. If GetTouchInputInfo fails,
                    // skipTouchEvent keeps its value from the previous message. Every WM_TOUCH
                    // also restarts the 500 ms activity window.
                    isTouchValid = TryDecodeTouch(m.WParam, m.LParam);
                    SetTouchActive(true);
                    ignore = true;
                    m.Result = IntPtr.Zero;
                    break;
                case WindowsMessages.WM_INPUT:
                case WindowsMessages.WM_MOUSELEAVE:
                    break;
            }
            return ignore;
        }

        /// <summary>
        /// Reads the same WM_TOUCH payload as TryDecodeTouch and closes the input handle when the
        /// read succeeds. After CloseTouchInputHandle the handle can no longer be read, so the two
        /// cannot both run on one message.
        /// </summary>
        void TrySetScreen(System.Windows.Forms.Message m)
        {
            // The low word of WM_TOUCH's wParam is the number of touch points, and it sizes the
            // array passed to GetTouchInputInfo.
            int inputCount = UnsafeNativeMethods.LoWord((uint)m.WParam.ToInt32());

            UnsafeNativeMethods.TOUCHINPUT[] inputs = new UnsafeNativeMethods.TOUCHINPUT[inputCount];
            if (UnsafeNativeMethods.GetTouchInputInfo(m.LParam, inputCount, inputs, touchInputSize))
            {
                IntPtr device = IntPtr.Zero;
                for (int i = 0; i < inputCount; i++)
                {
                    UnsafeNativeMethods.TOUCHINPUT ti = inputs[i];
                    if ((ti.dwFlags & UnsafeNativeMethods.TOUCHINPUTF_UP) != 0)
                    {
                        if (device != ti.hSource)
                        {
                            device = ti.hSource;
                        }
                    }
                }

                UnsafeNativeMethods.CloseTouchInputHandle(m.LParam);
            }
        }

        /// <summary>
        /// Early in a touch (moveTime under 200) the total displacement since down is compared with
        /// the caller's threshold; later only the latest step is compared with the fixed 2500.
        /// Example: moveTime 150, DownDeltaSquared 4000 and threshold 3600 count as moving.
        /// </summary>
        internal static bool IsTouchMoving(ref TouchInput ti, int moveThresholdSquared)
        {
            if (ti.moveTime < 200)
            {
                if (ti.DownDeltaSquared > moveThresholdSquared)
                    return true;

            }
            else
            {
                if (ti.MoveDeltaSquared > 2500)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Makes two passes over the inputs. The first drives touch spots and flushes pending
        /// timers, so earlier events fire before new ones. The second updates the down, up and
        /// button lists. A single restart condition or a single new timer follows.
        /// </summary>
        bool TryDecodeTouch(IntPtr wParam, IntPtr lParam)
        {
            bool passToParent;

            int inputCount = UnsafeNativeMethods.LoWord((uint)wParam.ToInt32());

            UnsafeNativeMethods.TOUCHINPUT[] inputs = new UnsafeNativeMethods.TOUCHINPUT[inputCount];
            if (UnsafeNativeMethods.GetTouchInputInfo(lParam, inputCount, inputs, touchInputSize))
            {
                // While a view animation runs, the lists are still updated, but no timer is
                // finished or started and the method returns false.
                skipTouchEvent = IsViewAnimationActive();

                UnsafeNativeMethods.TOUCHINPUT ti;
                bool down = false, up = false;
                bool detectMove = false;
                bool moveStarted = false;
                bool restart = false;

                for (int i = 0; i < inputCount; i++)
                {
                    ti = inputs[i];
                    if ((ti.dwFlags & UnsafeNativeMethods.TOUCHINPUTF_DOWN) != 0)
                    {
                        down = true;
                        if (UserSettings.Default.ShowTouchSpots)
                            TouchSpot.Show(ti.dwID, ti.ScreenPoint);
                    }
                    else if ((ti.dwFlags & UnsafeNativeMethods.TOUCHINPUTF_UP) != 0)
                    {
                        up = true;
                        if (UserSettings.Default.ShowTouchSpots)
                            TouchSpot.Hide(ti.dwID);
                    }
                    else if (UserSettings.Default.ShowTouchSpots)
                        TouchSpot.Update(ti.dwID, ti.ScreenPoint);
                }

                if (!skipTouchEvent)
                {
                    // A new contact makes a pending move or up fire now; a lifted contact does the
                    // same for a pending down or move, so events keep their order.
                    if (down)
                    {
                        StopTimerHold();
                        if (mtIsTimerTouchMove)
                        {
                            FinishTouchMove();
                        }
                        if (mtIsTimerTouchUp)
                        {
                            FinishTouchUp();
                        }
                    }
                    else if (up)
                    {
                        StopTimerHold();
                        if (mtIsTimerTouchDown)
                        {
                            FinishTouchDown();
                        }
                        if (mtIsTimerTouchMove)
                        {
                            FinishTouchMove();
                        }
                    }
                }

                // The flags are reset because the second pass computes them with its own rules: up
                // counts only for contacts outside touchesButton.
                down = false; up = false; detectMove = false; moveStarted = false;
                restart = false;
                TouchInput currTi = TouchInput.Empty;
                for (int i = 0; i < inputCount; i++)
                {
                    ti = inputs[i];

                    currTi = TouchInput.Empty;
                    if ((ti.dwFlags & UnsafeNativeMethods.TOUCHINPUTF_DOWN) != 0)
                    {
                        // A repeated down for an id already tracked is not added again but still
                        // counts as a down.
                        if (!touchesDownContain(ti.dwID, out int index2))
                        {
                            currTi.id = ti.dwID;
                            currTi.downX = ti.x;
                            currTi.downY = ti.y;
                            currTi.moveX = ti.x;
                            currTi.moveY = ti.y;
                            currTi.downTime = ti.dwTime;
                            currTi.flags = ti.dwFlags;
                            currTi.moved = false;

                            touchesDown.Add(currTi);
                        }
                        down = true;
                    }

                    // Moves of contacts in touchesButton are ignored; a move for an id in neither
                    // list forces a restart. Example: down at (1000,1000), move to (1300,1400)
                    // gives down delta (300,400); a next move to (1350,1400) gives move delta
                    // (50,0) and down delta (350,400).
                    if ((ti.dwFlags & UnsafeNativeMethods.TOUCHINPUTF_MOVE) != 0)
                    {
                        if (!touchesButtonContain(ti.dwID, out int index2))
                        {
                            if (touchesDownContain(ti.dwID, out int index3))
                            {
                                currTi = touchesDown[index3];

                                currTi.downDx = ti.x - currTi.downX;
                                currTi.downDy = ti.y - currTi.downY;
                                currTi.moveDx = ti.x - currTi.moveX;
                                currTi.moveDy = ti.y - currTi.moveY;
                                currTi.moveX = ti.x;
                                currTi.moveY = ti.y;
                                // moveTime is the time since this contact's down, taken from the
                                // TOUCHINPUT time stamps.
                                currTi.moveTime = ti.dwTime - currTi.downTime;
                                currTi.flags = ti.dwFlags;

                                // moved latches, so moveStarted is raised only on the first
                                // crossing of the threshold, while detectMove is raised for every
                                // later move of a moving contact.
                                if (!currTi.moved)
                                {
                                    if (IsTouchMoving(ref currTi, moveThresholdSquared))
                                    {
                                        moveStarted = true;
                                        detectMove = true;
                                        currTi.moved = true;
                                    }
                                }
                                else
                                    detectMove = true;

                                touchesDown[index3] = currTi;
                            }
                            else
                                restart = true;
                        }
                    }

                    // Lifting a contact in touchesButton only removes it. Lifting a tracked
                    // contact moves it, with its final deltas, from touchesDown to touchesUp. An
                    // unknown id sets restart, and both of those cases set up.
                    if ((ti.dwFlags & UnsafeNativeMethods.TOUCHINPUTF_UP) != 0)
                    {
                        if (touchesButtonContain(ti.dwID, out int index2))
                        {
                            touchesButton.RemoveAt(index2);
                        }
                        else
                        {
                            if (touchesDownContain(ti.dwID, out int index3))
                            {
                                currTi = touchesDown[index3];

                                currTi.downDx = ti.x - currTi.downX;
                                currTi.downDy = ti.y - currTi.downY;
                                currTi.moveDx = ti.x - currTi.moveX;
                                currTi.moveDy = ti.y - currTi.moveY;
                                currTi.moveX = ti.x;
                                currTi.moveY = ti.y;
                                currTi.moveTime = ti.dwTime - currTi.downTime;
                                currTi.flags = ti.dwFlags;

                                touchesUp.Add(currTi);
                                touchesDown.RemoveAt(index3);

                            }
                            else
                                restart = true;
                            up = true;
                        }
                    }

                }
                // Once real movement begins, the hold countdown is cancelled.
                if (moveStarted)
                {
                    StopTimerHold();
                }

                // Restart drops all touch state: the down, move and up timers stop without raising
                // their events, both lists are cleared, spots and cursors are hidden, and the Alt
                // modifier is released.
                if (restart)
                {
                    StopTimerTouchDown();
                    StopTimerMove();
                    StopTimerTouchUp();
                    touchesDown.Clear();
                    touchesUp.Clear();
                    if (UserSettings.Default.ShowTouchSpots)
                        TouchSpot.HideAll();
                    if (GraphicsSceneContext.IsMultiTouchAlternative)
                        TouchCursorBase.Hide(0);
                    else
                    {
                        TouchCursorOld.Angle = 0;
                        TouchCursorOld.Hide(0);
                        TouchCursorOld.Hide(1);
                        TouchCursorOld.Hide(2);
                    }
                    ModifierKeyHelper.SetAlt(false);
                } 
                else if (!skipTouchEvent)
                {
                    if (down)
                    {
                        StartTouchDown();
                    }
                    else if (up)
                    {
                        StartTouchUp();
                    }
                    else if (touchDownFlag && detectMove && !mtIsTimerTouchUp)
                    {
                        StartTouchMove();
                    }
                }

                // The handle is closed only on the path where GetTouchInputInfo succeeded.
                UnsafeNativeMethods.CloseTouchInputHandle(lParam);
            }
            passToParent = !skipTouchEvent;
            return passToParent;
        }

        /// <summary>
        /// Fires a pending down at once with OnTouchDown(true). Callers check mtIsTimerTouchDown
        /// first, which also guarantees that the timer exists.
        /// </summary>
        void FinishTouchDown()
        {
            mtTimerDown.Stop();
            mtIsTimerTouchDown = false;
            OnTouchDown(true);
        }
        /// <summary>
        /// Forces a pending move out at once; callers check mtIsTimerTouchMove first.
        /// </summary>
        void FinishTouchMove()
        {
            mtTimerMove.Stop();
            mtIsTimerTouchMove = false;
            OnTouchMove();
        }

        /// <summary>
        /// Forces a pending up out at once; callers check mtIsTimerTouchUp first.
        /// </summary>
        void FinishTouchUp()
        {
            mtTimerTouchUp.Stop();
            mtIsTimerTouchUp = false;
            OnTouchUp();
        }

        /// <summary>
        /// A down timer that is already running keeps its interval and is not restarted. Otherwise
        /// the delay is 150 ms when the first tracked contact's moveTime exceeds 50, and 50 ms when
        /// it does not.
        /// </summary>
        void StartTouchDown()
        {
            touchDownFlag = false;
            if (!mtIsTimerTouchDown)
            {
                int interval;
                if (touchesDown[0].moveTime > 50)
                    interval = 150;
                else
                    interval = 50;

                StartTimerTouchDown(interval);
            }
        }

        /// <summary>
        /// Averages the positions of the contacts with the smallest moveTime; the integer division
        /// truncates. Example: (1000,2000) and (1200,2400) give (1100,2200). At least one contact
        /// always matches the minimum, so count is never zero here.
        /// </summary>
        void UpdateClickCount()
        {
            if (touchesDown.Count > 0)
            {
                int minMoveTime = int.MaxValue;
                foreach (TouchInput ti in touchesDown)
                {
                    if (minMoveTime > ti.moveTime)
                        minMoveTime = ti.moveTime;
                }

                int count = 0, meanX = 0, meanY = 0;
                foreach (TouchInput ti in touchesDown)
                {
                    if (ti.moveTime == minMoveTime)
                    {
                        count++;
                        meanX += ti.moveX;
                        meanY += ti.moveY;
                    }
                }
                meanX /= count;
                meanY /= count;

                long t = Stopwatch.ElapsedMilliseconds;

                // A negative downTime means no earlier down. A down that comes within the system
                // double-click time and close to the last point adds to the count, which cycles 1,
                // 2, 3, 1. Anything else starts again at 1 at the new point.
                if (downTime >= 0 && (Math.Abs(t - downTime) < SystemInformation.DoubleClickTime) && clickCountInfo.IsClose(meanX, meanY))
                {
                    clickCountInfo.count++;
                    if (clickCountInfo.count > 3)
                        clickCountInfo.count = 1;
                }
                else
                {
                    clickCountInfo = new ClickCountInfo(1, meanX, meanY);
                }

                downTime = t;
            }

        }
        #endregion
    }
}
