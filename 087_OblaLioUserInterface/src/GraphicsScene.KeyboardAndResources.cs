/*
 * Routes keyboard, mouse and activation input for a graphics scene and manages its view, camera
 * and GPU resources. Key events first pass a busy/shut-down guard. They are then either dropped
 * during journal playback or handled live: recorded to the session journal, used for fly-through
 * navigation or preselection stepping, and finally passed to the host. Fly-through keys share a
 * key stack and a 15 ms timer that pans or zooms the camera while keys are held. Mouse button
 * bits, click-time and click-distance thresholds, wheel zoom and zoom-to-fit on double-click all
 * work through the same projection matrices. Static render-target textures are created lazily on
 * first use and released together with the per-scene resources.
 */
#region Using directives

using System;
using System.Drawing;
using System.Windows.Forms;
using DxWrapper;
using Matrix = OblaLio.Geometry.Matrix;
using Box = OblaLio.Geometry.Box;
using OblaLio;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Journal;
using OblaLio.UICommands;
using Math = System.Math;

#endregion

namespace OblaLio.UserInterface
{
    public abstract partial class GraphicsScene : ISpinnable, IHasVisualOverrideProvider, IGraphics, IHasCursorRay, ICustomSelection, WpfInterop, INotifyDisposed, IDisposable
    {
        /// <summary>
        /// Does nothing while the scene is busy or shut down. Otherwise it tells the host window
        /// the Alt key is no longer down and passes true to the UI command manager's Alt handling.
        /// </summary>
        public virtual void OnAltKeyUp(KeyEventArgs e)
        {
            if (BusyOrShut()) return;
            hostWindow.AltKeyDownUp(false);
            UICommandManager.Instance.ProcessAltKeyUpDown(true);
        }

        /// <summary>
        /// While busy, returns true so the key is treated as handled. Otherwise it records the key
        /// down in the session journal and returns false so normal processing continues.
        /// </summary>
        public virtual bool OnPreviewKeyDown(KeyEventArgs e)
        {
            if (BusyOrShut()) return true;
            Session.WriteKeyUpKeyDown(true, e.KeyValue, NameToJournal);

            bool handled = false;
            return handled;
        }

        /// <summary>
        /// Records the key up in the session journal when not busy. Every path returns false.
        /// </summary>
        public virtual bool OnPreviewKeyUp(KeyEventArgs e) 
        {
            if (BusyOrShut()) return false;
            Session.WriteKeyUpKeyDown(false, e.KeyValue, NameToJournal);

            bool handled = false;
            return handled;
        }

        public void OnKeyDown(KeyEventArgs e) {
            OnKeyDownInternal(e);
        }
  
        /// <summary>
        /// Live key downs are ignored while a journal is running. OnKeyDownImpl is public and takes
        /// fromActivate, so callers that are not live input can still drive it.
        /// </summary>
        protected virtual void OnKeyDownInternal(KeyEventArgs e) {
            if (!JournalManager.Instance.IsJournalRunning)
                OnKeyDownImpl(e, false);
        }

        /// <summary>
        /// Only acts when the current hit has a target evaluation. Up steps the preselection with
        /// true and Down with false; other keys are ignored.
        /// </summary>
        void SpecialKeyDownHandling(KeyEventArgs e) 
        {
            if (CurrentHit.TargetEvaluation != null) 
            {
                switch (e.KeyData) 
                {
                    case Keys.Up:
                    case Keys.Down:
                    bool ischange = e.KeyData == Keys.Up;
                    StepThroughPreselection(ischange);
                    break;
                }
            }
        }
        
        /// <summary>
        /// The loop body runs at most once because of the break, so it acts as a filter for keys
        /// listed in flyThroughKeys. The first held key creates the timer if needed and starts it.
        /// A key is added only once, so auto-repeat key downs do not grow the stack. Because the
        /// timer is started before any key is added, a non-empty stack implies the timer exists.
        /// </summary>
        void StartFlyThroughNavigation(Keys key)
        {
            while (flyThroughKeys.Contains(key))
            {
                if (flyThroughKeyStack.Count == 0)
                {
                    if (flyThrougTimer == null)
                    {
                        flyThrougTimer = new Timer();
                        flyThrougTimer.Interval = 15;
                        flyThrougTimer.Tick += OnflyThrougTimerTick;
                    }
                    flyThrougTimer.Start();
                }
                if (!flyThroughKeyStack.Contains(key))
                    flyThroughKeyStack.Add(key);
               break;
            }
        }

        /// <summary>
        /// Each tick moves the camera by one step for the most recently pressed key still held.
        /// Example: hold W, then press Left; the stack is [W, Left] and each tick pans by 5 until
        /// Left is released, after which W zooms by 3 again.
        /// </summary>
        void OnflyThrougTimerTick(object sender, EventArgs e)
        {
            if (flyThroughKeyStack.Count > 0)
            {
                Keys key = flyThroughKeyStack[flyThroughKeyStack.Count - 1];
                if (key == Keys.Up)
                    PanCamera(0, 5, false);
                else if (key == Keys.Down)
                    PanCamera(0, -5, false);
                else if (key == Keys.W)
                    ZoomCamera(3, false);
                else if (key == Keys.S)
                    ZoomCamera(-3, false);
                else if (key == Keys.A || key == Keys.Left)
                    PanCamera(5, 0, false);
                else if (key == Keys.D || key == Keys.Right)
                    PanCamera(-5, 0, false);
            }
        }

        /// <summary>
        /// Removes the released key from the stack. When no fly-through key remains held, the timer
        /// stops and one last camera step is applied for Up, Down, W, S, A or D, with update false.
        /// </summary>
        void EndFlyThroughNavigation(Keys key)
        {
            while (flyThroughKeys.Contains(key))
            {
                if (flyThroughKeys.Contains(key) && flyThroughKeyStack.Contains(key))
                {
                    flyThroughKeyStack.Remove(key);

                    if (flyThroughKeyStack.Count == 0)
                    {
                        flyThrougTimer.Stop();
                        bool update = false;
                        if (key == Keys.Up)
                            PanCamera(0, 5, update);
                        else if (key == Keys.Down)
                            PanCamera(0, -5, update);
                        else if (key == Keys.W)
                            ZoomCamera(3, update);
                        else if (key == Keys.S)
                            ZoomCamera(-3, update);
                        else if (key == Keys.A)
                            PanCamera(-5, 0, update);
                        else if (key == Keys.D)
                            PanCamera(5, 0, update);
                    }
                }
                break;
            }
        }

        /// <summary>
        /// Steps run in this order: busy guard, optional debug trace, then fly-through or
        /// preselection handling. The event is then sent to the journal when one is running, or to
        /// the host otherwise.
        /// </summary>
        public void OnKeyDownImpl(KeyEventArgs e, bool fromActivate)
        {
            if (BusyOrShut())
                return;

            if (JournalManager.Instance.IsDebugJournal)
            {
                string dbgstr = "KEYDOWN: Value: " + e.KeyValue + ",Alt: "
                    + e.Alt + ",Control: " + e.Control + ",Shift: " + e.Shift;
                System.Diagnostics.Trace.WriteLine(dbgstr);
                // The trace line is always written in debug-journal mode. The on-screen text at
                // (20, 20) appears only when no journal is being replayed.
                if (JournalManager.Instance.IsDebugJournal && !JournalManager.Instance.IsJournalRunning)
                    ShowTextInWindow(dbgstr, 20, 20);
            }

            // With keyboard fly-through enabled, arrow-key preselection stepping is skipped
            // entirely.
            if (FlyThrough && FlyThroughWithKeyboard)
                StartFlyThroughNavigation(e.KeyCode);
            else
                SpecialKeyDownHandling(e);

            // While a journal runs, events raised by activation (fromActivate) are not forwarded
            // to OnJournalKeyDown.
            if(JournalManager.Instance.IsJournalRunning)
            {
                if (!fromActivate)
                    OnJournalKeyDown(e);
            }
            else
            {
                Host.OnKeyDownInternal(e);
            }
        }

        /// <summary>
        /// The character is journaled only when WPF interop is active and no handler set e.Handled
        /// during OnKeyPressInternal.
        /// </summary>
        public void OnKeyPress(KeyPressEventArgs e) {
            if (BusyOrShut())
                return;
            OnKeyPressInternal(e);
            if (wpfInterop && !e.Handled) 
            {
                Session.WriteKeyPress((int)e.KeyChar, NameToJournal);
            }
        }

        protected virtual void OnKeyPressInternal(KeyPressEventArgs e) {
            if (!JournalManager.Instance.IsJournalRunning)
                OnKeyPressImpl(e);
        }

        /// <summary>
        /// The journal or host handler runs first. The preselection shortcuts below then run
        /// whatever e.Handled became, unless a debug assertion has failed.
        /// </summary>
        public void OnKeyPressImpl(KeyPressEventArgs e)
        {
            if (JournalManager.Instance.IsJournalRunning)
                OnJournalKeyPress(e);
            else
                Host.OnKeyPressInternal(e);

            if (Debug.AssertFailed) return;

            switch (e.KeyChar) 
            {
                // '<' steps the preselection with false and '>' with true, matching the Down and
                // Up arrow keys in SpecialKeyDownHandling.
                case '<':
                    StepThroughPreselection(false);
                    break;
                case '>':
                    StepThroughPreselection(true);
                    break;
            }
        }

        public virtual void OnKeyUp(KeyEventArgs e) {
            OnKeyUpInternal(e);
        }

        /// <summary>
        /// Key ups are dropped during journal playback in the same way as key downs.
        /// </summary>
        protected virtual void OnKeyUpInternal(KeyEventArgs e) 
        {
            if (!JournalManager.Instance.IsJournalRunning)
                OnKeyUpImpl(e, false);
        }

        /// <summary>
        /// Mirrors OnKeyDownImpl, except that key up ends fly-through for the key and does no
        /// preselection handling.
        /// </summary>
        public void OnKeyUpImpl(KeyEventArgs e, bool fromActivate)
        {
            if (BusyOrShut())
                return;

            if (JournalManager.Instance.IsDebugJournal)
            {
                string dbgstr = "KEYUP: Value: " + e.KeyValue + ",Alt: "
                    + e.Alt + ",Control: " + e.Control + ",Shift: " + e.Shift;
                System.Diagnostics.Trace.WriteLine(dbgstr);
                if (JournalManager.Instance.IsDebugJournal && !JournalManager.Instance.IsJournalRunning)
                    ShowTextInWindow(dbgstr, 20, 20);
            }

            if (FlyThrough && FlyThroughWithKeyboard)
                EndFlyThroughNavigation(e.KeyCode);

            if (JournalManager.Instance.IsJournalRunning)
            {
                if (!fromActivate)
                    OnJournalKeyUp(e);
            }
            else
            {
                Host.OnKeyUpInternal(e);
            }
        }

        /// <summary>
        /// Has no effect in an embedded application. Otherwise AcleHeld follows active only when
        /// the license uses ACLEs.
        /// </summary>
        void AcquireACLE(bool active)
        {
            if (ApplicationHelper.Instance.IsEmbedded)
                return;

            if (License.Instance.UsingAcles)
                License.Instance.AcleHeld = active;
        }
        
        /// <summary>
        /// Skipped while the session journal runs. The public Impl method stays reachable for other
        /// callers.
        /// </summary>
        private void OnInputContextActivated(bool active) 
        {
            if (!Session.Current.IsJournalRunning)
                OnInputContextActivatedImpl(active);
        }

        /// <summary>
        /// Called when window is activated and deactivated.
        /// </summary>
        /// <param name="active">True if the window is activated.</param>
        public void OnInputContextActivatedImpl(bool active)
        {
            // If a journal action named JAE is registered, the activation change is written out
            // with the CA value before it is applied. The record therefore precedes the effect.
            JournalAction jae = JournalManager.Instance.JournalActionManager.FindName(JournalKeyNames.JAE);
            if (jae != null)
            {
                jae.DoJournalOut(JournalKeyValues.CA, NameToJournal, active);
            }
            DoInputContextActivated(active);
        }

        public void DoInputContextActivated(bool active)
        {
            // Has no effect when the scene has no host window.
            if (HostWindow != null)
            {
                HostWindow.OnInputContextActivated(active);
            }
        }

        /// <summary>
        /// Gets and sets the location of the last mouse down event (or null for no button down). 
        /// </summary>
        public System.Drawing.Point? DownPoint { get; set; }

        /// <summary>
        /// True if one or more mouse buttons are down.
        /// </summary>
        public bool IsAnyMouseButtonDown
        {
            get { return downMouseButtons != MouseButtons.None; }
	        // Setting true is ignored; setting false clears every tracked button bit at once.
	        set
            {
                if( value )
			        return;
                downMouseButtons = MouseButtons.None;
            }
        }
        
        /// <summary>
        /// True only when all bits in button are down. For example, Left | Right needs both
        /// buttons. MouseButtons.None always yields true.
        /// </summary>
        public bool IsMouseButtonDown(MouseButtons button)
        {
            return (downMouseButtons & button) == button;
        }

        public void SetMouseButtonDown(MouseButtons button)
        {
            // Setting or clearing a bit that is already in that state leaves the mask unchanged.
            downMouseButtons |= button;
        }

        public void SetMouseButtonUp(MouseButtons button)
        {
            downMouseButtons &= ~button;
        }

        #region FlyThough

        #endregion

        /// <summary>
        /// Gets the last mouse down location.
        /// </summary>
        public System.Drawing.Point LastPoint
        {
            get { return lastPoint; }
        }

        CursorRay SavedCursorRay
        {
            get { return savedCursorRay; }
            set { savedCursorRay = value; }
        }

        /// <summary>
        /// Identifies whether the event was triggered as a result of a double click.
        /// </summary>
        public bool IsMouseDoubleClick
        {
            get { return isMouseDoubleClick; }
            set { isMouseDoubleClick = value; }
        }
        /// <summary>
        /// Identifies whether the event was triggered as a result of a trip click.
        /// </summary>
        public bool IsMouseTripleClick
        {
            get { return isMouseTripleClick; }
            set { isMouseTripleClick = value; }
        }

        /// <summary>
        /// Gets the last mouse down event timestamp.
        /// </summary>
        public DateTime MouseDownTime
        {
            get { return mouseDownTime; }
        }

        /// <summary>
        /// Gets the last currently triggered mouse move event timestamp.
        /// </summary>
        public DateTime MouseTime
        {
            get { return mouseTime; }
        }

        ///<summary>
        /// True if current mouse position is inside the time or pixel threshold of the last mouse down position
        /// </summary>
        public bool? IsLastPointInsideThreshold(System.Drawing.Point point, int pixelThreshold, int millisecondThreshold)
        {
            if (!DownPoint.HasValue)
                return null;

            if (MouseDownTime != DateTime.MinValue)
            {
                var deltaTime = (int)MouseTime.Subtract(MouseDownTime).TotalMilliseconds;
                if (deltaTime <= millisecondThreshold)
                {
                    JournalManager.Instance.WriteToJournal("//Within drag threshold: " + deltaTime + "ms", null);
                    return true;
                }
            }

            return Math.Abs(DownPoint.Value.X - point.X) <= pixelThreshold &&
                   Math.Abs(DownPoint.Value.Y - point.Y) <= pixelThreshold;
        }

        /// <summary>
        /// True if current mouse position is inside a threshold square and within a time threshold of the last mouse down position
        /// </summary>
        public bool IsMouseLocationInsideThreshold(System.Drawing.Point point, int pixelThreshold, int millisecondThreshold)
        {
            if (DownPoint.HasValue)
            {
                if (MouseTime.Subtract(MouseDownTime).TotalMilliseconds <= millisecondThreshold)
                {
                    Size diff = new System.Drawing.Size(DownPoint.Value) - new System.Drawing.Size(point);
                    if (Math.Abs(diff.Width) <= pixelThreshold && Math.Abs(diff.Height) <= pixelThreshold)
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Zooms about the cursor, or about the view center in fly-through mode.
        /// </summary>
        private void OnMouseWheelZoom(MouseEventArgs e)
        {
            System.Drawing.Point zoomPoint;
            if (FlyThrough)
                zoomPoint = new System.Drawing.Point(Width / 2, Height / 2);
            else
                zoomPoint = new System.Drawing.Point(e.X, e.Y);

            bool alt = ModifierKeyHelper.IsPressed(Keys.Alt);

            // Fly-through without Alt moves the camera along the view direction instead of
            // scaling. The step is 60, or 120 with Shift, and its sign comes from the wheel
            // direction and the user's zoom-direction setting.
            if (FlyThrough && !alt)
            {
                double delta = ModifierKeyHelper.IsPressed(Keys.Shift) ? 120 : 60;
                if (UserSettings.Default.ZoomInDirection == OblaLio.ZoomInDirection.MovingMouseAway) 
                {
                    // zoom in when mouse moves away
                    delta = e.Delta < 0 ? delta : -delta;
                }
                else
                {
                    // zoom out when mouse moves away
                    delta = e.Delta < 0 ? -delta : delta;
                }

                // The step length is the pixel size at the unprojected canvas center, divided by
                // Zoom/nearPlane. Beyond three world scales from the camera, it grows by log base
                // 3: at 9 world scales it doubles.
                Point3D p = new Point3D(canvasWidth / 2, canvasHeight / 2, 1);
                Unproject(ref p);
                double pixelSize = GetPixelSize(p) / (Zoom / nearPlane);
                Matrix matrix = WorldProjection.Inverse;
                Point3D o = matrix * CameraPosition;
                Vector axis = p - o;
                double scale = axis.Magnitude / WorldScale;
                if (scale > 3)
                    pixelSize *= Math.Log(scale, 3);
                // o - p reduces to DirZ * pixelSize * delta. The resulting translation is
                // multiplied onto the current projection and applied without an update.
                o = p + matrix.DirZ * pixelSize * delta;
                axis = o - p;
                matrix = Matrix.CreateTranslation(axis);
                Matrix result = Projection * matrix;
                SetViewProjectionCommand.Execute(this, result, false);
                return;
            }

            // Factor is 1.2 raised to ZoomSpeed; ZoomSpeed 2 gives 1.44. It is inverted to about
            // 0.694 when the wheel moves in the zoom-out direction. A zero delta counts as "away"
            // under MovingMouseAway and as "toward" otherwise.
            double zoomAmount = Math.Pow(1.2, UserSettings.Default.ZoomSpeed);
            if (UserSettings.Default.ZoomInWheelDirection == ZoomInDirection.MovingMouseAway)
            {
                // zoom in when mouse moves away
                if (e.Delta >= 0)
                    zoomAmount = 1.0 / zoomAmount;
            }
            else
            {
                // zoom out when mouse moves away
                if (e.Delta <= 0)
                    zoomAmount = 1.0 / zoomAmount;
            }

            // The cursor's screen-plane point and its unprojected world point serve as the fixed
            // point that ZoomView scales about.
            Point3D plane = ScreenPlanePoint(zoomPoint);
            Point3D zoomCenter = plane;
            Unproject(ref zoomCenter);

            // If the projection history state has not changed since the previous wheel zoom,
            // SetPreviousProjection(false) runs before zooming. The state stored at the end lets
            // the next wheel step detect this.
            if (projectionHistoryWheelZoomState == ProjectionHistoryState)
                SetPreviousProjection(false);

            ZoomView(zoomAmount, this, plane, zoomCenter, Projection);
            SetViewProjectionCommand.Execute(this, Projection, false);

            projectionHistoryWheelZoomState = ProjectionHistoryState;
        }

        /// <summary>
        /// Does nothing for an empty bounding box. Otherwise it projects the box corners to find
        /// their screen extent, then centers and scales the view so the box fills 95% of the
        /// tighter dimension.
        /// </summary>
        public void MouseDoubleClickZoom(IEvaluation preselection) 
        {
            Box bbox = GetBoundingBox(preselection, this);
            if (!bbox.IsEmpty)
            {
                double minX = double.MaxValue, maxX = double.MinValue, minY = double.MaxValue, maxY = double.MinValue;
                foreach (Point3D p1 in bbox.Corners)
                {
                    Point3D p2 = p1;
                    Project(ref p2);
                    minX = Math.Min(p2.X, minX);
                    minY = Math.Min(p2.Y, minY);
                    maxX = Math.Max(p2.X, maxX);
                    maxY = Math.Max(p2.Y, maxY);
                }

                double dx = maxX - minX;
                double dy = maxY - minY;

                double cw = Width;
                double ch = Height;
                CursorRay ray = new CursorRay(this, cw / 2, ch / 2, true);
                // The origin projected onto the ray through the view center gives the world point
                // the box center is moved to.
                Point3D rayPt = ((IHasCurve)ray.Ray).ProjectPoint(Point3D.Origin).Point;

                cw /= dx;
                ch /= dy;

                // Example: an 800x600 view with the box spanning 400x100 pixels gives cw 2 and ch
                // 6, so the zoom is 1.9.
                double zoom = Math.Min(cw, ch) * 0.95;

                // Moves the box center onto the view-center ray, then scales about the box center,
                // composed after the current projection.
                Matrix matrix = Projection * Matrix.CreateTranslation(rayPt - bbox.Center) * Matrix.CreateScaleAboutPoint(zoom, bbox.Center);
                SetViewProjectionCommand.Execute(this, matrix, false);
            }
        }

        private uint ProjectionHistoryState
        {
            get { return projectionHistoryState; }
        }

        public IGraphics2D PrinterGraphics
        {
            get { return this.printGraphics; }
        }

        public bool IsPrinting
        {
            get { return this.printGraphics != null; }
        }

        public bool IsPrintingOrThumbnail
        {
            get { return (this.paintNature & (PaintNature.Thumbnail | PaintNature.Print)) != PaintNature.Interactive; }
        }

        public PaintNature PaintNature
        {
            get { return this.paintNature; }
        }

        #region IGraphics Members
        bool OblaLio.INotifyDisposed.IsDisposed
        {
            get
            {
                return IsDisposed;
            }
        }

        public ICustomLine CustomLine
        {
            get
            {
                // While printing graphics exist, the print line object is used instead of the
                // screen one.
                if (printGraphics == null)
                    return customLine;
                return customPrintLine;
            }
        }
        #endregion

        /// <summary>
        /// Turns FlyThrough mode on and off.
        /// </summary>
        public bool FlyThrough { get; internal set; }
        /// <summary>
        /// Turns FlyThrough mode on and off.
        /// </summary>
        public void SetFlyThrough(bool flyThrough, bool update)
        {
            // Does nothing if the mode is unchanged. Leaving fly-through restores the perspective
            // or orthographic near/far pair and rebuilds the camera with a zero vector. Entering
            // leaves the planes as they are.
            if (FlyThrough != flyThrough)
            {
                FlyThrough = flyThrough;
                if (!flyThrough)
                {
                    if (IsPerspectiveView)
                    {
                        nearPlane = pNearPlane;
                        farPlane = pFarPlane;
                    }
                    else
                    {
                        nearPlane = oNearPlane;
                        farPlane = oFarPlane;
                    }
                    SetupCameraInternal(Vector.Zero);
                }
                if (update)
                    UpdateScene(UpdateSceneType.RedrawAll, false, false);
            }
        }

        /// <summary>
        /// Camera scene, use it get camera position for non interactive scenes.
        /// </summary>
        public GraphicsScene CameraScene
        {
            get { return cameraScene; }
        }

        /// <summary>
        /// Sets camera scene, camera scene is use to get camera position for non interactive scenes.
        /// </summary>
        public void SetCameraScene(GraphicsScene scene, bool update)
        {
            // With update true, the scene is redrawn once before the swap if an old camera scene
            // existed, and once after if the new one is non-null. With update false, only the
            // field changes.
            if (cameraScene != scene)
            {
                if (cameraScene != null & update)
                {
                    UpdateScene(UpdateSceneType.RedrawAll, false, false);
                }

                this.cameraScene = scene;

                if (cameraScene != null & update)
                {
                    UpdateScene(UpdateSceneType.RedrawAll, false, false);
                }
            }
        }

        public bool IsRenderingModeShaded
        {
            get { return HostWindow.IsRenderingModeShaded; }
        }

        /// <summary>
        /// Automatically zoom so all the bodies/items are visible after a change (add/remove of geometry or rendering style).
        /// </summary>
        public bool KeepZoomExtents
        {
            get { return keepZoomExtents; }
            set
            {
                // Turning this off also clears KeepSelectedZoomExtents; turning it on leaves that
                // flag untouched.
                keepZoomExtents = value;

                if (!keepZoomExtents)
                    keepSelectedZoomExtents = false;
            }
        }

        /// <summary>
        /// if set, will trigger keepZoomExtent for selected objects instead of all objects (SCA file only)
        /// </summary>
        public bool KeepSelectedZoomExtents
        {
            get { return keepSelectedZoomExtents; }
            set { keepSelectedZoomExtents = value; }
        }

        /// <summary>
        /// Specifies a sub-area of the screen or panel where we should draw for this scene
        /// </summary>
        public Rectangle ViewRect
        {
            get { return viewRect; }
        }

        /// <summary>
        /// Shared by all scenes: surface level 0 of TmpTexture, created on first access. Both stay
        /// until DeleteGxStaticResources releases them.
        /// </summary>
        static Surface TmpSurface
        {
            get
            {
                if (tmpSurface == null)
                    tmpSurface = TmpTexture.GetSurfaceLevel(0);
                return tmpSurface;
            }
        }

        static Texture TmpTexture
        {
            get
            {
                if (tmpTexture == null) {
                    // Sized to the device's width and height at the moment of first access, as a
                    // single-level A8R8G8B8 render target.
                    tmpTexture = Gx.Device.CreateTexture(Gx.Device.Width, Gx.Device.Height, 1, Usage.RenderTarget, Format.A8R8G8B8);
                }
                return tmpTexture;
            }
        }

        /// <summary>
        /// A second, independent surface/texture pair with the same size and format as TmpSurface.
        /// </summary>
        static Surface TmpSurface2
        {
            get
            {
                if (tmpSurface2 == null)
                    tmpSurface2 = TmpTexture2.GetSurfaceLevel(0);
                return tmpSurface2;
            }
        }

        static Texture TmpTexture2
        {
            get
            {
                if (tmpTexture2 == null)
                {
                    tmpTexture2 = Gx.Device.CreateTexture(Gx.Device.Width, Gx.Device.Height, 1, Usage.RenderTarget, Format.A8R8G8B8);
                }
                return tmpTexture2;
            }
        }

        /// <summary>
        /// Releases per-scene GPU objects only when deleteGxResources is set. The OpenGL renderers
        /// delete the device surface, while others only drop the reference. Afterwards a full
        /// redraw and a resource rebuild are requested. sceneFrameReady is cleared on every call,
        /// even when nothing was deleted.
        /// </summary>
        internal void DeleteGxResources() {
            if (deleteGxResources) {
                Gx.Delete(ref customLine);
                Gx.Delete(ref mainDepthBuffer1);
                Gx.Delete(ref tempDepthBuffer);
                Gx.Delete(ref offscreenSurface);
                Gx.Delete(ref offscreenSurface2);
                Gx.Delete(ref etcSurface);
                Gx.Delete(ref etcTexture);
                if (Gx.Device.Renderer == Renderer.OpenGL || Gx.Device.Renderer == Renderer.OpenGLES) {
                    Gx.Delete(ref this.deviceSurface);
                }
                else {
                    this.deviceSurface = null;
                }
                redrawAll = true;
                deleteGxResources = false;
                updateGxResources = true;
            }
            sceneFrameReady = false;
        }

        internal static void DeleteGxStaticResources() {
            Gx.Delete(ref tmpSurface);
            Gx.Delete(ref tmpTexture);
            Gx.Delete(ref tmpSurface2);
            Gx.Delete(ref tmpTexture2);
            
            // Hit-test surfaces are released only when the hit-test z-buffer exists.
            if (hitTestZBuffer != null) {
                Gx.Delete(ref nearTestSurface);
                Gx.Delete(ref nearTestTexture);
                Gx.Delete(ref hitTestZBuffer);
            }
            Gx.Delete(ref randomTexture);
            paintSelectData.Delete();
            // Stops at the first overlap entry without a texture, so later entries are not
            // touched.
            for (int testrenders = 0; testrenders < overlapData.Length; testrenders++) {
                if (overlapData[testrenders].Texture == null)
                    break;
                overlapData[testrenders].Delete();
            }
            Gx.Delete(ref logoTexture);
        }

        /// <summary>
        /// Returns the previous choice so the caller can restore it. The device depth target
        /// changes only when the choice differs from the cached field, so the field must track the
        /// device state.
        /// </summary>
        public DepthBuffer SetDepthBuffer(DepthBuffer db) {
            DepthBuffer r = depthBuffer;
            if (depthBuffer != db) {
                depthBuffer = db;
                switch (db) {
                    case DepthBuffer.None:
                        Gx.Device.SetDepthTarget(null);
                        break;
                    case DepthBuffer.Main:
                        Gx.Device.SetDepthTarget(mainDepthBuffer);
                        break;
                    case DepthBuffer.Temp:
                        Gx.Device.SetDepthTarget(tempDepthBuffer);
                        break;
                }
            }
            return r;
        }

        public void ClearDepthBuffer() {
            // Clears depth to 1 and stencil to 0; the color argument is unused because the color
            // flag is not set.
            Gx.Device.Clear(ClearFlags.ZBuffer | ClearFlags.Stencil, 0, 1, 0);
        }

        public bool IsPreselectionChanged
        {
            get { return HostWindow.PreSelectionChanged; }
        }

        public override string ToString()
        {
            // Builds a property string with the scene index and host window. If anything throws,
            // it falls back to the type name plus the scene index.
            try
            {
                StringFormat sf = new StringFormat(this);
                sf.AddProperty("sceneIndex", SceneIndex);
                IHostWindow window = HostWindow;
                if (window != null)
                    sf.AddProperty("window", StringHelper.SafeToString(window));
                return sf;
            }
            catch (Exception)
            {
                return this.GetType().Name + " sceneIndex " + SceneIndex;
            }
        }

        private string NameAndThreadString
        {
            get
            {
                try
                {
                    string result = ToString();
                    // Thread information is appended only when called from a thread other than the
                    // one owning the control.
                    if (InvokeRequired)
                        result = string.Format("{0} (thread {1}", result, ThreadHelper.DebugThreadString());
                    return result;
                }
                catch (Exception)
                {
                    return this.GetType().Name;
                }
            }
        }

        private void InvalidateSectionExtent()
        {
            // Marks the section plane extent for recomputation rather than computing it here.
            this.sectionPlaneUpdateStatus = UpdateStatus.NeedsUpdate;
        }

        public bool ShowOffGridSnapCursor
        {
            get { return showOffGridSnapCursor; }
        }

        IViewHandler ViewHandler
        {
            get { return HostWindow.ViewHandler; }
        }

        public double PixelSize
        {
            // The stored pixel size is scaled by the A33 entry of the world transform.
            get { return pixelSize * transWorld.A33; }
        }

        public static void PushSceneCount()
        {
            // Saves the static scene count so a later PopSceneCount can restore it; each pop must
            // follow a matching push.
            GraphicsScene.sceneCountStack.Push(GraphicsScene.sceneCount);
        }

        public static void PopSceneCount()
        {
            GraphicsScene.sceneCount = GraphicsScene.sceneCountStack.Pop();
        }
    }
}
