/*
 * Handles keyboard input, replays journaled mouse, view-matrix and input-context steps, holds the
 * display settings that decide how wires, grid, spin center and dimming look, and drives painting.
 * OnPaint and OnRender both pass through a reentrancy guard into CheckPaint, which picks between a
 * preview render, a deferred repaint, reusing the last image, or a full PaintScene. Drawing code
 * is expected to run between BeginScene and EndScene: BeginScene publishes this scene as the
 * context's current paint scene and EndScene clears it, resets device bindings and presents the
 * frame. ClearColorBuffer and DimScene both save the device depth and blend states, draw a
 * screen-sized textured quad and then restore the saved states.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using DxWrapper;
using OblaLio.Geometry;
using OblaLio.Journal;
using OblaLio.Modeler;
using Color = System.Drawing.Color;
using Matrix = OblaLio.Geometry.Matrix;
using Plane = OblaLio.Geometry.Plane;
using Point = System.Drawing.Point;
using Size = System.Drawing.Size;
using Vector = OblaLio.Geometry.Vector;

namespace OblaLio.UserInterface
{
    public abstract partial class GraphicsScene : ISpinnable, IHasVisualOverrideProvider, IGraphics,
                                          IHasCursorRay, ICustomSelection, WpfInterop,
                                          INotifyDisposed, IDisposable
    {
        #region Keys  

        /// <summary>
        /// Updates the shared modifier-key state first, then journals the key, then builds a
        /// KeyEventArgs with the modifier flags added. For example, with Shift held and key A
        /// pressed, keyInt becomes Keys.A | Keys.Shift. Because the helper is updated before it is
        /// read, a modifier key's own event already carries its new state. Exceptions are traced
        /// and swallowed.
        /// </summary>
        void KeyOperationUpOrDown(int key, bool fromActivate, bool isDown)
        {
            try
            {
                int keyInt = key;

                if (key == (int)Keys.Menu) // Alt
                {
                    ModifierKeyHelper.SetAlt(isDown);
                    // Keys replayed on activation are journaled as modifier changes here. All
                    // other keys go through the general key journal entry below.
                    if (fromActivate)
                    {
                        Session.WriteModifierFromActivate(isDown, (int)Keys.Menu, NameToJournal);
                    }
                }
                else if (key == (int)Keys.ControlKey) // Ctrl
                {
                    ModifierKeyHelper.SetCtrl(isDown);
                    if (fromActivate)
                    {
                        Session.WriteModifierFromActivate(isDown, (int)Keys.ControlKey, NameToJournal);
                    }
                }
                else if (key == (int)Keys.ShiftKey) // Shift
                {
                    ModifierKeyHelper.SetShift(isDown);
                    if (fromActivate)
                    {
                        Session.WriteModifierFromActivate(isDown, (int)Keys.ShiftKey, NameToJournal);
                    }
                }

                // Only keys that did not come from activation are written as key up or down steps,
                // so activation-time modifier keys are never recorded twice.
                if (!fromActivate)
                {
                    Session.WriteKeyUpKeyDown(isDown, key, NameToJournal);
                }

                // The modifier flags are read back from the helper rather than from the key
                // itself, so a key pressed while Ctrl is held arrives as, for example, Keys.S |
                // Keys.Control.
                if (ModifierKeyHelper.IsPressed(Keys.Alt))
                    keyInt |= (int)Keys.Alt;
                if (ModifierKeyHelper.IsPressed(Keys.Control))
                    keyInt |= (int)Keys.Control;
                if (ModifierKeyHelper.IsPressed(Keys.Shift))
                    keyInt |= (int)Keys.Shift;

                KeyEventArgs kea = new KeyEventArgs((Keys)keyInt);
                if (isDown)
                {
                    OnKeyDownImpl(kea, fromActivate);
                }
                else
                {
                    OnKeyUpImpl(kea, fromActivate);
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(string.Format("{0}: {1}", ex.GetType().Name, ex.Message));
            }
        }

        #endregion

        #region ***** Journal Steps ***** 

        /// <summary>
        /// Rebuilds a mouse move from its journaled arguments and replays it in four stages: parse,
        /// update the journal cursor, restore the event time, and dispatch. Each stage traces its
        /// own failure with a stage-specific message and rethrows. The outer handler then lets
        /// AssertAsException propagate and traces and swallows everything else, so a bad step does
        /// not stop the replay.
        /// </summary>
        [JournalMethod("MouseMove")]
        protected void OnJournalStepMouseMove(int x, int y, int delta, int clicks, string buttonName, string time)
        {
            try
            {
                MouseEventArgs mea;
                try
                {
                    MouseButtons mb = JournalHelper.GetMouseButtonFromString(buttonName);
                    mea = new MouseEventArgs(mb, clicks, x, y, delta);
                    // Remembers the replayed button so later code can read which button the last
                    // journaled move carried.
                    ButtonHelper.LastJournalMouseButtonMove = mb;
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(String.Format("Exception {0} when parsing input args: {1}", ex.GetType().Name, ex.Message));
                    throw;
                }

                try
                {
                    // A screen-space point is passed only when IsDisco is set. Otherwise the
                    // cursor is updated from the control-relative location alone.
                    JournalCursor2.Update(Host.Control, mea, ApplicationHelper.Instance.IsDisco ? (Point?)PointToScreen(mea.Location) : null);
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(String.Format("Exception {0} from JournalCursor2.Update: {1}", ex.GetType().Name, ex.Message));
                    throw;
                }


                try
                {
                    // An unparsable time does not throw here; ConvertToDateTime falls back to
                    // DateTime.MinValue.
                    mouseTime = ConvertToDateTime(time);
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(String.Format("Exception {0} from ConvertToDateTime: {1}", ex.GetType().Name, ex.Message));
                    throw;
                }

                try
                {
                    OnMouseMoveImpl(mea);
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(String.Format("Exception {0} from OnMouseMoveImpl: {1}", ex.GetType().Name, ex.Message));
                    throw;
                }
            }
            catch (AssertAsException)
            {
                throw;
            }
            catch (Exception ex)
            {
                Trace.WriteLine(String.Format("{0}: {1}", ex.GetType().Name, ex.Message));
            }
        }

        /// <summary>
        /// Same replay path as a mouse move, but without storing the button or the event time, and
        /// with one catch that traces and swallows any failure.
        /// </summary>
        [JournalMethod("MouseWheel")]
        protected void OnJournalStepMouseWheel(int x, int y, int delta, int clicks, string buttonName)
        {
            try
            {
                MouseButtons mouseButton = JournalHelper.GetMouseButtonFromString(buttonName);
                MouseEventArgs mea = new MouseEventArgs(mouseButton, clicks, x, y, delta);
                JournalCursor2.Update(Host.Control, mea, ApplicationHelper.Instance.IsDisco ? (Point?)PointToScreen(mea.Location) : null);
                OnMouseWheelImpl(mea);
            }
            catch (Exception ex)
            {
                Trace.WriteLine(string.Format("{0}: {1}", ex.GetType().Name, ex.Message));
            }
        }

        /// <summary>
        /// Expects the string form of a 64-bit value produced by DateTime.ToBinary. A format or
        /// overflow error returns DateTime.MinValue instead of throwing.
        /// </summary>
        static DateTime ConvertToDateTime(string time)
        {
            try
            {
                return DateTime.FromBinary(Convert.ToInt64(time));
            }
            catch (Exception)
            {
                return DateTime.MinValue;
            }
        }

        public Matrix CurrentSceneMatrix()
        {
            return Projection;
        }


        /// <summary>
        /// Replaces the projection with the sixteen journaled values, given row by row. A failure
        /// is traced and the projection keeps its previous value.
        /// </summary>
        [JournalMethod("SetViewMatrix")]
        protected void OnJournalStepSetViewMatrix(
            double a00, double a01, double a02, double a03,
            double a10, double a11, double a12, double a13,
            double a20, double a21, double a22, double a23,
            double a30, double a31, double a32, double a33)
        {
            try
            {
                this.Projection = Matrix.SetStringFullPrecision(a00, a01, a02, a03,
                    a10, a11, a12, a13,
                    a20, a21, a22, a23,
                    a30, a31, a32, a33);
            }
            catch (Exception ex)
            {
                Trace.WriteLine(string.Format("{0}: {1}", ex.GetType().Name, ex.Message));
            }
        }

        [JournalMethod("InputContextActivated")]
        protected void OnJournalStepInputContextActivated(bool active)
        {
            try
            {
                OnInputContextActivatedImpl(active);
            }
            catch (Exception ex)
            {
                Trace.WriteLine(string.Format("{0}: {1}", ex.GetType().Name, ex.Message));
            }
        }
        #endregion ***** Journal Steps *****


        /// <summary>
        /// Write-only and set once: only the first assignment made while the field is still null is
        /// kept, and later assignments are ignored.
        /// </summary>
        public static Action<bool> UpdateMeshingMode
        {
            set
            {
                if (updateMeshingMode == null)
                    updateMeshingMode = value;
            }
        }

        /// <summary>
        /// Created lazily on first read, so callers always get a list and never null.
        /// </summary>
        public List<IEvaluation> ApplyCommandHighlightList
        {
            get
            {
                if (applyCommandHighlightList == null)
                {
                    applyCommandHighlightList = new List<IEvaluation>();
                }

                return applyCommandHighlightList;
            }
        }

        public bool IsTransientGeometryDimmed
        {
            get
            {
                return isTransientGeometryDimmed;
            }

            set
            {
                isTransientGeometryDimmed = value;
            }
        }

        /// <summary>
        /// Returns null when the scene has no host window.
        /// </summary>
        public IHasVisualOverride VisualOverrides
        {
            get
            {
                IHostWindow hostWindow = this.HostWindow;

                return hostWindow?.VisualOverrides;
            }
        }

        /// <summary>
        /// The base version never reports a 3D rotation and returns the scene-wide setting.
        /// Overrides can decide per view.
        /// </summary>
        public virtual bool UseHardwareHiddenLineForView(IAbstractView view, out bool has3Drotation)
        {
            has3Drotation = false;
            return HardwareHiddenLine;
        }

        /// <summary>
        /// Changes are ignored while the rendering mode is shaded. An actual change forces a full
        /// redraw.
        /// </summary>
        public bool HardwareHiddenLine
        {
            get
            {
                return hardwareHiddenLine;
            }
            set
            {
                if (!IsRenderingModeShaded && hardwareHiddenLine != value)
                {
                    hardwareHiddenLine = value;
                    redrawAll = true;
                    UpdateScene(UpdateSceneType.RedrawAll);
                }
            }
        }

        public virtual bool UseAlphaForHiddenLine
        {
            get { return true; }
        }

        public virtual bool UseLineWeightForWire
        {
            get { return IsLineWeightEnabled; }
        }

        public virtual bool UseLineCapsForWire
        {
            get { return false; }
        }

        /// <summary>
        /// Always fills the info and returns true, with scale 1. When printing, the three weights
        /// come from the context's detail settings and line caps follow UseLineCapsForWire. On
        /// screen, fixed weights are used and caps are off.
        /// </summary>
        public virtual bool GetLineWeightInfo(IRenderingContext context, out LineWeightInfo lineWeightInfo)
        {
            lineWeightInfo = LineWeightInfo.Default;
            lineWeightInfo.UseLineWeight = true;
            if (IsPrinting)
            {
                lineWeightInfo.ThinLineWeight = context.DetailSettings.DefaultThinLineWeight;
                lineWeightInfo.ThickLineWeight = context.DetailSettings.DefaultThickLineWeight;
                lineWeightInfo.MediumLineWeight = context.DetailSettings.DefaultMediumLineWeight;
                lineWeightInfo.UseLineCaps = UseLineCapsForWire;
            }
            else
            {
                lineWeightInfo.ThinLineWeight = -0.875;
                lineWeightInfo.MediumLineWeight = -1.3;
                lineWeightInfo.ThickLineWeight = -1.75;
                lineWeightInfo.UseLineCaps = false;
            }
            lineWeightInfo.Scale = 1.0;
            return true;
        }

        public bool IsShowAdjacentEnabled
        {
            get
            {
                return HostWindow.IsShowAdjacentEnabled;
            }
        }

        public static int InvisibleLineAlpha
        {
            get { return invisibleLineAlpha; }
        }

        public static int VisibleLineAlpha
        {
            get { return visibleLineAlpha; }
        }

        public static int ThinLineAlpha
        {
            get { return thinLineAlpha; }
        }

        /// <summary>
        /// Visibility values above 31 get the invisible-line alpha; 31 and below get the
        /// visible-line alpha.
        /// </summary>
        public static int GetWireAlpha(Visibility visibility)
        {
            return (int)visibility > 31 ? InvisibleLineAlpha : VisibleLineAlpha;
        }

        public static Color GetWireColor(Visibility visibility, RenderBodyItem bodyItem)
        {
            return GetWireColor(GetWireAlpha(visibility), bodyItem);
        }

        /// <summary>
        /// An explicit edge color keeps its RGB and scales its own alpha by the given one. For
        /// example, edge alpha 200 with alpha 128 gives 200*128/255 = 100 under integer division.
        /// Otherwise the wire color is derived from the body color in HLS.
        /// </summary>
        public static Color GetWireColor(int alpha, RenderBodyItem bodyItem)
        {
            if (bodyItem.explicitEdgeColor)
            {
                return Color.FromArgb(bodyItem.edgeColor.A * alpha / 255, bodyItem.edgeColor.Color);
            }
            else
            {
                // Lightness is forced to 0.15. A practically unsaturated body color gets hue 120
                // with its saturation unchanged; any other color gets saturation 0.875.
                var bodyColor = (ColorHls)bodyItem.bodyColor.Color;
                bodyColor.Light = 0.15f;
                if (bodyColor.Saturation < 0.0001)
                    bodyColor.Hue = 120;
                else
                    bodyColor.Saturation = 0.875f;
                return Color.FromArgb(alpha, (Color)bodyColor);
            }
        }

        /// <summary>
        /// Reads false during any print pass, whatever the stored value. Setting it also writes the
        /// value to the user settings.
        /// </summary>
        public bool DimView
        {
            get { return dimView && printPass == PrintPass.None; }
            set { UserSettings.Default.DimSceneUnderGrid = dimView = value; }
        }

        /// <summary>
        /// Stores only the world point and whether to spin around the camera. It does not mark the
        /// center as set and does not redraw.
        /// </summary>
        public void SetSpinCenter(Point3D world, bool aroundCam)
        {
            spinCenterWorld = world;
            spinAroundCam = aroundCam;
        }

        public Point3D SpinCenter
        {
            get { return spinCenterWorld; }
        }

        public void ShowSpinCenter(bool show, bool updateScene)
        {
            showSpinCenter = show;
            if (updateScene)
                UpdateScene(UpdateSceneType.RedrawMsc);
        }

        // set spin center and marker at given screen point
        public void SetSpinCenter(SelectionHit hit, ICursorRay cursorRay)
        {
            SetSpinCenter(hit.RefinedPoint, false);
            isSpinCenterSet = true;
            System.Windows.Forms.Cursor.Position = PointToScreen(new System.Drawing.Point((int)cursorRay.X, (int)cursorRay.Y));

            if (HostWindow.ShowSpinCenter)
            {
                showSpinCenter = true;
                HostWindow.UpdateScenes(UpdateSceneType.RedrawMsc);
            }
        }

        // set spin center and marker at given screen x and y
        public void SetSpinCenter(ICursorRay cursorRay)
        {
            Point3D point;
            new Plane(SceneCenter, Projection.Inverse.DirZ).TryGetPointInPlane(cursorRay.Ray, out point);
            SetSpinCenter(point, false);
            isSpinCenterSet = true;
            System.Windows.Forms.Cursor.Position = PointToScreen(new System.Drawing.Point((int)cursorRay.X, (int)cursorRay.Y));

            if (HostWindow.ShowSpinCenter)
            {
                showSpinCenter = true;
                HostWindow.UpdateScenes(UpdateSceneType.RedrawMsc);
            }
        }

        /// <summary>
        /// Hides the marker with a redraw only when the host shows spin centers. The stored point
        /// is kept.
        /// </summary>
        public void ClearSpinCenter()
        {
            isSpinCenterSet = false;
            if (HostWindow.ShowSpinCenter)
                ShowSpinCenter(false, true);
        }

        /// <summary>
        /// Casts a ray through the middle of the view and intersects it with the plane through
        /// SceneCenter that faces the camera. It then composes the projection with a translation
        /// from the spin center to that point and animates to the result, bringing the spin center
        /// onto the view axis.
        /// </summary>
        public void LocateSpinCenter()
        {
            CursorRay camAxis = new CursorRay(this, Width / 2, Height / 2);
            Point3D alongCamPt;
            new Plane(SceneCenter, Projection.Inverse.DirZ).TryGetPointInPlane(camAxis.Ray, out alongCamPt);
            Vector translation = new Vector(spinCenterWorld, alongCamPt);
            Matrix projection = Projection * Matrix.CreateTranslation(translation);
            StartViewProjectionAnimation(projection, false);
        }

        public bool IsSpinCenterSet
        {
            get
            {
                return isSpinCenterSet;
            }
        }

        public bool IsClipping
        {
            get { return isClipping; }
        }

        /// <summary>
        /// A change forces a full redraw and asks the host window to broadcast the section display
        /// state.
        /// </summary>
        public bool ShowFullBody
        {
            set
            {
                if (showFullBody != value)
                {
                    showFullBody = value;
                    redrawAll = true;
                    UpdateScene(UpdateSceneType.RedrawAll);
                    HostWindow.TryBroadcastShowSection();
                }
            }
            get { return showFullBody; }
        }

        /// <summary>
        /// A change forces a full redraw; assigning the current value does nothing.
        /// </summary>
        public bool ShowGrid
        {
            get
            {
                return showGrid;
            }
            set
            {
                if (showGrid != value)
                {
                    showGrid = value;
                    redrawAll = true;
                    UpdateScene(UpdateSceneType.RedrawAll);
                }
            }
        }

        /// <summary>
        /// Same pattern as ShowGrid: only a real change redraws.
        /// </summary>
        public bool ShowGridOrigin
        {
            get
            {

                return showGridOrigin;
            }
            set
            {
                if (showGridOrigin != value)
                {
                    showGridOrigin = value;
                    redrawAll = true;
                    UpdateScene(UpdateSceneType.RedrawAll);
                }
            }
        }

        public static Flag RepaintEvenWhenOccluded
        {
            get { return repaintEvenWhenOccluded; }
        }

        /// <summary>
        /// Switches the scene to drawing into the given WPF image, taking its size truncated to
        /// whole pixels. When the size differs, the size fields are updated and OnResize and
        /// SizeChanged run; the explicit full redraw is requested only when the size did not
        /// change.
        /// </summary>
        public void Attach(WpfImage source)
        {
            wpfImage = source;
            wpfInterop = true;

            bool scheduleRedraw = true;

            int width = (int)source.Width;
            int height = (int)source.Height;
            if (sceneWidth != width || sceneHeight != height)
            {
                sceneWidth = width;
                sceneHeight = height;
                clientSize = new Size(sceneWidth, sceneHeight);
                clientRectangle = new System.Drawing.Rectangle(0, 0, sceneWidth, sceneHeight);
                OnResize(EventArgs.Empty);
                if (SizeChanged != null)
                    SizeChanged(this, EventArgs.Empty);
                scheduleRedraw = false;
            }

            // The image is linked back to this scene after any resize handling has run.
            source.WpfInterop = this;
            if (scheduleRedraw)
                UpdateScene(UpdateSceneType.RedrawAll);
        }

        /// <summary>
        /// Unlinks both sides when an image is attached. Calling it with nothing attached only
        /// clears the interop flag.
        /// </summary>
        public void Detach()
        {
            if (wpfImage != null)
            {
                wpfImage.WpfInterop = null;
                wpfImage = null;
            }
            wpfInterop = false;
        }

        /// <summary>
        /// Uses the attached image's scale while one is attached, otherwise the application-wide
        /// scale.
        /// </summary>
        public float DpiScale
        {
            get
            {
                return wpfImage != null ? wpfImage.DpiScale : ApplicationHelper.Instance.DpiScale;
            }
        }

        /// <summary>
        /// Only resizes the host control. The scene's own size fields are not changed here, and an
        /// unchanged size does nothing.
        /// </summary>
        public void OnResize(int width, int height)
        {
            if (sceneWidth != width || sceneHeight != height)
            {
                hostWindow.Control.Size = new System.Drawing.Size(width, height);
            }
        }

        /// <summary>
        /// Paint requests are dropped in order: one pending skip is consumed, then a failed
        /// assertion, then an empty clip rectangle (unless repainting when occluded is enabled),
        /// then a paint already in progress. A shut or lost device paints the error panel with GDI
        /// instead of rendering.
        /// </summary>
        public virtual void OnPaint(PaintEventArgs e)
        {
            if (skipPaint)
            {
                skipPaint = false;
                return;
            }

            if (Debug.AssertFailed) return;
            if (e.ClipRectangle.Size.IsEmpty && !repaintEvenWhenOccluded) return;
            if (GraphicsSceneContext.Painting) return;

            using (GraphicsSceneContext.BeginPaintInternal())
            {
                if (graphicsDevice.IsShut || graphicsDevice.IsDeviceLost)
                    PaintError(e.Graphics);
                else
                    CheckPaint();

            }
        }

        /// <summary>
        /// Rendering entry point without the skip and clip checks. When performance testing is on,
        /// the speed signal is set even if the scene is disposed or already painting.
        /// </summary>
        public void OnRender()
        {
            if (!IsDisposed)
            {
                if (!GraphicsSceneContext.Painting)
                {
                    using (GraphicsSceneContext.BeginPaintInternal())
                    {
                        CheckPaint();
                    }
                }
            }
            if (TestingPerformance)
            {
                GraphicsSceneContext.testSpeed?.Set();
            }
        }

        /// <summary>
        /// The checks are ordered by priority. The preview scene renders its preview; visual
        /// debugging and parallel import paint at once even while graphics would otherwise be
        /// deferred; suspended graphics or a render list being built only mark a repaint as
        /// pending. During a ping, a lock acquisition, an active write lock or an out-of-date world
        /// in a command, the last image is reused, or nothing is drawn under WPF interop.
        /// </summary>
        protected void CheckPaint()
        {
            if (GraphicsSceneContext.ViewProjPreview == this)
            {
                RenderViewPreview(Width, Height);
            }
            else if (GraphicsSceneContext.InVisualDebug)
            {
                EnsureSceneBoxAndMatrices();
                PaintScene();
            }
            else if (GraphicsSceneContext.IsParallelImporting)
            {
                EnsureSceneBoxAndMatrices();
                PaintScene();
            }
            else if (Session.Current.GraphicsSuspended || GraphicsSceneContext.BuildingRenderList)
            {
                RepaintPending = true;
            }
            else if (Pinger.InPingOrAcquiringLock || Session.Current.InCommandAndWorldIsOutOfDate ||
                     DisposableReaderWriterLock.IsWriteLockActive)
            {
                if (!wpfInterop) RenderLastScene(Width, Height);
            }
            else
            {
                EnsureSceneBoxAndMatrices();
                PaintScene();
            }
        }

        /// <summary>
        /// Renders only while the device is usable, but always clears RepaintPending and counts the
        /// pass, so a lost device does not leave a repaint pending. The two internal flags are
        /// turned on again before every full pass. After rendering, the frame is offered to the AVI
        /// controller.
        /// </summary>
        protected void PaintScene()
        {
            try
            {
                if (!graphicsDevice.IsShut && !graphicsDevice.IsDeviceLost)
                {
                    drawPhysicsMarkersInternal = true;
                    drawSketchConstraintTipsInternal = true;
                    PaintSceneInternal(Width, Height, hostWindow.DrawSelection, true, true, true, true, true);
                    Session.Current.AviController.TryAddFrame(Host.Control);
                }
                RepaintPending = false;
                paintInternalCnt++;
            }
            catch (Exception ex)  // Errors should never occur, be sure we clear the window
            {
                GraphicsSceneContext.OnException(ex);
            }
        }

        /// <summary>
        /// Fills the client area light gray, or dark gray when the context has recorded an
        /// exception. In that case it also draws the broken-brick image and the error message at
        /// one twentieth of the width and one fifteenth of the height, for example at 40,40 in an
        /// 800 by 600 view. Any GDI failure is swallowed.
        /// </summary>
        void PaintError(System.Drawing.Graphics graphics)
        {
            try
            {
                Brush brush = GraphicsSceneContext.IsException ? Brushes.DarkGray : Brushes.LightGray;
                graphics.FillRectangle(brush, 0, 0, Width, Height);
                if (GraphicsSceneContext.IsException)
                {
                    int x = Width / 20;
                    int y = Height / 15;
                    graphics.DrawImage(Properties.Resources.BrokenBrick, x, y);
                    y += Properties.Resources.BrokenBrick.Height + 4;
                    string str = Properties.Resources.ErrorMessage;
                    // The message text is adjusted for the license and OEM configuration: one
                    // license case replaces the product name inside the message, otherwise the
                    // whole string is passed through the OEM name adjustment.
                    str = License.Instance.RenameForOEM(str);
                    if (License.Instance.IsTRUMPF)
                    {
                        str = str.Replace("OblaLio", OEMConfig.Instance.AdjustProductName("Northwind Studio", true, true));
                    }
                    else
                    {
                        str = OEMConfig.Instance.AdjustProductName(str, true, false);
                    }
                    graphics.DrawString(str, messageFont, Brushes.Black, x, y);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// A background alpha of zero clears the target to color value 0 and returns early. A
        /// design scene with gradient clearing draws a shaded quad, and any other scene clears to
        /// the solid background color.
        /// </summary>
        void ClearColorBuffer()
        {
            if (backgroundAlpha == 0)
            {
                Gx.Device.Clear(ClearFlags.Target, 0, 1, 0);
                return;
            }
            int chroma;
            if (clearGradient && this is IDesignScene)
            {
                GradientType type = hostWindow.GetBackgroundGradientType();
                int c1 = hostWindow.GetBackgroundGradientColor1().ToArgb();
                int c2 = hostWindow.GetBackgroundGradientColor2().ToArgb();

                // The depth and blend states are saved here and restored at the end, so the
                // gradient quad does not change the state used by later drawing.
                int depthState = Gx.Device.SetDepthState(Device.DepthState0);
                int blendState = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);

                GraphicsBufferTransformedTextured dynamicTransformedTextured = Gx.Device.DynamicTransformedTextured;
                GradientInfo gradient = new GradientInfo();
                Gx.Device.DynamicSmall.Lock(4, dynamicTransformedTextured);
                // The linear case maps the texture V coordinate from 0 at the top to 1 at the
                // bottom, so the blend from Color1 to Color2 runs vertically. The -0.5 offsets
                // align the pretransformed quad with pixel centers.
                if (type == GradientType.Lienar)
                {
                    gradient.Color1 = c1;
                    gradient.Color2 = c2;
                    gradient.Center = new Vector4(0, 0, 1, 1);
                    gradient.Scale = 1;

                    dynamicTransformedTextured[0] = new CustomVertex.TransformedTextured(-0.5f, -0.5f, 0, 1, 0, 0);
                    dynamicTransformedTextured[1] = new CustomVertex.TransformedTextured(viewRect.Width - 0.5f, -0.5f, 0, 1, 0, 0);
                    dynamicTransformedTextured[2] = new CustomVertex.TransformedTextured(-0.5f, viewRect.Height - 0.5f, 0, 1, 0, 1);
                    dynamicTransformedTextured[3] = new CustomVertex.TransformedTextured(viewRect.Width - 0.5f, viewRect.Height - 0.5f, 0, 1, 0, 1);
                }
                else
                {
                    // The radial case swaps the two colors and uses coordinates from -1 to 1
                    // across the quad. The longer canvas side keeps extent 1 and the other is
                    // scaled by the side ratio, so the shape is not stretched by the aspect ratio.
                    gradient.Color1 = c2;
                    gradient.Color2 = c1;
                    float w = 1, h = 1;
                    if (canvasWidth > canvasHeight)
                    {
                        h = (float)(canvasHeight / canvasWidth);
                    }
                    else
                    {
                        w = (float)(canvasWidth / canvasHeight);
                    }
                    gradient.Center = new Vector4(0, 0, w, h);
                    // A scale of 1/sqrt(2), about 0.7071, brings the corner distance sqrt(2) down
                    // to 1.
                    gradient.Scale = (float)(1.0 / Math.Sqrt(2));

                    dynamicTransformedTextured[0] = new CustomVertex.TransformedTextured(-0.5f, -0.5f, 0, 1, -1, -1);
                    dynamicTransformedTextured[1] = new CustomVertex.TransformedTextured(viewRect.Width - 0.5f, -0.5f, 0, 1, 1, -1);
                    dynamicTransformedTextured[2] = new CustomVertex.TransformedTextured(-0.5f, viewRect.Height - 0.5f, 0, 1, -1, 1);
                    dynamicTransformedTextured[3] = new CustomVertex.TransformedTextured(viewRect.Width - 0.5f, viewRect.Height - 0.5f, 0, 1, 1, 1);
                }
                Gx.Device.DynamicSmall.Unlock();

                var technique = Gx.Device.SetProgram(Device.ShaderGradient);
                // The grain texture is bound for the gradient program, and the previous texture
                // and program are put back after the draw.
                gradient.Grain = 0.01f;
                Gx.Device.SetGradientInfo(ref gradient);
                var texture = Gx.Device.SetTexture(0, GraphicsDevice.grain);
                Gx.Device.BeginProgram();
                Gx.Device.SetVertexBuffer(0, Gx.Device.DynamicSmall, 0, CustomVertex.TransformedTextured.StrideSize);
                Gx.Device.DrawPrimitives(PrimitiveType.TriangleStrip, 0, 4);

                Gx.Device.EndProgram();
                Gx.Device.SetTexture(0, texture);
                Gx.Device.SetProgram(technique);
                Gx.Device.SetBlendState(blendState);
                Gx.Device.SetDepthState(depthState);
            }
            else
            {
                chroma = BackgroundColor.ToArgb();
                Gx.Device.Clear(ClearFlags.Target, chroma, 1, 0);
            }
        }

        /// <summary>
        /// Returns true only when the device is neither shut nor lost after setup. Pending resource
        /// updates run before the lost-device check, because they can themselves leave the device
        /// lost. Callers must draw only on true and then call EndScene.
        /// </summary>
        protected bool BeginScene(bool clear)
        {
            bool device = false;
            if (!graphicsDevice.IsShut)
            {
                if (updateGxResources)
                    UpdateGxResources(viewRect);
                if (!graphicsDevice.IsDeviceLost)
                {
                    viewPort = new DxWrapper.Viewport(viewRect.Size);
                    Gx.Device.BeginScene(viewRect.Width, viewRect.Height, zoom);
                    Gx.Device.SetSamplerState(0, Device.SamplerStateUwVwFlA1);
                    // The fit zoom is recomputed at most once per request, inside an active scene
                    // where the viewport and zoom are set.
                    if (updateFitZoom)
                    {
                        UpdateFitZoom();
                        updateFitZoom = false;
                    }
                    SetupEnvironment();
                    Vector2 viewSize = new Vector2(viewRect.Width, viewRect.Height);
                    Gx.Device.SetViewSize(viewSize);
                    SetMeshBackFaceColor();
                    // During journal echo, a fixed marker text is drawn into the window.
                    if (Journal.JournalManager.Instance.IsJournalEcho)
                    {
                        ShowTextInWindow("S L A V E", 400, 20);
                    }
                    device = !graphicsDevice.IsDeviceLost;
                    if (device)
                    {
                        // Publishing this scene lets shared drawing code find the scene being
                        // painted. EndScene resets it to null.
                        GraphicsSceneContext.paintScene = this;
                        if (GraphicsSceneContext.SpecialResultsActive && this is IDesignScene)
                            SpecialResultsBeginScene();
                    }
                }
            }
            return device;
        }

        /// <summary>
        /// Drops the per-frame environment and depth buffer references, unbinds program, depth
        /// target, texture and sampler, and ends the device scene. For on-screen drawing it
        /// presents to the window handle or the WPF image; a failed present starts device recovery
        /// instead of throwing.
        /// </summary>
        protected void EndScene()
        {
            environment = null;
            mainDepthBuffer = null;
            depthBuffer = DepthBuffer.Unknown;
            GraphicsSceneContext.paintScene = null;
            if (drawSpecialResults)
                SpecialResultsEndScene();
            if (!graphicsDevice.IsShut)
            {
                Gx.Device.SetProgram(null);
                Gx.Device.SetDepthTarget(null);
                Gx.Device.SetTexture(0, null);
                Gx.Device.SetSamplerState(0, -1);
                Gx.Device.EndScene();
                if (!drawOffScreen)
                {
                    try
                    {
                        Gx.Device.Present(Handle, wpfImage, viewRect, Properties.Resources.NoGraphics);
                    }
                    catch (Exception)
                    {
                        graphicsDevice.StartDeviceRecovery();
                    }
                }
            }
        }

        /// <summary>
        /// Pushes the context-wide back-face color to the device as a vector, once per scene setup.
        /// </summary>
        static void SetMeshBackFaceColor()
        {
            Vector4 backColor = Vector4.FromColor(GraphicsSceneContext.MeshBackFaceColor);
            Gx.Device.SetMeshBackFaceColor(backColor);
        }

        public bool IsSceneDimmed
        {
            get { return isSceneDimmed; }
        }

        /// <summary>
        /// Runs only while the scene is not yet dimmed, and sets the flag at the end, so repeated
        /// calls in the same state do nothing. It copies the current render target into etcSurface,
        /// clears and refills the background, then draws the copy back with alpha 1 - dim/255. For
        /// example, dim 64 gives about 0.75, and dim 255 leaves only the background.
        /// </summary>
        public void DimScene(int dim)
        {
            if (!isSceneDimmed)
            {
                int depthState = Gx.Device.SetDepthState(Device.DepthState0);
                int blendState = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
                // The copy occupies only the view-sized part of the texture. For example, an 800
                // pixel wide view in a 1024 wide texture gives u = 0.78125, so only the copied
                // region is sampled.
                float u = (float)(viewRect.Width) / etcTexture.Width;
                float v = (float)(viewRect.Height) / etcTexture.Height;
                Gx.Device.CopyColorBuffer(Gx.Device.RenderTarget, etcSurface, viewRect);
                // Debug path: the copied surface is read back into system memory and saved as a
                // PNG file. A surface with zero pitch is skipped.
                if (debugSectionSurface)
                {
                    int w = etcTexture.Width;
                    int h = etcTexture.Height;
                    Surface memSurface = Gx.Device.CreateOffscreenPlainSurface(w, h, Gx.Device.ColorFormat);
                    if (memSurface != null)
                    {
                        Gx.Device.GetRenderTargetData(etcSurface, memSurface);
                        GraphicsBuffer buffer = memSurface.Lock(null, LockFlags.ReadOnly);
                        try
                        {
                            if (buffer.Pitch != 0)
                            {
                                Bitmap bitmap = new Bitmap(w, h, buffer.Pitch, System.Drawing.Imaging.PixelFormat.Format32bppArgb, buffer.DataBuffer);
                                bitmap.Save(@"c:/tmp/000.png", System.Drawing.Imaging.ImageFormat.Png);
                            }
                            memSurface.Unlock();
                        }
                        finally
                        {
                            if (buffer != null) ((IDisposable)buffer).Dispose();
                        }
                        memSurface.Dispose();
                    }
                }
                // The cleared and refilled background shows through wherever the reduced alpha
                // makes the copied image translucent.
                ClearColorBuffer();
                FillFormatBackground(BackgroundColor, false, false);
                var technique = Gx.Device.SetProgram(Device.ShaderSection2D);
                var texture = Gx.Device.SetTexture(0, etcTexture);

                Gx.Device.SetAlpha(1f - dim / 255f);

                var dynamicTransformedTextured = Gx.Device.DynamicTransformedTextured;
                Gx.Device.DynamicSmall.Lock(4, dynamicTransformedTextured);

                dynamicTransformedTextured[0] = new CustomVertex.TransformedTextured(-0.5f, -0.5f, 0, 1, 0, 0);
                dynamicTransformedTextured[1] = new CustomVertex.TransformedTextured(viewRect.Width - 0.5f, -0.5f, 0, 1, u, 0);
                dynamicTransformedTextured[2] = new CustomVertex.TransformedTextured(-0.5f, viewRect.Height - 0.5f, 0, 1, 0, v);
                dynamicTransformedTextured[3] = new CustomVertex.TransformedTextured(viewRect.Width - 0.5f, viewRect.Height - 0.5f, 0, 1, u, v);

                Gx.Device.DynamicSmall.Unlock();

                Gx.Device.BeginProgram();
                Gx.Device.SetVertexBuffer(0, Gx.Device.DynamicSmall, 0, CustomVertex.TransformedTextured.StrideSize);
                Gx.Device.DrawPrimitives(PrimitiveType.TriangleStrip, 0, 4);

                Gx.Device.EndProgram();
                Gx.Device.SetTexture(0, texture);
                Gx.Device.SetProgram(technique);
                Gx.Device.SetBlendState(blendState);
                Gx.Device.SetDepthState(depthState);
                isSceneDimmed = true;
            }
        }
    }
}
